using System;

namespace JALVERA.Droid.Common.Data
{
	/// <summary>
	/// The inputs of the ApgarScore screen, saved with PutSerializable in
	/// OnSaveInstanceState and given back to the screen when it is built again.
	/// </summary>
	[Serializable]
	public class ApgarScoreSettingInputData : Java.Lang.Object, Java.IO.ISerializable
	{
		public ApgarScoreSettingInputData()
		{
			HasBeenUpdated = false;
		}
		public bool HasBeenUpdated { get; set; }

		public int ValueColour { get; set; }
		public int ValuePulse { get; set; }
		public int ValueReflex { get; set; }
		public int ValueTone { get; set; }
		public int ValueRespiration { get; set; }
	}
}
