using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// A device in the dialog size tree: DialogSize holds devices, each holding perspectives, each
    /// holding dialogs.
    /// </summary>
    public class Device
    {
        [XmlAttribute]
        public string Name { get; set; }

        public Device()
        {
            // Name and list start non-null, so an empty device element gives an empty name and no
            // perspectives.
            Name = string.Empty;
            this.Perspectives = new List<Perspective>();
        }

        public List<Perspective> Perspectives { get; set; }
    }
}
