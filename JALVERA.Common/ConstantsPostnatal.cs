/*
 * String constants for the postnatal content: kinds of subject line, subject section titles,
 * detail option buttons and calculator sources, plus the folder and file names of the XML data.
 * All values are compile-time constants, which the compiler copies into each place that uses them,
 * so changing one needs a rebuild of every assembly that reads it.
 */
namespace JALVERA.Common
{
    public class ConstantsPostnatal
    {
        public static class SubjectLineType
        {
            public const string Text = "Text";
            public const string Image = "Image";
            public const string ImageLeft = "ImageLeft";
            public const string ImageRight = "ImageRight";
            public const string InternalLink = "InternalLink";
            public const string ImageText = "ImageText";
            public const string SubHeading = "SubHeading";
            public const string AppDetails = "AppDetails";
            public const string SubHeader = "SubHeader";
        }

        public static class SubjectName
        {
            public const string Blank = "Blank";
            public const string Background = "Background";
            /// <summary>
            /// The value holds spaces and the word "and", so anything matched against it has to use
            /// this exact spelling.
            /// </summary>
            public const string HistoryExam = "History and Examination";
            public const string Management = "Management";
            public const string Links = "Links";
            public const string References = "References";
        }

        /// <summary>
        /// Ends with its own slash, so a filename can be appended directly to make a relative path.
        /// </summary>
        public const string DataLocationXML = "XML/";

        public const string BookTopicsFilename = "BookTopics.xml";

        public const string BookStructureFilename = "BookStructure.xml";

        public static class DetailOptionButton
        {
            public const string Calculator = "Calculator";
            public const string Video = "Video";
        }

        public static class CalculatorSource
        {
            public const string APGAR = "APGAR";
            public const string WeightConverter = "WeightConverter";
            public const string VolumeConverter = "VolumeConverter";
            public const string FeedingRequirements = "FeedingRequirements";
            public const string GestationalAge = "GestationalAge";
            public const string Phototherapy = "Phototherapy";
        }
    }
}
