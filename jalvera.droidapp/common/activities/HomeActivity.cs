/*
 * Runs the app's main screen: a navigation drawer whose entries each show a page inside its own
 * frame layout, plus three settings pages reached by position through CallMenuItem from the popup
 * menu. OnCreate finds the frames, builds the drawer menu, restores the saved selection or starts
 * on Home, and on a first start runs the start-up check that may open the disclaimer or a rating
 * or social prompt. ListItemClicked is the path every page change takes. It builds a page's
 * fragment the first time that page is picked, sets the active flag on each loaded fragment, and
 * hides every frame except the chosen one. The selected position, the start-up flag and the
 * gender, age and weight data survive recreation through the saved-state bundle.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using JALVERA.Common.BL;
using JALVERA.Droid.Adapters;
using JALVERA.Droid.AL;
using JALVERA.Droid.Helpers;
using JALVERA.Droid.Screens;

using jalvera.droidapp.common.data;

using SupportV4 = Android.Support.V4.App;

namespace jalvera.droidapp.common.activities
{
	[Activity(Label = "@string/ApplicationLabel")]
	
	public partial class HomeActivity : FragmentActivity
	{
		/// <summary>
		/// These three positions are matched by ListItemClicked, ShowSelectedFragment and the popup
		/// menu handler. A settings page opens only when CallMenuItem is given one of these values.
		/// </summary>
		int miWeightSettingIndex 	= 999;
		int miPDFSettingIndex 		= 999;
		int miDrugLibrarySettingIndex = 999;
		
		/// <summary>
		/// This flag is saved in the bundle, so a recreated activity, for example after rotation,
		/// does not run the start-up check and its dialogs a second time.
		/// </summary>
		bool mbHasTestedForDisclaimer;
		
		/// <summary>
		/// Holds the single action that StartUpChecks chose for this start. Each if block after the
		/// check handles one possible value.
		/// </summary>
		JALVERA.Droid.AL.StartUpChecks.Actions miResult;
		
		/// <summary>
		/// Holds the drawer entries and the selected index. The drawer adapter is given this menu's
		/// Items list, so the isSelected flags set here are what the list draws.
		/// </summary>
		public ActionBarMenu			myActionBarMenu = new ActionBarMenu();
		/// <summary>
		/// Passed into the Home page fragment when it is built, and written to and read from the
		/// bundle as a serializable object.
		/// </summary>
		public GenderAgeWeightInputData myGenderAgeWeightInputData = new GenderAgeWeightInputData();
		
		MyActionBarDrawerToggle 	m_DrawerToggle;
		
		/// <summary>
		/// Caches the current subtitle so the drawer open and close handlers can put it back on the
		/// action bar.
		/// </summary>
		string						m_DrawerTitle;
		
		DrawerLayout 				m_Drawer;
		
		ListView 					m_DrawerList;
		
		Button 						myHomeButton;
		
		/// <summary>
		/// Set at the start of each click, even a repeated one, because GetHeaderText reads it. It
		/// is also saved so a recreated activity reopens the same page.
		/// </summary>
		int 						m_DrawerSelectItem;

		FrameLayout 				myFramgentHome;
    	FrameLayout 				myFramgentSupport;
    	FrameLayout 				myFramgentOtherApps;
    	FrameLayout 				myFramgentInfo;
    	FrameLayout 				myFramgentSocialMedia;
    	FrameLayout 				myFramgentRecommendedPodcast;

    	FrameLayout 				myFramgentSettings;
    	FrameLayout 				myFramgentPDFSettings;
		FrameLayout 				myFragmentDrugLibrarySettings;
		// The frames of drawer items 6 (NICE phototherapy) to 12, in drawer order.
		int[]						myCalculatorFrameIds = { Resource.Id.framlayout_phototherapynice, Resource.Id.framlayout_weightconvertor, Resource.Id.framlayout_volumeconvertor, Resource.Id.framlayout_gestationalage, Resource.Id.framlayout_feedingrequirement, Resource.Id.framlayout_phototherapyaap, Resource.Id.framlayout_apgarscore };
		   

		/// <summary>
		/// The order of steps matters here. The menu must be populated before a saved position is
		/// restored, because SetActionBarTitle indexes myActionBarMenu.Items by that position.
		/// </summary>
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.Home);
			
			m_DrawerTitle 	= string.Empty;
			m_Drawer 		= FindViewById<DrawerLayout>(Resource.Id.nav_drawer);
			m_DrawerList 	= FindViewById<ListView>(Resource.Id.left_drawer);
			
			myFramgentHome 					= FindViewById<FrameLayout>(Resource.Id.framlayout_one);
	        myFramgentSupport 				= FindViewById<FrameLayout>(Resource.Id.framlayout_support);
	        myFramgentOtherApps 			= FindViewById<FrameLayout>(Resource.Id.framlayout_otherapps);
	        myFramgentInfo 					= FindViewById<FrameLayout>(Resource.Id.framlayout_namesoncalculator);
	        myFramgentSocialMedia 			= FindViewById<FrameLayout>(Resource.Id.framlayout_socialmedia);
	        myFramgentRecommendedPodcast 	= FindViewById<FrameLayout>(Resource.Id.framlayout_recommendedpodcasts);
	        
	        myFramgentSettings				= FindViewById<FrameLayout>(Resource.Id.framlayout_settings);
    		myFramgentPDFSettings 			= FindViewById<FrameLayout>(Resource.Id.framlayout_pdf_settings);
			myFragmentDrugLibrarySettings 	= FindViewById<FrameLayout>(Resource.Id.framlayout_druglibrary_settings);

	        myHomeButton					= FindViewById<Button>(Resource.Id.home_button);
			// The Home button goes through the same path as choosing drawer entry 0.
			myHomeButton.Click +=  (object sender, EventArgs e) => { this.ListItemClicked(0); };

			// With -1, only the title is set. The menu is still the empty one from the field
			// initializer at this point, so no subtitle can be looked up.
			SetActionBarTitle(-1);
			
			myActionBarMenu = PopulateMenu();
			
			// On recreation the saved position selects the menu entry and shows its frame, but
			// ListItemClicked is not called. Because of that, no fragment transaction is started
			// here.
			if (savedInstanceState != null)
			{
				System.Console.WriteLine(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> GET savedInstanceState");
				mbHasTestedForDisclaimer 	= savedInstanceState.GetBoolean("HomeHasTestedForDisclaimer");
				m_DrawerSelectItem 			= savedInstanceState.GetInt("DrawerSelectItem");
				// The cast throws if the bundle holds another type under this key. The key must
				// match the one written in OnSaveInstanceState.
				myGenderAgeWeightInputData 	= (GenderAgeWeightInputData) savedInstanceState.GetSerializable("GenderAgeWeightInputData");
				
				SetActionBarTitle(m_DrawerSelectItem);
				SetActionItemSelected(m_DrawerSelectItem);
				ShowSelectedFragment(m_DrawerSelectItem);
			}
			
            var adapter = new ActionBarMenuListAdapter(this, myActionBarMenu.Items);
            m_DrawerList.Adapter = adapter;
            // The adapter position is used directly as the page position. This only works because
            // each entry's ID equals its index in the list, as PopulateMenu builds it.
            m_DrawerList.ItemClick += (object sender, AdapterView.ItemClickEventArgs args) => { ListItemClicked(args.Position); };

            m_Drawer.SetDrawerShadow(Resource.Drawable.drawer_shadow,
                (int)GravityFlags.Start);

            m_DrawerToggle = new MyActionBarDrawerToggle(
                this,                           /* host Activity */
                m_Drawer,                         /* DrawerLayout object */
                Resource.Drawable.menu_side_nav,  /* nav drawer image to replace 'Up' caret */
                Resource.String.app_name,     /* "open drawer" description for accessibility */
                Resource.String.hello_world        /* "close drawer" description for accessibility */
            );
            // Closing the drawer restores the title and subtitle. Invalidating the options menu
            // makes OnPrepareOptionsMenu show the action items again.
            m_DrawerToggle.DrawerClosed +=  (object o, ActionBarDrawerEventArgs args) =>
            {
                this.ActionBar.Title 			= GetHeaderText();
                this.ActionBar.Subtitle 		= m_DrawerTitle;
                m_Drawer.SetBackgroundResource(Resource.Color.black);
                this.InvalidateOptionsMenu();
            };
            // Opening the drawer invalidates the options menu, so OnPrepareOptionsMenu hides every
            // action item while the drawer is open.
            m_DrawerToggle.DrawerOpened += (object o, ActionBarDrawerEventArgs args) =>
            {
                this.ActionBar.Title 			= GetHeaderText();
                this.ActionBar.Subtitle 		= m_DrawerTitle;
                this.InvalidateOptionsMenu();
            };
            m_Drawer.SetDrawerListener(m_DrawerToggle);
            
            this.ActionBar.Title 			= GetHeaderText();
        	this.ActionBar.SetDisplayHomeAsUpEnabled(true);
        	this.ActionBar.SetHomeButtonEnabled(true);
        
			if (!mbHasTestedForDisclaimer)
			{
				string	ApplicationName	= "PICU Calculator Lite";
				// The check returns one action per start. Only one of the following blocks runs:
				// the disclaimer screen, one of two rating prompts, or the social media prompt.
				miResult				= StartUpChecks.ShowDisclaimer(this, "418311948", ApplicationName, false, true);

				if(miResult == StartUpChecks.Actions.DisplayDisclaimer)
				{
					string DisclaimerUrl = "HTML/disclaimer.html";
				    string FileUrlPath = string.Format("file:///android_asset/{0}", DisclaimerUrl);

				    // If starting the disclaimer screen throws, the exception is swallowed.
				    // Start-up then continues without the disclaimer screen.
				    try
				    {
						Intent mnu  = new Intent(this,typeof(DisclaimerScreen));
						mnu.PutExtra("UrlFileName", FileUrlPath);
						mnu.PutExtra("ApplicationName", ApplicationName);
						this.StartActivity(mnu);
					}
					catch
					{ }
				}

				if(miResult == StartUpChecks.Actions.RateApp1)
				{
					// This prompt writes ReviewCounter in every case. OK and No both store 9999;
					// OK also opens the store listing, and a failure to open it is ignored. Later
					// stores 0.
					AlertDialog.Builder alert = new AlertDialog.Builder(this);
	
					alert.SetTitle(Resource.String.DisclaimerRateOurAppDialogTitle);
					alert.SetMessage(Resource.String.DisclaimerRateOurAppDialogMessage);
					
					alert.SetPositiveButton(Resource.String.DisclaimerRateOurAppDialogOK, (s,a) =>
					{
						ManagerPreference.SetString(this, "ReviewCounter", 9999.ToString(), ApplicationName);
						try
						{
							
						    var uri 	= Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.jalvera.picucalculator&reviewId=0");
						    var intent 	= new Intent(Intent.ActionView , uri);
							this.StartActivity(intent);
						}
						catch
						{}
					});
					
					alert.SetNeutralButton(Resource.String.DisclaimerRateOurAppDialogLATER, (s,a) =>
					{
						// Reset Counter to 0 to try again next time ......
						ManagerPreference.SetString(this, "ReviewCounter", 0.ToString(), ApplicationName);
					});
					
					alert.SetNegativeButton(Resource.String.DisclaimerRateOurAppDialogNO, (s,a) =>
					{
						ManagerPreference.SetString(this, "ReviewCounter", 9999.ToString(), ApplicationName);
					});
					
					alert.Show();
				}

				if(miResult == StartUpChecks.Actions.RateApp2)
				{
					// This second rating prompt has only OK and Later buttons, with the same
					// ReviewCounter writes as the first prompt. Dismissing it without a button
					// leaves the counter unchanged.
					AlertDialog.Builder alert = new AlertDialog.Builder(this);
	
					alert.SetTitle(Resource.String.DisclaimerRateOurApp2DialogTitle);
					alert.SetMessage(Resource.String.DisclaimerRateOurApp2DialogMessage);
					
					alert.SetPositiveButton(Resource.String.DisclaimerRateOurApp2DialogOK, (s,a) =>
					{
						ManagerPreference.SetString(this, "ReviewCounter", 9999.ToString(), ApplicationName);
						try
						{
							
						    var uri 	= Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.jalvera.picucalculator&reviewId=0");
						    var intent 	= new Intent(Intent.ActionView , uri);
							this.StartActivity(intent);
						}
						catch
						{}
					});
					
					alert.SetNeutralButton(Resource.String.DisclaimerRateOurApp2DialogLATER, (s,a) =>
					{
						// Reset Counter to 0 to try again next time ......
						ManagerPreference.SetString(this, "ReviewCounter", 0.ToString(), ApplicationName);
					});
					
					alert.Show();
				}

				if(miResult == StartUpChecks.Actions.SocialNetwork1)
				{
					AlertDialog.Builder alert = new AlertDialog.Builder(this);
	
					alert.SetTitle(Resource.String.DisclaimerSocialNetworkDialogTitle);
					alert.SetMessage(Resource.String.DisclaimerSocialNetworkDialogMessage);
					
					// OK stores 9999 in SocialNetworkCounter and switches to drawer entry 4, the
					// Social Media page, through the usual click path.
					alert.SetPositiveButton(Resource.String.DisclaimerSocialNetworkDialogOK, (s,a) =>
					{
						ManagerPreference.SetString(this, "SocialNetworkCounter", 9999.ToString(), ApplicationName);
						try
						{
							ListItemClicked(4);
						}
						catch
						{}
					});
					
					alert.SetNeutralButton(Resource.String.DisclaimerSocialNetworkDialogLATER, (s,a) =>
					{
						// Reset Counter to 0 to try again next time ......
						ManagerPreference.SetString(this, "SocialNetworkCounter", 0.ToString(), ApplicationName);
					});
					
					alert.SetNegativeButton(Resource.String.DisclaimerSocialNetworkDialogNO, (s,a) =>
					{
						ManagerPreference.SetString(this, "SocialNetworkCounter", 9999.ToString(), ApplicationName);
					});
					
					alert.Show();
				}

				// This flag is set even when no dialog was shown, so the check runs once for each
				// activity instance and its saved state.
				mbHasTestedForDisclaimer = true;	
			}
			
			// SetStatusBarColor exists from API 21, and it paints the bar only when
			// DrawsSystemBarBackgrounds is set first. Each new window needs it, a recreated one too.
			if ((int) Android.OS.Build.VERSION.SdkInt >= (int) Android.OS.BuildVersionCodes.Lollipop)
			{
				Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
				Window.SetStatusBarColor(Color.LightGray);
			}
			
			// A fresh start opens Home through the full click path, which creates the Home
			// fragment. A restored start skips this step.
			if (savedInstanceState == null)
			{
				ListItemClicked(0);
			}
		}

		/// <summary>
		/// The keys written here must match the keys read in OnCreate. A rename on one side alone
		/// makes the restored values fall back to the Bundle defaults.
		/// </summary>
		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			
			System.Console.WriteLine(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> SAVE savedInstanceState");
			
            outState.PutBoolean("HomeHasTestedForDisclaimer", mbHasTestedForDisclaimer);
            outState.PutInt("DrawerSelectItem", m_DrawerSelectItem);
            
            outState.PutSerializable("GenderAgeWeightInputData", myGenderAgeWeightInputData);
		}

		protected override void OnStart()
		{
			base.OnStart();
		}

		/// <summary>
		/// Each entry's ID equals its index in Items. ListItemClicked matches entries by ID, and
		/// SetActionBarTitle indexes by position, so both rely on this. For example, calculators
		/// with ids 1 to 6 become entries 7 to 12, which gives 13 items.
		/// </summary>
		private ActionBarMenu PopulateMenu()
		{
			ActionBarMenuItem myItem;
			ActionBarMenu MyMenu 		= new ActionBarMenu();
			
			myItem 						= new ActionBarMenuItem(0, Resource.Drawable.ic_menu_home, "Home");
			MyMenu.Items.Add(myItem);
			
			myItem 						= new ActionBarMenuItem(1, Resource.Drawable.ic_menu_help_holo_light, "Support");
			MyMenu.Items.Add(myItem);
			
			myItem 						= new ActionBarMenuItem(2, Resource.Drawable.ic_menu_go_gear, "Other Apps");
			MyMenu.Items.Add(myItem);
			
			myItem 						= new ActionBarMenuItem(3, Resource.Drawable.ic_menu_person, "Contributors");
			MyMenu.Items.Add(myItem);
			
			myItem 						= new ActionBarMenuItem(4, Resource.Drawable.ic_menu_share_holo_light, "Social Media");
			MyMenu.Items.Add(myItem);
			
			myItem 						= new ActionBarMenuItem(5, Resource.Drawable.ic_menu_go_gear, "Recommended Podcasts");
			MyMenu.Items.Add(myItem);
			
			myItem 						= new ActionBarMenuItem(6, Resource.Drawable.ic_menu_help_holo_light, "NICE Phototherapy");
			MyMenu.Items.Add(myItem);
			
			// Items 7 to 12 are the calculators, whose ids 1 to 6 run in the same order.
			foreach(JALVERA.Common.BL.Calculator myCalculator in JALVERA.Common.DAL.DataManagerCalculator.GetCalculators())
			{
				MyMenu.Items.Add(new ActionBarMenuItem(6 + myCalculator.Id, Resource.Drawable.ic_menu_help_holo_light, myCalculator.Name));
			}
			
			return MyMenu;
		}
		
		/// <summary>
		/// SyncState runs after the activity's state is restored, so the drawer toggle icon matches
		/// whether the drawer is open.
		/// </summary>
		protected override void OnPostCreate(Bundle savedInstanceState)
		{
			base.OnPostCreate(savedInstanceState);

			m_DrawerToggle.SyncState();
		}

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            m_DrawerToggle.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// The toggle handles the home icon tap by opening or closing the drawer. Any other item
        /// falls through to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (m_DrawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        
        /// <summary>
        /// Picking the page that is already shown only closes the drawer. Any other position marks
        /// the selection, loads the fragment if needed, updates every loaded fragment's active
        /// flag, then shows the page's frame and refreshes the action bar.
        /// </summary>
        private void ListItemClicked(int position)
        {
        	m_DrawerSelectItem = position;
        	if(myActionBarMenu.SelectedIndex == position)
        	{
        		// If same as already displayed ... DO NOTING
        		m_Drawer.CloseDrawer(m_DrawerList);
        		return;
        	}
        	SetActionItemSelected(position);
        	
			foreach(ActionBarMenuItem myDrawerMenuItem in myActionBarMenu.Items)
			{
				// The fragment tag comes from the entry title. For example, "Social Media" becomes
				// "Social_Media", and FindFragmentByTag later finds the fragment by this tag.
				string 	msTag = myDrawerMenuItem.Title.Replace(" ", "_");
				System.Console.WriteLine("OnCreateOptionsMenu .... Processing ...... {0}", msTag);

				// A fragment is created only once for each entry. After that the page is shown or
				// hidden by frame visibility and is not replaced.
				if(myDrawerMenuItem.ID == position && !myDrawerMenuItem.isFragmentLoaded)
				{
					var trans 		= SupportFragmentManager.BeginTransaction();
					SupportV4.Fragment newFragment = null;
					if(position == 0)
					{
						newFragment = new WeightAgeSettingInputPage(myGenderAgeWeightInputData);
						trans.Replace(Resource.Id.framlayout_one, newFragment, msTag);
					}
					
					if(position == 1)
					{
						newFragment = new SupportScreen("PICU Calculator Lite", "picu_support.xml", 1, "WebPage", null);
						trans.Replace(Resource.Id.framlayout_support, newFragment, msTag);
					}
    				
    				if(position == 2)
					{
						newFragment = new OtherAppScreen("PICU Calculator Lite", "418311948", 1, null);
						trans.Replace(Resource.Id.framlayout_otherapps, newFragment, msTag);
					}	  
					
					if(position == 3)
					{
						newFragment = new ContributorScreen("PICU Calculator Lite", "418311948", 1, null);
						trans.Replace(Resource.Id.framlayout_namesoncalculator, newFragment, msTag);
					}
					
					if(position == 4)
					{
						newFragment = new SocialMediaScreen("PICU Calculator Lite", 1, null);
						trans.Replace(Resource.Id.framlayout_socialmedia, newFragment, msTag);
					}
					
					if(position == 5)
					{
						newFragment = new PodcastScreen("PICU Calculator Lite", 1, null);
						trans.Replace(Resource.Id.framlayout_recommendedpodcasts, newFragment, msTag);
					}
					
					if(position == 6)	{newFragment = new HomeScreen(myPhototherapySettingInputData);}
					if(position == 7)	{newFragment = new WeightConvertor();}
					if(position == 8)	{newFragment = new VolumeConvertor();}
					if(position == 9)	{newFragment = new GestationalAge();}
					if(position == 10)	{newFragment = new FeedingRequirement();}
					if(position == 11)	{newFragment = new PhototherapyCalculator("PICU Calculator Lite", null);}
					if(position == 12)	{newFragment = new ApgarScore();}
					if(position >= 6 && position <= 12)
					{
						// The frame is chosen by offset. For example, position 9 gives index 3,
						// which is the gestational age frame. This works only while
						// myCalculatorFrameIds keeps drawer order.
						trans.Replace(myCalculatorFrameIds[position - 6], newFragment, msTag);
					}
					
					// The three settings indexes hold 999, which matches none of the drawer IDs 0
					// to 12, so these branches are reached only through CallMenuItem with those
					// indexes.
					if(position == this.miWeightSettingIndex)
					{
						newFragment = new WeightSettings("PICU Calculator Lite");
						trans.Replace(Resource.Id.framlayout_settings, newFragment, msTag);
					}

					if(position == this.miPDFSettingIndex)
					{
						newFragment = new PDFSettings("PICU Calculator Lite", "WebPage");
						trans.Replace(Resource.Id.framlayout_pdf_settings, newFragment, msTag);
					}

					if(position == this.miDrugLibrarySettingIndex)
					{
						newFragment = new DrugLibrarySettings("PICU Calculator Lite");
						trans.Replace(Resource.Id.framlayout_druglibrary_settings, newFragment, msTag);
					}
					
					// The transaction is added to the back stack. OnBackPressed, however, returns
					// to Home through ListItemClicked and does not pop this stack.
					trans.AddToBackStack(null);
					trans.Commit();

					myDrawerMenuItem.isFragmentLoaded = true;
				}

				// Every loaded fragment has its gbMenuIsActive flag set, true for the chosen entry
				// and false for all others. The options menu is then rebuilt below.
				if(myDrawerMenuItem.isFragmentLoaded)
				{
					bool mcbIsActive = (myDrawerMenuItem.ID == position);
					
					System.Console.WriteLine("OnCreateOptionsMenu .... Switch on/off gbMenuIsActive for :- {0}", msTag);
					
					var	 myManager 	= SupportFragmentManager;
					var myFragment 	= myManager.FindFragmentByTag(msTag);

					if(myFragment != null)
					{System.Console.WriteLine("OnCreateOptionsMenu .... Switch on/off gbMenuIsActive for :- {0} FOUND", msTag);}
					else
					{System.Console.WriteLine("OnCreateOptionsMenu .... Switch on/off gbMenuIsActive for :- {0} NOT FOUND", msTag);}

					if(myFragment != null)
					{
						// Each ID is cast to the fragment type created for it above. If an ID is
						// paired with a different fragment type, the cast throws
						// InvalidCastException.
						if(myDrawerMenuItem.ID == 0)
						{
							WeightAgeSettingInputPage crrFrag = (WeightAgeSettingInputPage) myFragment;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive HomeScreen :- {0}", mcbIsActive);
							crrFrag.gbMenuIsActive = mcbIsActive;
						}

						if(myDrawerMenuItem.ID == 1)
						{
							SupportScreen crrFrag 	= (SupportScreen) myFragment;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive SupportScreen :- {0}", mcbIsActive);
							crrFrag.gbMenuIsActive = mcbIsActive;
						}

    					if(myDrawerMenuItem.ID == 2)
						{
							OtherAppScreen crrFrag 	= (OtherAppScreen) myFragment;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive OtherAppScreen :- {0}", mcbIsActive);
							crrFrag.gbMenuIsActive = mcbIsActive;
						}
						
						if(myDrawerMenuItem.ID == 3)
						{
							ContributorScreen crrFrag 	= (ContributorScreen) myFragment;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive ContributorScreen :- {0}", mcbIsActive);
							crrFrag.gbMenuIsActive = mcbIsActive;
						}
						
						if(myDrawerMenuItem.ID == 4)
						{
							SocialMediaScreen crrFrag 	= (SocialMediaScreen) myFragment;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive SocialMediaScreen :- {0}", mcbIsActive);
							crrFrag.gbMenuIsActive = mcbIsActive;
						}

						if(myDrawerMenuItem.ID == 5)
						{
							PodcastScreen crrFrag 	= (PodcastScreen) myFragment;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive PodcastScreen :- {0}", mcbIsActive);
							crrFrag.gbMenuIsActive = mcbIsActive;
						}
						
						if(myDrawerMenuItem.ID == this.miWeightSettingIndex)
						{
							WeightSettings crrFrag 	= (WeightSettings) myFragment;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive WeightSettingScreen :- {0}", mcbIsActive);
							crrFrag.gbMenuIsActive = mcbIsActive;
						}

						if(myDrawerMenuItem.ID == this.miPDFSettingIndex)
						{
							PDFSettings crrFrag 	= (PDFSettings) myFragment;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive PDFSettingsScreen :- {0}", mcbIsActive);
							crrFrag.gbMenuIsActive = mcbIsActive;
						}

						if(myDrawerMenuItem.ID == this.miDrugLibrarySettingIndex)
						{
							DrugLibrarySettings crrFrag 	= (DrugLibrarySettings) myFragment;
							System.Console.WriteLine("OnCreateOptionsMenu .... Set gbMenuIsActive DrugLibrarySettings :- {0}", mcbIsActive);
							crrFrag.gbMenuIsActive = mcbIsActive;
						}
						
						// NICE redraws its graph, as its frame was hidden while another page showed.
						if(myDrawerMenuItem.ID == 6)	{((HomeScreen) myFragment).gbMenuIsActive = mcbIsActive; ((HomeScreen) myFragment).ForceDrawGraph();}
						if(myDrawerMenuItem.ID == 7)	{((WeightConvertor) myFragment).gbMenuIsActive = mcbIsActive;}
						if(myDrawerMenuItem.ID == 8)	{((VolumeConvertor) myFragment).gbMenuIsActive = mcbIsActive;}
						if(myDrawerMenuItem.ID == 9)	{((GestationalAge) myFragment).gbMenuIsActive = mcbIsActive;}
						if(myDrawerMenuItem.ID == 10)	{((FeedingRequirement) myFragment).gbMenuIsActive = mcbIsActive;}
						if(myDrawerMenuItem.ID == 11)	{((PhototherapyCalculator) myFragment).gbMenuIsActive = mcbIsActive;}
						if(myDrawerMenuItem.ID == 12)	{((ApgarScore) myFragment).gbMenuIsActive = mcbIsActive;}
					}
				}
			}			
			ShowSelectedFragment(position);
			
			// Checks the drawer row at the same position, which matches the entry because IDs
			// equal list indexes.
			m_DrawerList.SetItemChecked(position, true);
			// Removes any tabs that the previous page placed on the action bar.
			this.ActionBar.RemoveAllTabs();
			System.Console.WriteLine("OnCreateOptionsMenu .... Clear Options");
			// Rebuilds the options menu so that only the fragment now flagged active contributes
			// its items.
			this.InvalidateOptionsMenu();
			
			SetActionBarTitle(position);
			
			m_Drawer.CloseDrawer(m_DrawerList);
        }
        
        /// <summary>
        /// This public entry point lets callers outside the drawer pick a page by position,
        /// including the settings positions.
        /// </summary>
        public void CallMenuItem(int piMenuItem)
        {
        	ListItemClicked(piMenuItem);
        }
        
        /// <summary>
        /// The subtitle is cached in m_DrawerTitle so the drawer open and close handlers can put it
        /// back. A position outside 0 to 12 with items present throws here, and the settings indexes
        /// of 999 lead to that case.
        /// </summary>
        private void SetActionBarTitle(int miPosition)
        {
        	this.ActionBar.Title 			= GetHeaderText();
    		if(myActionBarMenu != null && myActionBarMenu.Items.Count > 0 && miPosition >= 0)
    		{
    			this.ActionBar.Subtitle 		= m_DrawerTitle = myActionBarMenu.Items[miPosition].Title;
    		}
        }
        
        /// <summary>
        /// Returns an empty title only when Home is selected on a phone held in portrait. Every
        /// other case returns the app name.
        /// </summary>
        private string GetHeaderText()
        {
        	if (m_DrawerSelectItem == 0)
        	{
	    		ScreenOrientation   myOrientate 	= JALVERA.Droid.Helpers.ScreenCalculations.GetScreenOrientation(this);
	    		bool				myIsTablet		= JALVERA.Droid.Helpers.ScreenCalculations.IsTablet(Resources.DisplayMetrics);
	    		
	    		if(!myIsTablet && myOrientate == ScreenOrientation.Portrait)
	    		{
	    			return "";
	    		}
        	}
    		return "PICU Calculator Lite";
        }
        
        /// <summary>
        /// Clears the selection flag on every entry and sets it on the entry whose ID matches, so
        /// at most one entry is marked selected.
        /// </summary>
        private void SetActionItemSelected(int position)
        {
        	myActionBarMenu.SelectedIndex = position;
        	
			foreach(ActionBarMenuItem myDrawerMenuItem in myActionBarMenu.Items)
			{
				myDrawerMenuItem.isSelected = false;
				if(myDrawerMenuItem.ID == position)
				{
					myDrawerMenuItem.isSelected = true;
				}
			}
        }
        
        /// <summary>
        /// Every frame is hidden first and then the chosen one is made visible. Showing any page
        /// therefore hides all the others, including calculator frames, which are looked up by id
        /// on each call.
        /// </summary>
        private void ShowSelectedFragment(int position)
        {
        	if(myFramgentHome != null)					{myFramgentHome.Visibility = ViewStates.Invisible;}
            if(myFramgentSupport != null) 				{myFramgentSupport.Visibility = ViewStates.Invisible;}
            if(myFramgentOtherApps != null) 			{myFramgentOtherApps.Visibility = ViewStates.Invisible;}
            if(myFramgentInfo != null) 					{myFramgentInfo.Visibility = ViewStates.Invisible;}
            if(myFramgentSocialMedia != null) 			{myFramgentSocialMedia.Visibility = ViewStates.Invisible;}
            if(myFramgentRecommendedPodcast != null) 	{myFramgentRecommendedPodcast.Visibility = ViewStates.Invisible;}
            if(myFramgentSettings != null) 				{myFramgentSettings.Visibility = ViewStates.Invisible;}
            if(myFramgentPDFSettings != null)			{myFramgentPDFSettings.Visibility = ViewStates.Invisible;}
            if(myFragmentDrugLibrarySettings != null)	{myFragmentDrugLibrarySettings.Visibility = ViewStates.Invisible;}
            	
            if(position == 0 && myFramgentHome != null)                {myFramgentHome.Visibility = ViewStates.Visible;}
            if(position == 1 && myFramgentSupport != null)             {myFramgentSupport.Visibility = ViewStates.Visible;}
            if(position == 2 && myFramgentOtherApps != null)           {myFramgentOtherApps.Visibility = ViewStates.Visible;}
            if(position == 3 && myFramgentInfo != null)                {myFramgentInfo.Visibility = ViewStates.Visible;}
            if(position == 4 && myFramgentSocialMedia != null)         {myFramgentSocialMedia.Visibility = ViewStates.Visible;}
            if(position == 5 && myFramgentRecommendedPodcast != null)  {myFramgentRecommendedPodcast.Visibility = ViewStates.Visible;}
            if(position == this.miWeightSettingIndex && myFramgentSettings != null) 	{myFramgentSettings.Visibility = ViewStates.Visible;}
            if(position == this.miPDFSettingIndex && myFramgentPDFSettings != null)		{myFramgentPDFSettings.Visibility = ViewStates.Visible;}
            if(position == this.miDrugLibrarySettingIndex && myFragmentDrugLibrarySettings != null)		{myFragmentDrugLibrarySettings.Visibility = ViewStates.Visible;}
            for(int i = 0; i < myCalculatorFrameIds.Length; i++)	{FindViewById<FrameLayout>(myCalculatorFrameIds[i]).Visibility = (position == 6 + i) ? ViewStates.Visible : ViewStates.Invisible;}
        }
        
        /// <summary>
        /// Every action item is hidden while the drawer is open and shown again when it closes.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            bool drawerOpen = m_Drawer.IsDrawerOpen(m_DrawerList);
            for (int i = 0; i < menu.Size(); i++)
            {
                menu.GetItem(i).SetVisible(!drawerOpen);
            }
            return base.OnPrepareOptionsMenu(menu);
        }
        
		/// <summary>
		/// Menu items are matched by their lowercased title text, so "PDF Settings" matches "pdf
		/// settings". Renaming a title in the menu resource stops its branch from firing. The popup
		/// is disposed when dismissed, so each call builds a new one.
		/// </summary>
		public void ShowPopupMenu()
		{
			PopupMenu menu 		= new PopupMenu(this, myHomeButton);
			menu.Inflate(Resource.Menu.popup_menu);
			
			if(menu.Menu != null)
			{
				menu.Menu.FindItem(Resource.Id.action_settings).SetVisible(false);
				menu.Menu.FindItem(Resource.Id.action_pdf_settings).SetVisible(false);
				menu.Menu.FindItem(Resource.Id.action_drug_settings).SetVisible(false);
			}
			
			menu.MenuItemClick 	+= (object sender, PopupMenu.MenuItemClickEventArgs e) => 
			{
				if(e.Item.TitleFormatted.ToString().ToLower() == "weight settings")
				{
					CallMenuItem(this.miWeightSettingIndex);
				}
				if(e.Item.TitleFormatted.ToString().ToLower() == "pdf settings")
				{
					CallMenuItem(this.miPDFSettingIndex);
				}
				if(e.Item.TitleFormatted.ToString().ToLower() == "drug library")
				{
					CallMenuItem(this.miDrugLibrarySettingIndex);
				}
				
			};
									
			menu.DismissEvent	+= (object s2, PopupMenu.DismissEventArgs arg2) => 
			{ 
				System.Console.WriteLine("menu dismissed"); 
				menu.Dispose();
			};
			
			menu.Show();
		}
        
		/// <summary>
		/// On Home, Back asks for confirmation and finishes the activity only on Yes. On any other
		/// page it returns to Home, not to the previous page.
		/// </summary>
		public override void OnBackPressed()
		{
			if(myActionBarMenu.SelectedIndex == 0)
			{
				AlertDialog.Builder alert = new AlertDialog.Builder(this);
		
				alert.SetMessage(string.Format("Do you want to exit the {0} app ?", "PICU Calculator Lite"));
				alert.SetTitle(string.Format("Exit {0}", "PICU Calculator Lite"));
				alert.SetIconAttribute(global::Android.Resource.Attribute.AlertDialogIcon);
				
				alert.SetNegativeButton(Resource.String.no, (s,a) =>
				{
					return;
				});
				
				alert.SetPositiveButton(Resource.String.yes, (s,a) =>
				{
					this.Finish();
				});
				
				alert.Show();
				return;
			}
			ListItemClicked(0);
		}
	}
}
