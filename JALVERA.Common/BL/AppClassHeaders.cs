/*
 * Carries the list of class headers and data files read from classheaders.xml, plus the version
 * and date of the download and an error and success result.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class AppClassHeaders
    {
        /// <summary>
        /// Defaults make a fresh instance report success with empty lists and version 0, so callers
        /// can fill in ErrorMessage and Success on failure.
        /// </summary>
        public AppClassHeaders()
        {
            ClassHeaders = new List<ClassHeader>();
            ErrorMessage = string.Empty;
            Success = true;
            DownloadDataVersion = 0;
            DownloadDataDate = string.Empty;
			DataFiles = new List<DataFile>();
        }

        public List<ClassHeader> ClassHeaders { get; set; }

		public List<DataFile> DataFiles { get; set; }

        public string ErrorMessage { get; set; }

        public bool Success { get; set; }

        /// <summary>
        /// DataManagerClassSetting compares this with the setting's version to decide whether the
        /// downloaded copy is current.
        /// </summary>
        [XmlAttribute]
        public int DownloadDataVersion { get; set; }

        [XmlAttribute]
        public string DownloadDataDate { get; set; }

    }
}
