/*
 * Holds one row of weight data as strings: age in weeks and in days, and a weight each for male,
 * female and unknown sex. Values stay as unparsed text and are serialized as XML attributes.
 */
namespace JALVERA.Common.BL
{
    using System.Xml.Serialization;

    public class WeightRange
    {
        private string m_AgeWeeks;
        private string m_AgeDays;
        private string m_WeightMale;
        private string m_WeightFemale;
        private string m_WeightUnknown;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances when it reads
        /// them back.
        /// </summary>
        public WeightRange()
        {
        }

        /// <summary>
        /// Nothing is parsed or checked here; null or empty strings are stored as given.
        /// </summary>
        public WeightRange(string psAgeWeeks, string psAgeDays, string psWeightMale, string psWeightFemale, string psWeightUnknown)
        {
            AgeWeeks = psAgeWeeks;
            AgeDays = psAgeDays;
            WeightMale = psWeightMale;
            WeightFemale = psWeightFemale;
            WeightUnknown = psWeightUnknown;
        }

        [XmlAttribute]
        public string AgeWeeks { get => m_AgeWeeks; set => m_AgeWeeks = value; }

        [XmlAttribute]
        public string AgeDays { get => m_AgeDays; set => m_AgeDays = value; }

        [XmlAttribute]
        public string WeightMale { get => m_WeightMale; set => m_WeightMale = value; }

        [XmlAttribute]
        public string WeightFemale { get => m_WeightFemale; set => m_WeightFemale = value; }

        [XmlAttribute]
        public string WeightUnknown { get => m_WeightUnknown; set => m_WeightUnknown = value; }
    }
}
