// PLACEHOLDER: lets the app build until its issue writes the real class. (issue 4)
namespace JALVERA.Droid.Screens
{
    public class WeightSettings : Android.Support.V4.App.Fragment
    {
        public bool gbMenuIsActive = true;

        public WeightSettings(string psApplicationName) { }
    }
}
