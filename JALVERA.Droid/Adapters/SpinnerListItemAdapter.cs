using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using JALVERA.Common.BL;

namespace JALVERA.Droid.Adapters
{
    /// <summary>
    /// Adapter for a spinner of list items; each row shows the item's Name. The Checked flags of
    /// the items are kept by the screen that owns the spinner.
    /// </summary>
    public class SpinnerListItemAdapter : BaseAdapter<ListItem>
    {
        protected Activity context = null;
        protected IList<ListItem> items = new List<ListItem>();

        public SpinnerListItemAdapter(Activity context, IList<ListItem> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        public override ListItem this[int position]
        {
            get { return items[position]; }
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            TextView view = convertView as TextView;
            if (view == null)
            {
                view = (TextView)context.LayoutInflater.Inflate(Resource.Layout.customlistitem, parent, false);
            }
            view.Text = items[position].Name;
            return view;
        }
    }
}
