/*
 * Collects an age in hours, a bilirubin reading and a gestation week, and shows a recommended
 * action and a graph once all three pass validation. Age and gestation come from dialog fragments
 * whose static UpdateFinished events reach HandleUpdateFinished, which writes the button text and
 * calls DrawGraph. The bilirubin field redraws on the keyboard's Done action. DrawGraph reads
 * every value back from the widget texts, checks it against the field's current limits, calls
 * CalculateResultsNICE and renders a bitmap. The unit choice ("UK" or otherwise) is kept in a
 * preference and sets the field's limits, and the entered texts pass through a shared settings
 * object across view re-creation.
 */
using JALVERA.Droid.Screens;
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using jalvera.droidapp.local;

namespace jalvera.droidapp.common.activities
{
	[Activity(Label = "@string/ApplicationLabel")]
	public class HomeScreen : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// Gates both the options menu and the handling of dialog results in HandleUpdateFinished.
		/// It starts true, so the screen reacts unless code outside this class sets it to false.
		/// </summary>
		public bool gbMenuIsActive = true;

		/// <summary>
		/// Holds the entered texts between view re-creations. SaveInputValues writes it and hands
		/// it to HomeActivity, and RestoreInputValues reads it back only when HasBeenUpdated is
		/// set.
		/// </summary>
		private jalvera.droidapp.common.data.PhototherapySettingInputData myPhototherapySettingInputData;

		/// <summary>
		/// Set to true by RestoreInputValues once the saved texts have been written back to the
		/// widgets.
		/// </summary>
		public bool InRestoreMode = false;
		/// <summary>
		/// Result of the last DrawGraph that passed validation. Both the inline bitmap and the
		/// enlarged graph dialog are drawn from it, and it keeps its previous value when validation
		/// fails.
		/// </summary>
		private JALVERA.Common.Phototherapy.BL.CalculationResult myCalculationResult;

		private TextView tvAgeTrim;
		private ImageView imgBilirubinRange;
		private TextView tvBilirubinTrim;
		private JALVERA.Droid.Controls.EditTextInteger EditTextNumBilirubin;
		private Button btnUnits;
		private TextView tvGestationTrim;
		private TextView tvActionTrim;
		private TextView tvActionResult;
		private ImageButton imgBtnGraph;
		/// <summary>
		/// "UK" selects µmol/L limits and any other value selects mg/dL. It is empty until OnStart
		/// reads the stored preference, so an empty value also gets the mg/dL limits.
		/// </summary>
		private string msBilirubinUnits = "";

		/// <summary>
		/// Last gestation dialog shown, replaced each time the gestation button is tapped.
		/// </summary>
		private JALVERA.Droid.Controls.SelectionListDialogFragment newFragmentGestation;
		private Button btnAgePicker;
		private Button btnCalcAge;
		private Button btnSelectGestation;

		// Used by the framework to re-create the fragment after the process was killed.
		public HomeScreen() : this(new jalvera.droidapp.common.data.PhototherapySettingInputData())
		{
		}

		/// <summary>
		/// RetainInstance keeps this fragment object across configuration changes, so the settings
		/// data, the last result and the unit string survive rotation while the views are rebuilt.
		/// </summary>
		public HomeScreen(jalvera.droidapp.common.data.PhototherapySettingInputData phototherapySettingInputData)
		{
			this.RetainInstance = true;

			this.myPhototherapySettingInputData = phototherapySettingInputData;
		}
			
		/// <summary>
		/// HasOptionsMenu makes the host call OnCreateOptionsMenu for this fragment. The bundle
		/// only supplies the initial age and gestation text, which OnViewStateRestored may
		/// overwrite later.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			this.HasOptionsMenu = true;
			base.OnCreateView (inflater, container, savedInstanceState);

			string sHours = "";

			string sGestation = "";
			// Age and gestation come from the bundle keys; the bilirubin text read here is never
			// used, and RestoreInputValues fills the fields from the settings data, which the
			// bundle replaces only when it holds one.
			if (savedInstanceState != null) {
				sHours = savedInstanceState.GetString ("HomeHours");
				var sBilirubin = savedInstanceState.GetString ("HomeBilirubin");
				sGestation = savedInstanceState.GetString ("HomeGestation");

				// Restore the data on the settings page
				this.myPhototherapySettingInputData = (jalvera.droidapp.common.data.PhototherapySettingInputData)savedInstanceState.GetSerializable ("PhototherapySettingInputData") ?? this.myPhototherapySettingInputData;
			}

			// With a null parent the inflater does not apply the root element's layout attributes
			// here; the container adds the view afterwards.
			var view = inflater.Inflate (JALVERA.Droid.Resource.Layout.DT_Home_Thin, null);
			// Without a bundle both strings are empty, so the age button shows GetAgeText("") and
			// the gestation button starts blank.
			this.InflateView (sHours, sGestation, view);

