using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Setting record for a class; the two message properties carry results outside the XML
    /// attributes.
    /// </summary>
    public class ClassSetting
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClassSetting()
        {
            // Messages start empty rather than null so callers can test their length directly.
            this.ErrorMessage = string.Empty;
            this.InfoMessage = string.Empty;
        }

        /// <summary>
        /// ID
        /// </summary>
        [XmlAttribute]
        public int Id { get; set; }


        /// <summary>
        /// Code
        /// </summary>
        [XmlAttribute]
        public string Code { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// Show in popup message flag
        /// </summary>
        [XmlAttribute]
        public bool ShowInPopup { get; set; }


        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Info message
        /// </summary>
        public string InfoMessage { get; set; }
    }
}
