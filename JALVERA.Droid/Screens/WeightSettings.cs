/*
 * Shows two check boxes that work as a radio pair for the weight estimate method, APLS or WHO.
 * OnCreateView loads the stored code into WeightSetting, finds both boxes, wires their clicks,
 * styles their labels and ticks the matching box through setDefaultValues. Each click puts the
 * tapped box's code in WeightSetting, saves it at once and ticks the boxes again from that field.
 * There is no separate save step, and the stored value and the screen always agree.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Graphics;
using JALVERA.Common.BL.Managers;
using JALVERA.Droid.AL;

using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Screens
{
    /// <summary>
    /// Chooses how "Est" estimates a child's weight from age and sex: APLS or WHO, kept in the
    /// WeightEstimateAlorithm preference that the input page reads.
    /// </summary>
    public class WeightSettings : Android.Support.V4.App.Fragment
    {
        private Android.Widget.CheckBox chkAPLS;
        private Android.Widget.CheckBox chkWHO;
        /// <summary>
        /// Public and read only in OnCreateOptionsMenu; when it is false, this fragment adds
        /// nothing to the options menu.
        /// </summary>
        public Boolean gbMenuIsActive = true;
        private string ApplicationName = string.Empty;
        /// <summary>
        /// The code the boxes show; it stays empty until OnCreateView reads the preference.
        /// </summary>
        private string WeightSetting = string.Empty;

        // Used by the framework to re-create the fragment after the process was killed.
        public WeightSettings() : this(jalvera.droidapp.local.Constants.Application.Name)
        {
        }

        public WeightSettings(string psApplicationName)
        {
            // Keeps this instance and its ApplicationName across activity re-creation, such as
            // rotation.
            RetainInstance = true;
            ApplicationName = psApplicationName;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            RetainInstance = true;

            // APLS is the default, as on the input page.
            WeightSetting = ManagerPreference.GetString(Activity, "WeightEstimateAlorithm", WeightManager.EstimateWeightCode.APLS, ApplicationName);

            // Inflated with no parent, so the root's layout parameters come from the container the
            // fragment manager attaches it to.
            View vwWeightSettings = inflater.Inflate(Resource.Layout.weightsettings, null);

            chkAPLS = vwWeightSettings.FindViewById<Android.Widget.CheckBox>(Resource.Id.chkAPLS);
            // The box has already toggled itself when this runs, so a tap on the ticked APLS box
            // would untick it. The handler stores APLS again and setDefaultValues re-ticks the
            // box, leaving exactly one box ticked.
            chkAPLS.Click += (object sender, EventArgs e) =>
            {
                WeightSetting = WeightManager.EstimateWeightCode.APLS;
                SaveWeightSettingChange();
                setDefaultValues();
            };

            chkWHO = vwWeightSettings.FindViewById<Android.Widget.CheckBox>(Resource.Id.chkWHO);
            chkWHO.Click += (object sender, EventArgs e) =>
            {
                WeightSetting = WeightManager.EstimateWeightCode.WHO;
                SaveWeightSettingChange();
                setDefaultValues();
            };
            // The font is loaded from the app's assets again on each view creation.
            var type = Typeface.CreateFromAsset(Activity.Assets, "fonts/Roboto-Light.ttf");

            var textAPLS = vwWeightSettings.FindViewById<TextView>(Resource.Id.trimAPLS);
            var textWHO = vwWeightSettings.FindViewById<TextView>(Resource.Id.trimWHO);

            textAPLS.SetTypeface(type, TypefaceStyle.Normal);
            textWHO.SetTypeface(type, TypefaceStyle.Normal);

            // Tablet or phone size in sp, so the system font scale is still applied.
            int iTextSize = ScreenCalculations.IsTablet(Resources.DisplayMetrics) ? Constants.FontSizes.Tablet.PageTrim : Constants.FontSizes.Phone.PageTrim;
            textAPLS.SetTextSize(Android.Util.ComplexUnitType.Sp, iTextSize);
            textWHO.SetTextSize(Android.Util.ComplexUnitType.Sp, iTextSize);

            // Runs only after both boxes are found, since it sets both of them.
            setDefaultValues();

            return vwWeightSettings;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (gbMenuIsActive)
            {
                inflater.Inflate(Resource.Menu.main_menu_blank, menu);
            }
        }

        private void SaveWeightSettingChange()
        {
            // Keep the key as spelled: it must match the key read in OnCreateView, or this screen
            // falls back to APLS on its next view.
            ManagerPreference.SetString(Activity, "WeightEstimateAlorithm", WeightSetting, ApplicationName);
        }

        /// <summary>
        /// Exactly one box is ticked: WHO when stored, APLS for anything else (as WeightManager
        /// falls back to APLS).
        /// </summary>
        void setDefaultValues()
        {
            chkWHO.Checked = WeightSetting == WeightManager.EstimateWeightCode.WHO;
            chkAPLS.Checked = !chkWHO.Checked;
        }
    }
}
