using System;

namespace JALVERA.Droid.Common.Data
{
	/// <summary>
	/// The inputs of the WeightConvertor screen, kept by the retained fragment across a rotation.
	/// OnCreateView looks for a copy in the saved state under the class name, but no code puts one there.
	/// </summary>
	[Serializable]
	public class WeightConvertorSettingInputData : Java.Lang.Object, Java.IO.ISerializable
	{
		public WeightConvertorSettingInputData()
		{
			HasBeenUpdated = false;
		}
		public bool HasBeenUpdated { get; set; }

		public bool ChkKgs { get; set; }
		public bool ChkLbsOzs { get; set; }
		public string KgText { get; set; }
		public string LbsText { get; set; }
		public string OzsText { get; set; }
	}
}
