/*
 * Ties an orientation string, stored as an XML attribute, to a list of dialogs written as child
 * elements. The constructor starts both empty rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class Perspective
    {
        [XmlAttribute]
        public string Orientation { get; set; }

        public Perspective()
        {
            Orientation = string.Empty;
            Dialogs = new List<Dialog>();
        }
        public List<Dialog> Dialogs { get; set; }
    }
}
