// PLACEHOLDER: lets the app build until its issue writes the real class. (issue 5)
namespace JALVERA.Droid.Screens
{
    public class SupportScreen : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;

        public SupportScreen(string psApplicationName, string psXmlFileName, int piId, string psPDFSetting, int? parentResourceMenu) { }
    }
}
