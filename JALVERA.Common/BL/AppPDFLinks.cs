/*
 * Carries a list of PDF links plus error and info messages; each link's Id and Url serialize as
 * XML attributes, not child elements.
 */
using System.Collections.Generic;

using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
	public class AppPDFLinks
	{
		List<PDFLink> pdfLinks;
		public List<PDFLink> PDFLinks
		{
			get { return pdfLinks; }
			set { pdfLinks = value; }
		}

		string errorMessage;
		public string ErrorMessage
		{
			get { return errorMessage; }
			set { errorMessage = value; }
		}

		string infoMessage;
		public string InfoMessage
		{
			get { return infoMessage; }
			set { infoMessage = value; }
		}

		/// <summary>
		/// Starts with an empty list and empty messages, so a new instance has no null values until
		/// a setter assigns one.
		/// </summary>
		public AppPDFLinks()
		{
			PDFLinks = new List<PDFLink>();
			ErrorMessage = string.Empty;
			InfoMessage = string.Empty;

		}


	}

	public partial class PDFLink
	{
		private int id;
		private string url;

		[XmlAttribute]
		public int Id {
			get { return id; }
			set { id = value; }
		}

		[XmlAttribute]
		public string Url {
			get { return url; }
			set { url = value; }
		}
	}
}
