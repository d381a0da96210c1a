using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Graphics;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Root holder for support links and data files; both lists start empty so callers can add
    /// without null checks.
    /// </summary>
    public class AppSupports
    {
        public AppSupports()
        {
            // Initialise List
            Supports = new List<Support>();
            DataFiles = new List<DataFile>();
        }

        public List<Support> Supports { get; set; }
        public List<DataFile> DataFiles { get; set; }            
    }

    /// <summary>
    /// Each property maps to an XML attribute, so renaming one changes the expected attribute name
    /// in stored files.
    /// </summary>
    [Serializable()]
    public class Support
    {
        public Support() { }


        [XmlAttributeAttribute()]
        public int ID { get; set; }

        [XmlAttributeAttribute()]
        public string Name { get; set; }

        [XmlAttributeAttribute()]
        public string Description { get; set; }

        [XmlAttributeAttribute()]
        public string Url { get; set; }

        [XmlAttributeAttribute()]
        public string ImageUrl { get; set; }

    }
}
