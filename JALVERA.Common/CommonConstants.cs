/*
 * Groups shared string and numeric constants into nested static classes by topic: device names,
 * button and bar sizes, conversion factors, date formats, orientations and yes/no values. Because
 * they are const, each value is compiled into every assembly that uses it, so changing one means
 * rebuilding those assemblies.
 */
namespace JALVERA.Common
{
    public static class CommonConstants
    {
        #region Class: AndroidDevice
        public static class AndroidDevice
        {
            public const string Phone = "Phone";
            public const string Tablet = "Tablet";
        }

        #endregion

        #region Class: ButtonsSize
        /// <summary>
        /// Each size pairs a name string with a width and height; the toolbar size adds a
        /// double-width variant, 76 being twice 38.
        /// </summary>
        public static class ButtonsSize
        {
            public const string Small = "Small";
            public const float buttonSmallWidth = 50f;
            public const float buttonSmallHeight = 30f;

            public const string Medium = "Medium";
            public const float buttonMediumWidth = 130f;
            public const float buttonMediumHeight = 44f;

            public const string ButtonToolBar = "ButtonToolBar";
            public const float buttonToolBarWidth = 38f;
            public const float buttonToolBarHeight = 38f;
            public const float buttonToolBarBigWidth = 76f;
        }

        #endregion

        #region Class: Conversion
        public static class Conversion
        {
            public const double PoundsToKilograms = 2.204622622;
            public const double FluidOuncesToMilliLitres = 28.4130742;
        }

        #endregion

        #region Class : Device
        public static class Device
        {
            public const string iPad = "iPad";
            public const string iPhone = "iPhone";
            public const string iPhone5 = "iPhone5";
            public const string iPhone6 = "iPhone6";
            public const string iPhone6Plus = "iPhone6Plus";
            public const string iPhoneX = "iPhoneX";
        }

        #endregion

        #region Class: Dates

        public static class Dates
        {
            /// <summary>
            /// These are .NET custom format strings: LongDate gives a two-digit day, the full month
            /// name and a four-digit year; MidDate uses the abbreviated month and a two-digit year;
            /// MidDateTime adds hours on a 24-hour clock and minutes.
            /// </summary>
            public const string LongDate = "dd-MMMM-yyyy";
            public const string MidDate = "dd-MMM-yy";
            public const string MidDateTime = "dd-MMM-yy HH:mm";
        }
        #endregion

        #region Class : Orientation

        public static class Orientation
        {
            public const string Portrait = "Portrait";
            public const string Landscape = "Landscape";
        }
        #endregion

        #region Class: YesNo

        /// <summary>
        /// Offers both the full-word and the single-letter form of each answer.
        /// </summary>
        public static class YesNo
        {
            public const string Yes = "Yes";
            public const string No = "No";

            public const string Y = "Y";
            public const string N = "N";
        }

        #endregion

        #region Class: iPhoneDimensions
        public static class iPhoneDimensions
        {
            public const float ToolBarHeight = 44f;
            public const float NavigationHeight = 44f;
            public const float StatusBarHeight = 20f;
            public const float PanelHeight = 50f;
        }
        #endregion
    }
}
