using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Graphics;

namespace JALVERA.Common.BL
{
    #region APLSWeight classes

    /// <summary>
    /// One weight-for-age row; AgeInDaysDescription is display text kept beside the numeric age.
    /// </summary>
    public class APLSWeight
    {
        public APLSWeight(double pdDays, string psDescription, double pdWeight)
        {
            AgeInDays = pdDays;
            AgeInDaysDescription = psDescription;
            WeightInKgs = pdWeight;
        }

        public double AgeInDays { get; set; }
        public string AgeInDaysDescription { get; set; }
        public double WeightInKgs { get; set; }
    }

    /// <summary>
    /// List of weight rows with an error message that stays empty unless loading reports a fault.
    /// </summary>
    public class APLSWeightList
    {
        public APLSWeightList()
        {
            // Initialise Lists
            APLSWeights = new List<APLSWeight>();
            ErrorMessage = string.Empty;
        }

        public List<APLSWeight> APLSWeights { get; set; }
        public string ErrorMessage { get; set; }

    }


    #endregion
}
