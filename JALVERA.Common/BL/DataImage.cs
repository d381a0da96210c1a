namespace JALVERA.Common.BL
{
    using System;
    using System.IO;

    /// <summary>
    /// In-memory image with no XmlAttribute members; its bytes travel in the MemoryStream, not as
    /// XML.
    /// </summary>
    [Serializable]
    public class DataImage
    {


        #region Public properties
        #region Notes Heading ID to be downloaded
        /// <summary>
        /// ID to be downloaded
        /// </summary>
        public int ID { get; set; }
        #endregion

        #region Filename
        /// <summary>
        /// Filename
        /// </summary>
        public string FileName { get; set; }
        #endregion

        #region Contents
        /// <summary>
        /// Image Contents
        /// </summary>
        public System.IO.MemoryStream Contents { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DataImage()
        {
            // -1, empty name and null contents mark an image not yet loaded.
            this.ID = -1;
            this.FileName = "";
            this.Contents = null;
        }

        /// <summary>
        /// Override Constructor
        /// </summary>
        /// <param name="piID">ID</param>
        /// <param name="psFileName">FileName</param>
        /// <param name="pobjContents">MemoryStream</param>
        public DataImage(int piID, string psFileName, MemoryStream pobjContents)
        {
            this.ID = piID;
            this.FileName = psFileName;
            // The stream is kept by reference, not copied, so whoever disposes it affects this
            // object.
            this.Contents = pobjContents;
        }
    }
}
