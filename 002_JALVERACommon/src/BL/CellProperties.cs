namespace JALVERA.Common.BL
{
    using System.Xml.Serialization;

    /// <summary>
    /// Serialized as XML attributes; an attribute missing from the input keeps its zero or false
    /// default.
    /// </summary>
    public class CellProperties
    {
        private int m_Width = 0;
        private int m_Height = 0;
        private int m_GapOffSet = 0;
        private bool m_Hidden = false;
        private int m_FontSize = 0;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public CellProperties()
        {
        }

        [XmlAttribute]
        public int Width
        {
            get
            {
                return m_Width;
            }

            set
            {
                m_Width = value;
            }
        }

        [XmlAttribute]
        public int Height
        {
            get
            {
                return m_Height;
            }

            set
            {
                m_Height = value;
            }
        }

        [XmlAttribute]
        public int FontSize
        {
            get
            {
                return m_FontSize;
            }

            set
            {
                m_FontSize = value;
            }
        }

        /// <summary>
        /// The XML attribute is named GapOffset, after the property, not the field spelling.
        /// </summary>
        [XmlAttribute]
        public int GapOffset
        {
            get
            {
                return m_GapOffSet;
            }

            set
            {
                m_GapOffSet = value;
            }
        }

        [XmlAttribute]
        public bool Hidden
        {
            get
            {
                return m_Hidden;
            }

            set
            {
                m_Hidden = value;
            }
        }
    }
}
