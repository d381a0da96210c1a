using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// A drug class as read from XML, holding its drugs, optional algorithm and link classes.
    /// </summary>
    public class Class
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Class()
        {
            // Defaults mean a class with no download attributes in the XML reads as having no
            // download data, version 0 and empty date and notes.
            this.DownloadData = false;
            this.DownloadDataVersion = 0;
            this.DownloadDataDate = string.Empty;
            this.DownloadDataNotes = string.Empty;
            // Drugs starts empty, but Algorithm and LinkClasses are left null and stay so unless
            // set or present in the XML.
            this.Drugs = new List<Drug>();
        }

        /// <summary>
        /// Number
        /// </summary>
        [XmlAttribute]
        public string Number { get; set; }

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
        /// Notes for the data download
        /// </summary>
        [XmlAttribute]
        public string DownloadDataNotes { get; set; }

        /// <summary>
        /// Algorithm
        /// </summary>
        public AlgorithmClass Algorithm { get; set; }

        /// <summary>
        /// List of drugs
        /// </summary>
        public List<Drug> Drugs { get; set; }

        /// <summary>
        /// List of LinkClasses
        /// </summary>
        public List<LinkClass> LinkClasses { get; set; }
    }
}
