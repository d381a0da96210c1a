/*
 * Same shape as a contributor record with one extra integer, AppleID, and every member written as
 * an XML attribute on a single element. The constructor presets nothing, so both integers start at
 * 0 and the strings start at null. Any attribute missing from XML that is read back keeps that
 * default.
 */
namespace JALVERA.Common.BL
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Serializable serves runtime serializers only. For XmlSerializer, each public property marked
    /// XmlAttribute maps to an attribute of the same name, so renaming a property stops existing
    /// XML from filling it.
    /// </summary>
    [Serializable]
    public class ExtraContributor
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExtraContributor()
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

        #region AppleID
        /// <summary>
        /// AppleID
        /// </summary> 
        [XmlAttribute]
        public int AppleID { get; set; }
        #endregion

        #region Name
        /// <summary>
        /// Name
        /// </summary> 
        [XmlAttribute]
        public string Name { get; set; }
        #endregion

        #region Title
        /// <summary>
        /// Title
        /// </summary>
        [XmlAttribute]
        public string Title { get; set; }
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
