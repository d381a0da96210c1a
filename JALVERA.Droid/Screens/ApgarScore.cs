/*
 * Runs an APGAR score screen as a support-library fragment with five spinners, each offering a
 * blank entry and three graded descriptions. The score is shown only once all five have a
 * non-blank choice. Each spinner's selection handler marks the chosen row as Checked in that
 * spinner's adapter. CalculateResults reads those flags back through GetListValue, so the score
 * comes from the adapters' Checked flags, not directly from the spinner positions. Selected
 * positions are copied into a settings data object on save and pushed back into the spinners when
 * the view is rebuilt; RetainInstance keeps that object alive across activity recreation.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;
using JALVERA.Droid.Adapters;
using JALVERA.Droid.Common.Data;
using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Screens
{
    [Activity(Label = "")]
    public class ApgarScore : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Selects which label set GetClassSettingsListBoxItem builds; the values are used only as
        /// switch keys.
        /// </summary>
        enum ListTypes
        {
            Colour = 0,
            Pulse,
            Reflex,
            Tone,
            Respiration
        }
        // Controls
        public bool InRestoreMode = false;
        /// <summary>
        /// When false, OnCreateOptionsMenu returns before inflating anything, so this fragment
        /// contributes no menu items.
        /// </summary>
        public bool gbMenuIsActive = true;
        /// <summary>
        /// Holds the five selected positions between view rebuilds. SaveInputValues writes it, and
        /// RestoreInputValues applies it only when its HasBeenUpdated flag is true.
        /// </summary>
        private ApgarScoreSettingInputData myApgarScoreSettingInputData;
        private TextView textViewColourTrim;
        private Spinner spinnerColour;
        private TextView textViewPulseTrim;
        private Spinner spinnerPulse;
        private TextView textViewReflexTrim;
        private Spinner spinnerReflex;
        private TextView textViewToneTrim;
        private Spinner spinnerTone;
        private TextView textViewRespirationTrim;
        private Spinner spinnerRespiration;
        private Button btnCalc;
        private  TextView textViewResultScore;
        /// <summary>
        /// Each adapter's items carry the Checked flag that SetSelectAdapter sets and GetListValue
        /// reads, so these fields must be the same instances assigned to the spinners.
        /// </summary>
        private SpinnerListItemAdapter adapterColour;
        private SpinnerListItemAdapter adapterPulse;
        private SpinnerListItemAdapter adapterReflex;
        private SpinnerListItemAdapter adapterTone;
        private SpinnerListItemAdapter adapterRespiration;

        public ApgarScore()
        {
            // Retaining the instance across configuration changes keeps
            // myApgarScoreSettingInputData. Selections can then be restored even when the bundle
            // yields no stored copy.
            this.RetainInstance = true;
            myApgarScoreSettingInputData = new Common.Data.ApgarScoreSettingInputData();
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var myView = inflater.Inflate(Resource.Layout.apgarscore, null);

            // The loaded typeface is applied only to the result text below.
            var typeface = Typeface.CreateFromAsset(Activity.Assets, "fonts/Roboto-Light.ttf");

            textViewColourTrim = myView.FindViewById<TextView>(Resource.Id.colourtrim);
            textViewPulseTrim = myView.FindViewById<TextView>(Resource.Id.pulsetrim);
            textViewReflexTrim = myView.FindViewById<TextView>(Resource.Id.reflextrim);
            textViewToneTrim = myView.FindViewById<TextView>(Resource.Id.tonetrim);
            textViewRespirationTrim = myView.FindViewById<TextView>(Resource.Id.respirationtrim);
            
            spinnerColour = myView.FindViewById<Spinner>(Resource.Id.spinnercolour);
            spinnerPulse = myView.FindViewById<Spinner>(Resource.Id.spinnerpulse);
            spinnerReflex = myView.FindViewById<Spinner>(Resource.Id.spinnerreflex);
            spinnerTone = myView.FindViewById<Spinner>(Resource.Id.spinnertone);
            spinnerRespiration = myView.FindViewById<Spinner>(Resource.Id.spinnerrespiration);
           
            btnCalc = myView.FindViewById<Button>(Resource.Id.btncalc);
            // Recomputes from the current Checked flags. The selection handlers already
            // recalculate on every change, so this normally repeats the result already shown.
            btnCalc.Click += (a, b) => {
                this.Recalculate();
            };

            textViewResultScore = myView.FindViewById<TextView>(Resource.Id.TextViewResultScore);

            textViewResultScore.Text = "";
            textViewResultScore.SetTypeface(typeface, TypefaceStyle.Normal);


            // Phones only change text sizes; tablets also widen the spinners.
            if (!ScreenCalculations.IsTablet(Resources.DisplayMetrics))
            {
                // Phone subset of small font

                textViewColourTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
                textViewPulseTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
                textViewReflexTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
                textViewToneTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
                textViewRespirationTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
                
                textViewResultScore.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Phone.PageTrim);
            }
            else
            {
                // Tablet subset of larger font
                spinnerColour.LayoutParameters.Width = Convert.ToInt32(spinnerColour.LayoutParameters.Width * Constants.Dimensions.TabletToPhoneRatio);
                // Tablet widths are the layout widths multiplied by TabletToPhoneRatio and rounded
                // by Convert.ToInt32, which rounds halves to even. With a ratio of 1.5, for
                // example, a width of 200 becomes 300; the colour spinner is scaled on the line
                // above.
                spinnerPulse.LayoutParameters.Width = Convert.ToInt32(spinnerPulse.LayoutParameters.Width * Constants.Dimensions.TabletToPhoneRatio);
                spinnerReflex.LayoutParameters.Width = Convert.ToInt32(spinnerReflex.LayoutParameters.Width * Constants.Dimensions.TabletToPhoneRatio);
                spinnerTone.LayoutParameters.Width = Convert.ToInt32(spinnerTone.LayoutParameters.Width * Constants.Dimensions.TabletToPhoneRatio);
                spinnerRespiration.LayoutParameters.Width = Convert.ToInt32(spinnerRespiration.LayoutParameters.Width * Constants.Dimensions.TabletToPhoneRatio);

                textViewColourTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
                textViewPulseTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
                textViewReflexTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
                textViewToneTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
                textViewRespirationTrim.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
                
                textViewResultScore.SetTextSize(ComplexUnitType.Sp, Constants.FontSizes.Tablet.PageTrim);
            }



            // Each spinner gets its own adapter with its own item objects, so Checked flags in one
            // list never affect another.
            adapterColour = new SpinnerListItemAdapter(Activity, GetClassSettingsListBoxItem(ListTypes.Colour));
            adapterPulse = new SpinnerListItemAdapter(Activity, GetClassSettingsListBoxItem(ListTypes.Pulse));
            adapterReflex = new SpinnerListItemAdapter(Activity, GetClassSettingsListBoxItem(ListTypes.Reflex));
            adapterTone = new SpinnerListItemAdapter(Activity, GetClassSettingsListBoxItem(ListTypes.Tone));
            adapterRespiration = new SpinnerListItemAdapter(Activity, GetClassSettingsListBoxItem(ListTypes.Respiration));

            spinnerColour.Adapter = adapterColour;
            // ItemSelected also fires for selections made in code through SetSelection. That is
            // how the Checked flags follow ClearValues and RestoreInputValues.
            spinnerColour.ItemSelected += spinnerColour_ItemSelected;
           
            spinnerPulse.Adapter = adapterPulse;
            spinnerPulse.ItemSelected += spinnerPulse_ItemSelected;
           
            spinnerReflex.Adapter = adapterReflex;
            spinnerReflex.ItemSelected += spinnerReflex_ItemSelected;
           
            spinnerTone.Adapter = adapterTone;
            spinnerTone.ItemSelected += spinnerTone_ItemSelected;
           
            spinnerRespiration.Adapter = adapterRespiration;
            spinnerRespiration.ItemSelected += spinnerRespiration_ItemSelected;
           


            // The retained object is kept unless the bundle actually returns a deserialized copy
            // under this key.
            if (savedInstanceState != null)
            {
                // This replaces the retained data object with the deserialized copy when the bundle
                // holds one. If the key is missing, the retained object stays.
                myApgarScoreSettingInputData = (ApgarScoreSettingInputData)savedInstanceState.GetSerializable("ApgarScoreSettingInputData") ?? myApgarScoreSettingInputData;
            }

            // ClearValues first sets every spinner to the blank entry. RestoreInputValues then
            // overrides those with any saved positions, and RefreshValues recomputes the score
            // text.
            ClearValues();
            RestoreInputValues();
            RefreshValues();

            return myView;
        }

        /// <summary>
        /// Copies the current positions into the retained data object after the base class saves
        /// its own state.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            Console.WriteLine(">>>(WeightConvertor :- OnSaveInstanceState) >>>>>>>>>>>>>>>>>>>>>>> SAVE");
            base.OnSaveInstanceState(outState);
            SaveInputValues();
        }
        /// <summary>
        /// The positions stored here are the indexes of the Checked items. Setting HasBeenUpdated
        /// makes every later RestoreInputValues call apply them.
        /// </summary>
        private void SaveInputValues()
        {
            myApgarScoreSettingInputData.HasBeenUpdated = true;
            myApgarScoreSettingInputData.ValueColour = this.GetListValue(this.spinnerColour);
            myApgarScoreSettingInputData.ValuePulse = this.GetListValue(this.spinnerPulse);
            myApgarScoreSettingInputData.ValueReflex = this.GetListValue(this.spinnerReflex);
            myApgarScoreSettingInputData.ValueTone = this.GetListValue(this.spinnerTone);
            myApgarScoreSettingInputData.ValueRespiration = this.GetListValue(this.spinnerRespiration);
        }
       
        /// <summary>
        /// Runs after OnCreateView, once the framework has restored view state. Applying the stored
        /// positions again here makes them take precedence over whatever the framework restored.
        /// </summary>
        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            Console.WriteLine(">>>(WeightConvertor :- OnViewStateRestored) >>>>>>>>>>>>>>>>>>>>>>> RESTORE");
            base.OnViewStateRestored(savedInstanceState);
            RestoreInputValues();
        }

        /// <summary>
        /// Pushes saved positions back into the spinners and recomputes; it does nothing until
        /// SaveInputValues has run at least once.
        /// </summary>
        private void RestoreInputValues()
        {
            if (myApgarScoreSettingInputData.HasBeenUpdated == true)
            {
                // Any exception here is discarded. Selections applied before the failure stay, and
                // no score is recomputed.
                try
                {
                    spinnerColour.SetSelection(myApgarScoreSettingInputData.ValueColour);
                    spinnerPulse.SetSelection(myApgarScoreSettingInputData.ValuePulse);
                    spinnerReflex.SetSelection(myApgarScoreSettingInputData.ValueReflex);
                    spinnerTone.SetSelection(myApgarScoreSettingInputData.ValueTone);
                    spinnerRespiration.SetSelection(myApgarScoreSettingInputData.ValueRespiration);


                    InRestoreMode = true;
                    // GetListValue reads the Checked flags, which only the ItemSelected handlers
                    // update. The handlers recompute again when the selection events arrive.
                    this.Recalculate();
                }
                catch
                {
                }
            }
        }

        
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (!gbMenuIsActive) return;

            // Items already in group 0, the default group, are removed before inflating.
            // Rebuilding the menu therefore does not duplicate entries.
            menu.RemoveGroup(0);

            inflater.Inflate(Resource.Menu.main_menu_apgarscore, menu);
            inflater.Inflate(Resource.Menu.main_menu_postnatal_home, menu);
            Console.WriteLine("OnCreateOptionsMenu .... ApgarScore - ON");
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {

            // Hides the postnatal help item whenever the menu contains it, since this screen
            // offers its own help entry.
            base.OnPrepareOptionsMenu(menu);

            // Manage the visibilty of items on the menu before they are revealed
            // Don't show the postnatal help button on this page
            IMenuItem itm = menu.FindItem(Resource.Id.menuhelppostnal);
            if (itm != null)
            {
                itm.SetVisible(false);
            }
        }

        /// <summary>
        /// Reset and help are handled here and reported as consumed; any other item goes to the
        /// base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            if (item.ItemId == Resource.Id.menuresetapgarscore)
            {
                // Returns every spinner to the blank entry. Because CalculateResults needs all
                // five non-blank, the score text ends up empty.
                ClearValues();
                return true;
            }

            if (item.ItemId == Resource.Id.menuhelpapgarscore)
            {
                this.ShowHelp();
                return true;
            }



            return base.OnOptionsItemSelected(item);
        }
        
        private void ClearValues()
        {
            SetDefaultValues();

        
        }

        private void Recalculate()
        {
            CalculateResults();
        }

        private void ShowHelp()
        {
              // Looks up the calculator record with id 6 and shows its name and description in a
              // plain dialog. No dialog appears when the lookup returns null.
              Calculator calc = CalculatorManager.GetCalculatorById(6);
              
              if(calc != null)
              {
                  var alertDialog = new AlertDialog.Builder(Activity);
                  alertDialog.SetTitle(calc.Name);
                  alertDialog.SetMessage(calc.Description);
                  alertDialog.Show();
              }
        }

        /// <summary>
        /// Position 0 is the blank entry in every list. Selecting it marks each list as not yet
        /// chosen, and the result text is cleared before recalculating.
        /// </summary>
        private void SetDefaultValues()
        {
            spinnerColour.SetSelection(0);
            spinnerPulse.SetSelection(0);
            spinnerReflex.SetSelection(0);
            spinnerTone.SetSelection(0);
            spinnerRespiration.SetSelection(0);

            textViewResultScore.Text = "";
            RefreshValues();
        }
        private void RefreshValues()
        {
            CalculateResults();
        }
        
        /// <summary>
        /// Builds the rows for one spinner: a blank row at index 0 followed by three labels ordered
        /// from worst to best. Each of the five ListTypes members has a case, so arrString is set
        /// for every enum value.
        /// </summary>
        private static IList<ListItem> GetClassSettingsListBoxItem(ListTypes psType)
        {

            string[] arrString = null;
            List<ListItem> items = new List<ListItem>();

            switch (psType)
            {
                case ListTypes.Colour:
                    arrString = new string[] { "", "blue all over", "blue extremities, body pink", "pink all over" };
                    break;
                case ListTypes.Pulse:
                    arrString = new string[] { "", "<60", ">60 but <100", ">100" };
                    break;
                case ListTypes.Reflex:
                    arrString = new string[] { "", "no response to stimulation \t", "grimace/feeble cry", "sneeze/cough/pulls away" };
                    break;
                case ListTypes.Tone:
                    arrString = new string[] { "", "none", "some flexion", "active movement" };
                    break;
                case ListTypes.Respiration:
                    arrString = new string[] { "", "absent", "weak or irregular", "strong" };
                    break;
            }


            // Add other values
            int rowCount = 0;

            foreach (string s in arrString)
            {
                rowCount += 1;

                ListItem item = new ListItem();

                item.Checked = false;
                // Code is the 1-based row number as text, so the blank row gets "1" and the last
                // label gets "4". Scoring uses the list index, not Code.
                item.Code = rowCount.ToString();
                item.Name = s;

                items.Add(item);

            }

            return items;
        }

        // Select list handlers
        private void spinnerColour_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Every handler follows the same two steps: mark only the reported position as Checked
            // in its adapter, then recompute the score from all five adapters.
            SetSelectAdapter(adapterColour, e.Position);
            CalculateResults();
        }

        private void spinnerPulse_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSelectAdapter(adapterPulse, e.Position);
            CalculateResults();
        }

        private void spinnerReflex_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSelectAdapter(adapterReflex, e.Position);
            CalculateResults();
        }

        private void spinnerTone_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSelectAdapter(adapterTone, e.Position);
            CalculateResults();
        }

        private void spinnerRespiration_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSelectAdapter(adapterRespiration, e.Position);
            CalculateResults();
        }
        
        /// <summary>
        /// Leaves exactly the item at piPosition Checked and clears every other non-null item. This
        /// keeps GetListValue's "first checked item" equal to the selected one.
        /// </summary>
        private void SetSelectAdapter(SpinnerListItemAdapter adapter, int piPosition)
        {
            for (int i = 0; i < adapter.Count; i++)
            {
                if (adapter[i] != null)
                {
                    if (i == piPosition)
                    {
                        adapter[i].Checked = true;
                    }
                    else
                    {
                        adapter[i].Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// The result text is cleared first, so incomplete input shows nothing rather than a stale
        /// score.
        /// </summary>
        private void CalculateResults()
        {
            textViewResultScore.Text = string.Empty;

            Int32 iColour = 0;
            Int32 iPulse = 0;
            Int32 iReflex = 0;
            Int32 iTone = 0;
            Int32 iRespiration = 0;
            
            iColour = GetListValue(spinnerColour);
            iPulse = GetListValue(spinnerPulse);
            iReflex = GetListValue(spinnerReflex);
            iTone = GetListValue(spinnerTone);
            iRespiration = GetListValue(spinnerRespiration);

            Console.WriteLine("CalculateResults: " + iColour.ToString() + "," +
                        iPulse.ToString() + "," +
                        iReflex.ToString() + "," +
                        iTone.ToString() + "," +
                        iRespiration.ToString());          

            // Index 0 is the blank row, so a score appears only when every one of the five lists
            // has a real choice.
            if (iColour >= 1 && iPulse >= 1 && iReflex >= 1 && iTone >= 1 && iRespiration >= 1)
            {
                // Indexes 1 to 3 stand for points 0 to 2, so subtracting 5 removes one from each
                // list. For example, indexes 3,2,3,1,2 sum to 11, giving a score of 6; the range
                // is 0 to 10.
                Int32 piResult = (iColour + iPulse + iReflex + iTone + iRespiration) - 5;
                textViewResultScore.Text = string.Format("APGAR Score: {0}", piResult);
            }
            Console.WriteLine("textViewResultScore.Text: " + textViewResultScore.Text);

            // Asks for a new layout pass, since the text length changes between empty and a full
            // score line.
            textViewResultScore.RequestLayout();
        }
        /// <summary>
        /// Returns the index of the first Checked item in the spinner's adapter, or 0 when none is
        /// checked, which reads the same as the blank row.
        /// </summary>
        private Int32 GetListValue(Spinner spinner)
        {
            Int32 iRetVal = 0;

            SpinnerListItemAdapter adapter = (SpinnerListItemAdapter)spinner.Adapter;

            for (int i = 0; i < adapter.Count; i++)
            {
                ListItem item = adapter[i];
                if (item.Checked == true)
                {
                    return i;
                }
            }
            return iRetVal;
        }
    }
}
