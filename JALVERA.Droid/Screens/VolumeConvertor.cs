/*
 * Converts a volume typed by the user from millilitres to fluid ounces or the other way, on an
 * Android support fragment. Two checkboxes act as a unit selector: SetVolume keeps one checked and
 * shows only the matching input field, and the calc button runs Recalculate, which parses the
 * visible unit's text and writes a result sentence using the Helper conversions. The checkbox
 * states and raw field texts are kept in a VolumeConvertorSettingInputData object. SaveInputValues
 * fills that object and RestoreInputValues writes it back to the widgets and recalculates.
 * OnCreateView must look up every view before ClearValues and RestoreInputValues run, because both
 * touch those views.
 */
using System;

using Android.App;
using Android.Graphics;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Android.Views.InputMethods;

using JALVERA.Droid.Controls;
using JALVERA.Droid.Helpers;
using JALVERA.Droid.Common.Data;
using JALVERA.Common;
using JALVERA.Common.BL.Managers;

namespace JALVERA.Droid.Screens
{

    [Activity(Label = "")]
    public class VolumeConvertor : Android.Support.V4.App.Fragment, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Set to true by RestoreInputValues before it calls SetVolume; no other shown code reads
        /// or clears it.
        /// </summary>
        public bool InRestoreMode = false;
        /// <summary>
        /// When false, OnCreateOptionsMenu returns at once and leaves the menu it was given
        /// unchanged.
        /// </summary>
        public bool gbMenuIsActive = true;
        /// <summary>
        /// Holds the checkbox states and raw texts of both fields, plus a HasBeenUpdated flag that
        /// decides whether RestoreInputValues writes anything back.
        /// </summary>
        private VolumeConvertorSettingInputData myVolumeConvertorSettingInputData;

        private TextView tvMillilitrestrim;
        private TextView tvEsttrim;
        private CheckBox chkMilliLitres;
        private CheckBox chkFuildOunces;

        private EditTextInteger editTextFluidOunces;
        private EditTextInteger editTextMilliLitres;

