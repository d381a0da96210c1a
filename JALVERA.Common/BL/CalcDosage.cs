/*
 * Describes one dosage row for XML: drug, route, dose, calculations, icons, info, references and
 * two optional additional values are written as attributes. ID, number, min and max flags, row
 * heights, IsActive, CalcFullValue and the nested cell settings have no [XmlAttribute], so
 * XmlSerializer writes them as child elements.
 */
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class CalcDosage
    {
        /// <summary>
        /// The explicit backing fields below store the same values as auto-properties would; the
        /// properties only pass values through.
        /// </summary>
        private int m_ID;
        private int m_Number;
        private bool m_MinFlag;
        private bool m_MaxFlag;
        private int m_RowHeightPortrait;
        private int m_RowHeightLandscape;
        private bool m_ContainsHeader;
        private bool m_ContainsFooter;
        private CellSettings m_CellSettings;



        /// <summary>
        /// A new row starts active ("Y") with an empty reference dose rather than null; every other
        /// string starts null.
        /// </summary>
        public CalcDosage()
        {
            IsActive = "Y";
            ReferenceDose = "";
        }

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        /// <summary>
        /// The min and max flags are bools, whereas the icon show settings further down are
        /// strings.
        /// </summary>
        public bool MinFlag
        {
            get { return m_MinFlag; }
            set { m_MinFlag = value; }
        }

        public bool MaxFlag
        {
            get { return m_MaxFlag; }
            set { m_MaxFlag = value; }
        }

        public int RowHeightPortrait
        {
            get { return this.m_RowHeightPortrait; }
            set { m_RowHeightPortrait = value; }
        }

        public int RowHeightLandscape
        {
            get { return this.m_RowHeightLandscape; }
            set { m_RowHeightLandscape = value; }
        }


        /// <summary>
        /// Kept as a string flag: the constructor sets "Y".
        /// </summary>
        public string IsActive { get; set;}

        [XmlAttribute]
        public string Drug { get; set; }

        [XmlAttribute]
        public string Route { get; set; }

        [XmlAttribute]
        public string Dose { get; set; }

        [XmlAttribute]
        public string Calc { get; set; }

        [XmlAttribute]
        public string Calc2 { get; set; }


        /// <summary>
        /// Has no [XmlAttribute], unlike Calc and Calc2, so it is written as an element.
        /// </summary>
        public string CalcFullValue { get; set; }


        [XmlAttribute]
        public string Comments { get; set; }

        [XmlAttribute]
        public string MaxIconShow { get; set; }

        [XmlAttribute]
        public string MinIconShow { get; set; }

        [XmlAttribute]
        public string InfoShow { get; set; }

        [XmlAttribute]
        public string Info { get; set; }

        [XmlAttribute]
        public string Formula { get; set; }

        [XmlAttribute]
        public string ReferenceDose { get; set; }

        [XmlAttribute]
        public string ReferenceText { get; set; }

        [XmlAttribute]
        public string ReferenceLink { get; set; }

        [XmlAttribute]
        public string ReferenceAssociate { get; set; }

        /// <summary>
        /// Each HasAdditionalValueN string is paired with the AdditionalValueN string that follows
        /// it.
        /// </summary>
        [XmlAttribute]
        public string HasAdditionalValue1 { get; set; }

        [XmlAttribute]
        public string AdditionalValue1 { get; set; }

        [XmlAttribute]
        public string HasAdditionalValue2 { get; set; }

        [XmlAttribute]
        public string AdditionalValue2 { get; set; }

        [XmlAttribute]
        public string Administration { get; set; }

        /// <summary>
        /// Header, footer and first-row markers are bools written as attributes.
        /// </summary>
        [XmlAttribute]
        public bool ContainsHeader
        {
            get { return m_ContainsHeader; }
            set { m_ContainsHeader = value; }
        }

        [XmlAttribute]
        public bool isFirst { get; set; }

        [XmlAttribute]
        public bool ContainsFooter
        {
            get { return m_ContainsFooter; }
            set { m_ContainsFooter = value; }
        }

        /// <summary>
        /// Nested cell settings, written as a child element.
        /// </summary>
        public CellSettings Settings
        {
            get { return this.m_CellSettings; }
            set { m_CellSettings = value; }
        }

    }
}
