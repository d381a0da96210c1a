/*
 * A fragment screen where the drug library is chosen between Default and Sytezo through two
 * checkboxes that act as a single choice. OnCreateView loads the value stored under the
 * "DrugLibrary" preference key, builds the view and styles both labels by device type. It then
 * syncs the boxes to that value. Each click stores the new value at once and re-syncs both boxes,
 * so the saved preference and the screen always match.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Graphics;
using Android.App;
using JALVERA.Droid.AL;

using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Screens
{
    [Activity(Label = "")]
    public class DrugLibrarySettings : Android.Support.V4.App.Fragment
    {
        private Android.Widget.CheckBox chkDefault;
        private Android.Widget.CheckBox chkSytezo;
        /// <summary>
        /// Read by OnCreateOptionsMenu; when false, no menu items are inflated for this screen.
        /// </summary>
        public Boolean gbMenuIsActive = true;
        private string ApplicationName = string.Empty;
        /// <summary>
        /// The current selection. Any value other than Default is shown as Sytezo by
        /// setDefaultValues.
        /// </summary>
        private string DrugLibrarySetting = string.Empty;

        // Used by the framework to re-create the fragment after the process was killed.
        public DrugLibrarySettings() : this(jalvera.droidapp.local.Constants.Application.Name)
        {
        }

        /// <summary>
        /// The name is passed as the last argument of every ManagerPreference call here, so the
        /// load and the save go to the same store.
        /// </summary>
        public DrugLibrarySettings(string psApplicationName)
        {
            // Keeps this fragment instance alive across configuration changes such as rotation.
            RetainInstance = true;
            ApplicationName = psApplicationName;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            RetainInstance = true;
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            System.Console.WriteLine(">>>(DrugLibrarySettings :- OnCreateView) >>>>>>>>>>>>>>>>>>>>>>> GET savedInstanceState");

            // The stored choice must be loaded before setDefaultValues runs below, or the boxes
            // would reflect the empty initial value.
            DrugLibrarySetting = ManagerPreference.GetString(Activity, "DrugLibrary", DrugLibrarySettingValues.Default, ApplicationName);

            // The base view obtained above is not used; this inflated tree is what the fragment
            // returns.
            View vwDrugLibrarySettings = inflater.Inflate(Resource.Layout.druglibrarysettings, null);

            chkDefault = vwDrugLibrarySettings.FindViewById<Android.Widget.CheckBox>(Resource.Id.chkDefault);
            // A click saves immediately, then re-syncs both boxes. Clicking an already checked box
            // therefore leaves it checked instead of toggling it off.
            chkDefault.Click += (object sender, EventArgs e) =>
            {
                DrugLibrarySetting = DrugLibrarySettingValues.Default;
                SaveDrugLibraryChange();
                setDefaultValues();
            };

            chkSytezo = vwDrugLibrarySettings.FindViewById<Android.Widget.CheckBox>(Resource.Id.chkSytezo);
            chkSytezo.Click += (object sender, EventArgs e) =>
            {
                DrugLibrarySetting = DrugLibrarySettingValues.Sytezo;
                SaveDrugLibraryChange();
                setDefaultValues();
            };
            // Both labels share the Roboto Light font loaded from the app's assets.
            var type = Typeface.CreateFromAsset(Activity.Assets, "fonts/Roboto-Light.ttf");

            var textDefault = vwDrugLibrarySettings.FindViewById<TextView>(Resource.Id.trimDefault);
            var textSytezo = vwDrugLibrarySettings.FindViewById<TextView>(Resource.Id.trimSytezo);

            textDefault.SetTypeface(type, TypefaceStyle.Normal);
            textSytezo.SetTypeface(type, TypefaceStyle.Normal);

            // Both labels are 24sp on tablets and 16sp on phones.
            if (ScreenCalculations.IsTablet(Resources.DisplayMetrics))
            {
                textDefault.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
                textSytezo.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
            }
            else
            {
                textDefault.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
                textSytezo.SetTextSize(Android.Util.ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
            }

            // Must run after both checkboxes are assigned, because setDefaultValues sets the
            // checked state on each of them.
            setDefaultValues();
            RestoreInputValues();

            return vwDrugLibrarySettings;
        }

        /// <summary>
        /// Inflates the blank main menu only while gbMenuIsActive is true. Otherwise the menu
        /// passed in is left unchanged.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (gbMenuIsActive)
            {
                inflater.Inflate(Resource.Menu.main_menu_blank, menu);
                System.Console.WriteLine("OnCreateOptionsMenu .... PDF Settings ON");
            }
        }

        /// <summary>
        /// Uses the same key and name as the load in OnCreateView, so the next time the view is
        /// created it shows this choice.
        /// </summary>
        private void SaveDrugLibraryChange()
        {
            ManagerPreference.SetString(Activity, "DrugLibrary", DrugLibrarySetting, ApplicationName);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            System.Console.WriteLine(">>>(GenderAgeWeightInputPage :- OnSaveInstanceState) >>>>>>>>>>>>>>>>>>>>>>> SAVE");
            SaveInputValues();
        }

        void SaveInputValues()
        {
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);

            RestoreInputValues();
        }

        void RestoreInputValues()
        {
        }

        /// <summary>
        /// Makes exactly one box checked. For example, Default checks chkDefault and clears
        /// chkSytezo, while any other value checks chkSytezo and clears chkDefault.
        /// </summary>
        void setDefaultValues()
        {
            if (DrugLibrarySetting == DrugLibrarySettingValues.Default)
            {
                chkDefault.Checked = true;
                chkSytezo.Checked = false;
            }
            else
            {
                chkDefault.Checked = false;
                chkSytezo.Checked = true;
            }
        }
    }
}
