/*
 * Constants for the phototherapy screen: MaxHours is the upper age bound that DrawGraph and the
 * dialogs use, and LabelTrim sizes the bilirubin unit label on phones and tablets.
 */
namespace jalvera.droidapp.local
{
    public partial class Constants
    {
        public static partial class Application
        {
            public const int MaxHours = 336;
        }

        public static partial class FontSizes
        {
            public static partial class Phone
            {
                public const int LabelTrim = 14;
            }

            public static partial class Tablet
            {
                public const int LabelTrim = 20;
            }
        }
    }
}
