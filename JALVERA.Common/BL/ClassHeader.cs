using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Summary of a class for listing, with download version and checksum used to decide on fresh
    /// data.
    /// </summary>
    public class ClassHeader
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClassHeader()
        {
            // Bold, ShowDosage and DownloadData all start false, and download version 0, when the
            // XML omits them.
            this.Bold = false;
            this.ShowDosage = false;
            this.DownloadData = false;
            this.DownloadDataVersion = 0;
            this.DownloadDataDate = string.Empty;
            this.DownloadCheckSum = string.Empty;
            // Empty string means not for testing; isActive has no default and stays null when the
            // XML omits it.
            this.isForTesting = string.Empty;
        }

        /// <summary>
        /// Number
        /// </summary>
        [XmlAttribute]
        public string Number { get; set; }

        /// <summary>
        /// isActive - for specialist version only - "Y" = active & non-active = ""
        /// </summary>
        [XmlAttribute]
        public string isActive { get; set; }

        /// <summary>
        /// isForTesting - to mark classHeaders that are work in progress and for testing purposes only
        /// </summary>
        [XmlAttribute]
        public string isForTesting { get; set; }

        /// <summary>
        /// Image
        /// </summary>
        [XmlAttribute]
        public string Image { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string ShortName { get; set; }

        /// <summary>
        /// Colour
        /// </summary>
        [XmlAttribute]
        public string Colour { get; set; }

        /// <summary>
        /// Bold
        /// </summary>
        [XmlAttribute]
        public bool Bold { get; set; }

        /// <summary>
        /// Flag to determine if the class contains data to download
        /// </summary>
        [XmlAttribute]
        public bool DownloadData { get; set; }

        /// <summary>
        /// Version of the downloadable data
        /// </summary>
        [XmlAttribute]
        public int DownloadDataVersion { get; set; }

        /// <summary>
        /// Date of the download data
        /// </summary>
        [XmlAttribute]
        public string DownloadDataDate { get; set; }

        /// <summary>
        /// Checksum for the data download
        /// </summary>
        [XmlAttribute]
        public string DownloadCheckSum { get; set; }

        /// <summary>
        /// Flag to determine if dosage is to be displayed next to drug name
        /// </summary>
        public bool ShowDosage { get; set; }

    }



}
