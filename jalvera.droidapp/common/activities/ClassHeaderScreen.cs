/*
 * Shows the list of class headers for one data location and opens a header's classes when it is
 * tapped. OnCreate reads the navigation extras and styles the action bar title. It then loads
 * classheaders.xml from the location's assets and binds the headers to a ClassHeaderListAdapter. A
 * tap on a named header whose isActive is "Y" starts PinnedClassScreen, passing the same extras
 * plus the header name; a header marked "N" shows an alert instead. Back and the home icon both
 * finish the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using JALVERA.Common.BL;
using System.IO;
using JALVERA.Droid.Helpers;
using jalvera.droidapp.common.adapters;
using Android.Content;
using Android.Graphics;

namespace jalvera.droidapp.common.activities
{
	[Activity(Label = "", Theme = "@style/Theme.ActionBarHome")]			
    public class ClassHeaderScreen : Activity
    {
		private string msTitle = string.Empty;
		private string msSubTitle = string.Empty;
		private string msDataLocation = string.Empty;
		private string msWeightInKgs = string.Empty;
		private string msAgeinDay = string.Empty;
		private string msGender = string.Empty;

        private ActionBar actionBar;
		/// <summary>
		/// The click handler indexes this object's ClassHeaders by the tapped position, so the
		/// adapter must be built from this same list for the positions to line up.
		/// </summary>
		public AppClassHeaders myAppClassHeaders;
        private ClassHeaderListAdapter classHeaderListAdapter;
        private ListView ClassHeaderListView;
        private View vwCustomActionBar = null;

        private string msAppId = string.Empty;
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            // RequestWindowFeature has to run before SetContentView or Android throws. The
            // progress bar stays visible while the header file is read and parsed.
            RequestWindowFeature(WindowFeatures.Progress);
		    SetProgressBarVisibility(true);

			SetContentView(JALVERA.Droid.Resource.Layout.ClassHeaderView);

			// GetStringExtra returns null for an extra the caller did not send, which replaces the
			// empty-string default. These values are only forwarded to the next screen.
			msTitle = Intent.GetStringExtra("Title");
			msDataLocation = Intent.GetStringExtra("DataLocation");
			msWeightInKgs = Intent.GetStringExtra("WeightInKgs");
			msAgeinDay = Intent.GetStringExtra("AgeinDay");
			msGender = Intent.GetStringExtra("Gender");
            msAppId = Intent.GetStringExtra("AppId");

            this.ClassHeaderListView = FindViewById<ListView>(JALVERA.Droid.Resource.Id.ClassHeaderListView);
            this.actionBar = this.ActionBar;
            this.actionBar.SetDisplayShowCustomEnabled(true);

            // The inflated title view replaces the plain action bar title, so the text size and
            // font below can follow the device type.
            this.vwCustomActionBar = LayoutInflater.Inflate(Resource.Layout.actionbartitle, null);
            TextView itemText = (TextView)this.vwCustomActionBar.FindViewById(Resource.Id.action_bar_title);
            itemText.Text = msTitle;
            this.actionBar.SetCustomView(vwCustomActionBar, new ActionBar.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent));

            this.actionBar.SetLogo(Resource.Drawable.error);
            this.actionBar.DisplayOptions = ActionBarDisplayOptions.ShowHome | ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.ShowCustom;
            this.actionBar.NavigationMode = ActionBarNavigationMode.Standard;
            this.actionBar.SetDisplayShowHomeEnabled(true);
            this.actionBar.SetDisplayHomeAsUpEnabled(true);

			Typeface RobotoFont = Typeface.CreateFromAsset(base.Assets, "fonts/Roboto-Light.ttf");

			// Added to calculate the device size
            if (!(ScreenCalculations.IsTablet(this.Resources.DisplayMetrics)))
            {
                // Phones and tablets use different header sizes in sp, chosen from the display
                // metrics.
                itemText.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.ScreenHeader);
            }
            else
            {
                itemText.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.ScreenHeader);
            }

			itemText.SetTypeface(RobotoFont, TypefaceStyle.Bold);

            // DataLocation is joined to the file name with no separator, so it must end with one.
            // For example, "XML/" gives "XML/classheaders.xml".
            string fileName = string.Format("{0}{1}", msDataLocation, "classheaders.xml");

            Stream myFileStream = HelperAssets.GetAssetsStream(this, fileName);

			myAppClassHeaders = JALVERA.Common.BL.Managers.ClassHeaderManager.PopulateAppClassHeadersFromStream(myFileStream);

            this.classHeaderListAdapter = new ClassHeaderListAdapter(this, myAppClassHeaders.ClassHeaders);

            this.ClassHeaderListView.Adapter = this.classHeaderListAdapter;
            SetProgressBarVisibility(false);


            if (this.ClassHeaderListView != null)
            {
                this.ClassHeaderListView.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs e)
                {
                    // Only a header with a non-empty Name and isActive exactly "Y" opens. "N"
                    // shows the alert, and any other value does nothing.
                    if (myAppClassHeaders.ClassHeaders[e.Position].Name != string.Empty && myAppClassHeaders.ClassHeaders[e.Position].isActive == "Y")
					{
                        Intent intent = new Intent(this, typeof(PinnedClassScreen));
                        intent.PutExtra("Title", this.msTitle);
						intent.PutExtra("DataLocation", this.msDataLocation);
						intent.PutExtra("WeightInKgs", this.msWeightInKgs);
						intent.PutExtra("AgeinDay", this.msAgeinDay);
						intent.PutExtra("Gender", this.msGender);
                        intent.PutExtra("ClassHeaderName", myAppClassHeaders.ClassHeaders[e.Position].Name);
                        intent.PutExtra("AppId", this.msAppId);

                        StartActivity(intent);
                    }
					else
					{
						if (myAppClassHeaders.ClassHeaders[e.Position].isActive == "N")
						{
							AlertDialog.Builder alert = new AlertDialog.Builder(this);
							alert.SetTitle(Resource.String.CannotOpenClass);
							alert.SetMessage(Resource.String.UnableToOpenClass);
							alert.Show();
							
						}
					}
                };
            }

            // ADDED IN v1.1.0 to make StatusBar the same colour
            if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Lollipop)
            {
                // SetStatusBarColor only takes effect once the window draws the system bar
                // backgrounds, and both calls need API 21, which is why the version check comes
                // first.
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(Color.LightGray);
            }
        }


	    protected override void OnStart () 
		{
			base.OnStart ();
		}

        public override void OnBackPressed()
        {
            System.Console.WriteLine("Browser Activity :- Back Pressed");
            this.Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Android.Resource.Id.Home is the up arrow enabled by SetDisplayHomeAsUpEnabled.
                // Finishing returns to the previous activity, the same as Back.
                case Android.Resource.Id.Home:
                    this.Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
