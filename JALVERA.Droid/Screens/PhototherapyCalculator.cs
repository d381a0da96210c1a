/*
 * A fragment screen collects a baby's age in hours, a bilirubin value, a gestation band and a
 * risk-factor answer. It passes them to the shared phototherapy calculations and shows the result
 * as text and as a graph bitmap. The widget values are copied into a PhototherapySettingInputData
 * object when state is saved, and written back into the widgets in OnViewStateRestored. Input
 * changes such as checkbox clicks, Done on the keyboard, a unit swap, a dialog result or a reset
 * end in DrawGraph. DrawGraph clears the old result and recalculates only when every input passes
 * validation. The units come from a preference read on each start; the age comes from two dialog
 * fragments whose static UpdateFinished events the screen subscribes to and drops in OnDestroy.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using JALVERA.Droid.Helpers;
using JALVERA.Common;
using JALVERA.Common.Phototherapy.BL;
using jalvera.droidapp.common.data;
using JALVERA.Droid.Controls;
using JALVERA.Droid.AL;

namespace JALVERA.Droid.Screens
{
    [Activity(Label = "@string/ApplicationLabel")]
    public class PhototherapyCalculator : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Set to true by RestoreInputValues once the saved values have been written back into the
        /// widgets.
        /// </summary>
        public bool InRestoreMode;

        /// <summary>
        /// "UK" selects µmol/L limits and the UK range image; any other value selects mg/dL limits.
        /// It is loaded from the preference in OnStart and flipped by SwapUnits.
        /// </summary>
        private string msBilirubinUnits = "";
        /// <summary>
        /// Passed with every preference read and write of the bilirubin units.
        /// </summary>
        private string msApplicationName = "";
        /// <summary>
        /// When false, OnCreateOptionsMenu adds no items and HandleUpdateFinished ignores dialog
        /// results.
        /// </summary>
        public bool gbMenuIsActive = true;

        /// <summary>
        /// The widget fields are null until InflateView fills them from the inflated layout.
        /// </summary>
        private TextView tvAgeTrim;
        private Button btnAgePicker;
        private Button btnCalcAge;
        private ImageView imgBilirubinRange;
        private TextView tvBilirubinTrim;
        private EditTextInteger EditTextNumBilirubin;
        private Button btnUnits;
        private TextView tvGestationTrim;
        private CheckBox chk35wks38wks;
        private CheckBox chk38wksgreater;
        private TextView tvRiskFactorsTrim;
        private CheckBox chkRiskYes;
        private CheckBox chkRiskNo;
        private Button btnRiskInfo;
        private TextView tvRequiresPhototherapyTrim;
        private TextView tvRequiresPhototherapy;
        private TextView tvRiskTrim;
        private TextView tvRisk;
        private ImageButton imgBtnGraph;

        /// <summary>
        /// Snapshot of the inputs. It is replaced by the serialized copy from the bundle when one
        /// is present.
        /// </summary>
        private PhototherapySettingInputData myPhototherapySettingInputData;
        /// <summary>
        /// Menu resource of the screen that hosts this one. It is inflated after this screen's own
        /// menu; null adds nothing.
        /// </summary>
        private int? miParentResourceMenu;

        /// <summary>
        /// Set only when DrawGraph passes validation. The inline graph and the graph dialog both
        /// draw from it.
        /// </summary>
        private JALVERA.Common.Phototherapy.BL.CalculationResult myCalculationResult;

        // Used by the framework to re-create the fragment after the process was killed.
        public PhototherapyCalculator() : this(jalvera.droidapp.local.Constants.Application.Name, null)
        {
        }

        /// <summary>
        /// RetainInstance keeps this object, and so its fields and input snapshot, across
        /// configuration changes such as rotation.
        /// </summary>
        public PhototherapyCalculator(string psApplicationName, int? parentResourceMenu)
        {
            RetainInstance = true;
            myPhototherapySettingInputData = new PhototherapySettingInputData();
            msApplicationName = psApplicationName;
            miParentResourceMenu = parentResourceMenu;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true; //declare a fragment needs options menu

            // The base result is not used; the view returned is the layout inflated below.
            var ignored = base.OnCreateView(inflater, container, savedInstanceState);

            // The saved bundle takes over the input data only when it holds one. The values reach
            // the widgets later, in OnViewStateRestored, once InflateView has created them.
            if (savedInstanceState != null)
            {
                myPhototherapySettingInputData = (PhototherapySettingInputData)savedInstanceState.GetSerializable("PhototherapySettingInputData") ?? myPhototherapySettingInputData;
            }

            /* Inflate the layout for this fragment */
            View view = inflater.Inflate(Resource.Layout.phototherapycalculator, null);
            // InflateView must run here because OnViewStateRestored and OnStart both write to the
            // widgets it looks up.
            InflateView(view);
           
            return view;
        }

        /// <summary>
        /// Looks up each widget, wires its handler and sets fonts and sizes. The mg/dL trim and
        /// limits set here are replaced in OnStart by ShowBilirubinUnits for the stored units.
        /// </summary>
        private void InflateView(View view)
        {
            Typeface oRobotoLight = Typeface.CreateFromAsset(Activity.Assets, "fonts/Roboto-Light.ttf");

            tvAgeTrim = view.FindViewById<TextView>(Resource.Id.tvAgeTrim);
            btnAgePicker = view.FindViewById<Button>(Resource.Id.btnAgePicker);
            btnAgePicker.RequestFocus();
            // The initial text comes from GetAgeText, and DrawGraph later reads the age back from
            // this button's text.
            btnAgePicker.Text = JALVERA.Common.Phototherapy.Calculations.GetAgeText("");
            btnAgePicker.Click += (a, b) => ShowDialogNumberPicker();
            btnAgePicker.Focusable = true;
            btnAgePicker.FocusableInTouchMode = true;
            btnCalcAge = view.FindViewById<Button>(Resource.Id.btnCalcAge);
            btnCalcAge.Click += (a, b) => ShowDialogCalculateAge();
            btnCalcAge.Focusable = true;
            btnCalcAge.FocusableInTouchMode = true;

            imgBilirubinRange = view.FindViewById<ImageView>(Resource.Id.imgBilirubinRange);
            tvBilirubinTrim = view.FindViewById<TextView>(Resource.Id.tvBilirubinTrim);
            EditTextNumBilirubin = view.FindViewById<EditTextInteger>(Resource.Id.EditTextNumBilirubin);
            // Pressing Done on the keyboard reaches HandleEditorAction, which recalculates.
            EditTextNumBilirubin.EditTextValue.EditorAction += new System.EventHandler<TextView.EditorActionEventArgs>(HandleEditorAction);
            EditTextNumBilirubin.EditTextValue.ImeOptions = ImeAction.Done;
            EditTextNumBilirubin.Trim = "mg/dL";
            // LayoutParameters.Width is in pixels. The tablet branch below widens the field to
            // 105.
            EditTextNumBilirubin.EditTextValue.LayoutParameters.Width = 70;
            EditTextNumBilirubin.EditTextValue.MinValue = 0;
            EditTextNumBilirubin.EditTextValue.DecimalPlaces = 2;
            EditTextNumBilirubin.EditTextValue.MaximumLength = 5;
            // Focus changes switch the bilirubin range image on and off through
            // ShowBilirubinUnits.
            EditTextNumBilirubin.EditTextValue.FocusChange += new System.EventHandler<View.FocusChangeEventArgs>(FocusChangedAction);

            btnUnits = view.FindViewById<Button>(Resource.Id.btnUnits);
            btnUnits.Click += (a, b) => SwapBilirubinUnits();

            tvGestationTrim = view.FindViewById<TextView>(Resource.Id.tvGestationTrim);
            chk35wks38wks = view.FindViewById<CheckBox>(Resource.Id.chk35wks38wks);
            // Both gestation boxes go through SetGestationAge38Wks, which leaves exactly one of
            // them checked after any click.
            chk35wks38wks.Click += (a, b) => SetGestationAge38Wks(false);
            chk38wksgreater = view.FindViewById<CheckBox>(Resource.Id.chk38wksgreater);
            chk38wksgreater.Click += (a, b) => SetGestationAge38Wks(true);

            tvRiskFactorsTrim = view.FindViewById<TextView>(Resource.Id.tvRiskFactorsTrim);
            chkRiskYes = view.FindViewById<CheckBox>(Resource.Id.chkRiskYes);
            // The risk boxes are paired the same way through SetRiskFactor.
            chkRiskYes.Click += (a, b) => SetRiskFactor(true);
            chkRiskNo = view.FindViewById<CheckBox>(Resource.Id.chkRiskNo);
            chkRiskNo.Click += (a, b) => SetRiskFactor(false);
            btnRiskInfo = view.FindViewById<Button>(Resource.Id.btnRiskInfo);
            btnRiskInfo.Click += (a, b) => ShowRiskInfo();

            tvRequiresPhototherapyTrim = view.FindViewById<TextView>(Resource.Id.tvRequiresPhototherapyTrim);
            tvRequiresPhototherapy = view.FindViewById<TextView>(Resource.Id.tvRequiresPhototherapy);
            tvRequiresPhototherapy.Text = string.Empty;
            tvRiskTrim = view.FindViewById<TextView>(Resource.Id.tvRiskTrim);
            tvRisk = view.FindViewById<TextView>(Resource.Id.tvRisk);
            tvRisk.Text = string.Empty;

            imgBtnGraph = view.FindViewById<ImageButton>(Resource.Id.imgBtnGraph);
            // The graph stays hidden until DrawGraph has a valid result.
            imgBtnGraph.Visibility = ViewStates.Invisible;
            imgBtnGraph.Click += (sender, e) => ShowDialogDisplayGraph();

            //set fonts

            tvAgeTrim.SetTypeface(oRobotoLight, TypefaceStyle.Normal);
            btnAgePicker.SetTypeface(oRobotoLight, TypefaceStyle.Normal);

            EditTextNumBilirubin.EditTextValue.SetTypeface(oRobotoLight, TypefaceStyle.Normal);
            tvBilirubinTrim.SetTypeface(oRobotoLight, TypefaceStyle.Normal);

            tvGestationTrim.SetTypeface(oRobotoLight, TypefaceStyle.Normal);

            tvRiskFactorsTrim.SetTypeface(oRobotoLight, TypefaceStyle.Normal);

            tvRequiresPhototherapyTrim.SetTypeface(oRobotoLight, TypefaceStyle.Normal);
            tvRequiresPhototherapy.SetTypeface(oRobotoLight, TypefaceStyle.Bold);
            tvRiskTrim.SetTypeface(oRobotoLight, TypefaceStyle.Normal);
            tvRisk.SetTypeface(oRobotoLight, TypefaceStyle.Bold);

            //set sizes

            if (!ScreenCalculations.IsTablet(Resources.DisplayMetrics))
            {
                tvAgeTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                btnAgePicker.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                EditTextNumBilirubin.EditTextValue.SetTextSize(ComplexUnitType.Dip, (float)14);
                EditTextNumBilirubin.TrimSize = Constants.FontSizes.Phone.LabelTrim;
                EditTextNumBilirubin.EditTextValue.LayoutParameters.Width = 70;
                tvBilirubinTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvGestationTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvRiskFactorsTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvRequiresPhototherapyTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvRequiresPhototherapy.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvRiskTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
                tvRisk.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Phone.PageTrim);
            }
            else
            {
                tvAgeTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                btnAgePicker.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                EditTextNumBilirubin.EditTextValue.SetTextSize(ComplexUnitType.Dip, (float)20);
                EditTextNumBilirubin.TrimSize = Constants.FontSizes.Tablet.LabelTrim;
                EditTextNumBilirubin.EditTextValue.LayoutParameters.Width = 105;
                tvBilirubinTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvGestationTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvRiskFactorsTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvRequiresPhototherapyTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvRequiresPhototherapy.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvRiskTrim.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
                tvRisk.SetTextSize(ComplexUnitType.Dip, Constants.FontSizes.Tablet.PageTrim);
            }
        }

        /// <summary>
        /// Copies the current widget values into the snapshot held by this retained fragment.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            System.Console.WriteLine(">>>(WeightAgeSettingInputPage :- OnSaveInstanceState) >>>>>>>>>>>>>>>>>>>>>>> SAVE");

            SaveInputValues();
        }

        /// <summary>
        /// HasBeenUpdated gates RestoreInputValues. The age is stored as the button's display text
        /// and the bilirubin as the raw field text.
        /// </summary>
        private void SaveInputValues()
        {
            myPhototherapySettingInputData.HasBeenUpdated = true;
            myPhototherapySettingInputData.AgePicker = btnAgePicker.Text;
            myPhototherapySettingInputData.BilirubinText = EditTextNumBilirubin.EditTextValue.Text;
            myPhototherapySettingInputData.Chk35wks38wks = chk35wks38wks.Checked;
            myPhototherapySettingInputData.Chk38wksgreater = chk38wksgreater.Checked;
            myPhototherapySettingInputData.ChkRiskYes = chkRiskYes.Checked;
            myPhototherapySettingInputData.ChkRiskNo = chkRiskNo.Checked;
        }

        /// <summary>
        /// Runs after OnCreateView, so the widgets exist when RestoreInputValues writes to them.
        /// </summary>
        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);
            RestoreInputValues();
        }

        /// <summary>
        /// A snapshot that was never saved is ignored. Any exception is swallowed, which can leave
        /// the widgets partly restored and InRestoreMode false. ShowBilirubinUnits then resets the
        /// trim and limits for the current units.
        /// </summary>
        private void RestoreInputValues()
        {
            if (myPhototherapySettingInputData.HasBeenUpdated)
            {
                try
                {
                    btnAgePicker.Text = myPhototherapySettingInputData.AgePicker;
                    EditTextNumBilirubin.EditTextValue.Text = myPhototherapySettingInputData.BilirubinText;
                    chk35wks38wks.Checked = myPhototherapySettingInputData.Chk35wks38wks;
                    chk38wksgreater.Checked = myPhototherapySettingInputData.Chk38wksgreater;
                    chkRiskYes.Checked = myPhototherapySettingInputData.ChkRiskYes;
                    chkRiskNo.Checked = myPhototherapySettingInputData.ChkRiskNo;
                    ShowBilirubinUnits(false);
                    InRestoreMode = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// The units are read from the preference on every start, so a change stored elsewhere
        /// takes effect here.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            GetBilirubinUnits();
            ShowBilirubinUnits(false);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Recalculates from the restored inputs; incomplete inputs just leave the result
            // blank.
            DrawGraph();
        }

        // The dialogs' events are static: the screen leaves them when it is destroyed.
        public override void OnDestroy()
        {
            base.OnDestroy();
            NumberPickerDialogFragment.UpdateFinished -= HandleUpdateFinished;
            CalculateAgeDialogFragment.UpdateFinished -= HandleUpdateFinished;
        }

        /// <summary>
        /// RemoveGroup(0) removes items in group 0 before this screen's menu, then the parent's, is
        /// inflated.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (!gbMenuIsActive) return;
            menu.RemoveGroup(0); //Clear existing menu

            inflater.Inflate(Resource.Menu.main_menu_phototherapycalculator, menu);

            //add this fragments menu to the call me originating menu

            if (miParentResourceMenu != null)
            {
                // Convert.ToInt32 unwraps the nullable resource id, which was checked non-null
                // above.
                inflater.Inflate(Convert.ToInt32(miParentResourceMenu), menu);
            }
            System.Console.WriteLine("OnCreateOptionsMenu .... PhototherapyCalculator - ON");
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);

            //if came from home screen, hide help menu item
            //as no orange tab information added there yet
            if (miParentResourceMenu != null)
            {
                if (Convert.ToInt32(miParentResourceMenu) == Resource.Menu.main_menu_postnatal_home)
                {
                    IMenuItem menuitem = menu.FindItem(Resource.Id.menuhelppostnal);
                    if (menuitem != null) menuitem.SetVisible(false);
                }
            }
        }

      


        /// <summary>
        /// Reset and help are handled here; any other item goes to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            if (item.ItemId == Resource.Id.menuresetphototherapycalculator)
            {
                ClearValues();
                return true;
            }

            if (item.ItemId == Resource.Id.menuhelpphototherapycalculator)
            {
                ShowHelp();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Losing focus passes true, which blanks the range image. Gaining focus passes false,
        /// which shows the image for the current units.
        /// </summary>
        private void FocusChangedAction(object sender, View.FocusChangeEventArgs e)
        {
            ShowBilirubinUnits(!e.HasFocus);
        }

        /// <summary>
        /// Only the Done action is marked handled; other editor actions are left to the default
        /// behaviour.
        /// </summary>
        private void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            e.Handled = false;
            if (e.ActionId == ImeAction.Done)
            {
                DrawGraph();
                e.Handled = true;
                HideKeyboard();
            }
        }

        /// <summary>
        /// Besides hiding the soft keyboard, this moves focus to the first gestation checkbox. The
        /// bilirubin field then loses focus, and FocusChangedAction blanks the range image.
        /// </summary>
        private void HideKeyboard()
        {
            Activity.Window.SetSoftInputMode(SoftInput.StateHidden);
            var inputMethodManager = Activity.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
            if (inputMethodManager != null)
                inputMethodManager.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, 0);

            chk35wks38wks.RequestFocus(); //pull focus to first Gestation checkbox
        }

        /// <summary>
        /// The age is set to an empty string rather than the GetAgeText("") text set in
        /// InflateView. With both pairs of boxes unchecked, DrawGraph then clears the result and
        /// hides the graph.
        /// </summary>
        private void ClearValues()
        {
            //reset inputs
            btnAgePicker.Text = "";
            EditTextNumBilirubin.EditTextValue.Text = "";
            chk35wks38wks.Checked = false;
            chk38wksgreater.Checked = false;
            chkRiskYes.Checked = false;
            chkRiskNo.Checked = false;
            DrawGraph();
        }


      
        private void ShowHelp()
        {
            // As on the other calculators: the help is the description of calculator 5.
            JALVERA.Common.BL.Calculator myCalc = JALVERA.Common.BL.Managers.CalculatorManager.GetCalculatorById(5);
            // If no calculator with id 5 is found, nothing is shown.
            if (myCalc != null)
            {
                var builder = new AlertDialog.Builder(Activity);
                builder.SetTitle(myCalc.Name);
                builder.SetMessage(myCalc.Description);
                builder.Show();
            }
        }


        /// <summary>
        /// Order matters: swap and store the units, refresh the limits, clear a value above the new
        /// maximum, then recalculate. For example, 250 µmol/L swapped to the US unit exceeds the 30
        /// maximum and is cleared. A value of 15 mg/dL swapped to UK stays 15, because the value is
        /// not converted.
        /// </summary>
        private void SwapBilirubinUnits()
        {
            SwapUnits();
            ShowBilirubinUnits(false);
            CheckBilirubinValid();
            DrawGraph();
            Console.WriteLine("SwapBilirubinUnits .... psBilirubinValue : " + msBilirubinUnits);
        }

        /// <summary>
        /// "UK" is the default when no preference is stored.
        /// </summary>
        private void GetBilirubinUnits()
        {
            msBilirubinUnits = ManagerPreference.GetString(Activity, "BilirubinUnits", "UK", msApplicationName);
            Console.WriteLine("GetBilirubinUnits .... psBilirubinValue : " + msBilirubinUnits);
        }

        /// <summary>
        /// Sets the range image, the unit trim and the field limits: UK allows 0–500 with no
        /// decimals and 3 characters, the other units 0–30 with 2 decimals and 5 characters. The
        /// range image stays visible only while the field has focus and no override is passed.
        /// </summary>
        private void ShowBilirubinUnits(bool mbOverrideHasFocus)
        {
            Console.WriteLine("ShowBilirubinUnits .... psBilirubinValue : " + msBilirubinUnits);
            if (msBilirubinUnits == "UK")
            {
                imgBilirubinRange.SetImageResource(Resource.Drawable.bilirubinrangeuk);
                EditTextNumBilirubin.Trim = "µmol/L";
                EditTextNumBilirubin.EditTextValue.MinValue = 0;
                EditTextNumBilirubin.EditTextValue.DecimalPlaces = 0;
                EditTextNumBilirubin.EditTextValue.MaxValue = 500;
                EditTextNumBilirubin.EditTextValue.MaximumLength = 3;
            }
            else
            {
                imgBilirubinRange.SetImageResource(Resource.Drawable.bilirubinrangeus);
                EditTextNumBilirubin.Trim = "mg/dL";
                EditTextNumBilirubin.EditTextValue.MinValue = 0;
                EditTextNumBilirubin.EditTextValue.DecimalPlaces = 2;
                EditTextNumBilirubin.EditTextValue.MaxValue = 30;
                EditTextNumBilirubin.EditTextValue.MaximumLength = 5;
            }

            if ((!EditTextNumBilirubin.HasFocus) || (mbOverrideHasFocus == true))
            {
                imgBilirubinRange.SetImageResource(Resource.Drawable.blank);
            }
        }

        /// <summary>
        /// The preference is read again before toggling, so the swap starts from the stored value
        /// and not from the field.
        /// </summary>
        private void SwapUnits()
        {
            GetBilirubinUnits();
            if (msBilirubinUnits == "UK")
            {
                msBilirubinUnits = "USA";
            }
            else
            {
                msBilirubinUnits = "UK";
            }
            ManagerPreference.SetString(Activity, "BilirubinUnits", msBilirubinUnits, msApplicationName);
            ShowBilirubinUnits(false);
        }

        /// <summary>
        /// An empty field, or text that is no number, is left alone. A value above the current
        /// unit's MaxValue is cleared, not clamped.
        /// </summary>
        private void CheckBilirubinValid()
        {
            double value;
            if (double.TryParse(EditTextNumBilirubin.EditTextValue.Text, out value))
            {
                double max = Convert.ToDouble(EditTextNumBilirubin.EditTextValue.MaxValue);
                // With the US maximum of 30, "31.5" is cleared and "29.9" is kept.
                if (value > max)
                {
                    EditTextNumBilirubin.EditTextValue.Text = "";
                }
            }
        }


        /// <summary>
        /// true checks the ≥38-week box and unchecks the other. The state is set explicitly after
        /// the click, so clicking an already checked box leaves it checked.
        /// </summary>
        private void SetGestationAge38Wks(bool pbSetTo38Wks)
        {
            HideKeyboard();
            chk35wks38wks.Checked = !pbSetTo38Wks;
            chk38wksgreater.Checked = pbSetTo38Wks;
            DrawGraph();
        }

        /// <summary>
        /// true checks "yes" and unchecks "no"; false does the reverse. A repeat click keeps the
        /// same answer.
        /// </summary>
        private void SetRiskFactor(bool pbSetToYes)
        {
            HideKeyboard();
            chkRiskYes.Checked = pbSetToYes;
            chkRiskNo.Checked = !pbSetToYes;
            DrawGraph();
        }

        /// <summary>
        /// The albumin threshold in the message follows the units: "30 g/L" for UK and "3 g/dL"
        /// otherwise.
        /// </summary>
        private void ShowRiskInfo()
        {
            string sBilirubin = "3 g/dL";
            if (msBilirubinUnits == "UK")
            {
                sBilirubin = "30 g/L";
            }

            string msg = string.Format("<html><div style='align:left'><font size=+1 color='#666666'>Risk factors for jaundice include isoimmune haemolytic disease, G6PD deficiency, asphyxia, significant lethargy, temperature instability, sepsis, acidosis, or albumin < {0} </font></div></html>", sBilirubin);
            string title = "Risk Factors:";
            var builder = new AlertDialog.Builder(Activity);
            // Html.FromHtml turns the markup into styled text for the dialog message.
            builder.SetMessage(Android.Text.Html.FromHtml(msg));
            builder.SetTitle(title);
            // The OK button only closes the dialog.
            builder.SetNegativeButton(Resource.String.dialog_ok, (s, e) => { return; });
            builder.Show();
        }



        /// <summary>
        /// Clears the old output first, so any invalid input leaves the result blank and the graph
        /// hidden. The messages gathered in sError are not shown; only whether sError is empty
        /// matters.
        /// </summary>
        private void DrawGraph()
        {
            if (imgBtnGraph == null) return;

            imgBtnGraph.Visibility = ViewStates.Invisible;
            tvRequiresPhototherapy.Text = string.Empty;
            tvRisk.Text = string.Empty;

            var ageText = btnAgePicker.Text;
            // age is the hour count as a string, which is the form CalculateResultsOther takes.
            // iAge runs the same conversion on that string for the range check.
            string age = JALVERA.Common.Phototherapy.Calculations.GetAgeInHoursFromText(ageText).ToString();

            string bilirubin = EditTextNumBilirubin.EditTextValue.Text;
            string bilirubinUnits = msBilirubinUnits;

            string sError = string.Empty;

            int iAge = JALVERA.Common.Phototherapy.Calculations.GetAgeInHoursFromText(age);
            double dBilirubin = 0;
            // A blank entry is no value. It becomes "0" only so the conversion below does not throw.
            if (bilirubin == string.Empty)
            {
                sError = sError + "Please enter bilirubin value" + System.Environment.NewLine;
                bilirubin = "0";
            }

            try
            {
                dBilirubin = Convert.ToDouble(bilirubin);
            }
            catch
            {
                //if error convrting to value clear incorrect data
                EditTextNumBilirubin.EditTextValue.Text = "";
                sError = sError + "Please enter bilirubin value" + System.Environment.NewLine;
            }

            // The age must lie from 0 to MaxHours inclusive.
            if (iAge < 0 || iAge > JALVERA.Common.Phototherapy.Constants.Settings.MaxHours)
            {
                sError = sError + "Please select age" + System.Environment.NewLine;
            }
            // The limits are the field's current ones, so they follow the units: UK 0–500, US
            // 0–30.
            if (dBilirubin < EditTextNumBilirubin.EditTextValue.MinValue || dBilirubin > EditTextNumBilirubin.EditTextValue.MaxValue)
            {
                sError = sError + "Please enter bilirubin value" + System.Environment.NewLine;
            }
            if ((chk35wks38wks.Checked == false) && (chk38wksgreater.Checked == false))
            {
                sError = sError + "Please select Gestation" + System.Environment.NewLine;
            }
            if ((chkRiskYes.Checked == false) && (chkRiskNo.Checked == false))
            {
                sError = sError + "Please select Risk Factor" + System.Environment.NewLine;
            }
            // Returns silently, leaving the cleared output in place.
            if (sError != string.Empty)
            {
                return;
            }

            // Both booleans of each checkbox pair are passed along with the units string.
            myCalculationResult = JALVERA.Common.Phototherapy.Calculations.CalculateResultsOther(age, bilirubin, chkRiskYes.Checked, chkRiskNo.Checked, chk35wks38wks.Checked, chk38wksgreater.Checked, bilirubinUnits);
            tvRequiresPhototherapy.Text = myCalculationResult.Phototherapy;
            tvRisk.Text = myCalculationResult.Risk;
            int iGraphWidth, iGraphHeight;
            // The size has to be known before the bitmap can be drawn at that size.
            GetGraphDimensions(out iGraphWidth, out iGraphHeight);
            CreateImage(iGraphWidth, iGraphHeight);
        }

        /// <summary>
        /// Sizes the graph from the screen size, converted from pixels to dp and back, minus the
        /// graph view's on-screen position. It then subtracts 20 pixels from the width and 10 from
        /// the height, with a floor of 100 on each. For example, a 1080-pixel-wide screen with the
        /// view's left edge at 40 gives about 1080 - 40 - 20 = 1020.
        /// </summary>
        private void GetGraphDimensions(out int miGraphWidth, out int miGraphHeight)
        {
            miGraphWidth = 0;
            miGraphHeight = 0;

            DisplayMetrics displaymetrics = Resources.DisplayMetrics;
            int width = ScreenCalculations.ConvertPixelsToDp(displaymetrics.WidthPixels, Resources.DisplayMetrics.Density);
            int height = ScreenCalculations.ConvertPixelsToDp(displaymetrics.HeightPixels, Resources.DisplayMetrics.Density);

            int[] loc_int = new int[2];
            loc_int[0] = 0;
            loc_int[1] = 0;
            Console.WriteLine("===========================================================");
            // GetLocationOnScreen writes the view's top-left corner, in screen pixels, into
            // loc_int.
            imgBtnGraph.GetLocationOnScreen(loc_int);
            Console.WriteLine(string.Format(">>>>>>>>>>>>>>>>>>>GetLocationOnScreen Layout: [{0},{1}]", loc_int[0], loc_int[1]));

            miGraphWidth = ScreenCalculations.ConvertDpsToPixels(width, Resources.DisplayMetrics.Density) - loc_int[0] - 20;
            miGraphHeight = ScreenCalculations.ConvertDpsToPixels(height, Resources.DisplayMetrics.Density) - loc_int[1] - 10;

            Console.WriteLine(string.Format("Graph Width: {0}", miGraphWidth));
            Console.WriteLine(string.Format("Graph miGraphHeight: {0}", miGraphHeight));

            // The floor keeps the graph drawable when the view sits near the bottom or right edge.
            if (miGraphWidth < 100) miGraphWidth = 100;
            if (miGraphHeight < 100) miGraphHeight = 100;

            float[] matrixValues = new float[9];
            imgBtnGraph.ImageMatrix.GetValues(matrixValues);
        }

        /// <summary>
        /// The bitmap is drawn at the computed size, and the view is given the same size as its
        /// layout. FitXy therefore stretches nothing in practice. The layout params are
        /// LinearLayout ones, with 10-pixel left and top margins.
        /// </summary>
        private void CreateImage(int miGraphWidth, int miGraphHeight)
        {
            ebGraph myGraph = new ebGraph();
            int ratio = ScreenCalculations.GetScreenRatio(Resources.DisplayMetrics);
            Bitmap bitmap = myGraph.DrawGraph(miGraphWidth, miGraphHeight, JALVERA.Common.Phototherapy.Constants.Settings.MaxHours, GetGraphScale(), myCalculationResult, ratio, false);

            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(miGraphWidth, miGraphHeight);
            layoutParams.SetMargins(10, 10, 0, 0);
            imgBtnGraph.SetScaleType(ImageView.ScaleType.FitXy);
            imgBtnGraph.SetAdjustViewBounds(true);
            imgBtnGraph.SetImageBitmap(bitmap);
            imgBtnGraph.LayoutParameters = layoutParams;
            imgBtnGraph.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// The graph button is visible only after a successful DrawGraph, so myCalculationResult is
        /// set whenever this can be clicked.
        /// </summary>
        private void ShowDialogDisplayGraph()
        {
            //open dialog with graph in
            var frag = new DisplayGraphDialogFragment(myCalculationResult,JALVERA.Common.Phototherapy.Constants.Settings.MaxHours, GetGraphScale());
            frag.Show(Activity.SupportFragmentManager, "dialog");
        }

        /// <summary>
        /// Scale 3 on phones and 4 on tablets, shared by the inline graph and the graph dialog.
        /// </summary>
        private int GetGraphScale()
        {
            int iScale = 3;
            if (ScreenCalculations.IsTablet(Resources.DisplayMetrics))
            {
                iScale = 4;
            }
            return iScale;
        }

        /// <summary>
        /// The picker opens at the current age and is capped at MaxHours.
        /// </summary>
        private void ShowDialogNumberPicker()
        {

            HideKeyboard();

            //get ages
            int age = JALVERA.Common.Phototherapy.Calculations.GetAgeInHoursFromText(btnAgePicker.Text);

            var frag = new NumberPickerDialogFragment(JALVERA.Common.Phototherapy.Constants.Settings.MaxHours, age, Resources.GetString(Resource.String.number_dialog_title), Resources.GetString(Resource.String.dialog_cancel), Resources.GetString(Resource.String.dialog_ok));
            frag.Show(Activity.SupportFragmentManager, "dialog");
            // Removing the handler before adding it keeps it subscribed once however often the
            // dialog is opened.
            NumberPickerDialogFragment.UpdateFinished -= HandleUpdateFinished;
            NumberPickerDialogFragment.UpdateFinished += HandleUpdateFinished;
        }

        /// <summary>
        /// Unlike the age picker, this dialog is not given the current age, and the keyboard is not
        /// hidden.
        /// </summary>
        private void ShowDialogCalculateAge()
        {
            var frag = new CalculateAgeDialogFragment( Resources.GetString(Resource.String.number_dialog_title), Resources.GetString(Resource.String.dialog_cancel), Resources.GetString(Resource.String.dialog_ok), JALVERA.Common.Phototherapy.Constants.Settings.MaxHours);
            frag.Show(Activity.SupportFragmentManager, "dialog");
            CalculateAgeDialogFragment.UpdateFinished -= HandleUpdateFinished;
            CalculateAgeDialogFragment.UpdateFinished += HandleUpdateFinished;
        }

        private void HandleUpdateFinished(object sender, System.EventArgs ea)
        {
            // The dialogs' events are static and the NICE screen hears them too: only the page shown takes them.
            if (!gbMenuIsActive) return;
            // The cast throws if the event is raised with any other EventArgs type.
            var e = (UpdateFinishedEventArgs)ea;
            var updateType = e.UpdateType;
            switch (updateType)
            {
                case UpdateType.PhototherapyCalculatorAge:
                case UpdateType.CalculateAge:
                    {
                        // Both update types return an hour count, shown through GetAgeText. Any
                        // other update type skips straight to the recalculation.
                        var returnValue = Convert.ToInt32(e.ReturnValue);
                        btnAgePicker.Text = JALVERA.Common.Phototherapy.Calculations.GetAgeText(returnValue);
                        break;
                    }
            }
            DrawGraph();
        }

        /// <summary>
        /// Public so code outside the fragment can trigger the same recalculation and redraw.
        /// </summary>
        public void ForceDrawGraph()
        {
            DrawGraph();
        }
    }
}
