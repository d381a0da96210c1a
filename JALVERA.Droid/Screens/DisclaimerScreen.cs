using Android.App;
using Android.OS;
using Android.Webkit;
using Android.Widget;

using JALVERA.Droid.AL;

namespace JALVERA.Droid.Screens
{
    /// <summary>
    /// Shows the disclaimer page (extra "UrlFileName") on the first start. Accepting it is stored
    /// for the application (extra "ApplicationName"), so StartUpChecks does not ask again.
    /// </summary>
    [Activity(Label = "", Theme = "@style/Theme.ActionBarHome")]
    public class DisclaimerScreen : Activity
    {
        string msApplicationName;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.disclaimerscreen);

            msApplicationName = Intent.GetStringExtra("ApplicationName");
            ActionBar.Title = msApplicationName;
            ActionBar.Subtitle = "Disclaimer";

            WebView myWebView = FindViewById<WebView>(Resource.Id.DisclaimerWebView);
            myWebView.LoadUrl(Intent.GetStringExtra("UrlFileName"));

            Button myAcceptButton = FindViewById<Button>(Resource.Id.BtnAccept);
            myAcceptButton.Click += (sender, e) =>
            {
                ManagerPreference.SetString(this, StartUpChecks.DisclaimerAccepted, "Y", msApplicationName);
                Finish();
            };
        }
    }
}
