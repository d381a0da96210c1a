using System.Collections.Generic;
using System.Xml.Serialization;


namespace JALVERA.Common.BL
{
    /// <summary>
    /// Root of the PDF link XML, with messages beside the list.
    /// </summary>
    public class AppPDFLinks
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AppPDFLinks()
        {
            // List and messages start non-null, so callers can use them directly after
            // construction.
            this.PDFLinks = new List<PDFLink>();
            this.ErrorMessage = string.Empty;
            this.InfoMessage = string.Empty;
        }

        /// <summary>
        /// List of PDF links
        /// </summary>
        public List<PDFLink> PDFLinks { get; set; }

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Info message
        /// </summary>
        public string InfoMessage { get; set; }
    }
}
