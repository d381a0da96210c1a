namespace JALVERA.Common.BL
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// PDF link; OpenInBrowser false by default when the attribute is absent.
    /// </summary>
    [Serializable]
    public partial class PDFLink
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PDFLink()
        {
        }
        #endregion


        #region Public Properties

        #region OpenInBrowser
        /// <summary>
        /// OpenInBrowser
        /// </summary>
        [XmlAttribute]
        public bool OpenInBrowser { get; set; }
        #endregion
        #endregion
    }
}
