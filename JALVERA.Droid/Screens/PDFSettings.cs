/*
 * Shows two check boxes that work as a radio pair for the PDF setting. OnCreateView reads the
 * stored value into PDFSetting, finds both boxes, hooks up their clicks, styles their labels and
 * ticks the matching box. A click sets PDFSetting from the box that was tapped, writes it straight
 * to the preferences and then ticks the boxes again from PDFSetting. The screen and the stored
 * value therefore stay in step with no save button. Both boxes must exist before setDefaultValues
 * runs, so it comes last in OnCreateView.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Graphics;
using JALVERA.Droid.AL;

using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Screens
{
    /// <summary>
    /// Chooses how BrowserActivity opens a PDF: in the web page, or downloaded into a PDF viewer
    /// app. Kept in the PDFSetting preference.
    /// </summary>
    public class PDFSettings : Android.Support.V4.App.Fragment
    {
        private Android.Widget.CheckBox chkWebPage;
        private Android.Widget.CheckBox chkInternalApp;
        /// <summary>
        /// Public and read only in OnCreateOptionsMenu; setting it to false before the menu is
        /// built keeps the blank menu out.
        /// </summary>
        public Boolean gbMenuIsActive = true;
        private string ApplicationName = string.Empty;
        private string DefaultPDFSetting = string.Empty;
        /// <summary>
        /// The value the boxes show; it stays empty until OnCreateView loads it from the
        /// preferences.
        /// </summary>
        private string PDFSetting = string.Empty;

        // Used by the framework to re-create the fragment after the process was killed.
        public PDFSettings() : this(jalvera.droidapp.local.Constants.Application.Name, jalvera.droidapp.local.Constants.Application.DefaultPDFSetting)
        {
        }

        public PDFSettings(string psApplicationName, string psDefaultPDFSetting)
        {
            // Keeps this instance, with the name and default passed here, when the activity is
            // re-created, such as on rotation.
            RetainInstance = true;
            ApplicationName = psApplicationName;
            DefaultPDFSetting = psDefaultPDFSetting;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            RetainInstance = true;

            // Read afresh each time the view is created, so a value changed elsewhere shows here;
            // DefaultPDFSetting is used when nothing is stored yet.
            PDFSetting = ManagerPreference.GetString(Activity, "PDFSetting", DefaultPDFSetting, ApplicationName);

            // Inflated with no parent, so the layout's root gets no layout parameters from a
            // container; the fragment manager attaches the returned view itself.
            View vwPDFSettings = inflater.Inflate(Resource.Layout.pdfsettings, null);

            chkWebPage = vwPDFSettings.FindViewById<Android.Widget.CheckBox>(Resource.Id.chkWebPage);
            // A check box toggles itself before this handler runs, so tapping the box that is
            // already ticked would untick it. Storing the value and calling setDefaultValues ticks
            // it again. For example, tapping the ticked web page box stores WebPage once more and
            // re-ticks it, so exactly one box stays ticked.
            chkWebPage.Click += (object sender, EventArgs e) =>
            {
                PDFSetting = PDFSettingsValues.WebPage;
                SavePDFSettingChange();
                setDefaultValues();
            };

            chkInternalApp = vwPDFSettings.FindViewById<Android.Widget.CheckBox>(Resource.Id.chkInternalApp);
            chkInternalApp.Click += (object sender, EventArgs e) =>
            {
                PDFSetting = PDFSettingsValues.InternalApp;
                SavePDFSettingChange();
                setDefaultValues();
            };
            // The font file is loaded from the app's assets every time the view is created.
            var type = Typeface.CreateFromAsset(Activity.Assets, "fonts/Roboto-Light.ttf");

            var textWebPage = vwPDFSettings.FindViewById<TextView>(Resource.Id.trimWebPage);
            var textInternalApp = vwPDFSettings.FindViewById<TextView>(Resource.Id.trimInternalApp);

            textWebPage.SetTypeface(type, TypefaceStyle.Normal);
            textInternalApp.SetTypeface(type, TypefaceStyle.Normal);

            // Tablets and phones get different label sizes, given in sp so the user's font scale
            // still applies.
            int iTextSize = ScreenCalculations.IsTablet(Resources.DisplayMetrics) ? Constants.FontSizes.Tablet.PageTrim : Constants.FontSizes.Phone.PageTrim;
            textWebPage.SetTextSize(Android.Util.ComplexUnitType.Sp, iTextSize);
            textInternalApp.SetTextSize(Android.Util.ComplexUnitType.Sp, iTextSize);

            // Must run after both boxes are found, since it sets the Checked state of each.
            setDefaultValues();

            return vwPDFSettings;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (gbMenuIsActive)
            {
                inflater.Inflate(Resource.Menu.main_menu_blank, menu);
            }
        }

        private void SavePDFSettingChange()
        {
            // Stored on every click, even when the value did not change.
            ManagerPreference.SetString(Activity, "PDFSetting", PDFSetting, ApplicationName);
        }

        /// <summary>
        /// Exactly one box is ticked: InternalApp when stored, the web page for anything else (as
        /// BrowserActivity downloads only on InternalApp).
        /// </summary>
        void setDefaultValues()
        {
            chkInternalApp.Checked = PDFSetting == PDFSettingsValues.InternalApp;
            chkWebPage.Checked = !chkInternalApp.Checked;
        }
    }
}
