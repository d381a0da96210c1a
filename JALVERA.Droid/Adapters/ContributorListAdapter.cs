/*
 * Turns a list of Contributor objects into ListView rows. GetView builds each row from the
 * contributorlistitem layout, styles it as a header or an item depending on whether ImageUrl is
 * empty, sizes the text for phone or tablet, and asks ImageLoader for the picture saved under
 * ImageUrl. A picture that is not loaded yet arrives later through an ImageWrapper bound to the
 * row's ImageView.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using JALVERA.Common.BL;
using JALVERA.Droid.AL;
using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Adapters
{
    /// <summary>
    /// Adapter for contributor rows, with the rules of the support list: an empty ImageUrl gives a
    /// header row; other rows show the picture, the name, the title and an arrow.
    /// </summary>
    public class ContributorListAdapter : BaseAdapter<Contributor>
    {
        protected Activity context;
        protected IList<Contributor> contributors = new List<Contributor>();

        public ContributorListAdapter(Activity context, IList<Contributor> contributors) : base()
        {
            this.context = context;
            this.contributors = contributors;
        }

        public override Contributor this[int position]
        {
            get { return contributors[position]; }
        }

        /// <summary>
        /// The id is simply the row's position.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return contributors.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // convertView is never reused: every call inflates a fresh row, so no hidden view,
            // picture or Tag from an earlier contributor carries over.
            var view = context.LayoutInflater.Inflate(Resource.Layout.contributorlistitem, parent, false) as LinearLayout;
            // A null or empty ImageUrl marks a header row, which gets the header background and no
            // picture or arrow.
            bool isHeader = string.IsNullOrEmpty(contributors[position].ImageUrl);

            view.SetBackgroundResource(isHeader ? Resource.Drawable.shapelistitemheader : Resource.Drawable.shapelistitem);

            var name = view.FindViewById<TextView>(Resource.Id.NameTextView);
            var title = view.FindViewById<TextView>(Resource.Id.TitleTextView);
            var contributorImageView = view.FindViewById<ImageView>(Resource.Id.ContributorImageView);
            var rightArrowView = view.FindViewById<ImageView>(Resource.Id.rightarrow);

            // The typeface is loaded from the assets again on every GetView call.
            var tf = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Light.ttf");
            name.SetTypeface(tf, TypefaceStyle.Normal);
            title.SetTypeface(tf, TypefaceStyle.Normal);

            // IsTablet measures the shorter screen side, so the text size stays the same when the
            // device rotates.
            if (!ScreenCalculations.IsTablet(context.Resources.DisplayMetrics))
            {
                name.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.ListViewBodyTitle);
                title.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.ListViewBodyText);
            }
            else
            {
                name.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.ListViewBodyTitle);
                title.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.ListViewBodyText);
            }

            name.SetText(contributors[position].Name, TextView.BufferType.Normal);
            title.SetText(contributors[position].Title, TextView.BufferType.Normal);

            contributorImageView.Visibility = isHeader ? ViewStates.Gone : ViewStates.Visible;
            rightArrowView.Visibility = isHeader ? ViewStates.Gone : ViewStates.Visible;
            if (!isHeader)
            {
                var uri = new global::System.Uri(Helper.GetImageDefaultApplicationLocation(contributors[position].ImageUrl));
                var load = new ImageWrapper(contributorImageView, context);
                // Tag must hold this URI string, because ImageWrapper sets a late-loaded picture
                // only when Tag still equals the loaded URI.
                contributorImageView.Tag = uri.ToString();
                try
                {
                    // Returns the cached drawable at once, or null while the file is read on the
                    // thread pool.
                    var image = ImageLoader.DefaultRequestImage(uri, load);
                    if (image != null)
                    {
                        contributorImageView.SetImageDrawable(image);
                    }
                }
                catch (Exception e)
                {
                    // A failed request is only logged, and the row is still returned without a
                    // picture.
                    Log.Debug("Contributor", e.ToString());
                }
            }

            return view;
        }
    }
}
