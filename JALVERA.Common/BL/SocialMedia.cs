/*
 * Describes a social media link by ID, name, description, URL and image URL, each written as an
 * XML attribute. The constructor presets nothing, so ID starts at 0 and the strings start at null,
 * which XmlSerializer omits when writing.
 */
namespace JALVERA.Common.BL
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Serializable is for runtime serializers. XmlSerializer needs only the public parameterless
    /// constructor and the public properties.
    /// </summary>
    [Serializable]
    public class SocialMedia
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SocialMedia()
        {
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
