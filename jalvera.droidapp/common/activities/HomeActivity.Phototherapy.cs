/*
 * Holds the phototherapy settings for the activity, and, whenever the window's focus changes,
 * finds the fragment tagged "Home" and, if it is a HomeScreen, makes it redraw its graph.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Webkit;
using Android.Net;
using Android.Content.PM;
using Android.Graphics;
using Android.Preferences;

using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V4.View;

using JALVERA.Droid.Adapters;
using JALVERA.Common.BL;
using JALVERA.Droid.AL;

using jalvera.droidapp.common;
using jalvera.droidapp.common.data;
using jalvera.droidapp.common.activities;

using JALVERA.Droid.Helpers;
using JALVERA.Droid.Screens;


namespace jalvera.droidapp.common.activities
{
	public partial class HomeActivity : FragmentActivity
	{
		/// <summary>
		/// Created with the activity, so code that reads this public field starts with an instance
		/// whose HasBeenUpdated is false.
		/// </summary>
		public	PhototherapySettingInputData	myPhototherapySettingInputData	= new PhototherapySettingInputData();

		/// <summary>
		/// Runs both when focus is gained and when it is lost, since hasFocus is never checked.
		/// </summary>
		public override void OnWindowFocusChanged (bool hasFocus)
		{
			base.OnWindowFocusChanged (hasFocus);

			Android.Support.V4.App.FragmentManager fm;
			Android.Support.V4.App.Fragment fra;
	
			fm 		= this.SupportFragmentManager;
			// "Home" is the tag made from the first menu title in ListItemClicked; that fragment is
			// not always a HomeScreen, hence the "as".
			fra 	= fm.FindFragmentByTag("Home");
			// Null when no fragment has that tag yet; then nothing is redrawn.
			if (fra != null)
			{
				HomeScreen fragment = fra as HomeScreen;
				if (fragment != null)
				{
					fragment.ForceDrawGraph();
				}
			}
		}


	}
}
