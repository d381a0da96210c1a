using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Size of one dialog; Width and Height apply only where the matching UseMax flag is false.
    /// </summary>
    public class Dialog
    {

        public Dialog()
        {
            // No XmlAttribute, so this is written as a child element when set.
            this.ErrorMessage = string.Empty;
        }

        /// <summary>
        /// Dialog Id
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Dialog Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// UseMaxWidth
        /// </summary>
        [XmlAttribute]
        public bool UseMaxWidth { get; set; }

        /// <summary>
        /// Width
        /// </summary>
        [XmlAttribute]
        public int Width { get; set; }

        /// <summary>
        /// UseMaxHeight
        /// </summary>
        [XmlAttribute]
        public bool UseMaxHeight { get; set; }

        /// <summary>
        /// Height
        /// </summary>
        [XmlAttribute]
        public int Height { get; set; }

        /// <summary>
        /// Not part of the sizes; carries an error text alongside the object.
        /// </summary>
        public string ErrorMessage { get; set; }

    }
}
