/*
 * Holds the layout values for a display cell in two orientations: integer widths, row heights and
 * gaps, and one CellProperties object per cell part (dose, route, formula, header, footer and so
 * on) for portrait and for landscape. Every member is a plain get/set pair over a private field,
 * with no checks or derived values, so callers may store any integer, including zero or negative
 * ones. The constructor sets nothing, so integers stay at 0 and CellProperties references stay
 * null until they are assigned or read back from XML. The class is partial, so other declarations
 * of the same name can add further members.
 */
namespace JALVERA.Common.BL
{
    using System.Xml.Serialization;


    /// <summary>
    /// Object to display the Cell component data
    /// </summary>
    public partial class CellSettings
    {

        #region Private variables
        /// <summary>
        /// Backing fields for the integer layout values. Each defaults to 0, so a value that is
        /// never set, or is missing from the XML being read, reads back as 0.
        /// </summary>
        private int m_FullWidthLandscape;
        private int m_CellHeightPortrait;
        private int m_CellHeightLandscape;

        private int m_RowOneHeightLandscape;
        private int m_GapBetweenViews1;

        private int m_RowTwoHeightPortrait;
        private int m_RowTwoHeightLandscape;

        private int m_RowThreeHeightPortrait;
        private int m_RowThreeHeightLandscape;

        private int m_RowFourHeightPortrait;
        private int m_RowFourHeightLandscape;

        private int m_RowHeightAdditionalValuesLandscape;
        private int m_GapBetweenViews2;

        /// <summary>
        /// Portrait CellProperties, one per cell part. Each stays null until its setter is called
        /// or XmlSerializer fills it from a matching child element.
        /// </summary>
        private CellProperties m_DosePortrait;
        private CellProperties m_RoutePortrait;
        private CellProperties m_FormulaPortrait;
        private CellProperties m_AdministrationPortrait;
        private CellProperties m_CommentsPortrait;
        private CellProperties m_InfoPortrait;
        private CellProperties m_ReferencePortrait;
        private CellProperties m_HeaderPortrait;
        private CellProperties m_FooterPortrait;

        private CellProperties m_AdditionalValue2Portrait;


        /// <summary>
        /// Landscape counterparts of the portrait parts above, one field per part, each starting
        /// null like the portrait ones.
        /// </summary>
        private CellProperties m_DoseLandscape;
        private CellProperties m_RouteLandscape;
        private CellProperties m_FormulaLandscape;
        private CellProperties m_AdministrationLandscape;
        private CellProperties m_CommentsLandscape;
        private CellProperties m_InfoLandscape;
        private CellProperties m_ReferenceLandscape;
        private CellProperties m_HeaderLandscape;
        private CellProperties m_FooterLandscape;
        private CellProperties m_AdditionalValue1Landscape;
        private CellProperties m_AdditionalValue2Landscape;
        #endregion


        #region constructor
        /// <summary>
        /// The public parameterless constructor is what XmlSerializer uses to create the object
        /// before it fills the properties. Nothing is preset here.
        /// </summary>
        public CellSettings()
        {

        }
        #endregion


        #region public properties


        /// <summary>
        /// With XmlAttribute, XmlSerializer writes this value as an attribute on the CellSettings
        /// element; for example, a width of 320 becomes FullWidthPortrait="320". Renaming the
        /// property changes the attribute name, and existing XML then no longer maps to it.
        /// </summary>
        [XmlAttribute]
        public int FullWidthPortrait
        {
            get { return m_FullWidthPortrait; }
            set { m_FullWidthPortrait = value; }
        }


        /// <summary>
        /// There is no XmlAttribute here, so XmlSerializer reads and writes this value as a child
        /// element named FullWidthLandscape. XML that carries it as an attribute instead leaves it
        /// at 0 when read.
        /// </summary>
        public int FullWidthLandscape
        {
            get { return m_FullWidthLandscape; }
            set { m_FullWidthLandscape = value; }
        }

