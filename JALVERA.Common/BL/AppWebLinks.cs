/*
 * Holds a list of web links with error and info messages; each WebLink is written as id and url
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class AppWebLinks
    {
        /// <summary>
        /// Starts with an empty list and empty messages, so none of them is null.
        /// </summary>
        public AppWebLinks()
        {
            WebLinks = new List<WebLink>();
            ErrorMessage = string.Empty;
            InfoMessage = string.Empty;
        }

        public List<WebLink> WebLinks { get; set; }

        public string ErrorMessage { get; set; }

        public string InfoMessage { get; set; }
    }

    [Serializable]
    public class WebLink
    {
        public WebLink()
        {
        }

        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public string Url { get; set; }
    }
}