			return view;
		} // End --- OnCreate


		/// <summary>
		/// Looks up every widget, attaches the dialog, unit-swap and graph handlers, and sets fonts
		/// and text sizes. Each inflation creates new widget objects, so the += wiring here never
		/// stacks handlers on one widget.
		/// </summary>
		private void InflateView (string msHours, string msGestation, View view)
		{
			var myTypeFace = Typeface.CreateFromAsset(this.Activity.Assets, "fonts/Roboto-Light.ttf");

			tvAgeTrim = view.FindViewById<TextView> (JALVERA.Droid.Resource.Id.DT_Label_AgeLabel);

			this.btnAgePicker = view.FindViewById<Button>(JALVERA.Droid.Resource.Id.DT_Button_SelectAge);
			// Focus starts on the age button, so the bilirubin field begins unfocused and
			// ShowBilirubinUnits shows the reference image instead of a unit range image.
			this.btnAgePicker.RequestFocus ();
			this.btnAgePicker.Text = JALVERA.Common.Phototherapy.Calculations.GetAgeText(msHours);
			this.btnAgePicker.Click += (object sender, EventArgs e) =>
			{
				this.ShowDialogNumberPicker();
			};
			this.btnAgePicker.Focusable = true;
			this.btnAgePicker.FocusableInTouchMode = true;

			this.btnCalcAge = view.FindViewById<Button>(JALVERA.Droid.Resource.Id.DT_Button_CalcAge);
			this.btnCalcAge.Click += (object sender, EventArgs e) =>
			{
				this.ShowDialogCalculateAge();
			};
			this.btnCalcAge.Focusable = true;
			this.btnCalcAge.FocusableInTouchMode = true;

			this.imgBilirubinRange = view.FindViewById<ImageView>(JALVERA.Droid.Resource.Id.DT_Image_BilirubinRange);

			this.tvBilirubinTrim = view.FindViewById<TextView> (JALVERA.Droid.Resource.Id.DT_Label_BilirubinLabel);

			this.EditTextNumBilirubin = view.FindViewById<JALVERA.Droid.Controls.EditTextInteger>(JALVERA.Droid.Resource.Id.DT_Edit_Bilirubin);
			this.EditTextNumBilirubin.EditTextValue.EditorAction += this.HandleEditorAction;
			// Requesting Done makes the keyboard report ImeAction.Done, and HandleEditorAction
			// turns that into a redraw.
			this.EditTextNumBilirubin.EditTextValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
			// These mg/dL settings are only a starting point. ShowBilirubinUnits, called from
			// OnStart and from the restore, replaces them with the limits of the stored unit.
			this.EditTextNumBilirubin.Trim = "mg/dL";
			// The width is in pixels, and it is set again below for the device class.
			this.EditTextNumBilirubin.EditTextValue.LayoutParameters.Width = 70;
			this.EditTextNumBilirubin.EditTextValue.MinValue = 0;
			this.EditTextNumBilirubin.EditTextValue.DecimalPlaces = 2;
			this.EditTextNumBilirubin.EditTextValue.MaximumLength = 5;
			// Focus changes swap the picture in ShowBilirubinUnits: entering the field shows the
			// unit's range image, and leaving it shows the reference image.
			this.EditTextNumBilirubin.EditTextValue.FocusChange += this.FocusChangedAction;

			this.tvGestationTrim = view.FindViewById<TextView> (JALVERA.Droid.Resource.Id.DT_Label_GestationLabel);

			this.btnSelectGestation = view.FindViewById<Button> (JALVERA.Droid.Resource.Id.DT_Button_SelectGestation);
			this.btnSelectGestation.Click += (object sender, EventArgs e) => {
				this.ShowDialogGestationWeek ();
			};
			this.btnSelectGestation.Text = msGestation;

			this.btnSelectGestation.Focusable = true;
			this.btnSelectGestation.FocusableInTouchMode = true;

			this.btnUnits = view.FindViewById<Button>(JALVERA.Droid.Resource.Id.DT_Button_Units);
			this.btnUnits.Click += (object sender, EventArgs e) =>
			{
				this.SwapBilirubinUnits();
			};

			this.tvActionTrim = view.FindViewById<TextView> (JALVERA.Droid.Resource.Id.DT_Label_ActionLabel);
			this.tvActionResult = view.FindViewById<TextView> (JALVERA.Droid.Resource.Id.DT_Label_ActionResult);
			// The result text stays empty until a DrawGraph call passes validation.
			this.tvActionResult.Text = string.Empty;

			this.imgBtnGraph = view.FindViewById<ImageButton>(JALVERA.Droid.Resource.Id.DT_ImageButton_Graph);
			{
				// The graph stays hidden until CreateImage sets a bitmap. Tapping it opens the
				// enlarged dialog built from myCalculationResult.
				this.imgBtnGraph.Visibility = ViewStates.Invisible;
				this.imgBtnGraph.Click += (object sender, EventArgs e) =>
				{
					this.ShowDialogDisplayGraph();
				};
			}

			float iDensity;
			iDensity = JALVERA.Droid.Helpers.ScreenCalculations.GetScreenRatio(this.Resources.DisplayMetrics);

			this.tvAgeTrim.SetTypeface(myTypeFace, TypefaceStyle.Normal);
			this.btnAgePicker.SetTypeface(myTypeFace, TypefaceStyle.Normal);
			this.EditTextNumBilirubin.EditTextValue.SetTypeface(myTypeFace, TypefaceStyle.Normal);
			this.tvBilirubinTrim.SetTypeface(myTypeFace, TypefaceStyle.Normal);
			this.tvGestationTrim.SetTypeface(myTypeFace, TypefaceStyle.Normal);
			this.btnSelectGestation.SetTypeface(myTypeFace, TypefaceStyle.Normal);
			this.tvActionTrim.SetTypeface(myTypeFace, TypefaceStyle.Normal);
			this.tvActionResult.SetTypeface(myTypeFace, TypefaceStyle.Bold);

			// Phones and tablets differ only in the font-size constants and in the bilirubin field
			// width, 70 against 105 pixels.
			if (!JALVERA.Droid.Helpers.ScreenCalculations.IsTablet (this.Resources.DisplayMetrics)) {

				this.tvAgeTrim.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
				this.btnAgePicker.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
				this.EditTextNumBilirubin.EditTextValue.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
				this.EditTextNumBilirubin.TrimSize = Constants.FontSizes.Phone.LabelTrim;
				EditTextNumBilirubin.EditTextValue.LayoutParameters.Width = 70;
				this.tvBilirubinTrim.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
				this.tvGestationTrim.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
				this.btnSelectGestation.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
				this.tvActionTrim.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
				this.tvActionResult.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
			} else {
				this.tvAgeTrim.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
				this.btnAgePicker.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
				this.EditTextNumBilirubin.EditTextValue.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
				EditTextNumBilirubin.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
				EditTextNumBilirubin.EditTextValue.LayoutParameters.Width = 105;
				this.tvBilirubinTrim.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
				this.tvGestationTrim.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
				this.btnSelectGestation.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
				this.tvActionTrim.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
				this.tvActionResult.SetTextSize (Android.Util.ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
			}
		} // End --- InflateView


		/// <summary>
		/// The entered texts are kept through the settings object handed to HomeActivity and
		/// through the retained fragment, not through keys added to outState here.
		/// </summary>
		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			System.Console.WriteLine(">>>(WeightAgeSettingInputPage :- OnSaveInstanceState) >>>>>>>>>>>>>>>>>>>>>>> SAVE");
			this.SaveInputValues();
		} // End --- OnSaveInstanceState

		/// <summary>
		/// The host must be a HomeActivity or the cast throws. HasBeenUpdated is what lets
		/// RestoreInputValues act later.
		/// </summary>
		private void SaveInputValues()
		{
			// Immediately save the current EditText values into the Settings Container
			this.myPhototherapySettingInputData.HasBeenUpdated = true;

			// Display texts are stored, not parsed numbers. DrawGraph converts the age text back
			// into hours when it runs.
			this.myPhototherapySettingInputData.AgePicker = this.btnAgePicker.Text;
			this.myPhototherapySettingInputData.BilirubinText = this.EditTextNumBilirubin.EditTextValue.Text;
			this.myPhototherapySettingInputData.GestationText = this.btnSelectGestation.Text;

			var activity = (HomeActivity)this.Activity;
			activity.myPhototherapySettingInputData = this.myPhototherapySettingInputData;
		} // End --- SaveInputValues


		/// <summary>
		/// This runs after OnCreateView on every view creation, including when there is no bundle,
		/// so values restored here override the strings InflateView took from the bundle.
		/// </summary>
		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			base.OnViewStateRestored(savedInstanceState);

			this.RestoreInputValues();
		} // End --- OnViewStateRestored

		private void RestoreInputValues()
		{
			// HasBeenUpdated is set only by SaveInputValues, so the first display of the screen
			// restores nothing.
			if(this.myPhototherapySettingInputData.HasBeenUpdated)
			{
				try
				{
					// Restore the values on the screen
					this.btnAgePicker.Text = this.myPhototherapySettingInputData.AgePicker;
					this.EditTextNumBilirubin.EditTextValue.Text = this.myPhototherapySettingInputData.BilirubinText;
					this.btnSelectGestation.Text = this.myPhototherapySettingInputData.GestationText;
					// msBilirubinUnits may still be empty or hold the previous value here; OnStart
					// reads the preference and applies the limits again.
					this.ShowBilirubinUnits (false);

					this.InRestoreMode = true;
				}
				catch{}
			}
		} // End --- RestoreInputValues


		public override void OnStart()
		{
			base.OnStart();
			// The order matters: the unit must be loaded before ShowBilirubinUnits picks the
			// limits and the image from it.
			this.GetBilirubinUnits();
			this.ShowBilirubinUnits (false);
		}
		public override void OnResume()
		{
			base.OnResume();

			// Redrawing on every resume brings back the result and graph whenever the restored or
			// existing values are complete.
			this.DrawGraph ();
		}

		// The dialogs' events are static: the screen leaves them when it is destroyed.
		public override void OnDestroy()
		{
			base.OnDestroy();
			// Removing a handler that was never added leaves the event unchanged, so all three can
			// be removed whichever dialogs were opened.
			JALVERA.Droid.Controls.NumberPickerDialogFragment.UpdateFinished -= HandleUpdateFinished;
			JALVERA.Droid.Controls.SelectionListDialogFragment.UpdateFinished -= HandleUpdateFinished;
			JALVERA.Droid.Controls.CalculateAgeDialogFragment.UpdateFinished -= HandleUpdateFinished;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			// Only show the menu if the screen is visible - relevant only if this tab is embedded
			if (gbMenuIsActive)
			{
				inflater.Inflate(Resource.Menu.MenuHome, menu);

				// The settings entry is taken out of this screen's menu after inflation.
				menu.RemoveItem(JALVERA.Droid.Resource.Id.DT_MENU_SettingsGoScreen);

				System.Console.WriteLine("OnCreateOptionsMenu .... Home ON");
			}
		} // End --- OnCreateOptionsMenu

		/// <summary>
		/// Returns true for the three handled items and leaves every other item to the base class.
		/// </summary>
		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId) {
			case Resource.Id.DT_MENU_HelpInfo:
				this.showHelpInfo ();
				break;
			case Resource.Id.DT_MENU_ClearValues:
				this.clearValues ();
				break;
			case Resource.Id.DT_MENU_SettingsGoScreen:
				this.showSetting ();
				break;
			default:
				return base.OnOptionsItemSelected (item);
			}
			return true;
		} // End --- OnOptionsItemSelected

		private void showSetting()
		{
			// The same HomeActivity cast as in SaveInputValues applies here.
			var activity = (HomeActivity)this.Activity;
			activity.ShowPopupMenu ();
		}


		private void FocusChangedAction(object sender, Android.Views.View.FocusChangeEventArgs e)
		{
			// Losing focus passes true, which forces the reference image even if the composite
			// control still reports focus. Gaining focus passes false and leaves the choice to
			// HasFocus.
			ShowBilirubinUnits (!e.HasFocus);
		}

		void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			// Other IME actions stay unhandled, so the keyboard keeps its default behaviour for
			// them.
			e.Handled = false;
			if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
			{
				this.DrawGraph ();

				e.Handled = true;
				this.HideKeyboard ();
			}
		}

		private void HideKeyboard()
		{
			// Hide keyboard
			this.Activity.Window.SetSoftInputMode(Android.Views.SoftInput.StateHidden);
			Android.Views.InputMethods.InputMethodManager inputManager = (Android.Views.InputMethods.InputMethodManager)this.Activity.GetSystemService(Android.Content.Context.InputMethodService);
			if (inputManager != null)
			{
				inputManager.HideSoftInputFromWindow(this.Activity.CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
			}

			// Moving focus to the gestation button takes it off the bilirubin field, which fires
			// FocusChangedAction and brings back the reference image.
			this.btnSelectGestation.RequestFocus ();
		}

		private void clearValues ()
		{
			this.btnAgePicker.Text = "";
			this.EditTextNumBilirubin.EditTextValue.Text = "";
			this.btnSelectGestation.Text = "";

			// With all three inputs empty, DrawGraph hides the graph, blanks the result and stops
			// at validation.
			this.DrawGraph();
		}

		/// <summary>
		/// Opens the instructions file saved in the personal folder when it exists, or a bundled
		/// asset page otherwise. It starts BrowserActivity with that URL, a title, and the text of
		/// pdflinks.xml read from assets.
		/// </summary>
		private void showHelpInfo ()
		{
			var browserUrlFileName = string.Format("{0}{1}", Constants.DataLocation.XML, "pdflinks.xml");
			var streamData = JALVERA.Droid.Helpers.HelperAssets.GetAssetsStream (this.Activity, browserUrlFileName);
			var pdfLinks = JALVERA.Droid.Helpers.HelperAssets.StreamToString (streamData);

			var root = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
			var fileName = Constants.DataLocation.InstructionsLocation; 
			var resultURL = string.Empty;

			if (System.IO.File.Exists (string.Format ("{0}/{1}", root, fileName))) {
				resultURL = string.Format ("file:///{0}/{1}", root, fileName);
			} else {
				fileName = Constants.DataLocation.NoInstructionsLocation; 
				resultURL = string.Format ("file:///android_asset/{0}", fileName);
			}

			var intent = new Android.Content.Intent(this.Activity, typeof(JALVERA.Droid.Screens.BrowserActivity));
			intent.PutExtra ("UrlFileName", resultURL);
			intent.PutExtra ("UrlLocation", "Internal");
			intent.PutExtra ("UrlTitle", "Instructions");
			intent.PutExtra ("PDFLinks", pdfLinks);

			this.StartActivity (intent);
		}

		/// <summary>
		/// SwapUnits stores and applies the new unit, CheckBilirubinValid clears a value above the
		/// new maximum, and DrawGraph redraws. For example, 250 entered as µmol/L and switched to
		/// mg/dL exceeds the maximum of 30 and is cleared.
		/// </summary>
		private void SwapBilirubinUnits()
		{
			this.SwapUnits();
			this.ShowBilirubinUnits (false);
			this.CheckBilirubinValid ();
			this.DrawGraph ();

			System.Console.WriteLine ("SwapBilirubinUnits .... psBilirubinValue : " + this.msBilirubinUnits);
		}

		private void GetBilirubinUnits ()
		{
			string sBilirubinUnits_Default = this.Resources.GetString(Resource.String.DT_Conversion_UnitDefault);
			// Reads the stored unit through ManagerPreference, passing "UK" and the
			// DT_Conversion_UnitDefault resource; which one applies when nothing is stored is
			// decided inside ManagerPreference.
			this.msBilirubinUnits = JALVERA.Droid.AL.ManagerPreference.GetString (this.Activity, Constants.Preferences.BilirubinUnits, "UK", sBilirubinUnits_Default);
			System.Console.WriteLine ("GetBilirubinUnits .... psBilirubinValue : " + this.msBilirubinUnits);
		}

		/// <summary>
		/// Sets the label, the limits and the input length for the current unit. For example, "UK"
		/// allows whole numbers from 0 to 500 in at most 3 characters, while mg/dL allows 0 to 30
		/// with 2 decimals in 5 characters.
		/// </summary>
		private void ShowBilirubinUnits (bool mbOverrideHasFocus)
		{
			System.Console.WriteLine ("ShowBilirubinUnits .... psBilirubinValue : " + this.msBilirubinUnits);

			if (this.msBilirubinUnits == "UK") {
				this.imgBilirubinRange.SetImageResource(JALVERA.Droid.Resource.Drawable.bilirubin_umol);
				this.EditTextNumBilirubin.Trim = "µmol/L";
				this.EditTextNumBilirubin.EditTextValue.MinValue = 0;
				this.EditTextNumBilirubin.EditTextValue.DecimalPlaces = 0;
				this.EditTextNumBilirubin.EditTextValue.MaxValue = 500;
				this.EditTextNumBilirubin.EditTextValue.MaximumLength = 3;
			} else {
				this.imgBilirubinRange.SetImageResource(JALVERA.Droid.Resource.Drawable.bilirubin_mg_dl);
				this.EditTextNumBilirubin.Trim = "mg/dL";
				this.EditTextNumBilirubin.EditTextValue.MinValue = 0;
				this.EditTextNumBilirubin.EditTextValue.DecimalPlaces = 2;
				this.EditTextNumBilirubin.EditTextValue.MaxValue = 30;
				this.EditTextNumBilirubin.EditTextValue.MaximumLength = 5;
			}

			// The unit range image set above stays only while the field has focus and no override
			// is passed; otherwise the reference image replaces it.
			if (!this.EditTextNumBilirubin.HasFocus || mbOverrideHasFocus) {
				this.imgBilirubinRange.SetImageResource(JALVERA.Droid.Resource.Drawable.weightreference);
			}
		}

		/// <summary>
		/// The preference is read again before toggling, so the switch starts from the stored
		/// value. The new value is written back before the limits are applied.
		/// </summary>
		private void SwapUnits()
		{
			this.GetBilirubinUnits ();
			if (this.msBilirubinUnits == "UK") {
				this.msBilirubinUnits = "USA"; 
			} else {
				this.msBilirubinUnits = "UK";
			}

			string sBilirubinUnits_Default = this.Resources.GetString(Resource.String.DT_Conversion_UnitDefault);
			JALVERA.Droid.AL.ManagerPreference.SetString (this.Activity, Constants.Preferences.BilirubinUnits, this.msBilirubinUnits, sBilirubinUnits_Default);

			this.ShowBilirubinUnits (false);
		}

		private void CheckBilirubinValid ()
		{
			double b;
			// Text that cannot be parsed as a number, such as a lone ".", is left alone.
			if (double.TryParse (this.EditTextNumBilirubin.EditTextValue.Text, out b)) {
				// Only the upper bound is checked, against the MaxValue that ShowBilirubinUnits
				// just set for the new unit.
				if (b > System.Convert.ToDouble (this.EditTextNumBilirubin.EditTextValue.MaxValue)) { 
					this.EditTextNumBilirubin.EditTextValue.Text = "";
				}
			}
		}

		/// <summary>
		/// Validates the three inputs from the widget texts. Only when all pass does it compute the
		/// result, show the action and draw the graph; any failure leaves both hidden and blank.
		/// </summary>
		private void DrawGraph()
		{
			int iAge;
			string sBilirubin;
			string sGestation;
			double dBilirubin;

			int iMaxAgeInHours = Constants.Application.MaxHours;

			string sBilirubinUnits = "";
			string sErrors;
			int iGestationWeeks;

			// Guards against calls before InflateView has run, for example through ForceDrawGraph.
			if (this.imgBtnGraph == null) {
				// Ignore
				return;
			}

			// Hiding the graph and clearing the result first means a stale result never stays on
			// screen when the new inputs fail validation.
			this.imgBtnGraph.Visibility = ViewStates.Invisible;
			this.tvActionResult.Text = string.Empty;

			iAge = 0;
			sBilirubin = string.Empty;
			sGestation = string.Empty;
			sBilirubinUnits = this.msBilirubinUnits;

			// The age text is turned into hours and back into a string because
			// CalculateResultsNICE takes text. It is parsed again just below for the range check.
			string sAge = JALVERA.Common.Phototherapy.Calculations.GetAgeInHoursFromText(this.btnAgePicker.Text).ToString();
			sBilirubin = this.EditTextNumBilirubin.EditTextValue.Text;
			sGestation = this.btnSelectGestation.Text;

			sErrors = string.Empty;

			iAge = JALVERA.Common.Phototherapy.Calculations.GetAgeInHoursFromText(sAge);
			dBilirubin = 0;
			// A blank entry is no value. It becomes "0" only so the conversion below does not throw.
			if (sBilirubin == string.Empty) {
				sErrors = sErrors + "Please enter bilirubin value" + System.Environment.NewLine;
				sBilirubin = "0";
			}
			try {
				dBilirubin = System.Convert.ToDouble(sBilirubin); 
			} catch {
				// Text that cannot be parsed is cleared and counts as no value.
				this.EditTextNumBilirubin.EditTextValue.Text = ""; 
				sErrors = sErrors + "Please enter bilirubin value" + System.Environment.NewLine;
			}

			// Valid ages run from 0 to MaxHours inclusive.
			if (iAge < 0 || iAge > iMaxAgeInHours) {
				// No age
				sErrors = sErrors + "Please select age" + System.Environment.NewLine;
			}
			// The limits come from the current unit. Under "UK", 600 fails because the maximum is
			// 500, while 0 passes because the minimum is inclusive.
			if (dBilirubin < this.EditTextNumBilirubin.EditTextValue.MinValue || dBilirubin > this.EditTextNumBilirubin.EditTextValue.MaxValue) {
				// No bilirubin
				sErrors = sErrors + "Please enter bilirubin value" + System.Environment.NewLine;
			}
			if (sGestation == string.Empty) {
				// No gestation
				sErrors = sErrors + "Please enter gestation" + System.Environment.NewLine;
			}

			// Any collected error stops here, leaving the graph hidden and the result text blank.
			if (sErrors != string.Empty) {
				return;
			}

			// Convert gestation weeks
			iGestationWeeks = JALVERA.Common.Phototherapy.Calculations.GetGestationWeeks(sGestation);

			// sBilirubin is passed as the text the user typed, not as the parsed double.
			this.myCalculationResult = JALVERA.Common.Phototherapy.Calculations.CalculateResultsNICE(sAge, sBilirubin, iGestationWeeks.ToString(), sBilirubinUnits);

			// Show results
			this.tvActionResult.Text = this.myCalculationResult.Action;

			int iW;
			int iH;

			// The size depends on where the graph button sits on screen, so it is measured on
			// every redraw.
			this.GetGraphDimensions(out iW, out iH);
			this.CreateImage(iW, iH);
		}


		/// <summary>
		/// The graph fills the screen from the button's top-left corner, less 20 pixels on the
		/// right and 10 at the bottom, with at least 100 pixels each way. For example, a 1080 ×
		/// 1920 screen with the button at (40, 900) gives roughly 1020 × 1010, and the pixel-to-dp
		/// round trip may shift this by rounding.
		/// </summary>
		private void GetGraphDimensions(out int miGraphWidth, out int miGraphHeight)
		{
			miGraphWidth = 0;
			miGraphHeight = 0;

			Android.Util.DisplayMetrics metrics = this.Resources.DisplayMetrics;

			int mDPs_Width = JALVERA.Droid.Helpers.ScreenCalculations.ConvertPixelsToDp (metrics.WidthPixels, this.Resources.DisplayMetrics.Density);
			int mDPs_Height = JALVERA.Droid.Helpers.ScreenCalculations.ConvertPixelsToDp (metrics.HeightPixels, this.Resources.DisplayMetrics.Density);

			int[] location = new int[2];
			System.Console.WriteLine ("===========================================================");
			this.imgBtnGraph.GetLocationOnScreen (location);

			System.Console.WriteLine (string.Format ("GetLocationOnScreen Layout: [{0},{1}]", location[0], location[1]));

			miGraphWidth = JALVERA.Droid.Helpers.ScreenCalculations.ConvertDpsToPixels (mDPs_Width, this.Resources.DisplayMetrics.Density) - location[0] - 20;
			miGraphHeight = JALVERA.Droid.Helpers.ScreenCalculations.ConvertDpsToPixels (mDPs_Height, this.Resources.DisplayMetrics.Density) - location[1] - 10;

			System.Console.WriteLine (string.Format ("Graph Width: {0}", miGraphWidth));
			System.Console.WriteLine (string.Format ("Graph miGraphHeight: {0}", miGraphHeight));

			if (miGraphWidth < 100) {
				miGraphWidth = 100;
			}
			if (miGraphHeight < 100) {
				miGraphHeight = 100;
			}

			var imageMatrix = new float[9];
			this.imgBtnGraph.ImageMatrix.GetValues(imageMatrix);

		}

		/// <summary>
		/// Renders the bitmap at the measured size with tablet scale 2, then sizes the button to
		/// match and shows it. The layout parameters are LinearLayout ones with 10-pixel top and
		/// left margins.
		/// </summary>
		private void CreateImage (int miGraphWidth, int miGraphHeight)
		{
			var graph = new JALVERA.Droid.Controls.ebGraph ();

			int m_DP;
			m_DP = JALVERA.Droid.Helpers.ScreenCalculations.GetScreenRatio(this.Resources.DisplayMetrics);

			var bmp = graph.DrawGraph((float)miGraphWidth, (float)miGraphHeight, Constants.Application.MaxHours, this.GetGraphScale(), this.myCalculationResult, m_DP, false);

			var layoutParams = new Android.Widget.LinearLayout.LayoutParams(miGraphWidth, miGraphHeight);
			layoutParams.SetMargins(10, 10, 0, 0);

			this.imgBtnGraph.SetScaleType(ImageView.ScaleType.FitXy);
			this.imgBtnGraph.SetAdjustViewBounds(true);
			this.imgBtnGraph.SetImageBitmap(bmp);
			this.imgBtnGraph.LayoutParameters = layoutParams;
			this.imgBtnGraph.Visibility = ViewStates.Visible;
		}

		private void ShowDialogDisplayGraph()
		{
			// Uses the last computed result, so the dialog shows the graph from the most recent
			// valid redraw.
			var newFragment = new JALVERA.Droid.Controls.DisplayGraphDialogFragment (this.myCalculationResult, Constants.Application.MaxHours, this.GetGraphScale());
			newFragment.Show(this.Activity.SupportFragmentManager, "dialog");
		}

		/// <summary>
		/// Returns 2 on tablets and 1 otherwise. The inline graph and the enlarged dialog both use
		/// it.
		/// </summary>
		private int GetGraphScale()
		{
			int m_Scale = 1;
			if (JALVERA.Droid.Helpers.ScreenCalculations.IsTablet(this.Resources.DisplayMetrics))
			{
				m_Scale = 2;
			}
			return m_Scale;
		}

		/////////////////////////////////////////////////////////////////////////////////////////////////
		// H E L P E R S 
		/////////////////////////////////////////////////////////////////////////////////////////////////
		private void ShowDialogNumberPicker()
		{
			// The keyboard is hidden first so it does not cover the dialog, and that also takes
			// focus off the bilirubin field.
			this.HideKeyboard();

			// The current age in hours becomes the picker's starting value.
			int iAgeHours = JALVERA.Common.Phototherapy.Calculations.GetAgeInHoursFromText (this.btnAgePicker.Text);
			var newFragment = new JALVERA.Droid.Controls.NumberPickerDialogFragment(Constants.Application.MaxHours, iAgeHours, this.Resources.GetString(Resource.String.DT_NumberPicker_Title), 
				this.Resources.GetString(Resource.String.DT_Button_Cancel), this.Resources.GetString(Resource.String.DT_Button_OK));
			newFragment.Show(this.Activity.SupportFragmentManager, "dialog");
			// The handler leaves the static event before it joins it, so however often the dialog
			// opens, one result calls HandleUpdateFinished once.
			JALVERA.Droid.Controls.NumberPickerDialogFragment.UpdateFinished -= HandleUpdateFinished;
			JALVERA.Droid.Controls.NumberPickerDialogFragment.UpdateFinished += HandleUpdateFinished;
		}

		private void ShowDialogGestationWeek()
		{
			this.HideKeyboard();

			var newItems = new JALVERA.Common.BL.AppListItems();
			// Each gestation entry becomes a list item. Convert.ToInt32 throws if an ItemCode is
			// not numeric.
			var LookupGestation = JALVERA.Common.BL.Managers.GestationManager.GetGestationWeekList ();

			foreach (var newGestation in LookupGestation.Items) 
			{
				var newListItem = new JALVERA.Common.BL.ListItem();
				newListItem.Id = System.Convert.ToInt32(newGestation.ItemCode);
				newListItem.Code = newGestation.ItemText;
				newListItem.Name = newGestation.ItemText;
				newListItem.Description = string.Format("<b>{0}</b>", newGestation.ItemText);
				newItems.ListItems.Add(newListItem);
			}

			// The current button text is passed as the selection. The "GESTATIONWEEK" tag returns
			// as the first field of the result that UpdateGestationWeekField checks.
			this.newFragmentGestation = new JALVERA.Droid.Controls.SelectionListDialogFragment("GESTATIONWEEK", newItems, this.btnSelectGestation.Text, 
				this.Resources.GetString(Resource.String.DT_ListPicker_Title_Gestation), 
				this.Resources.GetString(Resource.String.DT_Button_Cancel), this.Resources.GetString(Resource.String.DT_Button_OK));
			this.newFragmentGestation.Show(this.Activity.SupportFragmentManager, "dialog");
			JALVERA.Droid.Controls.SelectionListDialogFragment.UpdateFinished -= HandleUpdateFinished;
			JALVERA.Droid.Controls.SelectionListDialogFragment.UpdateFinished += HandleUpdateFinished;
		}

		private void ShowDialogCalculateAge()
		{
			var newFragment = new JALVERA.Droid.Controls.CalculateAgeDialogFragment(this.Resources.GetString(Resource.String.DT_NumberPicker_Title), 
				this.Resources.GetString(Resource.String.DT_Button_Cancel), this.Resources.GetString(Resource.String.DT_Button_OK),
				Constants.Application.MaxHours);
			newFragment.Show(this.Activity.SupportFragmentManager, "dialog");
			// Leaving before joining keeps this screen subscribed once to the static event,
			// however often the dialog opens.
			JALVERA.Droid.Controls.CalculateAgeDialogFragment.UpdateFinished -= HandleUpdateFinished;
			JALVERA.Droid.Controls.CalculateAgeDialogFragment.UpdateFinished += HandleUpdateFinished;
		}


		/// Handles when the picker returns a new date
		void HandleUpdateFinished(object sender, System.EventArgs ea)
		{
			// The dialogs' events are static and the AAP screen hears them too: only the page shown takes them.
			if (!this.gbMenuIsActive) return;
			// The cast throws if a dialog raises the event with plain EventArgs.
			var eventArgs = (JALVERA.Common.UpdateFinishedEventArgs)ea;

			switch (eventArgs.UpdateType)
			{
			case JALVERA.Common.UpdateType.GESTATIONWEEK:
				this.UpdateGestationWeekField (eventArgs.ReturnValue);
				break;
			case JALVERA.Common.UpdateType.CUSTOMTIME:
				// Both age dialogs return whole hours as text, which GetAgeText turns back into
				// the button's display form.
				var iAgeInHours = Convert.ToInt32(eventArgs.ReturnValue);
				this.btnAgePicker.Text = JALVERA.Common.Phototherapy.Calculations.GetAgeText(iAgeInHours);
				break;
			case JALVERA.Common.UpdateType.CALCULATEDTIME:
				var iCalcAgeInHours = Convert.ToInt32(eventArgs.ReturnValue);
				this.btnAgePicker.Text = JALVERA.Common.Phototherapy.Calculations.GetAgeText(iCalcAgeInHours);
				break;
			}

			// A redraw follows every accepted result, including update types the switch does not
			// handle.
			this.DrawGraph ();
		}

		/// <summary>
		/// Expects five pipe-separated fields with "GESTATIONWEEK" first, and uses the fourth as
		/// the button text. For example, "GESTATIONWEEK|a|b|c|d" sets "c"; any other shape leaves
		/// the button unchanged.
		/// </summary>
		private void UpdateGestationWeekField(string msReturn)
		{
			var values = msReturn.Split ('|');
			if (values.Length == 5) {
				if (values [0] == "GESTATIONWEEK") {
					this.btnSelectGestation.Text = values [3]; 
				}
			}
		}

		/// <summary>
		/// Lets the host trigger a redraw from outside, guarded by the null check in DrawGraph.
		/// </summary>
		public void ForceDrawGraph()
		{
			this.DrawGraph ();
		}

	} // End - class HomeScreen
}
