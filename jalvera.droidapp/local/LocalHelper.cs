/*
 * Maps an algorithm's image name to a drawable resource id, with separate branches for phone and
 * tablet. Both switches hold only a default case, so every call returns the error drawable.
 */
using Android.App;
using Android.Views;
using Android.Runtime;
using Android.Webkit;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Util;
using Android.Preferences;

using JALVERA.Common;
using JALVERA.Common.BL;

using jalvera.droidapp.local;
using JALVERA.Droid.Helpers;
using JALVERA.Droid;
namespace jalvera.droidapp.local
{
	public class LocalHelper
	{

		public static int GetAlgorithmIcon(AlgorithmClass classAlgorithm, DisplayMetrics mobjDisplayMetrics)
		{

			if (!mobjDisplayMetrics.IsTablet())
			{
				// Phone Only;
				switch (classAlgorithm.ImageName)
				{
				default:
					return Resource.Drawable.error;
				}
			}
			else
			{
				// Tablet Only;
				switch (classAlgorithm.ImageName)
				{
				default:
					return Resource.Drawable.error;
				}
			}
		} 
	}
}
