using System;

namespace JALVERA.Droid.Common.Data
{
	/// <summary>
	/// The inputs of the WeightConvertor screen, saved with PutSerializable in
	/// OnSaveInstanceState and given back to the screen when it is built again.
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
