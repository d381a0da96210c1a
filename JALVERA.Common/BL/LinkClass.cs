using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// A link shown for a class, with its own CellLinks layout nested as an element.
    /// </summary>
    public class LinkClass
    {
        /// <summary>
        /// Number
        /// </summary>
        [XmlAttribute]
        public string Number { get; set; }

        /// <summary>
        /// Text
        /// </summary>
        [XmlAttribute]
        public string Text { get; set; }

        /// <summary>
        /// Link
        /// </summary>
        [XmlAttribute]
        public string Link { get; set; }

        /// <summary>
        /// Settings
        /// </summary>
        public CellLinks Settings { get; set; }
    }

}
