/*
 * Carries the phototherapy form's inputs, text kept as strings and checkbox states as flags, in a
 * Java-serializable object.
 */
using System;
using System.Text; 									// for StringBuilder

namespace jalvera.droidapp.common.data
{
	[Serializable]
	public class PhototherapySettingInputData : Java.Lang.Object, Java.IO.ISerializable
	{
		// CONSTRUCTOR
		public PhototherapySettingInputData()
		{
			HasBeenUpdated = false;
		}
		/// <summary>
		/// Only the constructor sets this here, to false.
		/// </summary>
		public bool HasBeenUpdated { get; set; }

	    /// <summary>
	    /// Kept as raw text; nothing here parses or validates it.
	    /// </summary>
	    public string AgePicker { get; set; }
	    public string BilirubinText { get; set; }
	    public string GestationText { get; set; }
	    public bool Chk35wks38wks { get; set; }
	    public bool Chk38wksgreater { get; set; }
	    public bool ChkRiskYes { get; set; }
	    public bool ChkRiskNo { get; set; }

    }

}
