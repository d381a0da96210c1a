/*
 * Keeps a link cell's heights and full widths for portrait and landscape as attributes, and the
 * link's CellProperties for each orientation as child elements. Each property only reads and
 * writes a backing field of the partial class.
 */
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public partial class CellLinks
    {
        /// <summary>
        /// Heights and widths start at 0 and the link properties start null until set or
        /// deserialised.
        /// </summary>
        public CellLinks()
        {
        }

        [XmlAttribute]
        public int CellHeightPortrait
        {
            get { return this.m_CellHeightPortrait; }
            set { m_CellHeightPortrait = value; }
        }

        [XmlAttribute]
        public int CellHeightLandscape
        {
            get { return this.m_CellHeightLandscape; }
            set { m_CellHeightLandscape = value; }
        }

        [XmlAttribute]
        public int CellFullWidthPortrait
        {
            get { return this.m_CellFullWidthPortrait; }
            set { m_CellFullWidthPortrait = value; }
        }

        [XmlAttribute]
        public int CellFullWidthLandscape
        {
            get { return this.m_CellFullWidthLandscape; }
            set { m_CellFullWidthLandscape = value; }
        }


        /// <summary>
        /// There is one CellProperties per orientation, matching the height and width attributes
        /// above.
        /// </summary>
        public CellProperties LinkPortrait
        {
            get { return this.m_LinkPortrait; }
            set { m_LinkPortrait = value; }
        }

        public CellProperties LinkLandscape
        {
            get { return this.m_LinkLandscape; }
            set { m_LinkLandscape = value; }
        }
    }
}
