/*
 * Pairs an integer ID with HTML text, both stored as XML attributes. One constructor presets fixed
 * values and the other takes both values.
 */
namespace JALVERA.Common.BL
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class Note
    {
        #region Public properties
        #region Heading
        /// <summary>
        /// Heading ID to be downloaded
        /// </summary>

        [XmlAttribute]
        public int ID { get; set; }
        #endregion


        #region HTMLText
        /// <summary>
        /// Notes to be downloaded
        /// </summary>
        [XmlAttribute]
        public string HTMLText { get; set; }
        #endregion
        #endregion

        public Note()
        {
            // These are preset to -1 and an empty string rather than the type defaults of 0 and
            // null.
            this.ID = -1;
            this.HTMLText = "";
        }

        public Note(int piID, string psHTMLText)
        {
            this.ID = piID;
            this.HTMLText = psHTMLText;
        }

    }
}