        /// <summary>
        /// This is also a child element rather than an attribute, unlike CellHeightLandscape below,
        /// so the two cell heights sit in different places in the XML.
        /// </summary>
        public int CellHeightPortrait
        {
            get { return m_CellHeightPortrait; }
            set { m_CellHeightPortrait = value; }
        }

        [XmlAttribute]
        public int CellHeightLandscape
        {
            get { return m_CellHeightLandscape; }
            set { m_CellHeightLandscape = value; }
        }


        /// <summary>
        /// Row heights come in portrait/landscape pairs for rows one to four. The class only stores
        /// them and does not check that they add up to, or fit within, the cell height.
        /// </summary>
        [XmlAttribute]
        public int RowOneHeightPortrait
        {
            get { return m_RowOneHeightPortrait; }
            set { m_RowOneHeightPortrait = value; }
        }

        [XmlAttribute]
        public int RowOneHeightLandscape
        {
            get { return m_RowOneHeightLandscape; }
            set { m_RowOneHeightLandscape = value; }
        }

        [XmlAttribute]
        public int RowTwoHeightPortrait
        {
            get { return m_RowTwoHeightPortrait; }
            set { m_RowTwoHeightPortrait = value; }
        }

        /// <summary>
        /// This is declared between the row-two properties, but as an attribute its position has no
        /// effect on reading, since XML attributes are unordered.
        /// </summary>
        [XmlAttribute]
        public int GapBetweenViews1
        {
            get { return m_GapBetweenViews1; }
            set { m_GapBetweenViews1 = value; }
        }

        [XmlAttribute]
        public int RowTwoHeightLandscape
        {
            get { return m_RowTwoHeightLandscape; }
            set { m_RowTwoHeightLandscape = value; }
        }

        [XmlAttribute]
        public int RowThreeHeightPortrait
        {
            get { return m_RowThreeHeightPortrait; }
            set { m_RowThreeHeightPortrait = value; }
        }

        [XmlAttribute]
        public int RowThreeHeightLandscape
        {
            get { return m_RowThreeHeightLandscape; }
            set { m_RowThreeHeightLandscape = value; }
        }

        [XmlAttribute]
        public int RowFourHeightPortrait
        {
            get { return m_RowFourHeightPortrait; }
            set { m_RowFourHeightPortrait = value; }
        }

        [XmlAttribute]
        public int RowFourHeightLandscape
        {
            get { return m_RowFourHeightLandscape; }
            set { m_RowFourHeightLandscape = value; }
        }


        /// <summary>
        /// Heights for the row that holds the additional values, stored per orientation like the
        /// numbered rows.
        /// </summary>
        [XmlAttribute]
        public int RowHeightAdditionalValuesPortrait
        {
            get { return m_RowHeightAdditionalValuesPortrait; }
            set { m_RowHeightAdditionalValuesPortrait = value; }
        }

        [XmlAttribute]
        public int RowHeightAdditionalValuesLandscape
        {
            get { return m_RowHeightAdditionalValuesLandscape; }
            set { m_RowHeightAdditionalValuesLandscape = value; }
        }

        /// <summary>
        /// Like FullWidthLandscape, this gap has no XmlAttribute and is serialized as a child
        /// element.
        /// </summary>
        public int GapBetweenViews2
        {
            get { return m_GapBetweenViews2; }
            set { m_GapBetweenViews2 = value; }
        }

        /// <summary>
        /// CellProperties values have no attribute mapping, so each non-null one is written as a
        /// child element holding its own serialized members. XmlSerializer omits null ones, and
        /// when an element is absent on reading, the property stays null.
        /// </summary>
        public CellProperties DrugPortrait
        {
            get { return m_DrugPortrait; }
            set { m_DrugPortrait = value; }
        }

