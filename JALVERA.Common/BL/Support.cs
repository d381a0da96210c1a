/*
 * Support entry with id, name, description and two URLs, marked for runtime serialization, with
 * every property written by XmlSerializer as an attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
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
