/*
 * Builds the rows of a list of SocialMedia entries, one inflated row per position, holding a name,
 * a description, an optional image and a right arrow. An entry with an empty ImageUrl is drawn as
 * a header: it gets the header background and shows no image or arrow. Any other entry gets the
 * normal row background, and its image is requested through ImageLoader with an ImageWrapper
 * around the row's ImageView.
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
    public class SocialMediaListAdapter : BaseAdapter<SocialMedia>
    {
        protected Activity context;
        /// <summary>
        /// The empty list is only a starting value, because the constructor replaces it with the
        /// caller's list. Count and the indexer read that same list, so later changes to it show in
        /// the adapter.
        /// </summary>
        protected IList<SocialMedia> socialMedias = new List<SocialMedia>();

        public SocialMediaListAdapter(Activity context, IList<SocialMedia> socialMedias) : base()
        {
            this.context = context;
            this.socialMedias = socialMedias;
        }

        public override SocialMedia this[int position]
        {
            get { return socialMedias[position]; }
        }

        /// <summary>
        /// The id is just the index, so position 3 gives id 3; ids do not stay with an item if the
        /// list is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return socialMedias.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = socialMedias[position];

            // A new row is inflated on every call, and the recycled convertView is not reused.
            var view = context.LayoutInflater.Inflate(Resource.Layout.socialmedialistitem, parent, false) as LinearLayout;

            // An empty ImageUrl marks the row as a section header, and only the background and the
            // image branch below depend on it.
            if (socialMedias[position].ImageUrl == string.Empty)
                view.SetBackgroundResource(Resource.Drawable.shapelistitemheader);
            else
                view.SetBackgroundResource(Resource.Drawable.shapelistitem);

            var name = view.FindViewById<TextView>(Resource.Id.NameTextView);
            var title = view.FindViewById<TextView>(Resource.Id.TitleTextView);

            var socialMediaImageView = view.FindViewById<ImageView>(Resource.Id.SocialMediaImageView);

            var rightArrowView = view.FindViewById<ImageView>(Resource.Id.rightarrow);

            // The font is loaded from the app's assets on each call and applied to both text
            // views.
            var tf = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Light.ttf");
            name.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            title.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);

            // The device is checked for tablet size to choose between the phone and tablet font
            // sizes, which are set in sp units.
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

            name.SetText(socialMedias[position].Name, TextView.BufferType.Normal);
            title.SetText(socialMedias[position].Description, TextView.BufferType.Normal);


            // Both views start out hidden, and only rows with an image URL make them visible again
            // below.
            socialMediaImageView.Visibility = ViewStates.Gone;
            rightArrowView.Visibility = ViewStates.Gone;

            if (socialMedias[position].ImageUrl != string.Empty)
            {
                socialMediaImageView.Visibility = ViewStates.Visible;
                rightArrowView.Visibility = ViewStates.Visible;


                var uri = new global::System.Uri(Helper.GetImageDefaultApplicationLocation(socialMedias[position].ImageUrl));
                var load = new ImageWrapper(socialMediaImageView, context);
                // The tag records which URL this ImageView belongs to, and it is set before the
                // request is made.
                socialMediaImageView.Tag = uri.ToString();

                try
                {
                    // When the loader returns a drawable right away, it is shown at once.
                    // Otherwise the row keeps no image for now.
                    var image = ImageLoader.DefaultRequestImage(uri, load);
                    if (image != null)
                    {
                        socialMediaImageView.SetImageDrawable(image);
                    }
                }
                catch (Exception e)
                {
                    // A failure while loading only writes a debug log, so the row is still
                    // returned without its image.
                    Log.Debug("SocialMedia", e.ToString());
                }
            }

            return view;
        }
    }
}
