using System;

namespace JALVERA.Droid.Common.Data
{
	/// <summary>
	/// The inputs of the VolumeConvertor screen, kept by the retained fragment across a rotation.
	/// OnCreateView looks for a copy in the saved state under the class name, but no code puts one there.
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
