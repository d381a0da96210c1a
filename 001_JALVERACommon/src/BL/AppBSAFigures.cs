using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class BSAFigures
    {
        public BSAFigures()
        {
            BSARanges = new List<BSARange>();
            ErrorMessage = string.Empty;
        }

        public List<BSARange> BSARanges { get; set; }

        public string ErrorMessage { get; set; }

    }

    public class BSARange
    {
        public BSARange()
        {

        }
        public BSARange(string psWeightRangeMin, string psWeightRangeMax, string psBSA)
        {
            WeightRangeMin = psWeightRangeMin;
            WeightRangeMax = psWeightRangeMax;
            BSA = psBSA;
        }

        [XmlAttribute]
        public string WeightRangeMin { get; set; }

        [XmlAttribute]
        public string WeightRangeMax { get; set; }

        [XmlAttribute]
        public string BSA { get; set; }
    }
}
