// PLACEHOLDER: lets the app build until its issue writes the real class. (issue 5)
namespace JALVERA.Droid.Screens
{
    public class OtherAppScreen : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;

        public OtherAppScreen(string psApplicationName, string psAppId, int piId, int? parentResourceMenu) { }
    }
}
