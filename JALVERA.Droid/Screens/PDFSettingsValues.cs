/*
 * Constant strings naming the two choices for the PDF setting: WebPage and InternalApp.
 */
namespace JALVERA.Droid.Screens
{
    public static class PDFSettingsValues
    {
        public const string WebPage = "WebPage";
        public const string InternalApp = "InternalApp";
    }
}
