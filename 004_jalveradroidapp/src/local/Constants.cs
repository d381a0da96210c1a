namespace jalvera.droidapp.local
{
    public class Constants
    {
        public Constants()
        {
        }

        public static class Application
        {
            /// <summary>
            /// Fixed text constants for the app; the flags below are compile-time values, so
            /// changing them needs a rebuild.
            /// </summary>
            public const string Name = "Phototherapy";
            public const string ShortName = "";
            public const string Version = "Ver 2.0 (17th August 2014";
            public const string AppID = "APP_ID_PLACEHOLDER";

            public const bool UseClassHeaders = false;
            public const bool ShowSectionHeaders = false;

            public const bool ShowHeaderButton = false;

            public const bool IsLiteVersion = false;
            public const string FullVersionUrl = "";

            public const bool ShowWeightSetting = false;

            public const bool ShowPDFSetting = false;

            public const bool ShowDrugLibrarySetting = false;

            public const int LastRefreshMonthsOverdue = 1;

            /// <summary>
            /// Upper bound for the baby's age in hours, used by the age picker, the input check and
            /// the graph axis; 336 hours is 14 days.
            /// </summary>
            public const int MaxHours = 336;
            public const int MaxAgeYears = 16;

            /// <summary>
            /// Given as a percentage, so 50 means a value may differ by half either way.
            /// </summary>
            public const double WeightTolerancePercentage = 50;

            public const bool ShowReview = true;
            public const string ReviewUrl = "https://play.google.com/store/apps/details?id=com.jalvera.phototherapy&reviewId=0";
        }

        public static class Preferences
        {
            /// <summary>
            /// Preference key under which the chosen unit system ("UK" or "USA") is stored.
            /// </summary>
            public const string BilirubinUnits = "BilirubinUnits";
        }

        public static class XMLFileNames
        {
            public const string SupportFilename = "phototherapy_android_support.xml";
        }

        public static class DataLocation
        {
            /// <summary>
            /// Folder prefix inside the assets, joined with file names such as "pdflinks.xml".
            /// </summary>
            public const string XML = "XML/";
            /// <summary>
            /// Looked for in the app's personal folder; if it is not there, NoInstructionsLocation
            /// is loaded from the assets instead.
            /// </summary>
            public const string InstructionsLocation = "phototherapy_instructions.html";
            public const string NoInstructionsLocation = "HTML/noinstructions.html";
            public const string DisclaimerLocation = "HTML/disclaimer.html";
            public const string PDFTempFileName = "Phototherapy.pdf";
        }

        public static class FontSizes
        {
            public static class Phone
            {
                /// <summary>
                /// Text sizes in dip; the tablet values are used when ScreenCalculations.IsTablet
                /// is true.
                /// </summary>
                public const int PageTrim = 16;
                public const int LabelTrim = 14;
            }

            public static class Tablet
            {
                public const int PageTrim = 24;
                public const int LabelTrim = 20;
            }
        }
    }
}
