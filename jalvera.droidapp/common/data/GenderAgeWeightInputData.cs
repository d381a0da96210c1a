/*
 * Holds one set of gender, age and weight inputs as check-box flags and raw text-field strings.
 * Deriving from Java.Lang.Object and implementing Java.IO.ISerializable lets instances be passed
 * to Java APIs that take a Java serializable object.
 */
using System;

namespace jalvera.droidapp.common.data
{
  [Serializable()]
  public class GenderAgeWeightInputData : Java.Lang.Object, Java.IO.ISerializable
  {
    public GenderAgeWeightInputData()
    {
      // HasBeenUpdated starts false on every new instance and is only set by callers.
      this.HasBeenUpdated = false;
    }

    public bool HasBeenUpdated { get; set; }
    public string DateDOB { get; set; }
    public bool chkMale { get; set; }
    public bool chkFemale { get; set; }
    public bool chkDOB { get; set; }
    public bool chkYMD { get; set; }
    public bool chkKgs { get; set; }
    public bool chkLbs { get; set; }
    public bool chkEst { get; set; } 
    public string editTextYears { get; set; }
    public string editTextMonths { get; set; }
    public string editTextDays { get; set; }
    public string editTextPounds { get; set; }
    public string editTextOunces { get; set; }
    public string editTextKgs { get; set; }


  }

}
