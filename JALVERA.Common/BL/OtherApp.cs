/*
 * Describes a linked app: its ID, name, description, store identifier and URLs, an iPad flag and
 * two ordering strings, all stored as XML attributes. The constructor presets UrlGoogle,
 * OrderApple and OrderAndroid to empty strings. The other strings stay null and are left out of
 * written XML. SortBy provides the two names Apple and Android as constants for callers that
 * choose an ordering.
 */
namespace JALVERA.Common.BL
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class OtherApp
    {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public OtherApp()
        {
            // These three start empty rather than null, so they serialize as empty attributes, and
            // comparing them needs no null check unless a caller assigns null.
            this.UrlGoogle = string.Empty;
            OrderApple = string.Empty;
            OrderAndroid = string.Empty;
        }
        #endregion

        #region SortBy constants
        /// <summary>
        /// A nested static class, so its constants are referenced as OtherApp.SortBy.Apple and
        /// OtherApp.SortBy.Android. Because they are const, their values are compiled into the
        /// calling code.
        /// </summary>
        public static class SortBy
        {
            public const string Apple = "Apple";
            public const string Android = "Android";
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

        #region AppleID
        /// <summary>
        /// AppleID
        /// </summary>
        [XmlAttribute]
        public string AppleID { get; set; }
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

        #region Image Url
        /// <summary>
        /// Image Url
        /// </summary>
        [XmlAttribute]
        public string ImageUrl { get; set; }
        #endregion

        #region iPadVersion
        /// <summary>
        /// iPadVersion
        /// </summary>
        [XmlAttribute]
        public bool iPadVersion { get; set; }
        #endregion

        #region OrderApple
        /// <summary>
        /// OrderApple
        /// </summary>
        [XmlAttribute]
        public string OrderApple { get; set; }
        #endregion

        #region OrderAndroid
        /// <summary>
        /// OrderAndroid
        /// </summary>
        [XmlAttribute]
        public string OrderAndroid { get; set; }
        #endregion
        #endregion
    }
}
