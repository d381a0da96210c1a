using System;

namespace JALVERA.Droid.Common.Data
{
	/// <summary>
	/// The inputs of the ApgarScore screen, kept by the retained fragment across a rotation.
	/// OnCreateView looks for a copy in the saved state under the class name, but no code puts one there.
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
