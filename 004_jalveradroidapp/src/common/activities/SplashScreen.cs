using Android.App;
using Android.Content;
using Android.OS;

namespace jalvera.droidapp.common.activities
{
    /// <summary>
    /// Launcher activity; NoHistory removes it from the back stack, so pressing Back from
    /// HomeActivity does not return here.
    /// </summary>
    [Activity(Label = "@string/ApplicationLabel", Icon = "@drawable/icon", Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashScreen : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

			var intent = new Intent(this, typeof(HomeActivity));
			// No transition animation, so the splash screen gives way to the home screen without a
			// visible switch.
			intent.AddFlags (ActivityFlags.NoAnimation);
			this.StartActivity(intent);
        }
    }
}
