using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// One dose line for a drug; every value, even ranges and limits, is kept as a string exactly
    /// as read from XML.
    /// </summary>
    public class Dosage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Dosage()
        {
            // Only ReferenceDose gets a default; all other strings stay null when absent from the
            // XML.
            this.ReferenceDose = "";
        }

        /// <summary>
        /// Number
        /// </summary>
        [XmlAttribute]
        public int Number { get; set; }


        /// <summary>
        /// Settings
        /// </summary>
        [XmlAttribute]
        public string Settings { get; set; }

        /// <summary>
        /// Route
        /// </summary>
        [XmlAttribute]
        public string Route { get; set; }

        /// <summary>
        /// AgeRangeMin
        /// </summary>
        [XmlAttribute]
        public string AgeRangeMin { get; set; }

        /// <summary>
        /// AgeRangeMax
        /// </summary>
        [XmlAttribute]
        public string AgeRangeMax { get; set; }

        /// <summary>
        /// Sex
        /// </summary>
        [XmlAttribute]
        public string Sex { get; set; }

        /// <summary>
        /// WeightRangeMin
        /// </summary>
        [XmlAttribute]
        public string WeightRangeMin { get; set; }

        /// <summary>
        /// WeightRangeMax
        /// </summary>
        [XmlAttribute]
        public string WeightRangeMax { get; set; }

        /// <summary>
        /// Calc
        /// </summary>
        [XmlAttribute]
        public string Calc { get; set; }

        /// <summary>
        /// Calc2
        /// </summary>
        [XmlAttribute]
        public string Calc2 { get; set; }

        /// <summary>
        /// Dose
        /// </summary>
        [XmlAttribute]
        public string Dose { get; set; }

        /// <summary>
        /// Formula
        /// </summary>
        [XmlAttribute]
        public string Formula { get; set; }

        /// <summary>
        /// MinDosage
        /// </summary>
        [XmlAttribute]
        public string MinDosage { get; set; }

        /// <summary>
        /// MaxDosage
        /// </summary>
        [XmlAttribute]
        public string MaxDosage { get; set; }

        /// <summary>
        /// MaxIconShow
        /// </summary>
        [XmlAttribute]
        public string MaxIconShow { get; set; }

        /// <summary>
        /// MinIconShow
        /// </summary>
        [XmlAttribute]
        public string MinIconShow { get; set; }

        /// <summary>
        /// InfoShow
        /// </summary>
        [XmlAttribute]
        public string InfoShow { get; set; }

        /// <summary>
        /// Info
        /// </summary>
        [XmlAttribute]
        public string Info { get; set; }

        /// <summary>
        /// Addtional comments
        /// </summary>
        [XmlAttribute]
        public string Comments { get; set; }

        /// <summary>
        /// ReferenceDose
        /// </summary>
        [XmlAttribute]
        public string ReferenceDose { get; set; }

        /// <summary>
        /// ReferenceText
        /// </summary>
        [XmlAttribute]
        public string ReferenceText { get; set; }

        /// <summary>
        /// ReferenceLink
        /// </summary>
        [XmlAttribute]
        public string ReferenceLink { get; set; }

        /// <summary>
        /// ReferenceAssociate
        /// </summary>
        [XmlAttribute]
        public string ReferenceAssociate { get; set; }

        /// <summary>
        /// Has Additional Value 1
        /// </summary>
        [XmlAttribute]
        public string HasAdditionalValue1 { get; set; }

        /// <summary>
        /// Additional Value 1
        /// </summary>
        [XmlAttribute]
        public string AdditionalValue1 { get; set; }

        /// <summary>
        /// Has Additional Value 2
        /// </summary>
        [XmlAttribute]
        public string HasAdditionalValue2 { get; set; }

        /// <summary>
        /// Additional Value 2
        /// </summary>
        [XmlAttribute]
        public string AdditionalValue2 { get; set; }

        /// <summary>
        /// Administration
        /// </summary>
        [XmlAttribute]
        public string Administration { get; set; }

    }
}
