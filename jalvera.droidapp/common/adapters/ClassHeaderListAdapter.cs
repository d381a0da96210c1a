/*
 * Turns a list of ClassHeader objects into list rows, inflating a new ClassHeaderListItemView for
 * every position. Each row gets the Roboto Light font and a phone or tablet text size. A header
 * whose isActive is "N" is drawn dark gray and its lock image is hidden. Any other header takes
 * its text colour from its "R|G|B" Colour string and is made bold when Bold is set.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
using System.Collections.Generic;
using JALVERA.Common.BL;
using JALVERA.Droid.Helpers;
using Android.Graphics;
using Android.Support.V4.App;
namespace jalvera.droidapp.common.adapters
{
	public class ClassHeaderListAdapter : BaseAdapter<ClassHeader>
	{	
		protected Activity context;
		protected IList<ClassHeader> items = new List<ClassHeader>();
		
		public ClassHeaderListAdapter(Activity context, IList<ClassHeader> items) 
		{
			this.context = context;
			this.items = items;
		}

		public override ClassHeader this[int position]
		{
			get { return this.items[position]; }
		}
		
		public override long GetItemId(int position)
		{
			// The position doubles as the row id, so ids are only stable while the list is
			// unchanged.
			return position;
		}
		
		public override int Count
		{
			get { return this.items.Count; }
		}
		
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ClassHeader myClassHeader = items[position];
			
			// A new row is inflated on every call, with attachToRoot false so that the ListView
			// adds it itself.
			LinearLayout customDosageLayout = (LinearLayout)context.LayoutInflater.Inflate(JALVERA.Droid.Resource.Layout.ClassHeaderListItemView, parent, false);

			// This is the name textview 
			TextView lblListItemWholeItem = customDosageLayout.FindViewById<TextView>(JALVERA.Droid.Resource.Id.lblListItemWholeItem);
			ImageView btnLock = customDosageLayout.FindViewById<ImageView>(JALVERA.Droid.Resource.Id.btnLock);

			Typeface RobotoFont = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Light.ttf");

			lblListItemWholeItem.SetTypeface(RobotoFont, TypefaceStyle.Normal);

            // Added to calculate the device size
            if (!(ScreenCalculations.IsTablet(this.context.Resources.DisplayMetrics)))
            {
                lblListItemWholeItem.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.HeaderListName);
            }
            else
            {
                lblListItemWholeItem.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.HeaderListName);
            }

			// Any isActive value other than "N", including "Y", falls into the styled branch and
			// leaves the lock image as the layout defines it.
			if (myClassHeader.isActive == "N")
			{
				lblListItemWholeItem.SetTextColor(Color.DarkGray);
				btnLock.Visibility = ViewStates.Gone;
			}
			else
			{
				int myColour = 0;
				int myColour2 = 0;
				int myColour3 = 0;
				if (myClassHeader.Colour != string.Empty)
				{
					// Colour must hold three pipe-separated integers, so "200|0|0" gives a dark
					// red. Any other count of parts leaves all three at 0, which draws black. A
					// non-numeric part makes Convert.ToInt32 throw.
					string[] lsRGB = myClassHeader.Colour.Split('|');
					if (lsRGB.Length == 3)
					{
						myColour = System.Convert.ToInt32(lsRGB[0]);
						myColour2 = System.Convert.ToInt32(lsRGB[1]);
						myColour3 = System.Convert.ToInt32(lsRGB[2]);
					}

					lblListItemWholeItem.SetTextColor(Color.Rgb(myColour, myColour2, myColour3));
				}

				if (myClassHeader.Bold)
				{
					lblListItemWholeItem.SetTypeface(RobotoFont, TypefaceStyle.Bold);
				}
			}
			
			lblListItemWholeItem.SetText(myClassHeader.Name, TextView.BufferType.Normal);

			return customDosageLayout;
		}
	}
}
