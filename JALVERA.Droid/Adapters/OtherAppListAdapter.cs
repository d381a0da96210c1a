/*
 * Fills a list of OtherApp entries, each row showing the name and description in the Roboto Light
 * face at phone or tablet sizes, an optional image and an optional button. A row whose ImageUrl is
 * empty gets the header shape and no image, while other rows get the item shape. An image URL is
 * resolved through Helper and handed to ImageLoader together with a wrapper around the view. The
 * button opens BrowserActivity on the entry's Google link and passes along the application name
 * given at construction.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using JALVERA.Common.BL;
using Android.Graphics;
using Android.Util;
using System.Security.Cryptography.X509Certificates;
using JALVERA.Droid.Screens;
using Android.Content;
using Java.Net;
using JALVERA.Droid.AL;
using JALVERA.Droid.Helpers;


namespace JALVERA.Droid.Adapters
{
    public class OtherAppListAdapter : BaseAdapter<OtherApp>
    {
        protected Activity context = null;
        protected IList<OtherApp> otherApps = new List<OtherApp>();
        /// <summary>
        /// Set once in the constructor and sent to BrowserActivity on every button click.
        /// </summary>
        private string ApplicationName = string.Empty;

        public OtherAppListAdapter(Activity context, IList<OtherApp> otherApps, string psApplicationName)
            : base()
        {
            this.context = context;
            this.otherApps = otherApps;
            this.ApplicationName = psApplicationName;
        }
        public override OtherApp this[int position]
        {
            get { return otherApps[position]; }
        }
        public override long GetItemId(int position)
        {
            // The id is just the index, so it does not stay with an entry when the list changes.
            return position;
        }
        public override int Count
        {
            get { return otherApps.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            OtherApp item = otherApps[position];
            // A new row is inflated on each call, so every view returned here starts with no click
            // handlers attached.
            var view = context.LayoutInflater.Inflate(Resource.Layout.otherapplistitem, parent, false) as LinearLayout;

            // Only an exactly empty ImageUrl selects the header shape, and the same test below
            // decides whether an image is requested, so header-shaped rows never show an image.
            if (otherApps[position].ImageUrl == String.Empty)
            {
                view.SetBackgroundResource(Resource.Drawable.shapelistitemheader);
            }
            else
            {
                view.SetBackgroundResource(Resource.Drawable.shapelistitem);
            }

            TextView nameTextView = view.FindViewById<TextView>(Resource.Id.NameTextView);
            TextView titleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
            ImageView otherAppImageView = view.FindViewById<ImageView>(Resource.Id.OtherAppImageView);

            // The typeface is loaded from the app's assets again for each row.
            var tf = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Light.ttf");
            nameTextView.SetTypeface(tf, TypefaceStyle.Normal);
            titleTextView.SetTypeface(tf, TypefaceStyle.Normal);

            // The tablet check reads the activity's display metrics, and the sizes are set in
            // scaled pixels so they follow the user's font scale.
            if (ScreenCalculations.IsTablet(context.Resources.DisplayMetrics) == false)
            {
                nameTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Phone.ListViewBodyTitle);
                titleTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Phone.ListViewBodyText);
            }
            else
            {
                nameTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Tablet.ListViewBodyTitle);
                titleTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Tablet.ListViewBodyText);
            }
            nameTextView.SetText(otherApps[position].Name, TextView.BufferType.Normal);
            titleTextView.SetText(otherApps[position].Description, TextView.BufferType.Normal);

            otherAppImageView.Visibility = Android.Views.ViewStates.Gone;
            if (otherApps[position].ImageUrl != String.Empty)
            {
                otherAppImageView.Visibility = Android.Views.ViewStates.Visible;
                // System.Uri throws on a string it cannot parse, and this line sits outside the
                // try block below.
                var imageUri = new Uri(JALVERA.Droid.AL.Helper.GetImageDefaultApplicationLocation(otherApps[position].ImageUrl));
                var imageViewWrapper = new ImageWrapper(otherAppImageView, context);
                // The Tag records the requested URI string on the image view before the request is
                // made.
                otherAppImageView.Tag = imageUri.ToString();

                try
                {
                    // A non-null drawable is shown at once; a null result leaves the view blank in
                    // this call, and any exception is only logged while the row is still returned.
                    var drawable = ImageLoader.DefaultRequestImage(imageUri, imageViewWrapper);
                    if (drawable != null)
                    {
                        otherAppImageView.SetImageDrawable(drawable);
                    }
                }
                catch (Exception ex)
                {
                    Log.Debug("OtherApp", ex.ToString());
                }
            }


            Button viewButton = view.FindViewById<Button>(Resource.Id.ViewInGooglePlayButton);
            // Hidden by default, and only a non-empty UrlGoogle shows it.
            viewButton.Visibility = Android.Views.ViewStates.Gone;
            if (otherApps[position].UrlGoogle != string.Empty)
            {
                viewButton.Visibility = Android.Views.ViewStates.Visible;
                // The handler reads otherApps[position] at click time, not at bind time, so it
                // opens whatever entry is at that index when tapped.
                viewButton.Click += delegate
                {
                    var intent = new Intent(context, typeof(JALVERA.Droid.Screens.BrowserActivity));
                    // The extras are matched by string key; UrlLocation is always External, the
                    // title comes from the menu string resource and PDFTempFileName is always
                    // temp.pdf.
                    intent.PutExtra("UrlFileName", otherApps[position].UrlGoogle);
                    intent.PutExtra("UrlLocation", "External");
                    intent.PutExtra("UrlTitle", context.Resources.GetString(Resource.String.menu_option_otherapps));
                    intent.PutExtra("ApplicationName", this.ApplicationName);
                    intent.PutExtra("PDFTempFileName", "temp.pdf");
                    context.StartActivity(intent);
                };
            }
            return view;
        }
    }
}
