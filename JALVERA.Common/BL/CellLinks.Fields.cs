/*
 * Keeps the portrait and landscape cell height and full width, each starting at zero, plus
 * CellProperties for the link in each orientation, which stay null until set.
 */
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	public partial class CellLinks
	{
		#region Member Variables

		private int m_CellHeightPortrait = 0;

		private int m_CellHeightLandscape = 0;
		private int m_CellFullWidthPortrait = 0;

		private int m_CellFullWidthLandscape = 0;

		private CellProperties m_LinkPortrait;

		private CellProperties m_LinkLandscape;

		#endregion
   
	}
}
