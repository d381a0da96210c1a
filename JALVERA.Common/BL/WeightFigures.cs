/*
 * Two parallel containers, one of WeightRange and one of WHOWeightRange entries, each with an
 * error message; the constructors set both list and message non-null so callers can fill them
 * directly.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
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

    #region WHOWeightRange class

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

    #endregion

}
