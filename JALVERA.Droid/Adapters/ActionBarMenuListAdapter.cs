/*
 * Binds a list of ActionBarMenuItem objects to an Android list view, building one row per item
 * that shows the item's title. The selected item is drawn with the active background and white
 * text, and an icon is shown only when the item carries a positive icon value. The adapter keeps
 * the activity, for its layout inflater, and a reference to the caller's list, which it reads by
 * index on every call.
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

namespace JALVERA.Droid.Adapters
{
    public class ActionBarMenuListAdapter : BaseAdapter<ActionBarMenuItem>
    {
        protected Activity context = null;
        protected IList<ActionBarMenuItem> items = new List<ActionBarMenuItem>();

        public ActionBarMenuListAdapter(Activity context, IList<ActionBarMenuItem> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        public override ActionBarMenuItem this[int position]
        {
            get { return items[position]; }
        }
        public override long GetItemId(int position)
        {
            // The id is just the index, so an item's id changes when items before it are inserted
            // or removed.
            return position;
        }
        public override int Count
        {
            get { return items.Count; }
        }
     
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ActionBarMenuItem item = items[position];
            // A fresh row is inflated on every call and convertView is not used, so each returned
            // row is a separate view.
            var view = context.LayoutInflater.Inflate(Resource.Layout.actionbaritem, parent, false) as LinearLayout;

            TextView itemTextView = view.FindViewById<TextView>(Resource.Id.actionbaritemtext);
            ImageView iconImageView = view.FindViewById<ImageView>(Resource.Id.actionbaritemicon);

            itemTextView.SetText(items[position].Title, TextView.BufferType.Normal);

            if (items[position].isSelected == false)
            {
                view.SetBackgroundResource(Resource.Color.side_navigation_background);
                itemTextView.SetTextColor(Android.Graphics.Color.DarkGray);
            }
            else
            {
                view.SetBackgroundResource(Resource.Color.side_navigation_active_background);
                itemTextView.SetTextColor(Android.Graphics.Color.White);
            }

            // The icon starts hidden, so an item whose Icon is zero or negative shows text only; a
            // positive value is passed on as a drawable resource id.
            iconImageView.Visibility = Android.Views.ViewStates.Gone;
            if (items[position].Icon > 0)
            {
                iconImageView.Visibility = Android.Views.ViewStates.Visible;
                try
                {
                    iconImageView.SetImageResource(items[position].Icon);
                }
                catch (Exception ex)
                {
                    // A failure to set the resource is only logged at debug level, and the icon
                    // view stays visible without an image.
                    Log.Debug("ActionBarMenuItem", ex.ToString());
                }
            }

            return view;
        }
    }
}
