/*
 * Describes one age band, from DaysFrom to DaysTo, with one weight for males and one for females.
 * When serialized with XmlSerializer, each value is written as an XML attribute.
 */
namespace JALVERA.Common.BL
{
    using System.Xml.Serialization;

    public class WHOWeightRange
    {
        private double m_DaysFrom;
        private double m_DaysTo;
        private double m_WeightMale;
        private double m_WeightFemale;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances when
        /// reading XML; the values are then filled in from the attributes.
        /// </summary>
        public WHOWeightRange()
        {
        }

        public WHOWeightRange(double pdDaysFrom, double pdDaysTo, double pdWeightMale, double pdWeightFemale)
        {
            DaysFrom = pdDaysFrom;
            DaysTo = pdDaysTo;
            WeightMale = pdWeightMale;
            WeightFemale = pdWeightFemale;
        }

        [XmlAttribute]
        public double DaysFrom { get => m_DaysFrom; set => m_DaysFrom = value; }

        [XmlAttribute]
        public double DaysTo { get => m_DaysTo; set => m_DaysTo = value; }

        [XmlAttribute]
        public double WeightMale { get => m_WeightMale; set => m_WeightMale = value; }

        [XmlAttribute]
        public double WeightFemale { get => m_WeightFemale; set => m_WeightFemale = value; }
    }
}
