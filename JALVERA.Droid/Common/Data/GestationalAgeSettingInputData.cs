using System;

namespace JALVERA.Droid.Common.Data
{
	/// <summary>
	/// The inputs of the GestationalAge screen, kept by the retained fragment across a rotation.
	/// OnCreateView looks for a copy in the saved state under the class name, but no code puts one there.
	/// </summary>
	[Serializable]
	public class GestationalAgeSettingInputData : Java.Lang.Object, Java.IO.ISerializable
	{
		public GestationalAgeSettingInputData()
		{
			HasBeenUpdated = false;
		}
		public bool HasBeenUpdated { get; set; }

		public DateTime DateBase { get; set; }
		public DateTime DateDOB { get; set; }
		public string WksText { get; set; }
		public string DaysText { get; set; }
	}
}
