/*
 * Holds a podcast's ID, name, description and three URLs as XML attributes. Only UrlRSSFeed is
 * preset, to an empty string. The other strings start null and XmlSerializer leaves them out when
 * writing, while ID starts at 0.
 */
namespace JALVERA.Common.BL
{
    using System;
    using System.Xml.Serialization;


    [Serializable]
    public class Podcast
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Podcast()
        {
            // This starts empty rather than null, so the feed attribute is written even when no
            // feed is set, as an empty value. Reading it needs no null test unless a caller later
            // assigns null.
            this.UrlRSSFeed = string.Empty;
        }
        #endregion


        #region Public Properties
        #region ID
        /// <summary>
        /// ID
        /// </summary> 
        [XmlAttribute]
        public int ID { get; set; }
        #endregion

        #region Name
        /// <summary>
        /// Name
        /// </summary> 
        [XmlAttribute]
        public string Name { get; set; }
        #endregion

        #region Description
        /// <summary>
        /// Description
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }
        #endregion

        #region Url
        /// <summary>
        /// Url
        /// </summary>
        [XmlAttribute]
        public string Url { get; set; }
        #endregion

        #region UrlGoogle
        /// <summary>
        /// UrlGoogle
        /// </summary>
        [XmlAttribute]
        public string UrlGoogle { get; set; }
        #endregion

        #region UrlRSSFeed
        /// <summary>
        /// UrlRSSFeed
        /// </summary>
        [XmlAttribute]
        public string UrlRSSFeed { get; set; }
        #endregion

        #region Image Url
        /// <summary>
        /// Image Url
        /// </summary>
        [XmlAttribute]
        public string ImageUrl { get; set; }
        #endregion
        #endregion
    }
}
