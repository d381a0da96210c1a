using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	/// <summary>
	/// Portrait and landscape layout sizes for the drug screen, read through XmlSerializer. Every
	/// int starts at 0 and keeps that value when the XML omits it.
	/// </summary>
	public class CellSettings
	{
		#region Member Variables

		/// <summary>
		/// Members marked XmlAttribute are read from attributes of the settings element; unmarked
		/// int members would be read from child elements of the same name instead.
		/// </summary>
		private int m_FullWidthPortrait = 0;
		[XmlAttribute]
		public int FullWidthPortrait { get { return m_FullWidthPortrait; } set { m_FullWidthPortrait = value; } }

		private int m_FullWidthLandscape = 0;
		public int FullWidthLandscape { get { return m_FullWidthLandscape; } set { m_FullWidthLandscape = value; } }

		private int m_CellHeightPortrait = 0;
        public int CellHeightPortrait { get { return m_CellHeightPortrait; } set { m_CellHeightPortrait = value; } }

		private int m_CellHeightLandscape = 0;
		[XmlAttribute]
		public int CellHeightLandscape { get { return m_CellHeightLandscape; } set { m_CellHeightLandscape = value; } }

		/// <summary>
		/// Row heights come in portrait and landscape pairs; code that picks one by orientation
		/// relies on both members of each pair being present.
		/// </summary>
		private int m_RowOneHeightPortrait = 0;
		[XmlAttribute]
		public int RowOneHeightPortrait { get { return m_RowOneHeightPortrait; } set { m_RowOneHeightPortrait = value; } }

		private int m_RowOneHeightLandscape = 0;
		[XmlAttribute]
        public int RowOneHeightLandscape { get { return m_RowOneHeightLandscape; } set { m_RowOneHeightLandscape = value; } }

		private int m_RowTwoHeightPortrait = 0;
		[XmlAttribute]
        public int RowTwoHeightPortrait { get { return m_RowTwoHeightPortrait; } set { m_RowTwoHeightPortrait = value; } }

        /// <summary>
        /// Spacing between views; a missing value yields 0, so adjacent views touch rather than the
        /// load failing.
        /// </summary>
        private int m_GapBetweenViews1 = 0;
        [XmlAttribute]
        public int GapBetweenViews1 { get { return m_GapBetweenViews1; } set { m_GapBetweenViews1 = value; } }
        
        private int m_RowTwoHeightLandscape = 0;
		[XmlAttribute]
        public int RowTwoHeightLandscape { get { return m_RowTwoHeightLandscape; } set { m_RowTwoHeightLandscape = value; } }

		private int m_RowThreeHeightPortrait = 0;
		[XmlAttribute]
        public int RowThreeHeightPortrait { get { return m_RowThreeHeightPortrait; } set { m_RowThreeHeightPortrait = value; } }

		private int m_RowThreeHeightLandscape = 0;
        [XmlAttribute]
        public int RowThreeHeightLandscape { get { return m_RowThreeHeightLandscape; } set { m_RowThreeHeightLandscape = value; } }

		private int m_RowFourHeightPortrait = 0;
		[XmlAttribute]
        public int RowFourHeightPortrait { get { return m_RowFourHeightPortrait; } set { m_RowFourHeightPortrait = value; } }

		private int m_RowFourHeightLandscape = 0;
        [XmlAttribute]
        public int RowFourHeightLandscape { get { return m_RowFourHeightLandscape; } set { m_RowFourHeightLandscape = value; } }
        
        /// <summary>
        /// Height of the row holding the additional values, kept separate from the numbered rows so
        /// it can be sized independently.
        /// </summary>
        private int m_RowHeightAdditionalValuesPortrait = 0;
        [XmlAttribute]
        public int RowHeightAdditionalValuesPortrait { get { return m_RowHeightAdditionalValuesPortrait; } set { m_RowHeightAdditionalValuesPortrait = value; } }

        private int m_RowHeightAdditionalValuesLandscape = 0;
        [XmlAttribute]
        public int RowHeightAdditionalValuesLandscape { get { return m_RowHeightAdditionalValuesLandscape; } set { m_RowHeightAdditionalValuesLandscape = value; } }

        private int m_GapBetweenViews2 = 0;
        public int GapBetweenViews2 { get { return m_GapBetweenViews2; } set { m_GapBetweenViews2 = value; } }
        
		/// <summary>
		/// Each CellProperties member maps to a child element and is null when that element is
		/// absent, so layout code must check before using it.
		/// </summary>
		private CellProperties m_DrugPortrait;
        public CellProperties DrugPortrait { get { return m_DrugPortrait; } set { m_DrugPortrait = value; } }

		private CellProperties m_DosePortrait;
        public CellProperties DosePortrait { get { return m_DosePortrait; } set { m_DosePortrait = value; } }

		private CellProperties m_RoutePortrait;
        public CellProperties RoutePortrait { get { return m_RoutePortrait; } set { m_RoutePortrait = value; } }

		private CellProperties m_FormulaPortrait;
        public CellProperties FormulaPortrait { get { return m_FormulaPortrait; } set { m_FormulaPortrait = value; } }

		private CellProperties m_AdministrationPortrait;
		public CellProperties AdministrationPortrait { get { return m_AdministrationPortrait; } set { m_AdministrationPortrait = value; } }

		private CellProperties m_CommentsPortrait;
        public CellProperties CommentsPortrait { get { return m_CommentsPortrait; } set { m_CommentsPortrait = value; } }

		private CellProperties m_InfoPortrait;
        public CellProperties InfoPortrait { get { return m_InfoPortrait; } set { m_InfoPortrait = value; } }

		private CellProperties m_ReferencePortrait;
		public CellProperties ReferencePortrait { get { return m_ReferencePortrait; } set { m_ReferencePortrait = value; } }

        private CellProperties m_HeaderPortrait;
        public CellProperties HeaderPortrait { get { return m_HeaderPortrait; } set { m_HeaderPortrait = value; } }

        private CellProperties m_FooterPortrait;
        public CellProperties FooterPortrait { get { return m_FooterPortrait; } set { m_FooterPortrait = value; } }

        /// <summary>
        /// The two additional value cells pair with the additional values row height above.
        /// </summary>
        private CellProperties m_AdditionalValue1Portrait;
        public CellProperties AdditionalValue1Portrait { get { return m_AdditionalValue1Portrait; } set { m_AdditionalValue1Portrait = value; } }

        private CellProperties m_AdditionalValue2Portrait;
        public CellProperties AdditionalValue2Portrait { get { return m_AdditionalValue2Portrait; } set { m_AdditionalValue2Portrait = value; } }

        /// <summary>
        /// The landscape cells mirror the portrait set one for one; adding a cell type means adding
        /// both members so each orientation can find its settings.
        /// </summary>
        private CellProperties m_DrugLandscape;
        public CellProperties DrugLandscape { get { return m_DrugLandscape; } set { m_DrugLandscape = value; } }

		private CellProperties m_DoseLandscape;
		public CellProperties DoseLandscape { get { return m_DoseLandscape; } set { m_DoseLandscape = value; } }

		private CellProperties m_RouteLandscape;
		public CellProperties RouteLandscape { get { return m_RouteLandscape; } set { m_RouteLandscape = value; } }

		private CellProperties m_FormulaLandscape;
		public CellProperties FormulaLandscape { get { return m_FormulaLandscape; } set { m_FormulaLandscape = value; } }

		private CellProperties m_AdministrationLandscape;
		public CellProperties AdministrationLandscape { get { return m_AdministrationLandscape; } set { m_AdministrationLandscape = value; } }

		private CellProperties m_CommentsLandscape;
		public CellProperties CommentsLandscape { get { return m_CommentsLandscape; } set { m_CommentsLandscape = value; } }

		private CellProperties m_InfoLandscape;
		public CellProperties InfoLandscape { get { return m_InfoLandscape; } set { m_InfoLandscape = value; } }

		private CellProperties m_ReferenceLandscape;
		public CellProperties ReferenceLandscape { get { return m_ReferenceLandscape; } set { m_ReferenceLandscape = value; } }

		private CellProperties m_HeaderLandscape;
		public CellProperties HeaderLandscape { get { return m_HeaderLandscape; } set { m_HeaderLandscape = value; } }

		private CellProperties m_FooterLandscape;
		public CellProperties FooterLandscape { get { return m_FooterLandscape; } set { m_FooterLandscape = value; } }

		private CellProperties m_AdditionalValue1Landscape;
		public CellProperties AdditionalValue1Landscape { get { return m_AdditionalValue1Landscape; } set { m_AdditionalValue1Landscape = value; } }

		private CellProperties m_AdditionalValue2Landscape;
		public CellProperties AdditionalValue2Landscape { get { return m_AdditionalValue2Landscape; } set { m_AdditionalValue2Landscape = value; } }

		#endregion
   
	}
}
