namespace JALVERA.Common.BL
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Names a data file to download by ID; ID -1 marks a file not yet set.
    /// </summary>
    [Serializable]
    public class DataFile
    {

        #region Public properties
        #region Notes Heading ID to be downloaded
        /// <summary>
        /// ID to be downloaded
        /// </summary>
        [XmlAttribute]
        public int ID { get; set; }

        #endregion



        #region Filename
        /// <summary>
        /// Filename
        /// </summary>
        [XmlAttribute]
        public string FileName { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DataFile()
        {
            // -1 and an empty name mark an unset entry, since real IDs are compared against this.
            this.ID = -1;
            this.FileName = "";
        }

        /// <summary>
        /// Override Constructor
        /// </summary>
        /// <param name="piID">ID</param>
        /// <param name="psFileName">FileName</param>
        public DataFile(int piID, string psFileName)
        {
            // Values are stored as given with no checks, so a null name stays null.
            this.ID = piID;
            this.FileName = psFileName;
        }
    }
}
