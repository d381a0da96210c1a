/*
 * Fills a list of Podcast entries: name and description in the Roboto Light face sized for phone
 * or tablet, a header or item shape chosen by whether ImageUrl is empty, and an image fetched
 * through ImageLoader. Each row can also show two buttons that open the podcast's Google link and
 * its RSS feed link with an ACTION_VIEW intent, which lets the system choose the app that handles
 * the link. Both buttons depend on a non-empty Url, and each one also depends on its own link.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using System.Security.Cryptography.X509Certificates;
using Android.Content;
using JALVERA.Common.BL;
using JALVERA.Droid.AL;
using JALVERA.Droid.Helpers;


namespace JALVERA.Droid.Adapters
{
    public class PodcastListAdapter : BaseAdapter<Podcast>
    {
        protected Activity context = null;
        protected IList<Podcast> podcasts = new List<Podcast>();

        public PodcastListAdapter(Activity context, IList<Podcast> podcasts)
            : base()
        {
            this.context = context;
            this.podcasts = podcasts;
        }
        public override Podcast this[int position]
        {
            get { return podcasts[position]; }
        }
        public override long GetItemId(int position)
        {
            // The index doubles as the id, so ids shift when podcasts are added or removed.
            return position;
        }
        public override int Count
        {
            get { return podcasts.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Podcast item = podcasts[position];
            // convertView is ignored and a new row is inflated each time, so the click handlers
            // below are attached to fresh buttons only once.
            var view = context.LayoutInflater.Inflate(Resource.Layout.podcastlistitem, parent, false) as LinearLayout  ;

            // Only an exactly empty ImageUrl gives the header shape, and such rows also skip the
            // image request below.
            if (podcasts[position].ImageUrl == String.Empty)
            {
                view.SetBackgroundResource(Resource.Drawable.shapelistitemheader);
            }
            else
            {
                view.SetBackgroundResource(Resource.Drawable.shapelistitem);
            }

            TextView nameTextView = view.FindViewById<TextView>(Resource.Id.NameTextView);
            TextView titleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
            ImageView podcastImageView = view.FindViewById<ImageView>(Resource.Id.PodcastImageView);

            // The font asset is read once per row rather than once per adapter.
            var tf = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Light.ttf");
            nameTextView.SetTypeface(tf, TypefaceStyle.Normal);
            titleTextView.SetTypeface(tf, TypefaceStyle.Normal);

            // Phone or tablet sizes are chosen from the display metrics and applied in sp, so they
            // scale with the user's font setting.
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
            nameTextView.SetText(podcasts[position].Name, TextView.BufferType.Normal);
            titleTextView.SetText(podcasts[position].Description, TextView.BufferType.Normal);

            podcastImageView.Visibility = Android.Views.ViewStates.Gone;
            if (podcasts[position].ImageUrl != String.Empty)
            {
                podcastImageView.Visibility = Android.Views.ViewStates.Visible;
                // The Uri constructor throws on a malformed string, and this happens before the
                // try block.
                var imageUri = new Uri(JALVERA.Droid.AL.Helper.GetImageDefaultApplicationLocation(podcasts[position].ImageUrl));
                var imageViewWrapper = new ImageWrapper(podcastImageView, context);
                // The view's Tag holds the requested URI string, set before ImageLoader is called.
                podcastImageView.Tag = imageUri.ToString();

                try
                {
                    // A null drawable leaves the image view empty here; exceptions from the loader
                    // are logged at debug level and the row is returned anyway.
                    var drawable = ImageLoader.DefaultRequestImage(imageUri, imageViewWrapper);
                    if (drawable != null)
                    {
                        podcastImageView.SetImageDrawable(drawable);
                    }
                }
                catch (Exception ex)
                {
                    Log.Debug("Podcast", ex.ToString());
                }
            }

            Button viewButton = view.FindViewById<Button>(Resource.Id.PodcastViewButton);
            Button rssFeedsButton = view.FindViewById<Button>(Resource.Id.PodcastRSSFeedsButton);

            // Invisible rather than Gone keeps the space of both buttons in the layout even when
            // they are not shown.
            viewButton.Visibility = Android.Views.ViewStates.Invisible;
            rssFeedsButton.Visibility = Android.Views.ViewStates.Invisible;
            // Url acts only as a gate: when it is empty, neither button appears even if UrlGoogle
            // or UrlRSSFeed is set, and Url itself is never opened.
            if (podcasts[position].Url != string.Empty)
            {
                if (podcasts[position].UrlGoogle != string.Empty)
                {
                    viewButton.Visibility = Android.Views.ViewStates.Visible;
                    // podcasts[position] is read when the button is tapped, so the link comes from
                    // whatever podcast is at that index at that moment.
                    viewButton.Click += delegate
                    {
                        // Android.Net.Uri.Parse does not validate the link, and StartActivity
                        // throws ActivityNotFoundException when no installed app handles it.
                        var uri = Android.Net.Uri.Parse(podcasts[position].UrlGoogle);
                        var intent = new Intent(Intent.ActionView, uri);
                        context.StartActivity(intent);
                    };
                }
                if (podcasts[position].UrlRSSFeed != string.Empty)
                {
                    rssFeedsButton.Visibility = Android.Views.ViewStates.Visible;
                    // Works like the Google button, but opens UrlRSSFeed, again read at tap time.
                    rssFeedsButton.Click += delegate
                    {
                        var uri = Android.Net.Uri.Parse(podcasts[position].UrlRSSFeed);
                        var intent = new Intent(Intent.ActionView, uri);
                        context.StartActivity(intent);
                    };
                }
            }
            return view;
        }
    }
}
