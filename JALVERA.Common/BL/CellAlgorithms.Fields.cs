/*
 * Holds a portrait and a landscape cell height, both starting at zero, and CellProperties for the
 * algorithm and the text in each orientation; these four stay null until assigned.
 */
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	public partial class CellAlgorithms
	{
		#region Member Variables

		private int m_CellHeightPortrait = 0;

		private int m_CellHeightLandscape = 0;

		private CellProperties m_AlgorithmPortrait;

		private CellProperties m_AlgorithmLandscape;

		private CellProperties m_TextPortrait;

		private CellProperties m_TextLandscape;

		#endregion
   
	}
}
