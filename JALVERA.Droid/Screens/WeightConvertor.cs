/*
 * A fragment that converts a weight given either in kilograms or in pounds and ounces, with two
 * checkboxes acting as a one-of-two unit switch. OnCreateView finds and configures the input
 * fields and sizes them for phone or tablet. It then resets the form and restores the last input.
 * The Calc button and the restore path both run Recalculate, which reads all three fields and
 * writes one sentence into the result view. Input is copied into a WeightConvertorSettingInputData
 * object on save and read back on restore. RetainInstance keeps that object alive across
 * configuration changes. The options menu offers reset and a help dialog taken from calculator
 * record 1.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using Android.Views.InputMethods;
using JALVERA.Common.BL.Managers;
using JALVERA.Droid.Helpers;
using JALVERA.Common;
using JALVERA.Droid.Controls;

namespace JALVERA.Droid.Screens
{
    [global::Android.App.ActivityAttribute(Label = "")]
    public class WeightConvertor : Android.Support.V4.App.Fragment, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Set to true once RestoreInputValues has applied saved input.
        /// </summary>
        public bool InRestoreMode = false;
        /// <summary>
        /// Last saved input; its HasBeenUpdated flag decides whether RestoreInputValues applies
        /// anything.
        /// </summary>
        private JALVERA.Droid.Common.Data.WeightConvertorSettingInputData myWeightConvertorSettingInputData;

        /// <summary>
        /// When false, OnCreateOptionsMenu adds nothing; public so the host can switch this
        /// screen's menu off.
        /// </summary>
        public bool gbMenuIsActive = true;

        /// <summary>
        /// RetainInstance keeps this same fragment object across configuration changes, so the
        /// input data object survives even without a bundle.
        /// </summary>
        public WeightConvertor()
        {
            RetainInstance = true;            
            myWeightConvertorSettingInputData = new Common.Data.WeightConvertorSettingInputData();
        }

        //Weight Convertor Start
        private TextView tvKgstrim;
        private TextView tvLbstrim;
        private CheckBox chkKgs;
        private CheckBox chkLbsOzs;
        private EditTextInteger editTextPounds;
        private EditTextInteger editTextOunces;
        private EditTextInteger editTextKgs;
        private Button btnCalc;
        private TextView textViewResultScore;

        /// <summary>
        /// Builds the view in a fixed order: find controls, configure fields, size text for the
        /// device, pick saved data, reset, restore, refresh.
        /// </summary>
        public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, global::Android.OS.Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var myView = inflater.Inflate(Resource.Layout.weightconvertor, null);
            
            Android.Graphics.Typeface myFonts = Android.Graphics.Typeface.CreateFromAsset(Activity.Assets, "fonts/Roboto-Light.ttf");

            tvKgstrim = myView.FindViewById<TextView>(Resource.Id.kgstrim);
            tvLbstrim = myView.FindViewById<TextView>(Resource.Id.lbstrim);

            chkKgs = myView.FindViewById<CheckBox>(Resource.Id.chkkgs);
            // Both checkboxes go through SetWeight, which forces exactly one to be checked;
            // clicking an already checked box leaves it checked.
            chkKgs.Click += (a, b) => {
                SetWeight(true);
            };
            chkLbsOzs = myView.FindViewById<CheckBox>(Resource.Id.chklbsozs);
            chkLbsOzs.Click += (a, b) => {
                SetWeight(false);
            };

            //  EDIT TEXT POUNDS
            editTextPounds = myView.FindViewById<EditTextInteger>(Resource.Id.EditTextPounds);
            // Pounds take whole numbers up to 999, at most three characters.
            editTextPounds.Trim = "Lbs";
            editTextPounds.EditTextValue.LayoutParameters.Width = 70;
            editTextPounds.EditTextValue.MinValue = 0;
            editTextPounds.EditTextValue.MaxValue = 999;
            editTextPounds.EditTextValue.DecimalPlaces = 0;
            editTextPounds.EditTextValue.MaximumLength = 3;
            // This fragment receives the keyboard actions of all three fields, and ImeAction.Done
            // gives each keyboard a Done key.
            editTextPounds.EditTextValue.SetOnEditorActionListener(this);
            editTextPounds.EditTextValue.ImeOptions = ImeAction.Done;
            SetEditTextIntegerParams(editTextPounds, Constants.Dimensions.PoundsWidthNormal);

            //  EDIT TEXT OUNCES
            editTextOunces = myView.FindViewById<EditTextInteger>(Resource.Id.EditTextOunces);
            editTextOunces.Trim = "Ozs";
            editTextOunces.EditTextValue.LayoutParameters.Width = 70;
            editTextOunces.EditTextValue.MinValue = 0;
            // Ounces are limited to 0 to 15, so a pound never appears in the ounces field.
            editTextOunces.EditTextValue.MaxValue = 15;
            editTextOunces.EditTextValue.DecimalPlaces = 0;
            editTextOunces.EditTextValue.MaximumLength = 2;
            editTextOunces.EditTextValue.SetOnEditorActionListener(this);
            editTextOunces.EditTextValue.ImeOptions = ImeAction.Done;
            SetEditTextIntegerParams(editTextOunces, Constants.Dimensions.OuncesWidthNormal);

            //  EDIT TEXT KGS
            editTextKgs = myView.FindViewById<EditTextInteger>(Resource.Id.EditTextKgs);
            editTextKgs.Trim = "Kgs";
            editTextKgs.EditTextValue.LayoutParameters.Width = 70;
            editTextKgs.EditTextValue.MinValue = 0;
            editTextKgs.EditTextValue.MaxValue = 999;
            // Kilograms allow three decimals within seven characters, enough for "999.999".
            editTextKgs.EditTextValue.DecimalPlaces = 3;
            editTextKgs.EditTextValue.MaximumLength = 7;
            editTextKgs.EditTextValue.SetOnEditorActionListener(this);
            editTextKgs.EditTextValue.ImeOptions = ImeAction.Done;
            SetEditTextIntegerParams(editTextKgs, Constants.Dimensions.KgsWidthNormal);

            btnCalc = myView.FindViewById<Button>(Resource.Id.btncalc);
            btnCalc.Click += (a, b) => {
                Recalculate();
            };
            textViewResultScore = myView.FindViewById<TextView>(Resource.Id.TextViewResultScore);
            textViewResultScore.Text = "";

            tvKgstrim.SetTypeface(myFonts, Android.Graphics.TypefaceStyle.Normal);
            tvLbstrim.SetTypeface(myFonts, Android.Graphics.TypefaceStyle.Normal);
            textViewResultScore.SetTypeface(myFonts, Android.Graphics.TypefaceStyle.Normal);

            // Runs after SetEditTextIntegerParams, so the text sizes and trim sizes here replace
            // the ones set there; the LayoutParameters widths are in pixels, unlike the dp widths
            // converted there.
            if (!ScreenCalculations.IsTablet(Resources.DisplayMetrics))
            {
                tvKgstrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvLbstrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                textViewResultScore.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                
                editTextKgs.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)14);
                editTextKgs.TrimSize = Constants.FontSizes.Phone.LabelTrim;
                editTextKgs.EditTextValue.LayoutParameters.Width = 80;

                editTextPounds.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)14);
                editTextPounds.TrimSize = Constants.FontSizes.Phone.LabelTrim;
                editTextPounds.EditTextValue.LayoutParameters.Width = 60;

                editTextOunces.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)14);
                editTextOunces.TrimSize = Constants.FontSizes.Phone.LabelTrim;
                editTextOunces.EditTextValue.LayoutParameters.Width = 50;
            }
            else
            {
                tvKgstrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvLbstrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                textViewResultScore.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);

                editTextKgs.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)20);
                editTextKgs.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
                editTextKgs.EditTextValue.LayoutParameters.Width = 120;

                editTextPounds.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)20);
                editTextPounds.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
                editTextPounds.EditTextValue.LayoutParameters.Width = 90;

                editTextOunces.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)20);
                editTextOunces.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
                editTextOunces.EditTextValue.LayoutParameters.Width = 75;
            }

            // Data serialized into the bundle replaces the retained object only when it is present
            // and not null.
            if (savedInstanceState != null)
            {
                var lobjSavedData = (JALVERA.Droid.Common.Data.WeightConvertorSettingInputData)savedInstanceState.GetSerializable("WeightConvertorSettingInputData");
                if (lobjSavedData != null)
                {
                    myWeightConvertorSettingInputData = lobjSavedData;
                }
            }

            // ClearValues first sets kilogram mode with empty fields; RestoreInputValues then
            // overwrites that only if saved input exists.
            ClearValues();
            RestoreInputValues();
	        RefreshValues();
            return myView;
        }
    
        /// <summary>
        /// Copies the current input into the data object after the base save, so a later restore
        /// sees the latest values.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            System.Console.WriteLine(">>>(WeightConvertor :- OnSaveInstanceState) >>>>>>>>>>>>>>>>>>>>>>> SAVE");
            base.OnSaveInstanceState(outState);
            SaveInputValues();

        }
        /// <summary>
        /// Marks the data as updated so RestoreInputValues will apply it, then records both
        /// checkbox states and the three raw texts.
        /// </summary>
        private void SaveInputValues()
        {
            myWeightConvertorSettingInputData.HasBeenUpdated = true;
            myWeightConvertorSettingInputData.ChkKgs = chkKgs.Checked;
            myWeightConvertorSettingInputData.ChkLbsOzs = chkLbsOzs.Checked;
            myWeightConvertorSettingInputData.KgText = editTextKgs.EditTextValue.Text;
            myWeightConvertorSettingInputData.LbsText = editTextPounds.EditTextValue.Text;
            myWeightConvertorSettingInputData.OzsText = editTextOunces.EditTextValue.Text;
        }
        
        /// <summary>
        /// Android restores the views' own state inside the base call, so restoring after it lets
        /// the saved input win over that automatic state.
        /// </summary>
        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            System.Console.WriteLine(">>>(WeightConvertor :- OnViewStateRestored) >>>>>>>>>>>>>>>>>>>>>>> RESTORE");
            base.OnViewStateRestored(savedInstanceState);
            RestoreInputValues();
        }

        /// <summary>
        /// Puts the saved texts and checkbox states back, then SetWeight shows the matching fields
        /// and Recalculate fills the result. Any exception is swallowed, and fields already set
        /// keep their values.
        /// </summary>
        private void RestoreInputValues()
        {
            if (myWeightConvertorSettingInputData.HasBeenUpdated)
            {
                try
                {
                    chkKgs.Checked = myWeightConvertorSettingInputData.ChkKgs;
                    chkLbsOzs.Checked = myWeightConvertorSettingInputData.ChkLbsOzs;
                    editTextKgs.EditTextValue.Text = myWeightConvertorSettingInputData.KgText;
                    editTextPounds.EditTextValue.Text = myWeightConvertorSettingInputData.LbsText;
                    editTextOunces.EditTextValue.Text = myWeightConvertorSettingInputData.OzsText;
                    InRestoreMode = true;
                    SetWeight(chkKgs.Checked);
                    Recalculate();
                }
                catch
                {
                }
            }
        }
	
		//Menu Items Start
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // With the menu switched off the menu is left as it is, including items added
            // elsewhere.
            if (!gbMenuIsActive) return;
            // Removes group 0 items before adding this screen's reset, help and home items.
            menu.RemoveGroup(0);
            inflater.Inflate(Resource.Menu.main_menu_weightconvertor, menu);
            inflater.Inflate(Resource.Menu.main_menu_postnatal_home, menu);
   
            System.Console.WriteLine("OnCreateOptionsMenu .... WeightConvertor - ON");
        }
        /// <summary>
        /// Hides the postnatal help item that the postnatal home menu brings in.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
            IMenuItem helpPostnal = menu.FindItem(Resource.Id.menuhelppostnal);
            if (helpPostnal != null)
            {
                helpPostnal.SetVisible(false);
            }


        }
        /// <summary>
        /// Reset returns the form to its defaults, help shows the calculator description, and all
        /// other items go to the base handler.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
           if (item.ItemId == Resource.Id.menuresetweightconvertor)
            {
                ClearValues();
                return true;
            }
   
            if (item.ItemId == Resource.Id.menuhelpweightconvertor)
            {
                ShowHelp();              
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }//Menu Items End

        /// <summary>
        /// All three composite fields share the inner edittextvalue id, so this reacts to any of
        /// them. Returning false lets the default handling of the action still run.
        /// </summary>
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            System.Console.WriteLine("OnEditorAction {0}", actionId);
            if (v.Id == Resource.Id.edittextvalue)
            {
                switch (actionId)
                {
                    case global::Android.Views.InputMethods.ImeAction.Previous:
                    case global::Android.Views.InputMethods.ImeAction.Next:
                    case global::Android.Views.InputMethods.ImeAction.Done:
                        RefreshValues();
                        return false;
                }
            }
            return false;
        }

        private void ClearValues()
        {
            SetDefaultValues();
        }
        /// <summary>
        /// Looks up calculator record 1; if it is missing nothing is shown. The dialog has no
        /// buttons and is closed with back or an outside touch.
        /// </summary>
        private void ShowHelp()
        {
            JALVERA.Common.BL.Calculator myCalc = JALVERA.Common.BL.Managers.CalculatorManager.GetCalculatorById(1);
            if (myCalc != null)
            {
               Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(Activity);
               builder.SetTitle(myCalc.Name);
               builder.SetMessage(myCalc.Description);
               builder.Show();
            }
        }
       
        /// <summary>
        /// Defaults are kilogram mode with every input and the result empty.
        /// </summary>
        private void SetDefaultValues()
        {
            chkKgs.Checked = true;
            chkLbsOzs.Checked = false;

            editTextPounds.EditTextValue.Text = string.Empty;
            editTextOunces.EditTextValue.Text = string.Empty;
            editTextKgs.EditTextValue.Text = string.Empty;
            textViewResultScore.Text = string.Empty;
            SetWeight(true);
        }
        
        /// <summary>
        /// True shows only the kilogram field; false shows pounds and ounces. Hidden fields keep
        /// their text, so switching back shows the earlier entry.
        /// </summary>
        private void SetWeight(bool pbSetChkKgs)
        {
            if (pbSetChkKgs)
            {
                chkKgs.Checked = true;
                chkLbsOzs.Checked = false;
                editTextKgs.Visibility = ViewStates.Visible;
                editTextPounds.Visibility = ViewStates.Gone;
                editTextOunces.Visibility = ViewStates.Gone;              
                editTextKgs.EditTextValue.Enabled = true;
                editTextKgs.Enabled = true;
            }
            else
            {
                chkKgs.Checked = false;
                chkLbsOzs.Checked = true;
                editTextKgs.Visibility = ViewStates.Gone;
                editTextPounds.Visibility = ViewStates.Visible;
                editTextOunces.Visibility = ViewStates.Visible;                
                editTextPounds.EditTextValue.Enabled = true;
                editTextPounds.Enabled = true;
                editTextOunces.EditTextValue.Enabled = true;
                editTextOunces.Enabled = true;
            }
            RefreshValues();
        }
        
        private void RefreshValues()
        {
        }

        /// <summary>
        /// Converts the dp width to pixels with the screen density; on tablets the width is first
        /// multiplied by TabletToPhoneRatio.
        /// </summary>
        private void SetEditTextIntegerParams(EditTextInteger pobjField, int piEditTextWidth)
        {
            if (!ScreenCalculations.IsTablet(Resources.DisplayMetrics))
            {
                pobjField.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.EditTextValueEditText);
                pobjField.EditTextValue.SetWidth(ScreenCalculations.ConvertDpsToPixels(piEditTextWidth, Resources.DisplayMetrics.Density));
                pobjField.TrimSize = Constants.FontSizes.Phone.EditTextValueTrim;
            }
            else
            {
                pobjField.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.EditTextValueEditText);
                pobjField.EditTextValue.SetWidth(ScreenCalculations.ConvertDpsToPixels(piEditTextWidth * Constants.Dimensions.TabletToPhoneRatio, Resources.DisplayMetrics.Density));
                pobjField.TrimSize = Constants.FontSizes.Tablet.EditTextValueTrim;
            }
        }

        /// <summary>
        /// Passes all three texts; CalculateResults uses the checkbox state to decide which of them
        /// count.
        /// </summary>
        private void Recalculate()
        {
            CalculateResults(editTextPounds.EditTextValue.Text, editTextOunces.EditTextValue.Text, editTextKgs.EditTextValue.Text);
        }
        
        /// <summary>
        /// The result is cleared first, so input that does not parse leaves it empty. Parsing uses
        /// the current culture's number format.
        /// </summary>
        private void CalculateResults(string psPounds, string psOunces, string psKiloGrams)
        {
            double lfPounds = 0;
            double lfOunces = 0;
            double lfKgs = 0;
            double lfValue = 0;
            textViewResultScore.Text = string.Empty;

            System.Console.WriteLine("CalculateResults: "+ psPounds+","+psOunces+","+psKiloGrams);
            if (chkLbsOzs.Checked)
            {
                // With only pounds entered, ounces count as 0. For example, "10" lbs and "" ozs
                // converts 10 lbs 0 ozs.
                // Text that is no number, such as a lone ".", gives no result.
                if (double.TryParse(psPounds, out lfPounds))
                {
                    lfValue = Helper.ConvertPoundsOncesToKiloGrams(lfPounds, lfOunces);
                    // The "#.###" format drops trailing zeros and a leading zero: 4.5 shows "4.5",
                    // 0.25 shows ".25", and exactly 0 shows nothing.
                    textViewResultScore.Text = string.Format("{0}lbs {1}ozs weighs {2:#.###}kgs", psPounds, psOunces, lfValue);
                }
                // When the ounces parse, this result replaces the pounds-only one. If the pounds
                // are empty and the ounces are "5", the failed parse left the pounds at 0, so 0
                // lbs 5 ozs is converted and shown as "lbs 5ozs".
                if (double.TryParse(psOunces, out lfOunces))
                {
                    lfValue = Helper.ConvertPoundsOncesToKiloGrams(lfPounds, lfOunces);
                    textViewResultScore.Text = string.Format("{0}lbs {1}ozs weighs {2:#.###}kgs", psPounds, psOunces, lfValue);
                }
            }

            // This check is separate from the pounds check above; SetWeight keeps only one
            // checkbox checked, so one branch produces the result.
            if (chkKgs.Checked)
            {
                if (double.TryParse(psKiloGrams, out lfKgs))
                {
                    lfValue = Helper.ConvertKiloGramsToPounds(lfKgs);
                    // Rounds the pound value to whole ounces, then splits them into pounds and
                    // ounces. A helper result of 22.5 shows "22lbs 8ozs", 0.74 ozs shows as "1"
                    // and 15.9 ozs carries to the next pound.
                    double lfOunceTotal = Math.Round(lfValue * 16, MidpointRounding.AwayFromZero);
                    // Whole pounds come from truncating the ounce total over 16, and the remainder
                    // gives the ounces: a helper result of 10.03 becomes 160.48, rounds to 160,
                    // and shows "10lbs 0ozs".
                    textViewResultScore.Text = string.Format("{0}kgs weighs {1}lbs {2}ozs ", psKiloGrams, Math.Truncate(lfOunceTotal / 16), lfOunceTotal % 16);
                }
            }
        }
    }
}
