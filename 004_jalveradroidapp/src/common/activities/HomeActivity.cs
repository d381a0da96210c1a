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
	[Activity(Label = "@string/ApplicationLabel")]
	public class HomeActivity : FragmentActivity
	{
		/// <summary>
		/// 999 lies outside the drawer IDs 0 to 5, so these three screens are never drawer items
		/// and are reached only through CallMenuItem from the popup menu. If one of these values
		/// ever equals a drawer ID, one transaction would load two fragments.
		/// </summary>
		int				miWeightSettingIndex	= 999;
		int				miPDFSettingIndex		= 999;
		int             miDrugLibrarySettingIndex = 999;

		bool			mbHasTestedForDisclaimer;
		StartUpChecks.Actions miResult;

		public	ActionBarMenu			myActionBarMenu	= new ActionBarMenu();
		public	PhototherapySettingInputData	myPhototherapySettingInputData	= new PhototherapySettingInputData();

		MyActionBarDrawerToggle	m_DrawerToggle;
		string					m_DrawerTitle;
		DrawerLayout			m_Drawer;
		ListView				m_DrawerList;
		Button					myHomeButton;
		int						m_DrawerSelectItem;

		FrameLayout				myFramgentHome;
		FrameLayout				myFramgentSupport;
		FrameLayout				myFramgentOtherApps;
		FrameLayout				myFramgentInfo;
		FrameLayout				myFramgentSocialMedia;
		FrameLayout				myFramgentRecommendedPodcast;
		FrameLayout				myFramgentSettings;
		FrameLayout				myFramgentPDFSettings;
        FrameLayout             myFragmentDrugLibrarySettings;
        protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			SetContentView(Resource.Layout.HomeScreen);

			// Create your application here
			m_DrawerTitle		= string.Empty;
			m_Drawer			= FindViewById<DrawerLayout>(Resource.Id.mainActivity_drawer_layout);
			m_DrawerList		= FindViewById <ListView>(Resource.Id.mainActivity_left_drawer);
			myFramgentHome		= FindViewById <FrameLayout>(Resource.Id.mainContent_Home);
			myFramgentSupport		= FindViewById <FrameLayout>(Resource.Id.mainContent_Support);
			myFramgentOtherApps	= FindViewById <FrameLayout>(Resource.Id.mainContent_OtherApps);
			myFramgentInfo		= FindViewById <FrameLayout>(Resource.Id.mainContent_Info);
			myFramgentSocialMedia		= FindViewById <FrameLayout>(Resource.Id.mainContent_SocialMedia);
			myFramgentRecommendedPodcast	= FindViewById <FrameLayout>(Resource.Id.mainContent_RecommendedPodcast);
			myFramgentSettings		= FindViewById <FrameLayout>(Resource.Id.mainContent_WeightSetting);
			myFramgentPDFSettings	= FindViewById <FrameLayout>(Resource.Id.mainContent_PDFSetting);
            myFragmentDrugLibrarySettings = FindViewById<FrameLayout>(Resource.Id.mainContent_SearchDrugLibrarySetting);

            myHomeButton = FindViewById<Button>(Resource.Id.HomeButton);
			myHomeButton.Click += delegate {
				ListItemClicked(0);
			};
			SetActionBarTitle(-1);
			myActionBarMenu = PopulateMenu();
			// On recreation the saved selection and input data replace the defaults. Title,
			// selection flags and visible frame are restored before the drawer adapter is
			// attached.
			if (savedInstanceState != null)
			{
				System.Console.WriteLine(">(b)>>>>>>>>>>>(HomeActivity)>>>>>>>>>>>>>>>>>>>>> GET savedInstanceState");
				mbHasTestedForDisclaimer = savedInstanceState.GetBoolean("HomeHasTestedForDisclaimer");
				m_DrawerSelectItem			 = savedInstanceState.GetInt("DrawerSelectItem");
				// This replaces the instance created by the field initializer, so the HomeScreen
				// built later gets the restored input values.
				myPhototherapySettingInputData	 = (PhototherapySettingInputData)savedInstanceState.GetSerializable("PhototherapySettingInputData");
				SetActionBarTitle(m_DrawerSelectItem);
				SetActionItemSelected(m_DrawerSelectItem);
				ShowSelectedFragment (m_DrawerSelectItem);
			}

			// PopulateMenu builds new items, so isFragmentLoaded is false again after recreation.
			// The first visit to each item afterwards runs Replace again for that item.
			var adapter = new ActionBarMenuListAdapter(this, myActionBarMenu.Items);
			m_DrawerList.Adapter = adapter;
			m_DrawerList.ItemClick += (sender, args) => ListItemClicked(args.Position);

			m_Drawer.SetDrawerShadow(Resource.Drawable.drawer_shadow, (int)GravityFlags.Start);

			m_DrawerToggle = new MyActionBarDrawerToggle(this, m_Drawer, Resource.Drawable.ic_menu_drawer, Resource.String.selectServiceDrawerOpen, Resource.String.selectServiceDrawerClose);

			m_DrawerToggle.DrawerClosed += (o, args) =>
			{
				this.ActionBar.Title = GetHeaderText();
				this.ActionBar.Subtitle = m_DrawerTitle;
				m_Drawer.SetBackgroundResource(Resource.Color.BackgroundColor);
				this.InvalidateOptionsMenu();
			};

			m_DrawerToggle.DrawerOpened += (o, args) =>
			{
				this.ActionBar.Title = GetHeaderText();
				this.ActionBar.Subtitle = m_DrawerTitle;
				this.InvalidateOptionsMenu();
			};
			
			m_Drawer.SetDrawerListener(m_DrawerToggle);

			this.ActionBar.Title = GetHeaderText();
			this.ActionBar.SetDisplayHomeAsUpEnabled(true);
			this.ActionBar.SetHomeButtonEnabled(true);


			// Checked once per activity instance, and the flag survives in the saved bundle.
			// Rotation or recreation therefore does not show the disclaimer or the prompts again.
			if (mbHasTestedForDisclaimer == false) 
			{
                string ApplicationName = "Phototherapy";
                miResult = StartUpChecks.ShowDisclaimer(this, "YOUR_APPLICATION_ID", ApplicationName, true, false);
				if (miResult == StartUpChecks.Actions.Action_ShowDisclaimer)
				{
					string fileName = "HTML/disclaimer.html";
					string localPath = "file:///android_asset/" + fileName;
					try {
						var intent = new Intent (this, typeof( DisclaimerScreen) );
						intent.PutExtra("UrlFileName", localPath);
						intent.PutExtra("ApplicationName", ApplicationName);
						this.StartActivity(intent);
					} catch {};
				}

				if (miResult == StartUpChecks.Actions.Action_Rate)
				{
					AlertDialog.Builder alert = new AlertDialog.Builder(this);

					alert.SetTitle(Resource.String.ReviewProductTitle);
					alert.SetMessage(Resource.String.ReviewProductMessage);

					alert.SetPositiveButton(Resource.String.ReviewProductRate, (s, a) =>
					{

						// Rate and No thanks store 9999 and Ask later stores 0. These two values
						// are the only thing in the stored counter that tells the choices apart.
						ManagerPreference.SetString(this, "ReviewCounter", 9999.ToString(), ApplicationName);

						try
						{
							var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.jalvera.phototherapy&reviewId=0");
						
							var intent = new Intent(Intent.ActionView, uri);
							this.StartActivity(intent);
						}
						catch {};
					});

					alert.SetNeutralButton(Resource.String.ReviewProductAskLater, (s, a) =>
					{

						// 0 puts the counter back at its start value so the prompt can come again
						// later.
						ManagerPreference.SetString(this, "ReviewCounter", 0.ToString(), ApplicationName);
					});
					
					alert.SetNegativeButton(Resource.String.ReviewProductNoThanks, (s, a) =>
					{

						ManagerPreference.SetString(this, "ReviewCounter", 9999.ToString(), ApplicationName);
					});
					
					alert.Show();
				}

				if (miResult == StartUpChecks.Actions.Action_RemoveAds)
				{
					AlertDialog.Builder alert = new AlertDialog.Builder(this);
					
					alert.SetTitle(Resource.String.ReviewProductRemoveAdsTitle);
					alert.SetMessage(Resource.String.ReviewProductRemoveAdsMessage);
					
					alert.SetPositiveButton(Resource.String.ReviewProductRemoveAdsButton, (s, a) =>
					{
						
						ManagerPreference.SetString(this, "ReviewCounter", 9999.ToString(), ApplicationName);
						
						try
						{
							var uri = Android.Net.Uri.Parse("");
							
							var intent = new Intent(Intent.ActionView, uri);
							this.StartActivity(intent);
						}
						catch {};
					});
					
					alert.SetNeutralButton(Resource.String.ReviewProductAskLater, (s, a) =>
					{
						
						ManagerPreference.SetString(this, "ReviewCounter", 0.ToString(), ApplicationName);
					});

					
					alert.Show();
				}

				if (miResult == StartUpChecks.Actions.Action_SocialMedia)
				{
					AlertDialog.Builder alert = new AlertDialog.Builder(this);
					
					alert.SetTitle(Resource.String.SocialMediaTitle);
					alert.SetMessage(Resource.String.SocialMediaMessage);
					
					alert.SetPositiveButton(Resource.String.SocialMediaRateOpen, (s, a) =>
					{
						
						// Same scheme as ReviewCounter, kept in a separate counter.
						ManagerPreference.SetString(this, "SocialNetworkCounter", 9999.ToString(), ApplicationName);
						try
						{
							// 4 is the Social Media item ID in PopulateMenu.
							ListItemClicked(4);
						}
						catch {};
					});

					alert.SetNeutralButton(Resource.String.SocialMediaRateAskLater, (s, a) =>
					{
						
						ManagerPreference.SetString(this, "SocialNetworkCounter", 0.ToString(), ApplicationName);
					});
					
					alert.SetNegativeButton(Resource.String.SocialMediaRateNoThanks, (s, a) =>
					{
						
						ManagerPreference.SetString(this, "SocialNetworkCounter", 9999.ToString(), ApplicationName);
					});
					
					alert.Show();
				}

				mbHasTestedForDisclaimer = true;
			}

			// Only a fresh start loads Home here. On recreation the fragment manager restores the
			// fragments, and ListItemClicked(0) would return early anyway, because SelectedIndex
			// already matches.
			if (savedInstanceState == null) 
			{
				ListItemClicked(0);
			}
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			System.Console.WriteLine(">(a)>>>>>(HomeActivity)>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> SAVE savedInstanceState");
			outState.PutBoolean("HomeHasTestedForDisclaimer", mbHasTestedForDisclaimer);
			outState.PutInt("DrawerSelectItem", m_DrawerSelectItem);

			outState.PutSerializable("PhototherapySettingInputData", myPhototherapySettingInputData);
		}


		protected override void OnStart ()
		{
			base.OnStart ();
		}

		/// <summary>
		/// IDs must equal list positions 0 to 5. Selection, titles, frames and fragment tags are
		/// all looked up by position.
		/// </summary>
		ActionBarMenu PopulateMenu()
		{
			ActionBarMenu	bmx;
			ActionBarMenuItem bx;

			bmx = new ActionBarMenu();
			
			// The title "Home" becomes the fragment tag that OnWindowFocusChanged searches for, so
			// renaming it breaks that lookup.
			bx = new ActionBarMenuItem(0, Resource.Drawable.ic_action_menu_home, "Home");
			bmx.Items.Add(bx);
			
			bx = new ActionBarMenuItem(1, Resource.Drawable.ic_action_menu_help, "Support");
			bmx.Items.Add(bx);

			bx = new ActionBarMenuItem(2, Resource.Drawable.ic_action_menu_my_apps, "Other Apps");
			bmx.Items.Add(bx);
			
			bx = new ActionBarMenuItem(3, Resource.Drawable.ic_action_menu_info, "Contributors");
			bmx.Items.Add(bx);

			
			bx = new ActionBarMenuItem(4, Resource.Drawable.ic_action_menu_social_media, "Social Media");
			bmx.Items.Add(bx);

			
			bx = new ActionBarMenuItem(5, Resource.Drawable.ic_action_menu_my_apps, "Recommended Podcasts");
			bmx.Items.Add(bx);

			return bmx;
		}

		protected override void OnPostCreate (Bundle savedInstanceState)
		{
			base.OnPostCreate (savedInstanceState);
			// Runs after restore so the drawer indicator matches whether the drawer is open or
			// closed.
			m_DrawerToggle.SyncState();
		}

		public override void OnConfigurationChanged (Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged (newConfig);
			m_DrawerToggle.OnConfigurationChanged(newConfig);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			if (m_DrawerToggle.OnOptionsItemSelected(item))
			{
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

        
		/// <summary>
		/// Creates each screen's fragment on its first visit only. Later visits just switch frame
		/// visibility and flag which fragment is active.
		/// </summary>
		void ListItemClicked (int position)
		{
			m_DrawerSelectItem = position;
			// Choosing the current item only closes the drawer, so no fragment is rebuilt and no
			// transaction is added.
			if (myActionBarMenu.SelectedIndex == position)
			{
				m_Drawer.CloseDrawer(m_DrawerList);
				return;
			}

			SetActionItemSelected(position);

			foreach (JALVERA.Common.BL.ActionBarMenuItem ai in myActionBarMenu.Items)
			{
				// The tag is the title with spaces turned into underscores, for example "Other
				// Apps" gives "Other_Apps". FindFragmentByTag below relies on the same rule.
				string name = ai.Title.Replace(" ", "_");
				System.Console.WriteLine("OnCreateOptionsMenu .... Processing ...... {0}", name);
				// Each screen has its own frame, so Replace only swaps the fragment inside that
				// frame and leaves the other screens' state alone.
				if (ai.ID == position && ai.isFragmentLoaded == false)
				{
					Android.Support.V4.App.FragmentTransaction trans = SupportFragmentManager.BeginTransaction();
					Android.Support.V4.App.Fragment fra = null;
					
					if (position == 0)
					{
						fra = new HomeScreen(myPhototherapySettingInputData);
						trans.Replace(Resource.Id.mainContent_Home, fra, name);
					}

					if (position == 1)
					{
						fra = new SupportScreen("Phototherapy", "phototherapy_android_support.xml", 1);
						trans.Replace(Resource.Id.mainContent_Support, fra, name);
					}

					if (position == 2)
					{
						fra = new OtherAppScreen("Phototherapy", "YOUR_APPLICATION_ID", 1);
						trans.Replace(Resource.Id.mainContent_OtherApps, fra, name);
					}

					if (position == 3)
					{
						fra = new ContributorScreen("Phototherapy", "YOUR_APPLICATION_ID", 1);
						trans.Replace(Resource.Id.mainContent_Info, fra, name);
					}
					
					if (position == 4)
					{
						fra = new SocialMediaScreen("Phototherapy", 1);
						trans.Replace(Resource.Id.mainContent_SocialMedia, fra, name);
					}
					if (position == 5)
					{
						fra = new PodcastScreen("Phototherapy", 1);
						trans.Replace(Resource.Id.mainContent_RecommendedPodcast, fra, name);
					}
					if (position == miWeightSettingIndex)
					{
						fra = new WeightSettings("Phototherapy");
						trans.Replace(Resource.Id.mainContent_WeightSetting, fra, name);
					}
					if (position == miPDFSettingIndex)
					{
						fra = new PDFSettings("Phototherapy");
						trans.Replace(Resource.Id.mainContent_PDFSetting, fra, name);
					}
                    if (position == miDrugLibrarySettingIndex)
                    {
                        fra = new DrugLibrarySettings("Phototherapy");
                        trans.Replace(Resource.Id.mainContent_SearchDrugLibrarySetting, fra, name);
                    }
                    // Commit is asynchronous, so a fragment created in this pass can still be
                    // missing from FindFragmentByTag below.
                    trans.AddToBackStack(null);
					trans.Commit();
					// Set after Commit, so the same screen is never created twice while this
					// activity instance lives.
					ai.isFragmentLoaded = true;
				}
				
				// Every loaded fragment gets told whether it is active. Only the selected one gets
				// true, so the inactive screens can tell they are hidden.
				if (ai.isFragmentLoaded == true)
				{
					bool lactive = ((ai.ID == position) ? true : false);
					System.Console.WriteLine("OnCreateOptionsMenu .... Switch on/off gbMenuIsActive for :- {0}", name);
					Android.Support.V4.App.FragmentManager fm;
					Android.Support.V4.App.Fragment fra;
					
					
					fm = this.SupportFragmentManager;
					fra = fm.FindFragmentByTag(name);
					if (fra != null)
					{
						System.Console.WriteLine("OnCreateOptionsMenu .... Switch on/off gbMenuIsActive for :- {0} FOUND", name);
					} else {
						System.Console.WriteLine("OnCreateOptionsMenu .... Switch on/off gbMenuIsActive for :- {0} NOT FOUND", name);
					}
					if (fra != null)
					{
						if (ai.ID == 0)
						{
							HomeScreen 		fragment000 = (HomeScreen)fra;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive HomeScreen :- {0}", lactive);
							fragment000.gbMenuIsActive = lactive;
							// Home redraws its graph whenever its active state changes, because
							// its frame was invisible while another screen was shown.
							fragment000.ForceDrawGraph();
						}
						if (ai.ID == 1)
						{
							SupportScreen 		fragment000 = (SupportScreen)fra;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive SupportScreen :- {0}", lactive);
							fragment000.gbMenuIsActive = lactive;
						}
						if (ai.ID == 2)
						{
							OtherAppScreen 		fragment000 = (OtherAppScreen)fra;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive OtherAppScreen :- {0}", lactive);
							fragment000.gbMenuIsActive = lactive;
						}
						if (ai.ID == 3)
						{
							ContributorScreen 	fragment000 = (ContributorScreen)fra;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive ContributorScreen :- {0}", lactive);
							fragment000.gbMenuIsActive = lactive;
						}
						if (ai.ID == 4)
						{
							SocialMediaScreen 	fragment000 = (SocialMediaScreen)fra;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive SocialMediaScreen :- {0}", lactive);
							fragment000.gbMenuIsActive = lactive;
						}
						if (ai.ID == 5)
						{
							PodcastScreen 	fragment000 = (PodcastScreen)fra;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive PodcastScreen :- {0}", lactive);
							fragment000.gbMenuIsActive = lactive;
						}
						if (ai.ID == miWeightSettingIndex)
						{
							WeightSettings 	fragment000 = (WeightSettings)fra;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive WeightSettingScreen :- {0}", lactive);
							fragment000.gbMenuIsActive = lactive;
						}
						if (ai.ID == miPDFSettingIndex)
						{
							PDFSettings 	fragment000 = (PDFSettings)fra;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive PDFSettingsScreen :- {0}", lactive);
							fragment000.gbMenuIsActive = lactive;
						}
                        if (ai.ID == miDrugLibrarySettingIndex)
                        {
                        DrugLibrarySettings fragment000 = (DrugLibrarySettings)fra;
                            System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive DrugLibrarySettings :- {0}", lactive);
                            fragment000.gbMenuIsActive = lactive;
                        }
                    }
				}
			}
			
			// All frames stay in the layout. Only visibility changes, so hidden screens keep their
			// views and state.
			ShowSelectedFragment(position);

			m_DrawerList.SetItemChecked(position, true);
			// Tabs a previous screen may have added are cleared before the options menu is
			// rebuilt.
			this.ActionBar.RemoveAllTabs();
			
			System.Console.WriteLine("OnCreateOptionsMenu .... Clear Options");
			this.InvalidateOptionsMenu();
			SetActionBarTitle(position);

			m_Drawer.CloseDrawer(m_DrawerList);
			
		}

		public void CallMenuItem(int piMenuItem)
		{
			ListItemClicked(piMenuItem);
		}

		void SetActionBarTitle(int miPosition)
		{
			this.ActionBar.Title = GetHeaderText();
			// miPosition indexes Items directly, so it must be a valid list position. -1 leaves
			// the subtitle unchanged.
			if (myActionBarMenu != null && myActionBarMenu.Items.Count > 0 && miPosition >= 0)
			{
				this.ActionBar.Subtitle = m_DrawerTitle = myActionBarMenu.Items[miPosition].Title;
			}
		}

		string GetHeaderText()
		{
			// On a phone in portrait the Home title is left blank to give that screen more room.
			// Tablets and landscape always show the app name.
			if (m_DrawerSelectItem == 0) 
			{
				ScreenOrientation orientation = ScreenCalculations.GetScreenOrientation(this);
				bool lbIsTab=  ScreenCalculations.IsTablet (this.Resources.DisplayMetrics);
				if (lbIsTab == false && orientation == ScreenOrientation.Portrait)
					return "";
			}

            return "Phototherapy";

		}

		void SetActionItemSelected(int position)
		{
			myActionBarMenu.SelectedIndex = position;

			foreach (ActionBarMenuItem item in myActionBarMenu.Items)
			{
				item.isSelected = false;
				if (item.ID == position)
				{
					item.isSelected = true;
				}
			}
		}

		/// <summary>
		/// First hides every frame, then shows the one for position. A position with no matching
		/// frame leaves all frames hidden.
		/// </summary>
		void ShowSelectedFragment(int position)
		{
			if (myFramgentHome != null)
			{
				myFramgentHome.Visibility = ViewStates.Invisible;
			}
			if (myFramgentSupport != null)
			{
				myFramgentSupport.Visibility = ViewStates.Invisible;
			}
			if (myFramgentOtherApps != null)
			{
				myFramgentOtherApps.Visibility = ViewStates.Invisible;
			}
			if (myFramgentInfo != null)
			{
				myFramgentInfo.Visibility = ViewStates.Invisible;
			}
			if (myFramgentSocialMedia != null)
			{
				myFramgentSocialMedia.Visibility = ViewStates.Invisible;
			}
			if (myFramgentRecommendedPodcast != null)
			{
				myFramgentRecommendedPodcast.Visibility = ViewStates.Invisible;
			}
			if (myFramgentSettings != null)
			{
				myFramgentSettings.Visibility = ViewStates.Invisible;
			}
			if (myFramgentPDFSettings != null)
			{
				myFramgentPDFSettings.Visibility = ViewStates.Invisible;
			}
            if (myFragmentDrugLibrarySettings != null)
            {
                myFragmentDrugLibrarySettings.Visibility = ViewStates.Invisible;
            }
            if (position == 0 && myFramgentHome != null)
			{
				myFramgentHome.Visibility = ViewStates.Visible;
			}
			if (position == 1 && myFramgentSupport != null)
			{
				myFramgentSupport.Visibility = ViewStates.Visible;
			}
			if (position == 2 && myFramgentOtherApps != null)
			{
				myFramgentOtherApps.Visibility = ViewStates.Visible;
			}
			if (position == 3 && myFramgentInfo != null)
			{
				myFramgentInfo.Visibility = ViewStates.Visible;
			}
			if (position == 4 && myFramgentSocialMedia != null)
			{
				myFramgentSocialMedia.Visibility = ViewStates.Visible;
			}
			if (position == 5 && myFramgentRecommendedPodcast != null)
			{
				myFramgentRecommendedPodcast.Visibility = ViewStates.Visible;
			}
			if (position == miWeightSettingIndex && myFramgentSettings != null)
			{
				myFramgentSettings.Visibility = ViewStates.Visible;
			}
			if (position == miPDFSettingIndex && myFramgentPDFSettings != null)
			{
				myFramgentPDFSettings.Visibility = ViewStates.Visible;
			}
            if (position == miDrugLibrarySettingIndex && myFragmentDrugLibrarySettings != null)
            {
                myFragmentDrugLibrarySettings.Visibility = ViewStates.Visible;
            }


        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Action items are hidden while the drawer is open, so they don't compete with the
            // drawer list. The drawer callbacks call InvalidateOptionsMenu to refresh this.
            bool drawerIsOpen = m_Drawer.IsDrawerOpen(m_DrawerList);

            for (int i = 0; i < menu.Size(); i++)
            {
                menu.GetItem(i).SetVisible(!drawerIsOpen);
            }

            return base.OnPrepareOptionsMenu(menu);
        }

        public void ShowPopupMenu()
        {
            PopupMenu menu = new PopupMenu(this, myHomeButton);
            menu.Inflate(Resource.Menu.HomeScreenPopup);
            if (menu.Menu != null)
            {
                // These entries are hidden, so the click handler below can only be reached if they
                // are made visible again.
                menu.Menu.FindItem(Resource.Id.HomeScreenPopupItemWeightSettings).SetVisible(false);
                menu.Menu.FindItem(Resource.Id.HomeScreenPopupItemPDFSettings).SetVisible(false);
                menu.Menu.FindItem(Resource.Id.HomeScreenPopupItemSearchDrugLibrary).SetVisible(false);
            }

            menu.MenuItemClick += (sender, e) => 
            {
                // Items are matched by their lowercased titles, so changing these strings in the
                // menu resource breaks the match.
                if (e.Item.TitleFormatted.ToString().ToLower() == "weight settings")
                {
                    CallMenuItem(miWeightSettingIndex);
                }
                if (e.Item.TitleFormatted.ToString().ToLower() == "pdf settings")
                {
                    CallMenuItem(miPDFSettingIndex);
                }
                if (e.Item.TitleFormatted.ToString().ToLower() == "drug library")
                {
                    CallMenuItem(miDrugLibrarySettingIndex);
                }

            };
            menu.DismissEvent += (s2, arg2) =>
            {
                System.Console.WriteLine("menu dismissed");
                // The popup is created on each call and released once it is dismissed.
                menu.Dispose();
            };
            menu.Show();
        }

		public override void OnBackPressed ()
		{
			// Back on Home asks before finishing. On any other screen it goes to Home, so the back
			// stack entries are never popped here.
			if (myActionBarMenu.SelectedIndex == 0)
			{
				AlertDialog.Builder alert = new AlertDialog.Builder(this);
				alert.SetMessage(string.Format("Do you want to exit the {0} app ?", "Phototherapy"));
				alert.SetTitle(string.Format("Exit {0}", "Phototherapy"));
				alert.SetIconAttribute(Android.Resource.Attribute.AlertDialogIcon);
				alert.SetNegativeButton(Resource.String.CANCEL, (s, a) => { });
				alert.SetPositiveButton(Resource.String.OK, (s, a) => 
				{
					this.Finish();
				});
				alert.Show();
				return;
			}
			ListItemClicked(0);
		}

		public override void OnWindowFocusChanged (bool hasFocus)
		{
			base.OnWindowFocusChanged (hasFocus);

			Android.Support.V4.App.FragmentManager fm;
			Android.Support.V4.App.Fragment fra;
	
			fm 		= this.SupportFragmentManager;
			// "Home" is the tag made from the first menu title at the Replace above.
			fra 	= fm.FindFragmentByTag("Home");
			if (fra != null)
			{
				HomeScreen fragment = (HomeScreen) fra;
				if (fragment != null)
				{
					// Regaining focus, for example after the disclaimer screen or a dialog closes,
					// redraws the Home graph.
					fragment.ForceDrawGraph();
				}
			}
		}


	}
}
