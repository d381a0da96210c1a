/*
 * Calculates an age from a date of birth to a chosen base date, shown as weeks with superscript
 * days. When a gestation at birth is entered in weeks, it also shows a corrected age. OnCreateView
 * builds and sizes the controls, then wires the date pickers, the Calc button and the keyboard
 * actions so that each input change ends in CalculateResults. CalculateResults rebuilds the
 * visibility, colour and text of the four result views from scratch on every run. Inputs live in
 * the two date fields and the field texts; SaveInputValues copies them into a
 * GestationalAgeSettingInputData object and RestoreInputValues copies them back and recalculates.
 * That object survives view recreation because the fragment instance is retained, and both methods
 * need the controls to exist when they run.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using NotificationCompat = Android.Support.V4.App.NotificationCompat;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using JALVERA.Droid.Common.Data;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;
using Android.Views.InputMethods;
using JALVERA.Droid.Controls;
namespace JALVERA.Droid.Screens
{
    /// <summary>
    /// Fragment for the gestational age calculator screen; it is also the editor-action listener
    /// for both integer fields, so a keyboard action on either one can trigger a recalculation.
    /// </summary>
    [Activity(Label = "")]
    public class GestationalAge : Android.Support.V4.App.Fragment, Android.Widget.TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Holds the last saved dates and field texts for as long as this fragment instance lives;
        /// RestoreInputValues only uses it once SaveInputValues has set HasBeenUpdated.
        /// </summary>
        private GestationalAgeSettingInputData myGestationalAgeSettingInputData = null;
        /// <summary>
        /// Set to true by RestoreInputValues once saved inputs have been reapplied.
        /// </summary>
        public bool InRestoreMode = false;

        public GestationalAge() : base()
        {
            // Keeps this instance, and with it the input data object, across activity recreation
            // such as a rotation, while the view itself is still rebuilt through OnCreateView.
            this.RetainInstance = true;

            // Create our object that'll hold the input data values.
            myGestationalAgeSettingInputData = new GestationalAgeSettingInputData();
        }
        /// <summary>
        /// Both dates stay DateTime.MinValue until SetDefaultValues or a restore sets them;
        /// CalculateResults shows nothing while either one is unset.
        /// </summary>
        private DateTime dateDOB;
        private DateTime dateBase;
        private TextView tvBasedatetrim;
        private TextView tvDateofbirthtrim;
        private TextView tvGestationalagetrim;
        private Button btnDateBase;
        private Button btnDateOfBirth;
        private EditTextInteger editTextWks;
        private EditTextInteger editTextDays;
        private Button btnCalc;
        private TextView textViewActualAge;
        private TextView textViewCorrectedAge;
        private TextView textViewActualAgeValue;
        private TextView textViewCorrectedAgeValue;
        /// <summary>
        /// Configures every control, then applies defaults, restores saved inputs and calculates,
        /// in that order, so restored values overwrite the defaults and the results match whatever
        /// inputs end up on screen.
        /// </summary>
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Lets this fragment add its own items through OnCreateOptionsMenu.
            HasOptionsMenu = true;
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var myView = inflater.Inflate(Resource.Layout.gestationalage, null);

            // One Light typeface instance is shared by every button and label styled below.
            var mTypeface = Typeface.CreateFromAsset(Activity.Assets, "fonts/Roboto-Light.ttf");

            btnDateBase = myView.FindViewById<Button>(Resource.Id.btndatebase);
            btnDateOfBirth = myView.FindViewById<Button>(Resource.Id.btndateofbirth);

            btnDateBase.SetTypeface(mTypeface, TypefaceStyle.Normal);
            btnDateOfBirth.SetTypeface(mTypeface, TypefaceStyle.Normal);
            // Each date button opens a picker preset to its current date; the OnDateSet handlers
            // store the chosen date and recalculate.
            btnDateBase.Click += delegate
            {
                ShowDatePickerDateBase();
            };
            btnDateOfBirth.Click += delegate
            {
                ShowDatePickerDOB();
            };

            // Weeks field accepts whole numbers from 0 to 53 with at most two digits; keyboard
            // actions in it reach OnEditorAction on this fragment.
            editTextWks = myView.FindViewById<EditTextInteger>(Resource.Id.EditTextWks);
            editTextWks.Trim = "Wks";
            editTextWks.EditTextValue.MinValue = 0;
            editTextWks.EditTextValue.MaxValue = 53;
            editTextWks.EditTextValue.DecimalPlaces = 0;
            editTextWks.EditTextValue.MaximumLength = 2;
            editTextWks.EditTextValue.SetOnEditorActionListener(this);
            editTextWks.EditTextValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;

            // 40 dp is the phone width of the weeks box; SetEditTextIntegerParams scales it up on
            // tablets.
            SetEditTextIntegerParams(editTextWks, 40);

            // Days field accepts one digit from 0 to 6, the days left over after whole weeks.
            editTextDays = myView.FindViewById<EditTextInteger>(Resource.Id.EditTextDays);
            editTextDays.Trim = "Days";
            editTextDays.EditTextValue.MinValue = 0;
            editTextDays.EditTextValue.MaxValue = 6;
            editTextDays.EditTextValue.DecimalPlaces = 0;
            editTextDays.EditTextValue.MaximumLength = 1;
            editTextDays.EditTextValue.SetOnEditorActionListener(this);
            editTextDays.EditTextValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;

            // A narrower 25 dp box, since only one digit fits.
            SetEditTextIntegerParams(editTextDays, 25);

            btnCalc = myView.FindViewById<Button>(Resource.Id.btncalc);
            // The Calc button runs the same calculation that keyboard actions and date changes
            // trigger.
            btnCalc.Click += delegate
            {
                Recalculate();
            };

            tvBasedatetrim = myView.FindViewById<TextView>(Resource.Id.basedatetrim);
            tvDateofbirthtrim = myView.FindViewById<TextView>(Resource.Id.dateofbirthtrim);
            tvGestationalagetrim = myView.FindViewById<TextView>(Resource.Id.gestationalagetrim);

            tvBasedatetrim.SetTypeface(mTypeface, TypefaceStyle.Normal);
            tvDateofbirthtrim.SetTypeface(mTypeface, TypefaceStyle.Normal);
            tvGestationalagetrim.SetTypeface(mTypeface, TypefaceStyle.Normal);

            textViewActualAge = myView.FindViewById<TextView>(Resource.Id.TextViewActualAge);
            // Result labels start empty; only CalculateResults fills them and makes them visible.
            textViewActualAge.Text = "";
            textViewActualAgeValue = myView.FindViewById<TextView>(Resource.Id.TextViewActualAgeValue);
            textViewActualAgeValue.Text = "";
            textViewCorrectedAge = myView.FindViewById<TextView>(Resource.Id.TextViewCorrectedAge);
            textViewCorrectedAge.Text = "";
            textViewCorrectedAgeValue = myView.FindViewById<TextView>(Resource.Id.TextViewCorrectedAgeValue);
            textViewCorrectedAgeValue.Text = "";

            textViewActualAge.SetTypeface(mTypeface, TypefaceStyle.Normal);
            textViewCorrectedAge.SetTypeface(mTypeface, TypefaceStyle.Normal);
            textViewActualAgeValue.SetTypeface(mTypeface, TypefaceStyle.Normal);
            textViewCorrectedAgeValue.SetTypeface(mTypeface, TypefaceStyle.Normal);

            // Set the textsize for tablets (large textsize).
            // ----------------------------------------------
            if (Helpers.ScreenCalculations.IsTablet(this.Resources.DisplayMetrics) == false)
            {
                // Mobile (non-tablet):
                btnDateBase.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                btnDateOfBirth.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvBasedatetrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvDateofbirthtrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvGestationalagetrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                textViewActualAge.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                textViewCorrectedAge.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                textViewActualAgeValue.SetTextSize(Android.Util.ComplexUnitType.Dip, 24);
                textViewCorrectedAgeValue.SetTextSize(Android.Util.ComplexUnitType.Dip, 24);
            }
            else
            {
                // Tablets:
                btnDateBase.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                btnDateOfBirth.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvBasedatetrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvDateofbirthtrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvGestationalagetrim.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                textViewActualAge.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                textViewCorrectedAge.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                textViewActualAgeValue.SetTextSize(Android.Util.ComplexUnitType.Dip, 36);
                textViewCorrectedAgeValue.SetTextSize(Android.Util.ComplexUnitType.Dip, 36);

                // Ensure width is increased to cater for the larger font size on tablets.
                editTextWks.LayoutParameters.Width = Convert.ToInt32(editTextWks.LayoutParameters.Width * Constants.Dimensions.TabletToPhoneRatio);
                editTextDays.LayoutParameters.Width = Convert.ToInt32(editTextDays.LayoutParameters.Width * Constants.Dimensions.TabletToPhoneRatio);

                btnDateBase.LayoutParameters.Width = Convert.ToInt32(btnDateBase.LayoutParameters.Width * Constants.Dimensions.TabletToPhoneRatio);
                btnDateOfBirth.LayoutParameters.Width = Convert.ToInt32(btnDateOfBirth.LayoutParameters.Width * Constants.Dimensions.TabletToPhoneRatio);
            }

            btnDateBase.SetTypeface(mTypeface, TypefaceStyle.Normal);
            btnDateOfBirth.SetTypeface(mTypeface, TypefaceStyle.Normal);

            // Restore any saved data
            // ----------------------
            if (savedInstanceState != null)
            {
                // A saved bundle that holds a copy replaces the retained object with it.
                myGestationalAgeSettingInputData = (GestationalAgeSettingInputData)savedInstanceState.GetSerializable("GestationalAgeSettingInputData") ?? myGestationalAgeSettingInputData;
            }

            // Set default values.
            ClearValues();

            // Load our values if required.
            RestoreInputValues();

            // Ensure we have values available for our calculator.
            RefreshValues();

            return myView;
        }

        /// <summary>
        /// After the base call, copies the current inputs into the retained data object while the
        /// controls still exist.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            Console.WriteLine(">>>(GestationalAge :- OnSaveInstanceState) >>>>>>>>>>>>>>>>>>>>>>> SAVE");

            base.OnSaveInstanceState(outState);

            // Save our input data.
            SaveInputValues();
        }

        /// <summary>
        /// Stores both dates and the raw field texts; keeping the texts as typed means an empty
        /// field restores as empty rather than as 0.
        /// </summary>
        private void SaveInputValues()
        {
            // Always save the data and set the flag.
            myGestationalAgeSettingInputData.HasBeenUpdated = true;

            // This relies on the controls being on the
            // screen and accessible when this function is called.
            myGestationalAgeSettingInputData.DateBase = dateBase;
            myGestationalAgeSettingInputData.DateDOB = dateDOB;
            myGestationalAgeSettingInputData.WksText = editTextWks.EditTextValue.Text;
            myGestationalAgeSettingInputData.DaysText = editTextDays.EditTextValue.Text;
        }

        /// <summary>
        /// Runs after the framework has put back the saved view state, so the inputs reapplied here
        /// replace any text the framework restored into the fields.
        /// </summary>
        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            Console.WriteLine(">>>(Gestational Age :- OnViewStateRestored) >>>>>>>>>>>>>>>>>>>>>>> RESTORE");

            // Calling mainbase function BEFORE doing ANYTHING ELSE!!!
            // This ensures that the Controls are created and
            // can be referenced without getting NullReferenceExceptions.
            base.OnViewStateRestored(savedInstanceState);

            // Restore our input values
            RestoreInputValues();
        }

        /// <summary>
        /// Does nothing until SaveInputValues has run at least once, so on a first start the
        /// defaults from SetDefaultValues stay.
        /// </summary>
        private void RestoreInputValues()
        {
            if (myGestationalAgeSettingInputData.HasBeenUpdated)
            {
                // Any exception while reapplying is swallowed, and the screen keeps whatever
                // values had been set before it occurred.
                try
                {
                    dateBase = myGestationalAgeSettingInputData.DateBase;
                    dateDOB = myGestationalAgeSettingInputData.DateDOB;
                    // Button captions must be refreshed here because the dates are plain fields
                    // that no view restores by itself.
                    DisplayDates();
                    editTextWks.EditTextValue.Text = myGestationalAgeSettingInputData.WksText;
                    editTextDays.EditTextValue.Text = myGestationalAgeSettingInputData.DaysText;

                    // ALWAYS recalculate the output when the tab becomes active.
                    // This ensures the result is calculated because sometimes the
                    // data recovered does not trigger this...
                    InRestoreMode = true;
                    // Texts are set before this call so that the calculation sees all restored
                    // inputs.
                    RefreshValues();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// When false, OnCreateOptionsMenu returns at once and this screen adds no menu items.
        /// </summary>
        public bool gbMenuIsActive = true;

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (!gbMenuIsActive) return;
            // Removes items in group 0 before adding this screen's two menu resources, so repeated
            // calls do not stack copies of the same items.
            menu.RemoveGroup(0);
            inflater.Inflate(Resource.Menu.main_menu_gestationalage, menu);

            inflater.Inflate(Resource.Menu.main_menu_postnatal_home, menu);

            Console.WriteLine("OnCreateOptionsMenu .... GestationalAge - ON");
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);

            // FindItem returns null when neither inflated menu contains this id, hence the check
            // before hiding it.
            var theMenu = menu.FindItem(Resource.Id.menuhelppostnal);
            if (theMenu != null)
            {
                theMenu.SetVisible(false);
            }
        }

        /// <summary>
        /// Handles the reset and help items; any other item goes to the base handler so that other
        /// handlers can still receive it.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            if (item.ItemId == Resource.Id.menuresetgestationalage)
            {
                ClearValues();
                return true;
            }
            else if (item.ItemId == Resource.Id.menuhelpgestationalage)
            {
                ShowHelp();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Returns false even after a refresh, so the keyboard's own handling of the action, such
        /// as closing on Done, still takes place.
        /// </summary>
        public bool OnEditorAction(Android.Widget.TextView v, Android.Views.InputMethods.ImeAction actionId, Android.Views.KeyEvent e)
        {
            Console.WriteLine("OnEditorAction {0}", actionId);
            // Only a view with the edittextvalue id can trigger a refresh; events from any other
            // view are only logged.
            if (v.Id == Resource.Id.edittextvalue)
            {
                // Any other action id leaves the results as they are.
                if (actionId == ImeAction.Next || actionId == ImeAction.Done || actionId == ImeAction.Previous)
                {
                    RefreshValues();
                };
            }
            return false;
        }

        /// <summary>
        /// Used both at view creation and by the reset menu item, so the toast also appears every
        /// time the view is built.
        /// </summary>
        private void ClearValues()
        {
            Android.Widget.Toast.MakeText(Activity, "Clear Values Gestational Age", Android.Widget.ToastLength.Short).Show();

            // Set default values:
            SetDefaultValues();
        }

        /// <summary>
        /// Same calculation as RefreshValues, reading the current field texts.
        /// </summary>
        private void Recalculate()
        {
            CalculateResults((editTextWks.EditTextValue.Text), (editTextDays.EditTextValue.Text));
        }

        /// <summary>
        /// The help title and text come from the calculator record with id 3; if none is found,
        /// only the toast is shown.
        /// </summary>
        private void ShowHelp()
        {
            Android.Widget.Toast.MakeText(Activity, "Show help GestationalAge", Android.Widget.ToastLength.Short).Show();

            // Get valid help values.
            Calculator calc = CalculatorManager.GetCalculatorById(3);

            if (calc != null)
            {
                // Show the dialog:
                var builder = new AlertDialog.Builder(Activity);
                builder.SetTitle(calc.Name);
                builder.SetMessage(calc.Description);
                builder.Show();
            }

        }

        /// <summary>
        /// Both dates reset to today, so the actual age shows 0⁺⁰; with both fields cleared, the
        /// corrected age stays hidden.
        /// </summary>
        private void SetDefaultValues()
        {
            dateBase = DateTime.Today;
            btnDateBase.Text = dateBase.ToString("dd-MMM-yyyy");
            dateDOB = DateTime.Today;
            btnDateOfBirth.Text = dateDOB.ToString("dd-MMM-yyyy");
            editTextWks.EditTextValue.Text = "";
            editTextDays.EditTextValue.Text = "";

            RefreshValues();
        }

        private void RefreshValues()
        {
            CalculateResults(editTextWks.EditTextValue.Text, editTextDays.EditTextValue.Text);
        }

        /// <summary>
        /// Sizes the inner edit text and its Trim label for phone or tablet; the width is given in
        /// dp, multiplied by TabletToPhoneRatio on tablets, then converted to pixels for the screen
        /// density.
        /// </summary>
        private void SetEditTextIntegerParams(JALVERA.Droid.Controls.EditTextInteger pobjField, int piEditTextWidth)
        {
            if (Helpers.ScreenCalculations.IsTablet(this.Resources.DisplayMetrics) == false)
            {

                // Mobile (non-tablet):
                pobjField.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.EditTextValueEditText);
                pobjField.EditTextValue.SetWidth(Helpers.ScreenCalculations.ConvertDpsToPixels(piEditTextWidth, this.Resources.DisplayMetrics.Density));

                // Trim:
                pobjField.TrimSize = Constants.FontSizes.Phone.EditTextValueTrim;
            }
            else
            {
                // Tablets:
                pobjField.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.EditTextValueEditText);
                pobjField.EditTextValue.SetWidth(Helpers.ScreenCalculations.ConvertDpsToPixels((piEditTextWidth * Constants.Dimensions.TabletToPhoneRatio), this.Resources.DisplayMetrics.Density));

                // Trim:
                pobjField.TrimSize = Constants.FontSizes.Tablet.EditTextValueTrim;
            }
        }

        /// <summary>
        /// Opens at the current birth date, or at today while it is unset; the month is passed
        /// minus one because the Android picker counts months from 0.
        /// </summary>
        private void ShowDatePickerDOB()
        {
            DateTime today = DateTime.Today;
            if (dateDOB != DateTime.MinValue)
            {
                today = dateDOB;
            }
            DatePickerDialog dialog = new DatePickerDialog(Activity, Resource.Style.CustomTheme_Dialog, OnDateSetDOB, today.Year, today.Month - 1, today.Day);
            dialog.SetTitle("Select Date of Birth:");
            dialog.Show();
        }
        /// <summary>
        /// Unlike the birth-date picker this has no MinValue check, so dateBase must already be
        /// set, which SetDefaultValues does during OnCreateView.
        /// </summary>
        private void ShowDatePickerDateBase()
        {
            DatePickerDialog dialog = new DatePickerDialog(Activity, Resource.Style.CustomTheme_Dialog, OnDateSetDateBase, dateBase.Year, dateBase.Month - 1, dateBase.Day);
            dialog.SetTitle("Select Base Date:");
            dialog.Show();
        }

        /// <summary>
        /// Picker months are 0-based, so 1 is added before the date is built; the new date is then
        /// displayed and the results recalculated.
        /// </summary>
        private void OnDateSetDOB(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            dateDOB = ChangeDate(dateDOB, e.Year, e.MonthOfYear + 1, e.DayOfMonth);
            DisplayDates();
            RefreshValues();
        }
        private void OnDateSetDateBase(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            dateBase = ChangeDate(dateBase, e.Year, e.MonthOfYear + 1, e.DayOfMonth);
            DisplayDates();
            RefreshValues();
        }

        /// <summary>
        /// Builds a midnight date from the picked parts and keeps only the Kind of the old value; a
        /// day that does not exist in that month would make the constructor throw.
        /// </summary>
        public DateTime ChangeDate(DateTime dateTime, int year, int month, int days)
        {
            return new DateTime(year, month, days, 0, 0, 0, 0, dateTime.Kind);
        }

        /// <summary>
        /// Captions show a two-digit day, the culture's abbreviated month name and a four-digit
        /// year; requesting layout lets each button resize if its new text is wider.
        /// </summary>
        private void DisplayDates()
        {
            btnDateOfBirth.Text = dateDOB.ToString("dd-MMM-yyyy");
            btnDateBase.Text = dateBase.ToString("dd-MMM-yyyy");
            btnDateOfBirth.RequestLayout();
            btnDateBase.RequestLayout();
        }

        /// <summary>
        /// Hides all four result views and resets the corrected colour to grey first, so every run
        /// starts clean and shows only what the current inputs support.
        /// </summary>
        private void CalculateResults(string psGestationWks, string psGestationDays)
        {
            double llngGestationWks = 0;
            double llngGestationDays = 0;
            double llngCorrectedGestationDays = 0;
            double llngDaysOld = 0;

            TimeSpan diffResult;
            string lsAgeViewTop = string.Empty;
            string lsAgeViewBottom = string.Empty;

            textViewActualAge.Visibility = ViewStates.Gone;
            textViewCorrectedAge.Visibility = ViewStates.Gone;
            textViewActualAgeValue.Visibility = ViewStates.Gone;
            textViewCorrectedAgeValue.Visibility = ViewStates.Gone;

            // Set the color that the value will be shown in. We can change it in code later if v.important.
            textViewCorrectedAgeValue.SetTextColor(Color.Rgb(136, 136, 136));

            Console.WriteLine("CalculateResults: {0} , {1}", psGestationWks, psGestationDays);
            Console.WriteLine(string.Format("dateBase: {0} {1}", dateBase, dateBase.Year));
            Console.WriteLine(string.Format("dateDOB : {0} {1}", dateDOB, dateDOB.Year));

            // Both MinValue and year 1 count as unset, so no results appear until both dates are
            // real.
            if (dateBase != System.DateTime.MinValue && dateBase.Year > 1 && dateDOB != System.DateTime.MinValue && dateDOB.Year > 1)
            {
                // The actual age appears as soon as both dates are set, whatever the gestation
                // fields contain.
                textViewActualAge.Visibility = ViewStates.Visible;
                textViewActualAgeValue.Visibility = ViewStates.Visible;

                DateTime mdteCalcSelectedDate = dateBase;
                // Times are cut to midnight so the subtraction yields a whole number of days.
                mdteCalcSelectedDate = new DateTime(mdteCalcSelectedDate.Year, mdteCalcSelectedDate.Month, mdteCalcSelectedDate.Day, 0, 0, 0);
                DateTime mdteCalcDOBDate = dateDOB;
                mdteCalcDOBDate = new DateTime(mdteCalcDOBDate.Year, mdteCalcDOBDate.Month, mdteCalcDOBDate.Day, 0, 0, 0);

                // The result is negative when the birth date is after the base date.
                diffResult = mdteCalcSelectedDate.Subtract(mdteCalcDOBDate);

                Console.WriteLine(string.Format("mdteCalcSelectedDate: {0}", mdteCalcSelectedDate));
                Console.WriteLine(string.Format("mdteCalcDOBDate: {0}", mdteCalcDOBDate));
                Console.WriteLine(string.Format("diffResult: {0}", diffResult));

                // Weeks and days calc:
                int liAgeViewTopWeeks = (int)(Math.Truncate(Convert.ToDouble(diffResult.Days / 7)));
                int liAgeViewTopDays = (int)(diffResult.Days - (Math.Truncate(Convert.ToDouble(diffResult.Days / 7)) * 7));

                lsAgeViewTop = string.Format("{0}{1}", liAgeViewTopWeeks, GetUnicodeDays(liAgeViewTopDays));
                Console.WriteLine("AgeViewTop: Week {0} Days {1}", liAgeViewTopWeeks, liAgeViewTopDays);

                // Also set main value:
                textViewActualAge.Text = "Actual Age:";
                textViewActualAgeValue.Text = lsAgeViewTop;

                // Now do our main value calc. May return nothing...
                // Text that is no number, such as a lone ".", counts as empty.
                if (psGestationWks != "") double.TryParse(psGestationWks, out llngGestationWks);
                if (psGestationDays != "") double.TryParse(psGestationDays, out llngGestationDays);

                // Zero or unparsable weeks leave the corrected age hidden; days on their own never
                // show it.
                if (llngGestationWks > 0)
                {
                    // *** Corrected Gestation Age:
                    textViewCorrectedAge.Visibility = ViewStates.Visible;
                    textViewCorrectedAgeValue.Visibility = ViewStates.Visible;

                    // Days short of a 280-day, 40-week term: 32 weeks 3 days gives 280 - 224 - 3 =
                    // 53; above 40 weeks the value turns negative and so adds to the age below.
                    llngCorrectedGestationDays = 280 - (llngGestationWks * 7) - llngGestationDays;

                    // Age corrected for prematurity: 53 days short with 60 days since birth gives
                    // 7, shown as 1⁺⁰.
                    llngDaysOld = diffResult.Days - llngCorrectedGestationDays;

                    // Truncation toward zero gives weeks and days the same sign as llngDaysOld;
                    // for -6 to -1 the weeks are 0 and only the days are negative, which is why
                    // the test below checks both.
                    int liAgeViewBottomWeeks = (int)(Math.Truncate(Convert.ToDouble(llngDaysOld / 7)));
                    int liAgeViewBottomDays = (int)(llngDaysOld - (Math.Truncate(Convert.ToDouble(llngDaysOld / 7)) * 7));

                    // Negative results are shown in red, counted from 280 days.
                    if (liAgeViewBottomWeeks < 0 || liAgeViewBottomDays < 0)
                    {
                        textViewCorrectedAgeValue.SetTextColor(Android.Graphics.Color.Red);

                        // Turns a negative corrected age back into a gestational age counted from
                        // 280 days: 53 days short and 20 days since birth give -33, split into -4
                        // weeks and -5 days, then 280 - 28 - 5 = 247, shown as 35⁺².
                        double ldGestationDays = 280 + (liAgeViewBottomWeeks * 7) + liAgeViewBottomDays;
                        liAgeViewBottomWeeks = Convert.ToInt32(Math.Truncate(ldGestationDays / 7));
                        liAgeViewBottomDays = Convert.ToInt32(ldGestationDays - (liAgeViewBottomWeeks * 7));
                    }

                    lsAgeViewBottom = string.Format("{0}{1}", liAgeViewBottomWeeks, GetUnicodeDays(liAgeViewBottomDays));
                    Console.WriteLine("AgeViewBottom: Week {0} Days {1}", liAgeViewBottomWeeks, liAgeViewBottomDays);

                    // Also set main value:
                    textViewCorrectedAge.Text = "Corrected Gestation Age:";
                    textViewCorrectedAgeValue.Text = lsAgeViewBottom;
                }
            }
        }

        /// <summary>
        /// Returns a superscript plus followed by the superscript digit for 0 to 6; any other
        /// value, negatives included, yields the plus sign alone. Both callers pass a remainder
        /// after whole weeks, which always lies between -6 and 6.
        /// </summary>
        private static string GetUnicodeDays(int piDays)
        {

            string sReturn = "⁺";

            switch (piDays)
            {
                case 0:
                    sReturn += "⁰";
                    break;

                case 1:
                    sReturn += "¹";
                    break;

                case 2:
                    sReturn += "²";
                    break;

                case 3:
                    sReturn += "³";
                    break;

                case 4:
                    sReturn += "⁴";
                    break;

                case 5:
                    sReturn += "⁵";
                    break;

                case 6:
                    sReturn += "⁶";
                    break;

                default:
                    break;
            }

            return sReturn;
        }
    }
}
