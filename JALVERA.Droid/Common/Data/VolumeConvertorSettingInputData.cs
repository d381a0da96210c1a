using System;

namespace JALVERA.Droid.Common.Data
{
	/// <summary>
	/// The inputs of the VolumeConvertor screen, saved with PutSerializable in
	/// OnSaveInstanceState and given back to the screen when it is built again.
	/// </summary>
	[Serializable]
	public class VolumeConvertorSettingInputData : Java.Lang.Object, Java.IO.ISerializable
	{
		public VolumeConvertorSettingInputData()
		{
			HasBeenUpdated = false;
		}
		public bool HasBeenUpdated { get; set; }

		public bool ChkMilliLitres { get; set; }
		public bool ChkFuildOunces { get; set; }
		public string MilliLitresText { get; set; }
		public string FluidOuncesText { get; set; }
	}
}
