/*
 * Turns a list of Support entries into list rows, inflating one row per position with a name, a
 * description, an optional image and a right arrow. Rows whose ImageUrl is empty act as headers:
 * they get the header background and the image and arrow stay hidden. Other rows get the normal
 * background, and the image is looked up with ImageLoader, with an ImageWrapper built for the
 * row's ImageView.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JALVERA.Common.BL;
using JALVERA.Droid.AL;
using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Adapters
{
    public class SupportListAdapter : BaseAdapter<Support>
    {
        protected Activity context;
        /// <summary>
        /// The constructor overwrites this initial empty list with the caller's list. Both Count
        /// and the indexer read it directly.
        /// </summary>
        protected IList<Support> supports = new List<Support>();

        public SupportListAdapter(Activity context, IList<Support> supports) : base()
        {
            this.context = context;
            this.supports = supports;
        }

        public override Support this[int position]
        {
            get { return supports[position]; }
        }

        /// <summary>
        /// The position is used as the id, so ids follow the index and do not stay with the items.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return supports.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = supports[position];

            // Each call inflates a fresh row, and convertView is never reused.
            var view = context.LayoutInflater.Inflate(Resource.Layout.supportlistitem, parent, false) as LinearLayout;

            // Here an empty ImageUrl means a header row, and that choice decides both the
            // background and whether the image branch runs.
            if (supports[position].ImageUrl == string.Empty)
                view.SetBackgroundResource(Resource.Drawable.shapelistitemheader);
            else
                view.SetBackgroundResource(Resource.Drawable.shapelistitem);

            var name = view.FindViewById<TextView>(Resource.Id.NameTextView);
            var title = view.FindViewById<TextView>(Resource.Id.TitleTextView);

            var supportImageView = view.FindViewById<ImageView>(Resource.Id.SupportImageView);

            var rightArrowView = view.FindViewById<ImageView>(Resource.Id.rightarrow);

            var tf = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Light.ttf");
            name.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            title.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);

            // Phone or tablet font sizes are chosen from the display metrics, and both are applied
            // in sp.
            if (!ScreenCalculations.IsTablet(context.Resources.DisplayMetrics))
            {
                name.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Phone.ListViewBodyTitle);
                title.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Phone.ListViewBodyText);
            }
            else
            {
                name.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Tablet.ListViewBodyTitle);
                title.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Tablet.ListViewBodyText);
            }

            name.SetText(supports[position].Name, TextView.BufferType.Normal);
            title.SetText(supports[position].Description, TextView.BufferType.Normal);


            // The image and arrow are hidden by default and shown again only when there is a URL.
            supportImageView.Visibility = ViewStates.Gone;
            rightArrowView.Visibility = ViewStates.Gone;

            if (supports[position].ImageUrl != string.Empty)
            {
                supportImageView.Visibility = ViewStates.Visible;
                rightArrowView.Visibility = ViewStates.Visible;


                var uri = new global::System.Uri(Helper.GetImageDefaultApplicationLocation(supports[position].ImageUrl));
                var load = new ImageWrapper(supportImageView, context);
                // The URL string is stored on the ImageView's Tag before the image is requested.
                supportImageView.Tag = uri.ToString();

                try
                {
                    // A drawable that comes back immediately is set on the view. A null result
                    // leaves the view without an image.
                    var image = ImageLoader.DefaultRequestImage(uri, load);
                    if (image != null)
                    {
                        supportImageView.SetImageDrawable(image);
                    }
                }
                catch (Exception e)
                {
                    // Any exception from building or loading the image is logged at debug level
                    // under "Support", and the row is returned anyway.
                    Log.Debug("Support", e.ToString());
                }
            }

            return view;
        }
    }
}
