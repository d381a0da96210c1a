using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	/// <summary>
	/// Portrait and landscape sizes for algorithm cells, filled by XmlSerializer, which needs the
	/// public parameterless constructor and public read/write properties.
	/// </summary>
	public class CellAlgorithms
	{
		#region Member Variables

		/// <summary>
		/// An attribute missing from the XML leaves this at 0, so callers get a zero height rather
		/// than an error.
		/// </summary>
		private int m_CellHeightPortrait = 0;
		[XmlAttribute]
		public int CellHeightPortrait { get { return m_CellHeightPortrait; } set { m_CellHeightPortrait = value; } }

		private int m_CellHeightLandscape = 0;
		[XmlAttribute]
		public int CellHeightLandscape { get { return m_CellHeightLandscape; } set { m_CellHeightLandscape = value; } }

		/// <summary>
		/// Non-attribute CellProperties members are read as child elements; if an element is absent
		/// the property stays null.
		/// </summary>
		private CellProperties m_AlgorithmPortrait;
		public CellProperties AlgorithmPortrait { get { return m_AlgorithmPortrait; } set { m_AlgorithmPortrait = value; } }

		private CellProperties m_AlgorithmLandscape;
		public CellProperties AlgorithmLandscape { get { return m_AlgorithmLandscape; } set { m_AlgorithmLandscape = value; } }

		private CellProperties m_TextPortrait;
		public CellProperties TextPortrait { get { return m_TextPortrait; } set { m_TextPortrait = value; } }

		private CellProperties m_TextLandscape;
		public CellProperties TextLandscape { get { return m_TextLandscape; } set { m_TextLandscape = value; } }

		#endregion
   
	}
}
