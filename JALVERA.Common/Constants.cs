/*
 * Description: This class is to hold the default tolerances
 */
namespace JALVERA.Common
{
    public class Constants
    {
        
        #region Data Related
        /// <summary>
        /// Relative folder for the XML data files; the case must match the stored folder name
        /// exactly.
        /// </summary>
        public const string DataLocationXML = "XML/";   // CASE SENSITIVE
        /// <summary>
        /// Base address that the data file names below are appended to; paths are case sensitive on
        /// the server.
        /// </summary>
        public const string DataUrl = "http://data-host.example/Data/";   // CASE SENSITIVE
        /// <summary>
        /// File names are joined to DataLocationXML or DataUrl, so they carry no leading slash.
        /// </summary>
        public const string NoteFilename = "notes.xml";
        public const string PodcastFilename = "podcasts.xml";
        public const string OtherAppFilename = "otherapps.xml";
        public const string ContributorFilename = "contributors.xml";
        public const string SocialMediaFilename = "socialmedia.xml";
        public const string SettingFilename = "settings.xml";
        public const string UIControlFilename = "uicontrols.xml";
        public const string ClassesFilename = "classes.xml";
        public const string ClassHeadersFilename = "classheaders.xml";
        public const string ClassSettingsFilename = "classsettings.xml";
        public const string PDFLinkFilename = "pdflinks.xml";
        public const string DialogSizeFilename = "dialogsize.xml";
        #endregion
        
        #region Age
        // age limits are expressed in days
        public static class Age
        {
            public const double MinValue = 0.0;
            /// <summary>
            /// 16 years at 365.5 days each: 16 * 365.5 = 5848.
            /// </summary>
            public const double MaxValue = 5848.0;  // 16 years of 365.5 days
        }
        
        #endregion
        #region Date Conversions
        public static class DateConversion
        {
            public const double DaysPerYear = 365.5;    // extra 0.5 is to allow for the leap years expected over 100 years
            /// <summary>
            /// For example, 61 days counts as exactly 2 months.
            /// </summary>
            public const double DaysPerMonth = 30.5; // more or less works on average
        }
        #endregion
        #region Gender
        public static class Gender
        {
            public const string Male = "Male";
            public const string Female = "Female";
        }
        #endregion
        #region Weight
        // weight limits are expressed in kilograms
        public static class Weight
        {
            public const double MinValue = 0.0;
            /// <summary>
            /// Upper weight limit in kilograms, paired with MinValue as the accepted range.
            /// </summary>
            public const double MaxValue = 100.0;
        }
        #endregion
    }
}
