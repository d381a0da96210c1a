/*
 * Shows a screen where the user enters a baby's age in days and a weight in kilograms or in pounds
 * and ounces, and computes how much to feed per bottle. OnCreateView inflates and sizes the
 * controls, resets them, and then puts back any inputs kept in the settings object. The checkbox
 * handlers route through SetWeight, which shows only the fields for the chosen unit. The Calculate
 * button reads the field texts and writes a sentence to the result view. SaveInputValues and
 * RestoreInputValues carry the inputs through that shared settings object when the view is
 * destroyed and rebuilt.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using JALVERA.Common.BL.Managers;

namespace JALVERA.Droid.Screens
{
	[Activity(Label = "")]
	public class FeedingRequirement : Android.Support.V4.App.Fragment, TextView.IOnEditorActionListener
	{
		#region constants and fields
		/// <summary>
		/// Set to true once a restore has filled the fields from saved input.
		/// </summary>
		public bool InRestoreMode;

		/// <summary>
		/// Holds the checkbox states and raw field texts between view rebuilds. HasBeenUpdated
		/// tells RestoreInputValues whether there is anything to put back.
		/// </summary>
		private Common.Data.FeedingRequirementSettingInputData myFeedingRequirementSettingInputData;

		private TextView textViewDayTrim;
		private Controls.EditTextInteger editTextDays;
		private TextView textViewKgsTrim;
		private CheckBox chkKgs;
		
		private CheckBox chkLbsOzs;
		private TextView textViewLbsTrim;
		private Controls.EditTextInteger editTextPounds;
		private Controls.EditTextInteger editTextOunces;
		private Controls.EditTextInteger editTextKgs;
		private Button btnCalc;
		private TextView textViewResultScore;
		
		#endregion
		
		#region constructors and destructors
		public FeedingRequirement()
		{
			// A retained fragment instance survives configuration changes such as rotation, so
			// this field and the input data it holds are still present when OnCreateView runs
			// again.
			RetainInstance = true;

			myFeedingRequirementSettingInputData = new Common.Data.FeedingRequirementSettingInputData();
		}
		#endregion
		
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			HasOptionsMenu = true;
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			var v = inflater.Inflate(Resource.Layout.feedingrequirement, null);

			var robotoLight = Typeface.CreateFromAsset(Activity.Assets, "fonts/Roboto-Light.ttf");

			//btnChkKgs
			chkKgs = v.FindViewById<CheckBox>(Resource.Id.chkkgs);
			// A click toggles the box before this handler runs, and SetWeight(true) then re-checks
			// it. Clicking an already checked box therefore cannot leave both units unchecked.
			chkKgs.Click += (a, b) => 
			{
				SetWeight(true);
			};

			//btnChkLbsOzs
			chkLbsOzs = v.FindViewById<CheckBox>(Resource.Id.chklbsozs);
			chkLbsOzs.Click += (a, b) => 
			{
				SetWeight(false);
			};
			editTextDays = v.FindViewById<JALVERA.Droid.Controls.EditTextInteger>(Resource.Id.EditTextDays);
			// The days field accepts whole numbers from 1 to 31, in at most two characters. Done
			// on the keyboard reports back through OnEditorAction on this fragment.
			editTextDays.Trim = "(1-31)";
			editTextDays.EditTextValue.MinValue = 1;
			editTextDays.EditTextValue.MaxValue = 31;
			editTextDays.EditTextValue.DecimalPlaces = 0;
			editTextDays.EditTextValue.MaximumLength = 2;
			editTextDays.EditTextValue.SetOnEditorActionListener(this);
			editTextDays.EditTextValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
			SetEditTextIntegerParams(editTextDays, 25);
			editTextDays.RequestLayout();
			
			editTextPounds = v.FindViewById<JALVERA.Droid.Controls.EditTextInteger>(Resource.Id.EditTextPounds);
			editTextPounds.Trim = "Lbs";
			editTextPounds.EditTextValue.MinValue = 0;
			editTextPounds.EditTextValue.MaxValue = 999;
			editTextPounds.EditTextValue.DecimalPlaces = 0;
			editTextPounds.EditTextValue.MaximumLength = 3;
			editTextPounds.EditTextValue.SetOnEditorActionListener(this);
			editTextPounds.EditTextValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
			SetEditTextIntegerParams(editTextPounds, Constants.Dimensions.PoundsWidthNormal);

			editTextOunces = v.FindViewById<JALVERA.Droid.Controls.EditTextInteger>(Resource.Id.EditTextOunces);
			editTextOunces.Trim = "Ozs";
			editTextOunces.EditTextValue.MinValue = 0;
			editTextOunces.EditTextValue.MaxValue = 15;
			editTextOunces.EditTextValue.DecimalPlaces = 0;
			editTextOunces.EditTextValue.MaximumLength = 2;
			editTextOunces.EditTextValue.SetOnEditorActionListener(this);
			editTextOunces.EditTextValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
			SetEditTextIntegerParams(editTextOunces, Constants.Dimensions.OuncesWidthNormal);
			
			editTextKgs = v.FindViewById<JALVERA.Droid.Controls.EditTextInteger>(Resource.Id.EditTextKgs);
			editTextKgs.Trim = "Kgs";
			editTextKgs.EditTextValue.MinValue = 0;
			editTextKgs.EditTextValue.MaxValue = 999;
			// Kilograms are the only input that allows decimals. Seven characters fit a value such
			// as 999.999.
			editTextKgs.EditTextValue.DecimalPlaces = 3;
			editTextKgs.EditTextValue.MaximumLength = 7;
			editTextKgs.EditTextValue.SetOnEditorActionListener(this);
			editTextKgs.EditTextValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
			SetEditTextIntegerParams(editTextKgs, Constants.Dimensions.KgsWidthNormal);
			

			btnCalc = v.FindViewById<Button>(Resource.Id.btncalc);
			btnCalc.Click += (a, b) => 
			{
				Recalculate();
			};
			textViewDayTrim = v.FindViewById<TextView>(Resource.Id.daytrim);
			textViewKgsTrim = v.FindViewById<TextView>(Resource.Id.kgstrim);
			textViewLbsTrim = v.FindViewById<TextView>(Resource.Id.lbstrim);
			// textViewResultScore is assigned again two lines below from TextViewResultScore, and
			// that later value is the one the rest of the class uses.
			textViewResultScore = v.FindViewById<TextView>(Resource.Id.lbstrim);

			
			textViewResultScore = v.FindViewById<TextView>(Resource.Id.TextViewResultScore);
			textViewResultScore.Text = string.Empty;
			textViewResultScore.SetTypeface(robotoLight, TypefaceStyle.Normal);

			// This runs after SetEditTextIntegerParams, so the text sizes and LayoutParameters
			// widths set here replace the ones that method set.
			if (!JALVERA.Droid.Helpers.ScreenCalculations.IsTablet(Resources.DisplayMetrics))
			{
				textViewDayTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
				textViewKgsTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
				textViewResultScore.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
				textViewLbsTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
				
				editTextDays.EditTextValue.SetTextSize(ComplexUnitType.Sp, 14);
				editTextDays.TrimSize = Constants.FontSizes.Phone.LabelTrim;
				editTextDays.EditTextValue.LayoutParameters.Width = 80;
				
				editTextKgs.EditTextValue.SetTextSize(ComplexUnitType.Sp, 14);
				editTextKgs.TrimSize = Constants.FontSizes.Phone.LabelTrim;
				editTextKgs.EditTextValue.LayoutParameters.Width = 80;
				
				editTextPounds.EditTextValue.SetTextSize(ComplexUnitType.Sp, 14);
				editTextPounds.TrimSize = Constants.FontSizes.Phone.LabelTrim;
				editTextPounds.EditTextValue.LayoutParameters.Width = 60;
				
				editTextOunces.EditTextValue.SetTextSize(ComplexUnitType.Sp, 14);
				editTextOunces.TrimSize = Constants.FontSizes.Phone.LabelTrim;
				editTextOunces.EditTextValue.LayoutParameters.Width = 50;
			}
			else
			{
				textViewDayTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
				textViewKgsTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
				textViewLbsTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
				textViewResultScore.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
				
				editTextDays.EditTextValue.SetTextSize(ComplexUnitType.Sp, 20);
				editTextDays.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
				editTextDays.EditTextValue.LayoutParameters.Width = 75;
				
				editTextKgs.EditTextValue.SetTextSize(ComplexUnitType.Sp, 20);
				editTextKgs.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
				editTextKgs.EditTextValue.LayoutParameters.Width = 120;
				
				editTextPounds.EditTextValue.SetTextSize(ComplexUnitType.Sp, 20);
				editTextPounds.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
				editTextPounds.EditTextValue.LayoutParameters.Width = 90;
				
				editTextOunces.EditTextValue.SetTextSize(ComplexUnitType.Sp, 20);
				editTextOunces.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
				editTextOunces.EditTextValue.LayoutParameters.Width = 75;
			}
			// When the system re-creates the fragment, the saved input, if the bundle holds one,
			// replaces the object built in the constructor. This has to happen before
			// RestoreInputValues reads it.
			if (savedInstanceState != null)
				myFeedingRequirementSettingInputData = (Common.Data.FeedingRequirementSettingInputData)savedInstanceState.GetSerializable("FeedingRequirementSettingInputData") ?? myFeedingRequirementSettingInputData;
			// Order matters here. ClearValues first puts in the kilogram defaults, and
			// RestoreInputValues then overwrites them only when saved input exists.
			ClearValues();
			RestoreInputValues();
			RefreshValues();
			
			return v;
		}
		
		public override void OnSaveInstanceState(Bundle outState)
		{
			System.Console.WriteLine(">>>(WeightConvertor :- OnSaveInstanceState) >>>>>>>>>>>>>>>>>>>>>>> SAVE");
			base.OnSaveInstanceState(outState);
			// Runs after the base call and copies the current field contents into the retained
			// settings object.
			SaveInputValues();
		}
		
		private void SaveInputValues()
		{
			// Marking the data as updated is what lets RestoreInputValues act on it later.
			myFeedingRequirementSettingInputData.HasBeenUpdated = true;;
			myFeedingRequirementSettingInputData.ChkKgs = chkKgs.Checked;
			myFeedingRequirementSettingInputData.ChkLbsOzs = chkLbsOzs.Checked;
			myFeedingRequirementSettingInputData.KgsText = editTextKgs.EditTextValue.Text;
			myFeedingRequirementSettingInputData.PoundsText = editTextPounds.EditTextValue.Text;
			myFeedingRequirementSettingInputData.OuncesText = editTextOunces.EditTextValue.Text;
			myFeedingRequirementSettingInputData.DaysText = editTextDays.EditTextValue.Text;
		}
		
		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			System.Console.WriteLine(">>>(WeightConvertor :- OnViewStateRestored) >>>>>>>>>>>>>>>>>>>>>>> RESTORE");
			base.OnViewStateRestored(savedInstanceState);
			
			// Runs after the base class has restored the views' own state, so the values held in
			// the settings object take precedence over it.
			RestoreInputValues();
		}
		
		private void RestoreInputValues()
		{
			// When nothing has been saved, the fields keep whatever ClearValues set.
			if (myFeedingRequirementSettingInputData.HasBeenUpdated)
			{
				try
				{
					chkKgs.Checked = myFeedingRequirementSettingInputData.ChkKgs;
					chkLbsOzs.Checked = myFeedingRequirementSettingInputData.ChkLbsOzs;
					editTextKgs.EditTextValue.Text = myFeedingRequirementSettingInputData.KgsText;
					editTextPounds.EditTextValue.Text = myFeedingRequirementSettingInputData.PoundsText;
					editTextOunces.EditTextValue.Text = myFeedingRequirementSettingInputData.OuncesText;
					editTextDays.EditTextValue.Text = myFeedingRequirementSettingInputData.DaysText;
					InRestoreMode = true;
					
					// Re-applies field visibility for the restored unit and recomputes the result
					// from the restored texts. Any exception in this block skips the remaining
					// steps and leaves the fields as far as they were filled.
					SetWeight(chkKgs.Checked);
					Recalculate();
				}
				catch
				{
					;
				}
			}
		}
		

		#region BASE OVERRIDES ------------------------------------------------------------------------------------------

		/// <summary>
		/// When false, OnCreateOptionsMenu adds no items for this screen.
		/// </summary>
		public bool gbMenuIsActive = true;

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (!gbMenuIsActive) return;
            // Items in group 0 are removed before this screen's menu and the postnatal home item
            // are inflated.
            menu.RemoveGroup(0);
            inflater.Inflate(Resource.Menu.main_menu_feedingrequirement, menu);

            //restore wasted post natal home btn
            inflater.Inflate(Resource.Menu.main_menu_postnatal_home, menu);

            System.Console.WriteLine("OnCreateOptionsMenu .... FeedingRequirement - ON");
        }

		public override void OnPrepareOptionsMenu(IMenu menu)
		{
			base.OnPrepareOptionsMenu (menu);

			// The postnatal help item, if present in the menu, is hidden on this screen.
			IMenuItem postnatal_help = menu.FindItem(Resource.Id.menuhelppostnal);
			if (postnatal_help != null)
				postnatal_help.SetVisible (false);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
        {

			// Reset goes back to defaults: kilograms checked, every field empty, result cleared.
			if (item.ItemId == Resource.Id.menuresetfeedingrequirement)
            {
				ClearValues();
				return true;
            }
			if (item.ItemId == Resource.Id.menuhelpfeedingrequirement)
            {
				ShowHelp();
				return true;
            }

            return base.OnOptionsItemSelected(item);

        }

        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            System.Console.WriteLine("OnEditorAction {0}", actionId);
			// Only editors whose id is edittextvalue are handled. Returning false in every case
			// leaves the action unconsumed, so the system's own handling of Done still runs.
			if (v.Id == Resource.Id.edittextvalue)
				switch (actionId) {
				case Android.Views.InputMethods.ImeAction.Done:
				case Android.Views.InputMethods.ImeAction.Next:
				case Android.Views.InputMethods.ImeAction.Previous:
					RefreshValues();
					return false;
				default:
					return false;
				}
			else
				return false;
        }


		#endregion

		#region EVENT HANDLING METHODS ----------------------------------------------------------------------------------

		private void ClearValues()
		{
		    SetDefaultValues();
		}
		
		private void ShowHelp()
		{
			JALVERA.Common.BL.Calculator myCalculator;

			// Help text comes from the calculator record with id 4. If that record is not found,
			// no dialog is shown.
			myCalculator = CalculatorManager.GetCalculatorById(4);
			if (myCalculator != null)
			{
				AlertDialog.Builder builder = new AlertDialog.Builder (Activity);
				builder.SetTitle (myCalculator.Name);
				builder.SetMessage (myCalculator.Description);
				builder.Show ();
			}
		}
		#endregion
		
		#region METHODS --------------------------------------------------------------

		private void SetDefaultValues()
		{
			chkKgs.Checked = true;
			chkLbsOzs.Checked = false;
			editTextDays.EditTextValue.Text = string.Empty;
			editTextPounds.EditTextValue.Text = string.Empty;
			editTextOunces.EditTextValue.Text = string.Empty;
			editTextKgs.EditTextValue.Text = string.Empty;
			textViewResultScore.Text = string.Empty;
			
			SetWeight(true);
		}
		
		
		/// <summary>
		/// Keeps exactly one unit checked and shows only that unit's fields. Hidden fields keep
		/// their text, so switching back brings earlier entries back. CalculateResults reads only
		/// the fields for the checked unit.
		/// </summary>
		private void SetWeight(bool pbSetChkKgs)
		{
			if (pbSetChkKgs)
			{
				chkKgs.Checked = true;
				chkLbsOzs.Checked = false;
				editTextKgs.Visibility = Android.Views.ViewStates.Visible;
				editTextPounds.Visibility = Android.Views.ViewStates.Gone;
				editTextOunces.Visibility = Android.Views.ViewStates.Gone;
				editTextKgs.EditTextValue.Enabled = true;
				editTextKgs.Enabled = true;
			}
			else
			{
				chkKgs.Checked = false;
				chkLbsOzs.Checked = true;
				editTextKgs.Visibility = Android.Views.ViewStates.Gone;
				editTextPounds.Visibility = Android.Views.ViewStates.Visible;
				editTextOunces.Visibility = Android.Views.ViewStates.Visible;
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
		
		private void SetEditTextIntegerParams(JALVERA.Droid.Controls.EditTextInteger pobjField, int piEditTextWidth)
		{
			// Widths are given in dp and converted to pixels with the screen density. On tablets
			// the width is first scaled by TabletToPhoneRatio.
			if (!JALVERA.Droid.Helpers.ScreenCalculations.IsTablet(Resources.DisplayMetrics))
			{
				//For small Screen
				pobjField.EditTextValue.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.EditTextValueEditText);
				pobjField.EditTextValue.SetWidth(JALVERA.Droid.Helpers.ScreenCalculations.ConvertDpsToPixels((piEditTextWidth), Resources.DisplayMetrics.Density));
				pobjField.TrimSize = Constants.FontSizes.Phone.EditTextValueTrim;
			}
			else
			{ 
				//For Tablets and large Screen (10.1")
				pobjField.EditTextValue.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.EditTextValueEditText);
				pobjField.EditTextValue.SetWidth(JALVERA.Droid.Helpers.ScreenCalculations.ConvertDpsToPixels((piEditTextWidth * Constants.Dimensions.TabletToPhoneRatio), Resources.DisplayMetrics.Density));
				pobjField.TrimSize = Constants.FontSizes.Tablet.EditTextValueTrim;
			}
		}
		
		private void Recalculate()
		{
			CalculateResults(editTextDays.EditTextValue.Text, editTextPounds.EditTextValue.Text, editTextOunces.EditTextValue.Text, editTextKgs.EditTextValue.Text);
		}
		
		/// <summary>
		/// The daily intake per kilogram depends on the day: days 1 to 4 give 40 + 20 × day (day 3
		/// gives 100), day 5 gives 135, and days 6 to 31 give 150. For 3 days and 3.5 kg, the daily
		/// volume is 100 × 3.5 = 350 ml. Dividing by 8 feeds (every 3 hours) gives 43.75, shown as
		/// 44 ml. Dividing by 6 feeds (every 4 hours) gives about 58.33, shown as 58 ml.
		/// </summary>
		private void CalculateResults(string psDay, string psPounds, string psOunces, string psKiloGrams)
		{
			int iDay = 0;
			int iRecommendedDailyIntake = 0;
			double dWeightKg = 0;
			double dWeightPounds = 0;
			double dWeightOunces = 0;
			
			// The result is cleared first, so any input that fails the checks below leaves it
			// empty.
			textViewResultScore.Text =  string.Empty;
			
			System.Console.WriteLine("CalculateResults: " + psPounds + "," + psOunces + "," + psDay + "," + psKiloGrams);
			
			// Text that is no number, such as a lone ".", gives no result.
			if (int.TryParse(psDay, out iDay))
			{
				
				// Zero or a negative day gives no result.
				if (iDay > 0)
				{
					if ((iDay >= 1) && (iDay <= 4))
						iRecommendedDailyIntake = 40 + (iDay * 20);
					
					if (iDay == 5)
						iRecommendedDailyIntake = 135;
					
					// A day above 31 matches no band, so the intake stays 0.
					if ((iDay >= 6) && (iDay <= 31))
						iRecommendedDailyIntake = 150;
					
					
					// In kilogram mode, text that does not parse leaves the weight at 0, which
					// suppresses the result.
					if (chkKgs.Checked && psKiloGrams != "")
						double.TryParse(psKiloGrams, out dWeightKg);
					
					if (chkLbsOzs.Checked)
					{
						// Either pounds or ounces may be left empty and is treated as 0. For
						// example, 0 lbs and 12 ozs still gives a weight.
						if (psPounds != "" 
						    || psOunces != "")
						{
							if (psPounds != "")
								double.TryParse(psPounds, out dWeightPounds);
							
							if (psOunces != "")
								double.TryParse(psOunces, out dWeightOunces);
							
							dWeightKg = JALVERA.Common.Helper.ConvertPoundsOncesToKiloGrams(dWeightPounds, dWeightOunces);
						}
					}
					// A zero weight, whether from empty input or a failed parse, produces no text.
					if (dWeightKg != 0)
					{
						//Intake is MilliLitres
						textViewResultScore.Text = string.Format("Feed {0:#}ml/{1:0.#}fl.ozs every 3 hours or {2:#}ml/{3:0.#}fl.ozs every 4 hours.", ((iRecommendedDailyIntake * dWeightKg) / 8), (JALVERA.Common.Helper.ConvertMilliLitresToFluidOunces((iRecommendedDailyIntake * dWeightKg) / 8)), ((iRecommendedDailyIntake * dWeightKg) / 6), (JALVERA.Common.Helper.ConvertMilliLitresToFluidOunces((iRecommendedDailyIntake * dWeightKg) / 6)));
					}
				}
			}
            // Asks for a new layout pass, since the result text may have changed length.
            textViewResultScore.RequestLayout();
		}
		#endregion
	}
}
