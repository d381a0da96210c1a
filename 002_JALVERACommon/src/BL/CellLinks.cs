using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	/// <summary>
	/// Portrait and landscape sizes for link cells, read through XmlSerializer in the same way as
	/// the algorithm cells.
	/// </summary>
	public class CellLinks
	{
		#region Member Variables

		/// <summary>
		/// Heights and widths default to 0 when their attribute is absent, so a zero means "not
		/// set" as much as "zero pixels".
		/// </summary>
		private int m_CellHeightPortrait = 0;
		[XmlAttribute]
		public int CellHeightPortrait { get { return m_CellHeightPortrait; } set { m_CellHeightPortrait = value; } }

		private int m_CellHeightLandscape = 0;
		[XmlAttribute]
		public int CellHeightLandscape { get { return m_CellHeightLandscape; } set { m_CellHeightLandscape = value; } }
		private int m_CellFullWidthPortrait = 0;
		public int CellFullWidthPortrait { get { return m_CellFullWidthPortrait; } set { m_CellFullWidthPortrait = value; } }

		private int m_CellFullWidthLandscape = 0;
		[XmlAttribute]
		public int CellFullWidthLandscape { get { return m_CellFullWidthLandscape; } set { m_CellFullWidthLandscape = value; } }

		/// <summary>
		/// Stays null unless a matching child element is present, so callers must check before
		/// using it.
		/// </summary>
		private CellProperties m_LinkPortrait;
		public CellProperties LinkPortrait { get { return m_LinkPortrait; } set { m_LinkPortrait = value; } }

		private CellProperties m_LinkLandscape;
		public CellProperties LinkLandscape { get { return m_LinkLandscape; } set { m_LinkLandscape = value; } }

		#endregion
   
	}
}
