// PLACEHOLDER: lets the app build until its issue writes the real class. (issue 5)
namespace JALVERA.Droid.Screens
{
    public class PodcastScreen : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;

        public PodcastScreen(string psApplicationName, int piId, int? parentResourceMenu) { }
    }
}
