using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Graphics;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Table of age-to-weight rows; ErrorMessage stays empty unless loading fails.
    /// </summary>
    public class WeightFigures
    {
        

        public WeightFigures()
        {
            WeightRanges = new List<WeightRange>();
            ErrorMessage = string.Empty;
        }

        public List<WeightRange> WeightRanges { get; set; }
        public string ErrorMessage { get; set; }
    }

    #region WeightRange class

    /// <summary>
    /// All fields are strings, so numeric use requires parsing and empty cells stay empty instead
    /// of zero.
    /// </summary>
    public class WeightRange
    {
        /// <summary>
        /// Parameterless constructor is required for XML deserialisation.
        /// </summary>
        public WeightRange() { }
        public WeightRange(string psAgeWeeks,
                           string psAgeDays,
                           string psWeightMale,
                           string psWeightFemale,
                           string psWeightUnknown)
        {
            AgeWeeks = psAgeWeeks;
            AgeDays = psAgeDays;
            WeightMale = psWeightMale;
            WeightFemale = psWeightFemale;
            // Weight used when the sex is not known.
            WeightUnknown = psWeightUnknown;
        }

        [XmlAttributeAttribute()]
        public string AgeWeeks { get; set; }

        [XmlAttributeAttribute()]
        public string AgeDays { get; set; }

        [XmlAttributeAttribute()]
        public string WeightMale { get; set; }

        [XmlAttributeAttribute()]
        public string WeightFemale { get; set; }

        [XmlAttributeAttribute()]
        public string WeightUnknown { get; set; }
    }

    #endregion

    #region WHOWeightRange class

    /// <summary>
    /// Numeric weight table keyed by a day range, unlike the string-based WeightRange.
    /// </summary>
    public class WHOWeightFigures
    {
        public WHOWeightFigures()
        {
            WHOWeightRanges = new List<WHOWeightRange>();
            ErrorMessage = string.Empty;
        }

        public List<WHOWeightRange> WHOWeightRanges { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Each row covers DaysFrom to DaysTo; the code does not check whether ranges overlap or
    /// whether the bounds are inclusive.
    /// </summary>
    public class WHOWeightRange
    {
        /// <summary>
        /// Parameterless constructor is required for XML deserialisation.
        /// </summary>
        public WHOWeightRange() { }
        public WHOWeightRange(double pdDaysFrom,
                              double pdDaysTo,
                              double pdWeightMale ,
                              double pdWeightFemale)
        {
            DaysFrom = pdDaysFrom;
            DaysTo = pdDaysTo;
            WeightMale = pdWeightMale;
            WeightFemale = pdWeightFemale;
        }

        [XmlAttributeAttribute()]
        public double DaysFrom { get; set; }

        [XmlAttributeAttribute()]
        public double DaysTo { get; set; }

        [XmlAttributeAttribute()]
        public double WeightMale { get; set; }

        [XmlAttributeAttribute()]
        public double WeightFemale { get; set; }
        
    }

    #endregion

}
