/*
 * Describes one algorithm entry for XML. The display text, file and image names, sizes and
 * paddings are attributes, with separate image values for iPad. The nested CellAlgorithms settings
 * become a child element.
 */
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	public class AlgorithmClass
	{
        [XmlAttribute]
        public string Show { get; set; }

        [XmlAttribute]
        public string FileName { get; set; }

        [XmlAttribute]
        public string ImageName { get; set; }

        /// <summary>
        /// Image sizes are kept as strings, while the top paddings below are ints.
        /// </summary>
        [XmlAttribute]
        public string ImageHeight { get; set; }

        [XmlAttribute]
        public string ImageWidth { get; set; }

        [XmlAttribute]
        public int TopPadding { get; set; }

        [XmlAttribute]
        public string ImageIPadName { get; set; }

        [XmlAttribute]
        public string ImageIPadHeight { get; set; }

        [XmlAttribute]
        public string ImageIPadWidth { get; set; }

        [XmlAttribute]
        public int IPadTopPadding { get; set; }

        [XmlAttribute]
        public string Text { get; set; }


        /// <summary>
        /// Without [XmlAttribute], XmlSerializer writes this as a nested element holding the
        /// portrait and landscape cell settings.
        /// </summary>
        public CellAlgorithms Settings { get; set; }

        public AlgorithmClass()
        {
        }
	}
}
