/*
 * Stores the portrait full width, row-one height and additional-values row height, all starting at
 * zero, and CellProperties for the drug and first additional value, which stay null until
 * assigned.
 */
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	public partial class CellSettings
	{
		#region Member Variables

		private int m_FullWidthPortrait = 0;

		private int m_RowOneHeightPortrait = 0;

        private int m_RowHeightAdditionalValuesPortrait = 0;

		private CellProperties m_DrugPortrait;

        private CellProperties m_AdditionalValue1Portrait;

        private CellProperties m_DrugLandscape;

		#endregion
   
	}
}
