/*
 * Describes a drug entry that is read from or written to XML: its number, name, settings and
 * active flag as attributes, and its dosages as child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class Drug
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Drug()
        {
            this.Settings = string.Empty;
            // A new drug defaults to active, stored as the string "Y". If the XML omits IsActive,
            // this value remains after reading.
            this.IsActive = "Y";
        }

        /// <summary>
        /// Number
        /// </summary>
        [XmlAttribute]
        public int Number { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }


        /// <summary>
        /// Settings
        /// </summary>
        [XmlAttribute]
        public string Settings { get; set; }


        /// <summary>
        /// IsActive
        /// </summary>
        [XmlAttribute]
        public string IsActive { get; set; }

        /// <summary>
        /// The constructor does not create this list, so a new Drug has null Dosages until one is
        /// assigned.
        /// </summary>
        public List<Dosage> Dosages { get; set; }
    }


}
