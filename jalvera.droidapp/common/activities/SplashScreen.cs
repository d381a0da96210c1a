/*
 * Launcher activity that colours the status bar on Lollipop and later, then immediately starts
 * HomeActivity with no transition animation; NoHistory keeps it off the back stack, so Back from
 * the home screen does not return here.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using JALVERA.Droid;
using Android.Graphics;

namespace jalvera.droidapp.common.activities
{
	[Activity (MainLauncher = true, Label = "@string/ApplicationLabel", Theme = "@style/Theme.Splash", Icon="@drawable/icon", NoHistory = true)]			
	public class SplashScreen : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
            if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Lollipop)
            {
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(Android.Graphics.Color.LightGray);
            }
			Intent i = new Intent (this, typeof(HomeActivity));
			i.AddFlags(ActivityFlags.NoAnimation);
			StartActivity (i);
		}
	}
}
