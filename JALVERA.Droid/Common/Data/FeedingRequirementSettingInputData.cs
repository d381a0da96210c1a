using System;

namespace JALVERA.Droid.Common.Data
{
	/// <summary>
	/// The inputs of the FeedingRequirement screen, kept by the retained fragment across a rotation.
	/// OnCreateView looks for a copy in the saved state under the class name, but no code puts one there.
	/// </summary>
	[Serializable]
	public class FeedingRequirementSettingInputData : Java.Lang.Object, Java.IO.ISerializable
	{
		public FeedingRequirementSettingInputData()
		{
			HasBeenUpdated = false;
		}
		public bool HasBeenUpdated { get; set; }

		public bool ChkKgs { get; set; }
		public bool ChkLbsOzs { get; set; }
		public string KgsText { get; set; }
		public string PoundsText { get; set; }
		public string OuncesText { get; set; }
		public string DaysText { get; set; }
	}
}
