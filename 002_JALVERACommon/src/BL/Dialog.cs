namespace JALVERA.Common.BL
{
	using System.Xml;
	using System.Xml.Serialization;

    public class Dialog
    {
        public Dialog()
        {
            // Starts empty, not null; lacking XmlAttribute, XmlSerializer writes it as a child
            // element rather than an attribute.
            this.ErrorMessage = string.Empty;
        }

        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public bool UseMaxWidth { get; set; }
        [XmlAttribute]
        public int Width { get; set; }

        [XmlAttribute]
        public bool UseMaxHeight { get; set; }
        [XmlAttribute]
        public int Height { get; set; }

        public string ErrorMessage { get; set; }
    }
}
