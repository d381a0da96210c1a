/*
 * Collects a patient's gender, age and weight on one fragment screen, checks them, and starts a
 * results screen with the values passed as intent extras. Groups of check boxes act like radio
 * buttons: each click handler forces its own box on and the others off, then SetAge or SetWeight
 * switches which inputs are visible. When 'Est' is ticked, RefreshValues overwrites the kg field
 * with an estimate. Inputs are copied into the GenderAgeWeightInputData object given to the
 * constructor, which is also handed to the host HomeActivity on save. That object is copied back
 * into the controls when the view is built or restored. Next runs MoveToResultScreen, which
 * validates, may ask for confirmation, and then calls LoadResults to build the intent.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Webkit;
using Android.Support.V4.App;
using Android.Graphics;


using jalvera.droidapp.common.data;
using JALVERA.Common;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;

using JALVERA.Droid.Controls;
using JALVERA.Droid.AL;
using JALVERA.Droid.Helpers;
using JALVERA.Droid.Screens;

namespace jalvera.droidapp.common.activities
{
    /// <summary>
    /// A support-library Fragment that also receives soft-keyboard editor actions from its numeric
    /// fields through OnEditorAction.
    /// </summary>
    [Activity(Label = "@string/ApplicationLabel")]
    public class WeightAgeSettingInputPage : Android.Support.V4.App.Fragment, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Shared holder for the inputs. SaveInputValues and RestoreInputValues dereference it with
        /// no null check, so the constructor argument must not be null.
        /// </summary>
        private GenderAgeWeightInputData myGenderAgeWeightInputData;
        /// <summary>
        /// Date of birth, used for the button text and, in DOB mode, for age and estimate
        /// calculations. It is stored in the shared object as a "dd-MMM-yyyy HH:mm" string.
        /// </summary>
        private DateTime dateDOB;

        /// <summary>
        /// Gender and age-mode check boxes. They work as exclusive pairs only because every click
        /// handler sets both boxes explicitly.
        /// </summary>
        private CheckBox chkMale;
        private CheckBox chkFemale;
        private CheckBox chkDOB;
        private CheckBox chkYMD;
        /// <summary>
        /// Label shown in DOB mode. In years/months/days mode it is hidden only on phones; on
        /// tablets SetAge leaves its visibility unchanged.
        /// </summary>
        private TextView ageInputTrim;
        private EditTextInteger editTextYears;
        private EditTextInteger editTextMonths;
        private EditTextInteger editTextDays;
        private Button btnDateOfBirth;
        
        /// <summary>
        /// Weight mode: kilograms, pounds plus ounces, or 'Est', which fills the kg field with an
        /// estimate and disables editing.
        /// </summary>
        private CheckBox chkKgs;
        private CheckBox chkLbs;
        private CheckBox chkEst;
        private EditTextInteger editTextPounds;
        private EditTextInteger editTextOunces;
        private EditTextInteger editTextKgs;

        private Button btnNext;

		/// <summary>
		/// Only checked in OnCreateOptionsMenu to decide whether the menu is inflated; nothing in
		/// this class changes it.
		/// </summary>
		public bool gbMenuIsActive = true;

        /// <summary>
        /// RetainInstance keeps this fragment object, and with it the data object and fields, alive
        /// across configuration changes instead of recreating it.
        /// </summary>
        public WeightAgeSettingInputPage(GenderAgeWeightInputData paediatricEmergenciesInputData)
        {
            RetainInstance = true;
			this.myGenderAgeWeightInputData = paediatricEmergenciesInputData;
        }

        /// <summary>
        /// Order matters here. Every control must be looked up before setDefaultValues, because it
        /// and SetAge/SetWeight touch every check box and field. Saved values are then applied over
        /// the defaults, and SetAge/SetWeight run again so visibility matches the restored check
        /// states.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            this.RetainInstance = true;
            HasOptionsMenu = true;

            View v = base.OnCreateView(inflater, container, savedInstanceState);
            Console.WriteLine(">>>(WeightAgeSettingInputPage :- OnCreateView) >>>>>>>>>>>>>>>>>>>>>>> GET savedInstanceState");

            // Pass null any root view because you can not inflate a view in Fragment.
            View view = inflater.Inflate(Resource.Layout.picu_weight_age_input_page, null);
			// Light typeface loaded from the app's assets; it is applied to the date button and
			// the three section titles below.
			Typeface typeFace = Typeface.CreateFromAsset(Activity.Assets, @"fonts/Roboto-Light.ttf");

            chkMale = view.FindViewById<CheckBox>(Resource.Id.chkMale);
            // Re-checks the clicked box even if the tap just unticked it, so one gender always
            // stays selected. The estimate is refreshed because it depends on gender.
            chkMale.Click += delegate
            {
                chkMale.Checked = true;
                chkFemale.Checked = false;
                RefreshValues();
            };

            chkFemale = view.FindViewById<CheckBox>(Resource.Id.chkFemale);
            chkFemale.Click += delegate
            {
                chkMale.Checked = false;
                chkFemale.Checked = true;
                RefreshValues();
            };

            chkDOB = view.FindViewById<CheckBox>(Resource.Id.chkDOB);
            // Switching age mode calls SetAge, which swaps the visible age inputs and refreshes
            // any estimate.
            chkDOB.Click += delegate
            {
                chkDOB.Checked = true;
                chkYMD.Checked = false;
                SetAge();
            };
            chkYMD = view.FindViewById<CheckBox>(Resource.Id.chkYMD);
            chkYMD.Click += delegate
            {
                chkDOB.Checked = false;
                chkYMD.Checked = true;
                SetAge();
            };

			// Years accept integers from 0 to MaxAgeYears, up to two characters. The Done IME
			// action is set, and editor actions are routed to OnEditorAction.
			editTextYears = view.FindViewById<EditTextInteger>(Resource.Id.editTextYears);
			editTextYears.Trim = "Yrs";
            editTextYears.EditTextValue.MinValue = 0;
			editTextYears.EditTextValue.MaxValue = jalvera.droidapp.local.Constants.Application.MaxAgeYears;
			editTextYears.EditTextValue.DecimalPlaces = 0;
			editTextYears.EditTextValue.MaximumLength = 2;
			editTextYears.EditTextValue.SetOnEditorActionListener(this);
			editTextYears.EditTextValue.ImeOptions = ImeAction.Done;
			SetEditTextIntegerParams(editTextYears, jalvera.droidapp.local.Constants.Dimensions.YearsWidthNormal);

			editTextMonths = view.FindViewById<EditTextInteger>(Resource.Id.editTextMonths);
			editTextMonths.Trim = "Mths";
            editTextMonths.EditTextValue.MinValue = 0;
			// Months stop at 11 because twelve months make a year. Days below stop at 31.
			editTextMonths.EditTextValue.MaxValue = 11;
			editTextMonths.EditTextValue.DecimalPlaces = 0;
			editTextMonths.EditTextValue.MaximumLength = 2;
			editTextMonths.EditTextValue.SetOnEditorActionListener(this);
			editTextMonths.EditTextValue.ImeOptions = ImeAction.Done;
			SetEditTextIntegerParams(editTextMonths, jalvera.droidapp.local.Constants.Dimensions.MonthsWidthNormal);

			editTextDays = view.FindViewById<EditTextInteger>(Resource.Id.editTextDays);
			editTextDays.Trim = "Days";
            editTextDays.EditTextValue.MinValue = 0;
			editTextDays.EditTextValue.MaxValue = 31;
			editTextDays.EditTextValue.DecimalPlaces = 0;
			editTextDays.EditTextValue.MaximumLength = 2;
			editTextDays.EditTextValue.SetOnEditorActionListener(this);
			editTextDays.EditTextValue.ImeOptions = ImeAction.Done;
			SetEditTextIntegerParams(editTextDays, jalvera.droidapp.local.Constants.Dimensions.DaysWidthNormal);

			btnDateOfBirth = view.FindViewById<Button>(Resource.Id.btnDateOfBirth);
			// Text size is picked by device class, the same way as for the section titles further
			// down.
			if (!ScreenCalculations.IsTablet(Resources.DisplayMetrics))
			{
				btnDateOfBirth.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.PageTrim);
			}
			else
			{
				btnDateOfBirth.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.PageTrim);
			}
			btnDateOfBirth.SetTypeface(typeFace, TypefaceStyle.Normal);
            // Opens a date picker seeded with the current dateDOB.
            btnDateOfBirth.Click += (object sender, EventArgs e) =>
            {
                ShowDatePickerDOB();
            };

            chkKgs = view.FindViewById<CheckBox>(Resource.Id.chkKgs);
            // Three-way exclusive group; SetWeight shows the matching inputs and locks the kg
            // field in Est mode.
            chkKgs.Click += delegate
            {
                chkKgs.Checked = true;
                chkLbs.Checked = false;
                chkEst.Checked = false;
                SetWeight();
            };

            chkLbs = view.FindViewById<CheckBox>(Resource.Id.chkLbs);
            chkLbs.Click += delegate
            {
                chkKgs.Checked = false;
                chkLbs.Checked = true;
                chkEst.Checked = false;
                SetWeight();
            };

            chkEst = view.FindViewById<CheckBox>(Resource.Id.chkEst);
            chkEst.Click += delegate
            {
                chkKgs.Checked = false;
                chkLbs.Checked = false;
                chkEst.Checked = true;
                SetWeight();
            };

            editTextPounds = view.FindViewById<EditTextInteger>(Resource.Id.editTextPounds);
			editTextPounds.Trim = "Lbs";
            editTextPounds.EditTextValue.MinValue = 0;
            // Pounds run from 0 to 250 with three digits. Ounces below stop at 15 because 16
            // ounces make a pound.
            editTextPounds.EditTextValue.MaxValue = 250;
			editTextPounds.EditTextValue.DecimalPlaces = 0;
			editTextPounds.EditTextValue.MaximumLength = 3;
			editTextPounds.EditTextValue.SetOnEditorActionListener(this);
			editTextPounds.EditTextValue.ImeOptions = ImeAction.Done;
			SetEditTextIntegerParams(editTextPounds, jalvera.droidapp.local.Constants.Dimensions.PoundsWidthNormal);

			editTextOunces = view.FindViewById<EditTextInteger>(Resource.Id.editTextOunces);
			editTextOunces.Trim = "Ozs";
            editTextOunces.EditTextValue.MinValue = 0;
			editTextOunces.EditTextValue.MaxValue = 15;
			editTextOunces.EditTextValue.DecimalPlaces = 0;
			editTextOunces.EditTextValue.MaximumLength = 2;
			editTextOunces.EditTextValue.SetOnEditorActionListener(this);
			editTextOunces.EditTextValue.ImeOptions = ImeAction.Done;
			SetEditTextIntegerParams(editTextOunces, jalvera.droidapp.local.Constants.Dimensions.OuncesWidthNormal);

			editTextKgs = view.FindViewById<EditTextInteger>(Resource.Id.editTextKgs);
			editTextKgs.Trim = "Kgs";
            editTextKgs.EditTextValue.MinValue = 0;
            editTextKgs.EditTextValue.MaxValue = JALVERA.Common.Constants.Weight.MaxValue;
			// Kilograms allow two decimal places in up to five characters, for example "12.50".
			editTextKgs.EditTextValue.DecimalPlaces = 2;
			editTextKgs.EditTextValue.MaximumLength = 5;
			editTextKgs.EditTextValue.SetOnEditorActionListener(this);
			editTextKgs.EditTextValue.ImeOptions = ImeAction.Done;
			SetEditTextIntegerParams(editTextKgs, jalvera.droidapp.local.Constants.Dimensions.KgsWidthNormal);

            btnNext = view.FindViewById<Button>(Resource.Id.btnNext);
            btnNext.Click += (object sender, EventArgs e) =>
            {
                MoveToResultScreen();
            };

            TextView txtGenderTitle = view.FindViewById<TextView>(Resource.Id.txtGenderTitle);
			
			TextView txtWeightTitle = view.FindViewById<TextView>(Resource.Id.txtWeightTitle);

			TextView txtTitleDateOfBirth = view.FindViewById<TextView>(Resource.Id.txtTitleDateOfBirth);

			ageInputTrim = view.FindViewById<TextView>(Resource.Id.ageInputTrim);

			txtGenderTitle.SetTypeface(typeFace, TypefaceStyle.Normal);
			txtWeightTitle.SetTypeface(typeFace, TypefaceStyle.Normal);
			txtTitleDateOfBirth.SetTypeface(typeFace, TypefaceStyle.Normal);

			if (!ScreenCalculations.IsTablet(Resources.DisplayMetrics))
			{
				txtGenderTitle.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.PageTrim);
				txtWeightTitle.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.PageTrim);
				txtTitleDateOfBirth.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Phone.PageTrim);
			}
			else
			{
				txtGenderTitle.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.PageTrim);
				txtWeightTitle.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.PageTrim);
				txtTitleDateOfBirth.SetTextSize(ComplexUnitType.Sp, jalvera.droidapp.local.Constants.FontSizes.Tablet.PageTrim);
			}

			// setDefaultValues already runs SetAge and SetWeight. DisplayDates then writes today's
			// date into the button text that setDefaultValues cleared.
			setDefaultValues();
			DisplayDates();

            // Only takes effect if a saved copy exists; otherwise the defaults stay.
            RestoreInputValues();
            SetAge();
            SetWeight();

			// On Lollipop and later the status bar is painted light gray. The
			// DrawsSystemBarBackgrounds flag is needed for SetStatusBarColor to take effect.
			if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop)
			{
				Activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
				Activity.Window.SetStatusBarColor(Android.Graphics.Color.LightGray);
			}

            return view;
        }

		/// <summary>
		/// The inputs are copied into the shared data object, not into outState, so the Bundle
		/// carries nothing from this page.
		/// </summary>
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
            Console.WriteLine(">>>(GenderAgeWeightInputPage :- OnSaveInstanceState) >>>>>>>>>>>>>>>>>>>>>>> SAVE");

            SaveInputValues();
		}

        /// <summary>
        /// Setting HasBeenUpdated is what makes later RestoreInputValues calls apply this copy.
        /// Field texts are stored raw, so they come back exactly as typed.
        /// </summary>
        private void SaveInputValues()
        {
            myGenderAgeWeightInputData.HasBeenUpdated = true;
            // Stored with a time part; RestoreInputValues parses it back with Convert.ToDateTime.
            myGenderAgeWeightInputData.DateDOB = dateDOB.ToString("dd-MMM-yyyy HH:mm");

            myGenderAgeWeightInputData.chkMale = chkMale.Checked;
            myGenderAgeWeightInputData.chkFemale = chkFemale.Checked;
            myGenderAgeWeightInputData.chkDOB = chkDOB.Checked;
            myGenderAgeWeightInputData.chkYMD = chkYMD.Checked;
            myGenderAgeWeightInputData.chkKgs = chkKgs.Checked;
            myGenderAgeWeightInputData.chkLbs = chkLbs.Checked;
            myGenderAgeWeightInputData.chkEst = chkEst.Checked;

            myGenderAgeWeightInputData.editTextYears = editTextYears.EditTextValue.Text;
            myGenderAgeWeightInputData.editTextMonths = editTextMonths.EditTextValue.Text;
            myGenderAgeWeightInputData.editTextDays = editTextDays.EditTextValue.Text;
            myGenderAgeWeightInputData.editTextPounds = editTextPounds.EditTextValue.Text;
            myGenderAgeWeightInputData.editTextOunces = editTextOunces.EditTextValue.Text;
            myGenderAgeWeightInputData.editTextKgs = editTextKgs.EditTextValue.Text;

			// Precondition: the host activity must be a HomeActivity, otherwise this cast throws
			// InvalidCastException.
			HomeActivity myActivity = (HomeActivity)Activity;
			myActivity.myGenderAgeWeightInputData = myGenderAgeWeightInputData;
        }

		/// <summary>
		/// Runs after Android has restored the widgets' own state, so applying the shared copy here
		/// overrides whatever the widgets restored.
		/// </summary>
		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			base.OnViewStateRestored(savedInstanceState);
				RestoreInputValues();
		}

		private void RestoreInputValues()
		{
			// With no saved copy, the controls keep their current values.
			if (myGenderAgeWeightInputData.HasBeenUpdated)
			{
				// dateDOB is parsed first. If Convert.ToDateTime throws, no control is touched,
				// and the empty catch leaves them all as they were.
				try
				{
					dateDOB = Convert.ToDateTime(myGenderAgeWeightInputData.DateDOB);

					chkMale.Checked = myGenderAgeWeightInputData.chkMale;
					chkFemale.Checked = myGenderAgeWeightInputData.chkFemale;
					chkDOB.Checked = myGenderAgeWeightInputData.chkDOB;
					chkYMD.Checked = myGenderAgeWeightInputData.chkYMD;
					chkKgs.Checked = myGenderAgeWeightInputData.chkKgs;
					chkLbs.Checked = myGenderAgeWeightInputData.chkLbs;
					chkEst.Checked = myGenderAgeWeightInputData.chkEst;

					editTextYears.EditTextValue.Text = myGenderAgeWeightInputData.editTextYears;
					editTextMonths.EditTextValue.Text = myGenderAgeWeightInputData.editTextMonths;
					editTextDays.EditTextValue.Text = myGenderAgeWeightInputData.editTextDays;
					editTextPounds.EditTextValue.Text = myGenderAgeWeightInputData.editTextPounds;
					editTextOunces.EditTextValue.Text = myGenderAgeWeightInputData.editTextOunces;
					editTextKgs.EditTextValue.Text = myGenderAgeWeightInputData.editTextKgs;
				}
				catch
				{
					//do nothing
				}
			}
		}

        /// <summary>
        /// Inflates the shared menu resource only when gbMenuIsActive, and removes its Settings
        /// item for this page.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
			if (gbMenuIsActive)
			{
			    inflater.Inflate (Resource.Menu.menu, menu);
				menu.RemoveItem(Resource.Id.mnuSettings);
				Console.WriteLine("OnCreateOptionsMenu .... Home ON");
			}
        }

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Each handled item returns true to consume the selection; other items go to the base
			// class.
			switch (item.ItemId)
			{
				case Resource.Id.mnuHelpInfo:
					showHelpInfo();
					return true;
				case Resource.Id.mnuDefaults:
					// Defaults resets every input, including the date of birth, which goes back to
					// today.
					setDefaultValues();
					return true;
				case Resource.Id.mnuSettings:
					showSetting();
					return true;
				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		/// <summary>
		/// Only a view with id __DOBEditText triggers a refresh. Returning false leaves the event
		/// unconsumed, so the keyboard's default handling of Done, Next or Previous still runs.
		/// </summary>
		public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
		{
			System.Console.WriteLine("OnEditorAction {0}", actionId);
			if (v.Id == Resource.Id.__DOBEditText)
			{
				switch (actionId)
				{
					case ImeAction.Done:
					case ImeAction.Next:
					case ImeAction.Previous:
						RefreshValues();
						return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Delegates to the host's popup menu, so it carries the same HomeActivity cast
		/// precondition as SaveInputValues.
		/// </summary>
		private void showSetting()
		{
			HomeActivity myActivity = (HomeActivity)Activity;
			myActivity.ShowPopupMenu();
		}

        /// <summary>
        /// Resets to male, years/months/days mode and kg mode, with all text fields empty. SetAge
        /// runs before the weight boxes are reset. If Est was ticked, its RefreshValues writes an
        /// estimate that the later clearing of editTextKgs then discards.
        /// </summary>
        private void setDefaultValues()
        {
            chkMale.Checked = true;
            chkFemale.Checked = false;
            chkYMD.Checked = true;
            chkDOB.Checked = false;

            editTextYears.EditTextValue.Text = string.Empty;
            editTextMonths.EditTextValue.Text = string.Empty;
            editTextDays.EditTextValue.Text = string.Empty;
            dateDOB = DateTime.Today;
            // From the Defaults menu path the button stays blank until a date is picked, because
            // only OnCreateView follows this with DisplayDates.
            btnDateOfBirth.Text = "";

            SetAge();

            chkKgs.Checked = true;
            chkLbs.Checked = false;
            chkEst.Checked = false;
            editTextPounds.EditTextValue.Text = string.Empty;
            editTextOunces.EditTextValue.Text = string.Empty;
            editTextKgs.EditTextValue.Text = string.Empty;

            SetWeight();
        }

		private void ShowDatePickerDOB()
		{
			// DatePickerDialog months are zero-based and DateTime months are one-based, hence the
			// -1. For example, 15-Mar-2020 opens the picker on month 2.
			DatePickerDialog dialog = new DatePickerDialog(Activity, Resource.Style.SpinnerDatePickerDialog, OnDateSetDOB, dateDOB.Year, dateDOB.Month - 1, dateDOB.Day);
			dialog.SetTitle("Select Date of Birth:");
			dialog.Show();
		}

		private void OnDateSetDOB(object sender, DatePickerDialog.DateSetEventArgs e)
		{
			// The +1 converts the picked month back to DateTime numbering; ChangeDate drops any
			// time of day.
			dateDOB = ChangeDate(dateDOB, e.Year, e.MonthOfYear + 1,  e.DayOfMonth);
			DisplayDates();
			RefreshValues();
		}

		/// <summary>
		/// Builds midnight on the given day and keeps the original DateTimeKind. An impossible day,
		/// such as 31 for a 30-day month, makes the DateTime constructor throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public DateTime ChangeDate(DateTime dateTime, int year, int month, int days)
		{
			return new DateTime(year, month, days, 0, 0, 0, 0, dateTime.Kind);
		}

		private void DisplayDates()
		{
			// Shows a date such as 05-Mar-2020; the saved form adds hours and minutes.
			btnDateOfBirth.Text = dateDOB.ToString("dd-MMM-yyyy");
		}

        /// <summary>
        /// DOB mode shows only the date button. Years/months/days mode shows the three fields.
        /// Either way the estimate is refreshed, because the age source has changed.
        /// </summary>
        private void SetAge()
        {
            if (chkDOB.Checked)
            {
                editTextYears.Visibility = ViewStates.Gone;
                editTextMonths.Visibility = ViewStates.Gone;
                editTextDays.Visibility = ViewStates.Gone;
                btnDateOfBirth.Visibility = ViewStates.Visible;
				ageInputTrim.Visibility = ViewStates.Visible;
            }
            else
            {
                editTextYears.Visibility = ViewStates.Visible;
                editTextMonths.Visibility = ViewStates.Visible;
                editTextDays.Visibility = ViewStates.Visible;
                btnDateOfBirth.Visibility = ViewStates.Gone;

				if (!ScreenCalculations.IsTablet(Resources.DisplayMetrics))
				{
					ageInputTrim.Visibility = ViewStates.Gone;
				}
            }
            RefreshValues();
        }

        private void SetWeight()
        {
            // Kgs and Est both show the kg field with pounds and ounces hidden. Est also disables
            // typing, because RefreshValues fills the field.
            if (chkKgs.Checked || chkEst.Checked) 
            {
                editTextKgs.Visibility = ViewStates.Visible;
                editTextKgs.EditTextValue.Enabled = true;

                editTextPounds.Visibility = ViewStates.Gone;
                editTextOunces.Visibility = ViewStates.Gone;

                if (chkEst.Checked)
                {
                    editTextKgs.EditTextValue.Enabled = false;
                }
            }

            // Lbs mode hides kilograms and shows pounds with ounces. This block is independent of
            // the one above, so it is applied after it.
            if (chkLbs.Checked)
            {
                editTextKgs.Visibility = ViewStates.Gone;
                editTextKgs.Enabled = true;
                editTextPounds.Visibility = ViewStates.Visible;
                editTextOunces.Visibility = ViewStates.Visible;
            }

            RefreshValues();
        }

        /// <summary>
        /// Acts only in Est mode, where it replaces the kg text with the helper's estimate. The
        /// estimate is built from the chosen algorithm setting, the age mode, gender, the age
        /// fields and dateDOB. In Kgs and Lbs modes the fields are left untouched.
        /// </summary>
        private void RefreshValues()
        {
			if (chkEst.Checked)
			{
				string sWeightInPounds = string.Empty;
				editTextKgs.EditTextValue.Text = HelperDrugsFormulaCalculator.GetEstimatedWeightText(GetEstimatedWeightValue(), chkYMD.Checked, chkFemale.Checked, editTextYears.EditTextValue.Text, editTextMonths.EditTextValue.Text, editTextDays.EditTextValue.Text, dateDOB);
			}
        }

        /// <summary>
        /// Prefers an instructions HTML file in the app's personal folder and falls back to a page
        /// bundled in the assets.
        /// </summary>
        private void showHelpInfo()
        {
			string sDocPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

			string sFileName = "picu_instructions.html";
			string sUrl = string.Empty;
                    if (File.Exists(string.Format("{0}/{1}", sDocPath, sFileName))) 
                    {
                        sUrl = string.Format("file:///{0}/{1}", sDocPath, sFileName);
                    }
                    else
                    {
                        sFileName = "HTML/noinstructions.html";
                        sUrl = string.Format("file:///android_asset/{0}", sFileName);
                    }

            // BrowserActivity receives the URL, its location kind, a title and the application
            // name as string extras.
            Intent myIntent = new Intent(Activity, typeof(JALVERA.Droid.Screens.BrowserActivity));
            myIntent.PutExtra("UrlFileName", sUrl);
            myIntent.PutExtra("UrlLocation", "Internal");
            myIntent.PutExtra("UrlTitle", "Instructions");
			myIntent.PutExtra("ApplicationName", "PICU Calculator Lite");
			StartActivity(myIntent);
        }

        /// <summary>
        /// Each failed check shows a dialog and returns without navigating. The -99 test comes
        /// before the generic negative test because -99 is also below zero. A future date of birth
        /// therefore gets the future-date message, not the "enter age" one.
        /// </summary>
        private void MoveToResultScreen()
        {
            // Refreshing first means that in Est mode the kg text holds a current estimate before
            // CalcWeightInKgs reads it.
            RefreshValues();

			string sGender = HelperDrugsFormulaCalculator.CalcGender(chkFemale.Checked);
            double dAge = HelperDrugsFormulaCalculator.CalcAgeInDays(chkYMD.Checked, editTextYears.EditTextValue.Text, editTextMonths.EditTextValue.Text, editTextDays.EditTextValue.Text, dateDOB);
			double dWeight = HelperDrugsFormulaCalculator.CalcWeightInKgs(chkKgs.Checked, chkEst.Checked, editTextKgs.EditTextValue.Text, editTextPounds.EditTextValue.Text, editTextOunces.EditTextValue.Text);

            if (dAge == -99)
            {
                ShowValidationMessage("Date of Birth can not be in the Future");
                return;
            }

            if (dAge < 0)
            {
                ShowValidationMessage("Please enter the age of the patient.");
                return;
            }

			// The age limit is compared in days because dAge is in days: MaxAgeYears multiplied by
			// DaysPerYear.
			if (dAge > (jalvera.droidapp.local.Constants.Application.MaxAgeYears * JALVERA.Common.Constants.DateConversion.DaysPerYear))
			{
				ShowValidationMessage(string.Format("Maximum age exceeded. Age can not be greater than {0} years.", jalvera.droidapp.local.Constants.Application.MaxAgeYears));
				return;
			}

            // A weight of zero or less is treated as missing. A value between 0 and 1, such as
            // 0.5, falls through to the minimum-weight message below.
            if (dWeight <= 0)
            {
                ShowValidationMessage("Please enter the weight of the patient or tick 'Est' and system will estimate weight based on gender/age.");
                return;
            }

			if (dWeight < 1)
			{
				ShowValidationMessage("Minimum weight not exceeded. Weight must be at least 1Kg.");
				return;
			}

			if (dWeight > JALVERA.Common.Constants.Weight.MaxValue)
			{
				ShowValidationMessage("Maximum weight exceeded. Weight can not be greater than 100Kgs.");
				return;
			}

			string xBestGuessEstimatedWeight = string.Empty;

			// Compares the entered weight with the estimate for this age and gender, using the
			// configured tolerance percentage.
			if (WeightManager.isOutsideTolerance(GetEstimatedWeightValue(), dAge, sGender, dWeight, jalvera.droidapp.local.Constants.Application.WeightTolerancePercentage))
			{
				// The dialog is asynchronous, so MoveToResultScreen returns before the user
				// answers. No simply closes the dialog; Yes runs LoadResults.
				AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
				// The weight is rounded to two places for display only, for example 12.3456
				// becomes 12.35. The unrounded value is passed on.
				alert.SetMessage(string.Format("The weight {0} Kgs is more than 50% above/below the estimated weight for this child's age.  Are you sure this is correct ?", Math.Round(dWeight, 2)));
				alert.SetTitle("Warning");
				alert.SetIconAttribute(Android.Resource.Attribute.AlertDialogIcon);
				alert.SetCancelable(true);

				alert.SetNegativeButton(JALVERA.Droid.Resource.String.dialog_no, (s, a) =>
				{
				});
				alert.SetPositiveButton(JALVERA.Droid.Resource.String.dialog_yes, (s, a) =>
				{
				   // continue process
					LoadResults(sGender, dAge, dWeight);
				});
				alert.Show();
			}
			else
			{
				LoadResults(sGender, dAge, dWeight);	
			}
        }

		/// <summary>
		/// The title summarises every input. The target is PinnedClassScreen, or ClassHeaderScreen
		/// when UseClassHeaders is set.
		/// </summary>
		private void LoadResults(string psGender, double pdAge, double pdWeight)
		{
			string file = string.Format("{0}{1}", "XML/", "classheaders.xml");

			string title = HelperDrugsFormulaCalculator.GetTitle(chkYMD.Checked, chkFemale.Checked, chkKgs.Checked, chkLbs.Checked, chkEst.Checked, editTextYears.EditTextValue.Text, editTextMonths.EditTextValue.Text, editTextDays.EditTextValue.Text, dateDOB, editTextKgs.EditTextValue.Text, editTextPounds.EditTextValue.Text, editTextOunces.EditTextValue.Text);
			Intent myIntent = new Intent(Activity, typeof(PinnedClassScreen));
			// With class headers, the list of classes in that file comes first; its rows open
			// PinnedClassScreen for one class with these same extras.
			if (jalvera.droidapp.local.Constants.Application.UseClassHeaders)
				myIntent = new Intent(Activity, typeof(ClassHeaderScreen));
			myIntent.PutExtra("Title", title);
			myIntent.PutExtra("DataLocation", "XML/");
			// Weight and age travel as strings from ToString, which formats with the current
			// culture, so the receiver has to parse them in a matching format.
			myIntent.PutExtra("WeightInKgs", pdWeight.ToString());
			myIntent.PutExtra("AgeinDay", pdAge.ToString());
			myIntent.PutExtra("Gender", psGender);
			myIntent.PutExtra("ClassHeaderName", "");
			myIntent.PutExtra("AppId", "YOUR_APP_ID");
			StartActivity(myIntent);
		}

        /// <summary>
        /// The OK handler has nothing to do because pressing the button already dismisses the
        /// dialog. SetCancelable also lets the back key close it.
        /// </summary>
        private void ShowValidationMessage(string psMessage)
        {
			Android.App.AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
            alert.SetCancelable(true);
			alert.SetTitle("Validation");
            alert.SetMessage(psMessage);
            alert.SetPositiveButton(Resource.String.dialog_ok, (s, a) =>
            {
                return;
            });
            alert.Show();
        }

        /// <summary>
        /// Reads the weight-estimation algorithm setting stored under the key
        /// "WeightEstimateAlorithm" through ManagerPreference. The same string feeds both the
        /// estimate text and the tolerance check.
        /// </summary>
        private string GetEstimatedWeightValue()
        {
            return ManagerPreference.GetString(Activity, "WeightEstimateAlorithm", "APLS", "PICU Calculator Lite");
        } 

        /// <summary>
        /// On phones the width is converted from dp to pixels as given. On tablets it is first
        /// multiplied by TabletToPhoneRatio: with a ratio of 1.5, a 50 dp width becomes 75 dp
        /// before conversion. Font sizes for the value and its trim label are picked per device
        /// class.
        /// </summary>
        private void SetEditTextIntegerParams(EditTextInteger pobjField, int piEditTextWidth)
        {
			if (!JALVERA.Droid.Helpers.ScreenCalculations.IsTablet(Resources.DisplayMetrics))
			{
                pobjField.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Sp, JALVERA.Droid.Constants.FontSizes.Phone.EditTextValueEditText);
                pobjField.EditTextValue.SetWidth(JALVERA.Droid.Helpers.ScreenCalculations.ConvertDpsToPixels(piEditTextWidth, Resources.DisplayMetrics.Density));
				pobjField.TrimSize = JALVERA.Droid.Constants.FontSizes.Phone.EditTextValueTrim;
			}
			else
			{
                pobjField.EditTextValue.SetTextSize(Android.Util.ComplexUnitType.Sp, JALVERA.Droid.Constants.FontSizes.Tablet.EditTextValueEditText);
                pobjField.EditTextValue.SetWidth(JALVERA.Droid.Helpers.ScreenCalculations.ConvertDpsToPixels(((float)piEditTextWidth) * jalvera.droidapp.local.Constants.Dimensions.TabletToPhoneRatio, Resources.DisplayMetrics.Density));
				pobjField.TrimSize = JALVERA.Droid.Constants.FontSizes.Tablet.EditTextValueTrim;
            }
        }

    }
}
