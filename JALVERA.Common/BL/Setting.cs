/*
 * Stores one named setting as XML attributes: an ID, an app identifier, a name and string value, a
 * boolean switch, and download details (flag, version, date, checksum). The parameterless
 * constructor presets every member, using -1 for ID and empty strings. The eight-argument
 * constructor copies its arguments into every member except DownloadCheckSum.
 */
namespace JALVERA.Common.BL
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class Setting
    {
        #region Public properties
        #region ID
        /// <summary>
        /// ID
        /// </summary>
        [XmlAttribute]
        public int ID { get; set; }
        #endregion

        #region AppID
        /// <summary>
        /// AppID
        /// </summary>
        [XmlAttribute]
        public string AppID { get; set; }
        #endregion

        #region Name
        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
        #endregion

        #region Value
        /// <summary>
        /// Value
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }
        #endregion

        #region Switch1
        /// <summary>
        /// Switch1
        /// </summary>
        [XmlAttribute]
        public bool Switch1 { get; set; }
        #endregion

        #region DownloadData
        /// <summary>
        /// DownloadData
        /// </summary>
        [XmlAttribute]
        public bool DownloadData { get; set; }
        #endregion
        #region DownloadDataVersion
        /// <summary>
        /// DownloadDataVersion
        /// </summary>
        [XmlAttribute]
        public int DownloadDataVersion { get; set; }
        #endregion
        #region DownloadDataDate
        /// <summary>
        /// DownloadDataDate
        /// </summary>
        [XmlAttribute]
        public string DownloadDataDate { get; set; }
        #endregion
        #region DownloadCheckSum
        /// <summary>
        /// DownloadCheckSum
        /// </summary>
        [XmlAttribute]
        public string DownloadCheckSum { get; set; }
        #endregion


        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public Setting()
        {
            // ID is -1 rather than 0, and the strings are empty rather than null, so a default
            // Setting writes every attribute when serialized.
            this.ID = -1;
            this.AppID = "";
            this.Name = "";
            this.Value = "";
            this.Switch1 = false;
            this.DownloadData = false;
            this.DownloadDataVersion = 0;
            this.DownloadDataDate =string.Empty;
            this.DownloadCheckSum = string.Empty;
        }

        /// <summary>
        /// Override constructor
        /// </summary>
        public Setting(int piID, string psAppID, string psName, string psValue, bool pbSwitch1,
            bool pbDownloadData, int piDownloadDataVersion, string psDownloadDataDate)
        {
            // The arguments are copied without checks, including null strings. A null string is
            // left out of the XML when this object is serialized.
            this.ID = piID;
            this.AppID = psAppID;
            this.Name = psName;
            this.Value = psValue;
            this.Switch1 = pbSwitch1;
            this.DownloadData = pbDownloadData;
            this.DownloadDataVersion = piDownloadDataVersion;
            // DownloadCheckSum has no parameter, so here it keeps its default of null instead of
            // the empty string the parameterless constructor gives. Set it afterwards if the
            // checksum attribute must be written.
            this.DownloadDataDate = psDownloadDataDate;
        }
        #endregion
    }
}