        private Button btnCalc;
        private TextView textViewResultScore;
        //*****************************************************************
        //****************************************************************
        //**									
        //**		METHODS: Activities/Fragments										
        //**									
        //****************************************************************
        //*****************************************************************
        public VolumeConvertor()
        {  
            // A retained fragment is kept when its activity is recreated, so this settings object
            // outlives the views that OnCreateView builds again.
            RetainInstance = true;
            myVolumeConvertorSettingInputData = new VolumeConvertorSettingInputData();
        }
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Without this, Android never calls OnCreateOptionsMenu or OnPrepareOptionsMenu for
            // this fragment.
            HasOptionsMenu = true;
            View rootView = base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.volumeconvertor, null);

            // This one font is applied to both trim labels and the result text further down.
            Typeface font = Typeface.CreateFromAsset(Activity.Assets, "fonts/Roboto-Light.ttf");

            chkMilliLitres = view.FindViewById<CheckBox>(Resource.Id.chkmillilitres);
            // Clicking a box that is already checked would uncheck it, but SetVolume checks it
            // again and unchecks the other box, so the two boxes behave like radio buttons.
            chkMilliLitres.Click += (a, b) => 
            { 
                SetVolume(true);
            };

            chkFuildOunces = view.FindViewById<CheckBox>(Resource.Id.chkfuildounces);
            chkFuildOunces.Click += (a, b) => 
            { 
                SetVolume(false);
            };

            // The fluid ounces field accepts 0 to 9999 with 3 decimals, and at most 8 characters,
            // which is exactly the length of "9999.999".
            editTextFluidOunces = view.FindViewById<EditTextInteger>(Resource.Id.EditTextFluidOunces);
            editTextFluidOunces.Trim = "Fl.Ozs";
            editTextFluidOunces.EditTextValue.MinValue = 0f;
            editTextFluidOunces.EditTextValue.MaxValue = 9999f;
            editTextFluidOunces.EditTextValue.DecimalPlaces = 3;
            editTextFluidOunces.EditTextValue.MaximumLength = 8;
            // Registering this fragment sends Done, Next and Previous key actions from the field
            // to OnEditorAction.
            editTextFluidOunces.EditTextValue.SetOnEditorActionListener(this);
            editTextFluidOunces.EditTextValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
            // The phone or tablet block below sets the text size and TrimSize again, so its values
            // replace the ones set here.
            this.SetEditTextIntegerParams(editTextFluidOunces, 55);

            // The millilitres field takes whole numbers only, and its 4-character limit fits the
            // 9999 maximum exactly.
            editTextMilliLitres = view.FindViewById<EditTextInteger>(Resource.Id.EditTextMilliLitres);
            editTextMilliLitres.Trim = "mls";
            editTextMilliLitres.EditTextValue.MinValue = 0f;
            editTextMilliLitres.EditTextValue.MaxValue = 9999f;
            editTextMilliLitres.EditTextValue.DecimalPlaces = 0;
            editTextMilliLitres.EditTextValue.MaximumLength = 4;
            editTextMilliLitres.EditTextValue.SetOnEditorActionListener(this);
            editTextMilliLitres.EditTextValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
            this.SetEditTextIntegerParams(editTextMilliLitres, 55);


            btnCalc = view.FindViewById<Button>(Resource.Id.btncalc);
            // The result is only computed on this click or during a restore, not while the user
            // types.
            btnCalc.Click += (a, b) =>
            {
                this.Recalculate();
            };


            this.tvMillilitrestrim = view.FindViewById<TextView>(Resource.Id.millilitrestrim);
            tvMillilitrestrim.SetTypeface(font, Android.Graphics.TypefaceStyle.Normal);
            this.tvEsttrim = view.FindViewById<TextView>(Resource.Id.esttrim);
            tvEsttrim.SetTypeface(font, Android.Graphics.TypefaceStyle.Normal);

            this.textViewResultScore = view.FindViewById<TextView>(Resource.Id.TextViewResultScore);
            this.textViewResultScore.Text = "";
            this.textViewResultScore.SetTypeface(font, Android.Graphics.TypefaceStyle.Normal);






            // Phone and tablet get different font sizes. LayoutParameters.Width is an Android
            // layout width in pixels, so 80 and 120 are raw pixels, not dp.
            if (ScreenCalculations.IsTablet(this.Resources.DisplayMetrics) == false)
            {
                this.tvMillilitrestrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                this.tvEsttrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
				this.textViewResultScore.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);

                this.editTextFluidOunces.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, 14f);
                this.editTextFluidOunces.TrimSize = Constants.FontSizes.Phone.LabelTrim;
                this.editTextFluidOunces.EditTextValue.LayoutParameters.Width = 80;

                this.editTextMilliLitres.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, 14f);
                this.editTextMilliLitres.TrimSize = Constants.FontSizes.Phone.LabelTrim;
                this.editTextMilliLitres.EditTextValue.LayoutParameters.Width = 80;
            }
            else
            {
                this.tvEsttrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                this.tvMillilitrestrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                this.textViewResultScore.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);


                this.editTextFluidOunces.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, 20f);
                this.editTextFluidOunces.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
                this.editTextFluidOunces.EditTextValue.LayoutParameters.Width = 120;

                this.editTextMilliLitres.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, 20f);
                this.editTextMilliLitres.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
                this.editTextMilliLitres.EditTextValue.LayoutParameters.Width = 120;
            }

            //Restore the setting data.
            if (savedInstanceState != null)
            {
                // This replaces the retained settings object with the one stored in the bundle
                // under this key, when the bundle holds one.
                this.myVolumeConvertorSettingInputData = (VolumeConvertorSettingInputData)savedInstanceState.GetSerializable("VolumeConvertorSettingInputData") ?? this.myVolumeConvertorSettingInputData;
            }

            // ClearValues sets the defaults first (millilitres mode, empty fields, blank result).
            // RestoreInputValues then overwrites them only if saved input exists, so a new screen
            // shows the defaults.
            this.ClearValues();
            this.RestoreInputValues();

            this.RefreshValues();

            return view;
        }
        /// <summary>
        /// The widget state is copied into the retained settings object, not into outState. That
        /// object is what RestoreInputValues reads back.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            System.Console.WriteLine(">>>(VolumeConvertorSettingInputData :- OnSaveInstanceState) >>>>>>>>>>>>>>>>>>>>>>> SAVE"); 
            this.SaveInputValues();
        }
        private void SaveInputValues()
        {
            // Setting this flag is what makes any later RestoreInputValues call apply the stored
            // values.
            this.myVolumeConvertorSettingInputData.HasBeenUpdated = true;
            this.myVolumeConvertorSettingInputData.ChkMilliLitres = this.chkMilliLitres.Checked;
            this.myVolumeConvertorSettingInputData.ChkFuildOunces = this.chkFuildOunces.Checked;

            this.myVolumeConvertorSettingInputData.MilliLitresText = this.editTextMilliLitres.EditTextValue.Text;
            this.myVolumeConvertorSettingInputData.FluidOuncesText = this.editTextFluidOunces.EditTextValue.Text;
        }
        /// <summary>
        /// This runs after the base class has restored the widgets' own saved state. Calling
        /// RestoreInputValues again here makes the stored settings win over that state.
        /// </summary>
        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);

            this.RestoreInputValues();
        }
        /// <summary>
        /// Called from both OnCreateView and OnViewStateRestored, so on recreation the same values
        /// are written twice. Repeating it has no further effect.
        /// </summary>
        private void RestoreInputValues()
        {          
            if (this.myVolumeConvertorSettingInputData.HasBeenUpdated == true)
            {
                // Any exception is swallowed, so a failure leaves the widgets partly restored and
                // shows no error.
                try
                {                    
                    this.chkMilliLitres.Checked = this.myVolumeConvertorSettingInputData.ChkMilliLitres;
                    this.chkFuildOunces.Checked = this.myVolumeConvertorSettingInputData.ChkFuildOunces;

                    this.editTextMilliLitres.EditTextValue.Text = this.myVolumeConvertorSettingInputData.MilliLitresText;
                    this.editTextFluidOunces.EditTextValue.Text = this.myVolumeConvertorSettingInputData.FluidOuncesText;
               
							// SetVolume fixes which field is visible to match the restored box. If
							// both boxes were saved unchecked, passing false selects fluid ounces.
							// Recalculate then rebuilds the result text from the restored input.
							InRestoreMode=true;
							this.SetVolume (chkMilliLitres.Checked);
							
                    Recalculate();

                }
                catch
                {
                }
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (!gbMenuIsActive) return;
            //This remove the menu that relates to the code setting in the main layout template
            //What we have here, cause a new menu to be be shown for this page.
            menu.RemoveGroup(0);

            //This cannot be done in the xamarin designer, these are the main menu items for the screen.
            inflater.Inflate(Resource.Menu.main_menu_volumeconvertor, menu);

            //This cannot be done in the xamarin designer, these are the main menu items for the screen.
            inflater.Inflate(Resource.Menu.main_menu_postnatal_home, menu);

            // Logs to the console each time this fragment's menu is built.
            System.Console.WriteLine("OnCreateOptionsMenu .... VolumeConvertor - ON");
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);

            // The item may not be in this menu, so it is only hidden when FindItem returns it.
            IMenuItem menuItem = menu.FindItem(Resource.Id.menuhelppostnal);
            if (menuItem != null)
            {
                menuItem.SetVisible(false);
            }
        }
        //This is used when a menu item is slected which is an option for ANY page
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Returning true marks the selection as handled, so base handling is skipped for reset
            // and help.
            if (item.ItemId == Resource.Id.menuresetvolumeconvertor)
            {
                this.ClearValues();
                return true;
            }
            if (item.ItemId == Resource.Id.menuhelpvolumeconvertor)
            {
                this.ShowHelp();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Both fields register this listener, but only a view whose id is edittextvalue is
        /// handled. Returning false lets the system still run its default handling for the action.
        /// </summary>
        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            System.Console.WriteLine("OnEditorAction {0}", actionId);
            if (v.Id == Resource.Id.edittextvalue)
            {
                if ((actionId == Android.Views.InputMethods.ImeAction.Done) || (actionId == Android.Views.InputMethods.ImeAction.Next) || (actionId == Android.Views.InputMethods.ImeAction.Previous))
                {
                    // RefreshValues has an empty body, so a keyboard action does not change the
                    // result.
                    this.RefreshValues();
                    return false;
                }			
            }
            return false;
        }
        //******************************************************
        //******************************************************
        //**																
        //**			METHODS						
        //**																
        //******************************************************
        //******************************************************
        private void ClearValues()
        {
            // Resetting from the menu and the first build in OnCreateView share this path.
            this.SetDefaultValues();
        }
        private void ShowHelp()
        {
            // The help title and text come from the calculator record with id 2. If none is found,
            // no dialog is shown.
            JALVERA.Common.BL.Calculator objCalc = JALVERA.Common.BL.Managers.CalculatorManager.GetCalculatorById(2);
            if (objCalc != null)
            {
                var alert = new Android.App.AlertDialog.Builder(this.Activity);
                alert.SetTitle(objCalc.Name);
                alert.SetMessage(objCalc.Description);
                alert.Show();
            }
        }
        /// <summary>
        /// Millilitres is the default unit, and both texts and the result are blanked.
        /// </summary>
        private void SetDefaultValues()
        {
            this.chkMilliLitres.Checked = true;
            this.chkFuildOunces.Checked = false;
            this.editTextFluidOunces.EditTextValue.Text = string.Empty;
            this.editTextMilliLitres.EditTextValue.Text = string.Empty;

            this.textViewResultScore.Text = string.Empty;
            this.SetVolume(true);
        }
        /// <summary>
        /// Passing true selects millilitres, and false selects fluid ounces. The other field is set
        /// to Gone, so it takes no space, but its text is kept and is ignored only because
        /// CalculateResults checks which box is checked.
        /// </summary>
        private void SetVolume(bool pbSetMilliLitres)
        {
            if (pbSetMilliLitres == true)
            {
                this.chkMilliLitres.Checked = true;
                this.chkFuildOunces.Checked = false;

                this.editTextFluidOunces.Visibility = ViewStates.Gone;
                this.editTextMilliLitres.Visibility = ViewStates.Visible;
                this.editTextMilliLitres.EditTextValue.Enabled = true;
                this.editTextMilliLitres.Enabled = true;
                
            }
            else
            {
                this.chkMilliLitres.Checked = false;
                this.chkFuildOunces.Checked = true;

                this.editTextFluidOunces.Visibility = ViewStates.Visible;
                this.editTextMilliLitres.Visibility = ViewStates.Gone;
                this.editTextFluidOunces.EditTextValue.Enabled = true;
                this.editTextFluidOunces.Enabled = true;
            }

            this.RefreshValues();
        }
        private void RefreshValues()
        {

        }
		
        /// <summary>
        /// The width is given in dp and converted with the screen density. On tablets it is first
        /// scaled by TabletToPhoneRatio, so the 55 passed in grows on larger screens.
        /// </summary>
        private void SetEditTextIntegerParams(EditTextInteger pobjField, int piEditTextWidth)
        {
            if (ScreenCalculations.IsTablet(this.Resources.DisplayMetrics) == false)
            {
                pobjField.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.EditTextValueEditText);
                pobjField.EditTextValue.SetWidth(ScreenCalculations.ConvertDpsToPixels(piEditTextWidth, this.Resources.DisplayMetrics.Density));
                pobjField.TrimSize = Constants.FontSizes.Phone.EditTextValueTrim;
            }
            else
            {
                pobjField.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.EditTextValueEditText);
                pobjField.EditTextValue.SetWidth(ScreenCalculations.ConvertDpsToPixels(piEditTextWidth * Constants.Dimensions.TabletToPhoneRatio, this.Resources.DisplayMetrics.Density));
                pobjField.TrimSize = Constants.FontSizes.Tablet.EditTextValueTrim;
            }
        }
        /// <summary>
        /// Both texts are passed on, and CalculateResults uses only the one that matches the
        /// checked box.
        /// </summary>
        private void Recalculate()
        {
            CalculateResults(this.editTextFluidOunces.EditTextValue.Text, this.editTextMilliLitres.EditTextValue.Text);
        }		
        private void CalculateResults(string psFluidOunces, string psMilliLitres)
        {
                    double fldFluidOunces = 0;
                    double fldMilliLitres = 0;
                    double resultVolume = 0;




                    // The result is blanked before parsing, so input that does not parse leaves no
                    // stale result on screen.
                    this.textViewResultScore.Text = string.Empty;

                    System.Console.WriteLine("CalculateResults: "+psFluidOunces+ ","+psMilliLitres);

                    // SetVolume keeps exactly one box checked, so only one branch runs. An empty
                    // field, or text that is no number such as a lone ".", leaves the result blank
                    // because the text was cleared above.
                    if ( (this.chkFuildOunces.Checked )  && double.TryParse(psFluidOunces, out fldFluidOunces)  )
                    {
                        // double.TryParse follows the device's current culture, so the decimal
                        // separator accepted depends on the locale.
                        resultVolume = Helper.ConvertFluidOuncesToMilliLitres(fldFluidOunces);
                        // The first argument is the raw string, so "#.###" has no effect and the
                        // user's text shows exactly as typed. "#.#" rounds the result to one
                        // decimal, and a result of 0 prints as nothing, because "#" shows no digit
                        // for zero.
                        this.textViewResultScore.Text = string.Format("{0:#.###}fl.ozs has a volume of {1:#.#}mls", psFluidOunces, resultVolume);
                    }
                    if ((this.chkMilliLitres.Checked ) && double.TryParse(psMilliLitres, out fldMilliLitres) )
                    {
						
						
                        resultVolume = Helper.ConvertMilliLitresToFluidOunces(fldMilliLitres);
                        // The millilitres text is shown as typed. The fluid ounces result is
                        // rounded to at most three decimals, so for example 3.38140 shows as
                        // 3.381.
                        this.textViewResultScore.Text = string.Format("{0:#.#}mls has a volume of {1:#.###}fl.ozs", psMilliLitres,resultVolume);
                    }
        }





    }
}