        public CellProperties DosePortrait
        {
            get { return m_DosePortrait; }
            set { m_DosePortrait = value; }
        }

        public CellProperties RoutePortrait
        {
            get { return m_RoutePortrait; }
            set { m_RoutePortrait = value; }
        }

        public CellProperties FormulaPortrait
        {
            get { return m_FormulaPortrait; }
            set { m_FormulaPortrait = value; }
        }

        public CellProperties CommentsPortrait
        {
            get { return m_CommentsPortrait; }
            set { m_CommentsPortrait = value; }
        }

        public CellProperties AdministrationPortrait
        {
            get { return m_AdministrationPortrait; }
            set { m_AdministrationPortrait = value; }
        }

        public CellProperties InfoPortrait
        {
            get { return m_InfoPortrait; }
            set { m_InfoPortrait = value; }
        }

        public CellProperties ReferencePortrait
        {
            get { return m_ReferencePortrait; }
            set { m_ReferencePortrait = value; }
        }

        public CellProperties HeaderPortrait
        {
            get { return m_HeaderPortrait; }
            set { m_HeaderPortrait = value; }
        }

        public CellProperties FooterPortrait
        {
            get { return m_FooterPortrait; }
            set { m_FooterPortrait = value; }
        }


        /// <summary>
        /// The additional-value parts pair with the RowHeightAdditionalValues heights. As with the
        /// other parts, the getter can return null, so check the result before reading its members.
        /// </summary>
        public CellProperties AdditionalValue1Portrait
        {
            get { return m_AdditionalValue1Portrait; }
            set { m_AdditionalValue1Portrait = value; }
        }

        public CellProperties AdditionalValue2Portrait
        {
            get { return m_AdditionalValue2Portrait; }
            set { m_AdditionalValue2Portrait = value; }
        }

        /// <summary>
        /// The landscape parts mirror the portrait ones name for name, so code that picks a part by
        /// orientation can switch between the two sets using the same part name.
        /// </summary>
        public CellProperties DrugLandscape
        {
            get { return m_DrugLandscape; }
            set { m_DrugLandscape = value; }
        }

        public CellProperties DoseLandscape
        {
            get { return m_DoseLandscape; }
            set { m_DoseLandscape = value; }
        }

        public CellProperties RouteLandscape
        {
            get { return m_RouteLandscape; }
            set { m_RouteLandscape = value; }
        }

        public CellProperties FormulaLandscape
        {
            get { return m_FormulaLandscape; }
            set { m_FormulaLandscape = value; }
        }

        public CellProperties AdministrationLandscape
        {
            get { return m_AdministrationLandscape; }
            set { m_AdministrationLandscape = value; }
        }

        public CellProperties CommentsLandscape
        {
            get { return m_CommentsLandscape; }
            set { m_CommentsLandscape = value; }
        }

        public CellProperties InfoLandscape
        {
            get { return m_InfoLandscape; }
            set { m_InfoLandscape = value; }
        }

        public CellProperties ReferenceLandscape
        {
            get { return m_ReferenceLandscape; }
            set { m_ReferenceLandscape = value; }
        }

        public CellProperties HeaderLandscape
        {
            get { return m_HeaderLandscape; }
            set { m_HeaderLandscape = value; }
        }

        public CellProperties FooterLandscape
        {
            get { return m_FooterLandscape; }
            set { m_FooterLandscape = value; }
        }


        public CellProperties AdditionalValue1Landscape
        {
            get { return m_AdditionalValue1Landscape; }
            set { m_AdditionalValue1Landscape = value; }
        }

        /// <summary>
        /// As with every property here, setting this replaces the reference. Two CellSettings given
        /// the same CellProperties object therefore both see later changes made to it.
        /// </summary>
        public CellProperties AdditionalValue2Landscape
        {
            get { return m_AdditionalValue2Landscape; }
            set { m_AdditionalValue2Landscape = value; }
        }

        #endregion
    }
}
