using System;

namespace JALVERA.Droid.Common.Data
{
	/// <summary>
	/// The inputs of the GestationalAge screen, saved with PutSerializable in
	/// OnSaveInstanceState and given back to the screen when it is built again.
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
