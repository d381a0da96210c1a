/*
 * Carries one contributor's details as XML attributes: an integer ID plus a name, title,
 * description and two link strings, all plain auto-properties. The empty constructor presets
 * nothing, so ID starts at 0 and every string starts at null, and XmlSerializer leaves null string
 * attributes out when writing.
 */
namespace JALVERA.Common.BL
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Serializable lets runtime serializers handle the type. XmlSerializer does not need it; it
    /// relies on the public parameterless constructor and the public properties.
    /// </summary>
    [Serializable]
    public class Contributor
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Contributor()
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
