/*
 * Sizing settings for a cell: width, height, font size, gap offset and a hidden flag, each
 * serialized as an XML attribute and defaulting to zero or false.
 */
using JALVERA.Common.BL.Managers;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class CellProperties
    {
        // Default Constructor
        public CellProperties()
        {
        }

        private int m_Width;
        private int m_Height;
        private int m_GapOffSet;
        private bool m_Hidden;
        private int m_FontSize;

        [XmlAttributeAttribute()]
        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        [XmlAttributeAttribute()]
        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        [XmlAttributeAttribute()]
        public int FontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        /// <summary>
        /// XmlSerializer names the attribute after the property, so it is written as GapOffset
        /// whatever the backing field is called.
        /// </summary>
        [XmlAttributeAttribute()]
        public int GapOffset
        {
            get { return m_GapOffSet; }
            set { m_GapOffSet = value; }
        }

        [XmlAttributeAttribute()]
        public bool Hidden
        {
            get { return m_Hidden; }
            set { m_Hidden = value; }
        }
    }
}
