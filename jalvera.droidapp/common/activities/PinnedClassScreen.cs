/*
 * Shows drug classes with dosages calculated from the weight, age and gender passed in the
 * launching Intent. OnCreate reads those extras, restores any saved additional criteria from the
 * bundle, and sets up the custom action bar and the list view. OnStart calls GetCalcResults,
 * stores the result in JALVERAApp.gblCalcResult and binds a new pinned-section adapter to the
 * list. GetCalcResults loads class data from an asset file, runs every dosage through
 * HelperDrugsFormulaCalculator, flags the first and last row of each class and gathers additional
 * criteria into the shared list. OnSaveInstanceState serialises that list so a recreated activity
 * reuses it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.OS;
using JALVERA.Common.BL;
using JALVERA.Common;
using JALVERA.Droid;
using JALVERA.Droid.Helpers;
using JALVERA.Common.BL.Managers;
using System.Collections.Generic;
using JALVERA.Droid.Controls;
using Android.Support.V4.App;
using System.IO;
using jalvera.droidapp.common.adapters;
using jalvera.droidapp.local;
using jalvera.droidapp.common.helpers;

namespace jalvera.droidapp.common.activities
{
    [Activity(Label = "", Theme = "@style/Theme.ActionBarHome")]
    public class PinnedClassScreen : FragmentActivity
    {
        /// <summary>
        /// Raw string extras from the launching Intent; the numeric ones are parsed into the fields
        /// below during OnCreate.
        /// </summary>
        string msTitle = string.Empty;
        string msSubTitle = string.Empty;
        string msDataLocation = string.Empty;
        string msWeightInKgs = string.Empty;
        string msAgeinDay = string.Empty;
        string msGender = string.Empty;
        string msClassHeaderName = string.Empty;
        string msSettings = string.Empty;
        string msAppId = string.Empty;
        ActionBar actionBar;
        /// <summary>
        /// True once myAdditionalCriterias holds a restored or already built list; GetCalcResults
        /// then skips appending criteria, so the list is not filled twice.
        /// </summary>
        bool mbUseSavedValues;
        
        /// <summary>
        /// Parsed forms of the age, weight and settings extras, passed to GetCalcResults on every
        /// OnStart.
        /// </summary>
        double pdAgeinDays;
        double pdWeightInKgs;
        int miClassSetting;

        View vwCustomActionBar;
        ListView ClassListView;
        /// <summary>
        /// Overwritten for each class inside GetCalcResults, so after the loop these hold the last
        /// class's algorithm and links.
        /// </summary>
        AlgorithmClass myClassAlgorithm;

        List<LinkClass> myWebLinks = null;

        /// <summary>
        /// List of additional criterias which can be used across the app
        /// </summary>
        List<AdditionalCriteria> myAdditionalCriterias = null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            mbUseSavedValues = false;

            // The bundle is non-null only when the activity is being recreated; if deserialisation
            // yields null the list stays null and OnStart creates a fresh one.
            if (bundle != null)
            {
                var lstAdditionalCriterias = (AppAdditionalCriterias)XMLUtility.Deserialise(bundle.GetString("AppAdditionalCriterias"), typeof(AppAdditionalCriterias));
                if (lstAdditionalCriterias != null)
                {
                    myAdditionalCriterias = lstAdditionalCriterias.AdditionalCriterias;
                    mbUseSavedValues = true;
                }
            }

            // Android requires window features to be requested before SetContentView, which is why
            // this comes before the layout is set further down.
            RequestWindowFeature(WindowFeatures.Progress);
            SetProgressBarVisibility(true);

            /////////-------------  Set Action bar Title                      
            msTitle = Intent.GetStringExtra("Title");
            msDataLocation = Intent.GetStringExtra("DataLocation");
            msWeightInKgs = Intent.GetStringExtra("WeightInKgs");
            msAgeinDay = Intent.GetStringExtra("AgeinDay");
            msGender = Intent.GetStringExtra("Gender");
            msClassHeaderName = Intent.GetStringExtra("ClassHeaderName");
            msSettings = Intent.GetStringExtra("Settings");
            msAppId = Intent.GetStringExtra("AppId");
            
            // Convert returns 0 for a missing (null) extra and throws FormatException for text it
            // cannot parse in the current culture.
            pdAgeinDays = Convert.ToDouble(msAgeinDay);
            pdWeightInKgs = Convert.ToDouble(msWeightInKgs);
            miClassSetting = Convert.ToInt32(msSettings);

            actionBar = ActionBar;
            actionBar.SetDisplayShowCustomEnabled(true);

            vwCustomActionBar = LayoutInflater.Inflate(JALVERA.Droid.Resource.Layout.actionbartitle, null);
            TextView actionBarTitle = vwCustomActionBar.FindViewById<TextView>(JALVERA.Droid.Resource.Id.action_bar_title);

            actionBarTitle.Text = msTitle;

            // The custom view only appears because ShowCustom is included in the DisplayOptions
            // set just below.
            actionBar.SetCustomView(vwCustomActionBar, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));

            actionBar.SetLogo(JALVERA.Droid.Resource.Drawable.error);
            // Assigning DisplayOptions replaces the whole option mask rather than adding to it.
            actionBar.DisplayOptions = ActionBarDisplayOptions.ShowHome | ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.ShowCustom;
            actionBar.NavigationMode = ActionBarNavigationMode.Standard;
            actionBar.SetDisplayShowHomeEnabled(true);
            actionBar.SetDisplayHomeAsUpEnabled(true);

            Typeface tf = Typeface.CreateFromAsset(Assets, "fonts/Roboto-Light.ttf");

            // Header text size comes from the phone or tablet constant, depending on the screen
            // metrics check.
            if (!ScreenCalculations.IsTablet(Resources.DisplayMetrics))
            {
                actionBarTitle.SetTextSize(ComplexUnitType.Dip, jalvera.droidapp.local.Constants.FontSizes.Phone.ScreenHeader);
            }
            else
            {
                actionBarTitle.SetTextSize(ComplexUnitType.Dip, jalvera.droidapp.local.Constants.FontSizes.Tablet.ScreenHeader);
            }
            actionBarTitle.SetTypeface(tf, TypefaceStyle.Bold);

           
            SetContentView(Resource.Layout.activity_pinnedclass_screen);
            ClassListView = FindViewById<ListView>(Resource.Id.calcResultsListView);

            // SetStatusBarColor exists only from Lollipop (API 21), and the
            // DrawsSystemBarBackgrounds flag is needed for the colour to take effect.
            if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Lollipop)
            {
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(Android.Graphics.Color.LightGray);
            }

        }







        /// <summary>
        /// Runs every time the activity becomes visible, so the results and the adapter are rebuilt
        /// on each return to this screen.
        /// </summary>
        protected override void OnStart()
        {

            base.OnStart();

            //If user wants to set any setting before calculating results, put the code here before calculating results.

            if (!mbUseSavedValues)
            {
                // A fresh list is created only on the first start without restored state;
                // GetCalcResults then fills it.
                myAdditionalCriterias = new List<AdditionalCriteria>();
            }
            // The same list instance is passed in and also held by the field, so criteria added
            // inside GetCalcResults land in myAdditionalCriterias.
            JALVERAApp.gblCalcResult = GetCalcResults(msDataLocation, pdWeightInKgs, pdAgeinDays, msGender, msClassHeaderName, miClassSetting, myAdditionalCriterias, mbUseSavedValues);
            // From now on the list holds the user's entries, so a later OnStart keeps them.
            mbUseSavedValues = true;

            // A new adapter is created on every OnStart and receives the criteria list, the class
            // header name and the app id.
            MyPinnedSectionListAdapter adapter = new MyPinnedSectionListAdapter(this, Android.Resource.Layout.SimpleListItem1, Android.Resource.Id.Text1, HelperPinnedClasses.PrepareItems(), myAdditionalCriterias, msClassHeaderName, msAppId);
            ClassListView.Adapter = adapter;
            SetProgressBarVisibility(false);

            // The handler is attached to each new adapter, so it scrolls the list whenever that
            // adapter raises MoveTo.
            adapter.MoveTo += MoveToNewPosition;
            
            
            
        }

        /// <summary>
        /// Scroll to the new position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveToNewPosition(object sender, MyEventArgs e)
        {
            // ReturnValue is read as a list position, e.g. "5" selects row 5; text that is not an
            // integer makes Convert.ToInt32 throw.
            if (e.ReturnValue != string.Empty)
                ClassListView.SetSelection(Convert.ToInt32(e.ReturnValue));
            return;
        }

        /// <summary>
        /// Saving state, if activity is getting destroyed
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnSaveInstanceState(Bundle savedState)
        {
            // The criteria are stored under the same key that OnCreate reads when the activity is
            // recreated.
            base.OnSaveInstanceState(savedState);

            AppAdditionalCriterias myAppAdditionalCriterias = new AppAdditionalCriterias();
            myAppAdditionalCriterias.AdditionalCriterias = myAdditionalCriterias;
            savedState.PutString("AppAdditionalCriterias", myAppAdditionalCriterias.Serialise());
        }

        /// <summary>
        /// Does not call the base implementation; Finish closes the activity directly.
        /// </summary>
        public override void OnBackPressed()
        {
            System.Console.WriteLine("Class Screen :- Back Pressed");

            DisposeObjects();
            Finish();
        }

        /// <summary>
        /// The action bar Up button (Android.Resource.Id.Home) closes the screen the same way Back
        /// does; other items go to the base handler.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int iId = item.ItemId;
            if (iId == Android.Resource.Id.Home)
            {
                DisposeObjects();
                this.Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Only writes a log line; no objects are released here.
        /// </summary>
        private void DisposeObjects()
        {
            System.Console.WriteLine("Class Screen :- DisposeObjects");
        }

        /// <summary>
        /// Builds a CalcResults holding one ClassCalcDosage per class, each with its calculated
        /// drug dosages, links and algorithm, and appends additional criteria to
        /// myAdditionalCriterias unless pbUseSavedValues is true.
        /// </summary>
        public CalcResults GetCalcResults(string psDataLocation, double pdWeightInKgs, double pdAgeinDays, string psSex, 
            string psClassHeaderName, int piClassSettings, List<AdditionalCriteria> pobjAdditionalCriterias, 
            bool pbUseSavedValues)
        {
            CalcResults myCalcResults = new CalcResults();
            myCalcResults.AgeInDays = pdAgeinDays;
            myCalcResults.WeightInKgs = pdWeightInKgs;
            myCalcResults.Sex = psSex;

            string msFileName;
            string msHeaderName = string.Empty;
            // The header name becomes a file name by removing spaces, brackets and slashes, e.g.
            // location "data/" with "Pain (Adult)" gives "data/PainAdult.xml".
            if (psClassHeaderName != string.Empty)
            {
                msHeaderName = psClassHeaderName.Replace(" ", "");
                msHeaderName = msHeaderName.Replace(")", "");
                msHeaderName = msHeaderName.Replace("(", "");
                msHeaderName = msHeaderName.Replace("/", "");
                msFileName = string.Format("{0}{1}.xml", psDataLocation, msHeaderName);
            }
            else
            {
                // With no header name the whole class list is read from classes.xml in the data
                // location.
                msHeaderName = "classes.xml";
                msFileName = string.Format("{0}{1}", psDataLocation, msHeaderName);
            }

            Stream myClasses = HelperAssets.GetAssetsStream(this, msFileName);
            AppClasses myAppClasses = new AppClasses();

            // A named header loads one class from its own file; otherwise the file holds a
            // collection of classes.
            if (psClassHeaderName != string.Empty)
            {
                // If class header is against individual header, populate classes first.
                AppClass myAppClass = ClassManager.PopulateAppClass(myClasses);
                myAppClasses.Classes.Add(myAppClass.Class);
            }
            else
            {
                // Populate all appClasses
                myAppClasses = ClassManager.PopulateAppClasses(myClasses);

                // Check if any class setting is there
                if (piClassSettings > 0)
                {
                    AppClasses myAppClass2;
                    myAppClass2 = ClassManager.PopulateAppClasses(myClasses);
                    myAppClasses = ClassManager.GetAppClasses(myAppClass2, piClassSettings);
                }
                else
                {
                    myAppClasses = ClassManager.PopulateAppClasses(myClasses);
                }
            }


            List<ClassCalcDosage> myClassCalcDosages = new List<ClassCalcDosage>();
            // Incremented before use, so class IDs start at 1.
            int classID = 0;

            // Go through each class
            int miAdditionalValuePosition = 0;
            // miAdditionalValuePosition is passed by ref and never reset, so it keeps counting
            // across all classes and drugs.
            foreach (Class myClass in myAppClasses.Classes)
            {
                classID++;
                ClassCalcDosage myClassCalcDosage = new ClassCalcDosage();
                myClassCalcDosage.ClassName = myClass.Name;
                myClassCalcDosage.ID = classID;

                List<LinkClass> myLinkClasses = myClass.LinkClasses;
                myClassAlgorithm = myClass.Algorithm;
                myWebLinks = myClass.LinkClasses;

                List<CalcDosage> myCalcDosages = new List<CalcDosage>();

                // Reset for each class but shared by all its drugs, since CalculateDosage receives
                // it by ref.
                int clsDosagePosition = 0;
                foreach (Drug simpleDrug in myClass.Drugs)
                {
                    CalcDosage myCalcDosage = new CalcDosage();
                    foreach (Dosage myDosage in simpleDrug.Dosages)
                    {
                        // One CalcDosage per drug is passed for every dosage of that drug.
                        HelperDrugsFormulaCalculator.CalculateDosage(true, psDataLocation, "CALC", pdWeightInKgs, pdAgeinDays, psSex,
                                    ref miAdditionalValuePosition, myClassAlgorithm, ref clsDosagePosition, simpleDrug,
                                    myCalcDosage, myDosage, simpleDrug.Number, pobjAdditionalCriterias, null, false, false, false, false);
                    }
                    // A drug is listed only if its Drug name was set after all its dosages were
                    // processed; otherwise it is dropped.
                    if (!string.IsNullOrEmpty(myCalcDosage.Drug))
                        myCalcDosages.Add(myCalcDosage);
                }
                myClassCalcDosage.CalcDosages = myCalcDosages;
                myClassCalcDosage.LinkClasses = myLinkClasses;
                myClassCalcDosage.Algorithm = myClassAlgorithm;

                myClassCalcDosages.Add(myClassCalcDosage);
            }

            // Marks the first row of each class as header and the last as footer, e.g. with three
            // rows row 1 gets the header and row 3 the footer; a single row gets both.
            foreach (ClassCalcDosage cCalcDosages in myClassCalcDosages)
            {
                int calcDosagePos = 0;
                foreach (CalcDosage calcDosage in cCalcDosages.CalcDosages)
                {
                    calcDosagePos++;
                    calcDosage.ContainsHeader = false;
                    calcDosage.ContainsFooter = false;

                    if (calcDosagePos == 1)
                    {
                        calcDosage.ContainsHeader = true;
                    }

                    if (calcDosagePos == cCalcDosages.CalcDosages.Count)
                    {
                        calcDosage.ContainsFooter = true;
                    }
                }
            }

            // Builds one AdditionalCriteria for each dosage flagged "Y" in either additional
            // value, keyed by the dosage number.
            foreach (JALVERA.Common.BL.ClassCalcDosage cCalcDosages in myClassCalcDosages)
            {
                foreach (CalcDosage calcDosage in cCalcDosages.CalcDosages)
                {
                    if (calcDosage.HasAdditionalValue1 == "Y" ||
                        calcDosage.HasAdditionalValue2 == "Y")
                    {
                        AdditionalCriteria mAdditionalCriteria = new AdditionalCriteria();
                        mAdditionalCriteria.DosageNumber = Convert.ToInt32(calcDosage.Number);

                        if (calcDosage.HasAdditionalValue1 == "Y")
                        {
                            AdditionalValue myAdditionalValue11 = HelperDrugsFormulaCalculator.GetAdditionalValueFromString(1, calcDosage.AdditionalValue1);
                            mAdditionalCriteria.AdditionValues.Add(myAdditionalValue11);
                            // A "C" marker flags the criteria as having common values; any other
                            // value leaves the flag unchanged.
                            if (myAdditionalValue11.CommonOrIndividual == "C")
                            {
                                mAdditionalCriteria.hasCommonValues = true;
                            }
                        }

                        if (calcDosage.HasAdditionalValue2 == "Y")
                        {
                            AdditionalValue myAdditionalValue12 = HelperDrugsFormulaCalculator.GetAdditionalValueFromString(2, calcDosage.AdditionalValue2);
                            mAdditionalCriteria.AdditionValues.Add(myAdditionalValue12);
                            if (myAdditionalValue12.CommonOrIndividual == "C")
                            {
                                mAdditionalCriteria.hasCommonValues = true;
                            }
                        }
                        // With saved values in use the criteria are built but not added, which
                        // keeps the restored list free of duplicates.
                        if (pbUseSavedValues == false)
                        {
                            myAdditionalCriterias.Add(mAdditionalCriteria);
                        }
                    }
                }
            }

            myCalcResults.ClassCalcDosages = myClassCalcDosages;

            return myCalcResults;
        }
    }
}
