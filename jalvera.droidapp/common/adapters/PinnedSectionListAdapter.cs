/*
 * Backs a list of dosage classes in which section header rows stay pinned at the top while the
 * list scrolls. PinnedClassItem rows are either SECTION headers or ITEM rows.
 * MyPinnedSectionListAdapter builds each view through HelperPinnedClasses and receives the views'
 * pipe-delimited ViewEvent strings. It turns these into section navigation, information and
 * reference dialogs, and an additional-value dialog whose result updates the shared
 * AdditionalCriteria list and recalculates the affected grids. PinnedSectionListView asks the
 * adapter, through IPinnedSectionListAdapter, which view types pin. As the list scrolls it keeps a
 * measured copy of the current header and draws it in DispatchDraw, shifted up by mTranslateY as
 * the next header pushes into it.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using JALVERA.Common.BL;
using JALVERA.Common;
using JALVERA.Droid.Helpers;
using JALVERA.Droid.Screens;
using JALVERA.Droid.Controls;
using Android.App;
using JALVERA.Droid;

using jalvera.droidapp.local;
using jalvera.droidapp.common.helpers;

namespace jalvera.droidapp.common.adapters
{
    /// <summary>
    /// One row of the list. Type is ITEM (0) or SECTION (1) and is returned directly as the Android
    /// view type, so it must stay below ViewTypeCount.
    /// </summary>
    public class PinnedClassItem
    {
        public const int ITEM = 0;
        public const int SECTION = 1;

        public int Type { get; private set; }
        public int ClassId { get; set; }
        public int DosageId { get; private set; }
        public string text { get; private set; }

        public PinnedClassItem(int type, string text, int piClassId, int piDosageId)
        {
            this.Type = type;
            this.text = text;
            ClassId = piClassId;
            DosageId = piDosageId;
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// Maps a section's ClassId to that section's absolute index in the adapter's list, so the host
    /// can scroll to it.
    /// </summary>
    public class MoveClassItem
    {
        public int ClassID
        {
            get;
            set;
        }

        public int Position
        {
            get;
            set;
        }

        public MoveClassItem(int piClassID, int piPosition)
        {
            ClassID = piClassID;
            Position = piPosition;
        }
    }

    /// <summary>
    /// Its views come from HelperPinnedClasses, and the clicks in them come back through
    /// ViewEventTriggered. Recalculation results are written into the AdditionalCriteria objects
    /// that the caller passed in, so other code holding that list sees the changes.
    /// </summary>
    public class MyPinnedSectionListAdapter : ArrayAdapter<PinnedClassItem>, IPinnedSectionListAdapter
    {
        private Typeface RobotoFont;
        protected List<AdditionalCriteria> additionalCriterias;
        private Android.Support.V4.App.FragmentActivity myFragmentActivity;
        /// <summary>
        /// This is an index into myMoveClassItems, not a list position. MoveToClass replaces it and
        /// wraps it into range.
        /// </summary>
        private int miCurrentClassPosition = 0;
        private List<MoveClassItem> myMoveClassItems;
        /// <summary>
        /// Raised with the target section's list position as a string. It fires only when a handler
        /// is attached.
        /// </summary>
        public event System.EventHandler<MyEventArgs> MoveTo;
        protected string ClassHeaderName = string.Empty;
        private string AppId = string.Empty;

        public MyPinnedSectionListAdapter(FragmentActivity context, int resource, int textViewResourceId, List<PinnedClassItem> objects, List<AdditionalCriteria> additionalCriterias, string classHeaderName, string psAppId) 
            : base(context, resource, textViewResourceId, objects)
        {
            this.additionalCriterias = additionalCriterias;
            this.myFragmentActivity = context;
            this.ClassHeaderName = classHeaderName;
            this.AppId = psAppId;

            RobotoFont = Typeface.CreateFromAsset(base.Context.Assets, "fonts/Roboto-Light.ttf");

            myMoveClassItems = new List<MoveClassItem>();

            // The index i counts every row, so each stored Position is absolute. For example, rows
            // [SECTION, ITEM, ITEM, SECTION] record positions 0 and 3. The table is built once and
            // does not follow later changes to the list.
            int i = 0;

            foreach (PinnedClassItem oPinnedClassItem in objects)
            {
                if(oPinnedClassItem.Type == PinnedClassItem.SECTION)
                {
                    myMoveClassItems.Add(new MoveClassItem(oPinnedClassItem.ClassId, i));
                }

                i++;
            }

        }

        /// <summary>
        /// Every call creates a new helper and subscribes ViewEventTriggered, so the controls in
        /// the returned view report back to this adapter. convertView is not passed on, so each row
        /// is built fresh.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            PinnedClassItem item = GetItem(position);

            if (item.Type == PinnedClassItem.SECTION)
            {
                HelperPinnedClasses helperPinnedClasses = new HelperPinnedClasses();
                helperPinnedClasses.ViewEvent += ViewEventTriggered;

                return helperPinnedClasses.CreateClassHeaderView(base.Context, RobotoFont, item);

            }
            else
            {
                HelperPinnedClasses helperPinnedClasses = new HelperPinnedClasses();
                helperPinnedClasses.ViewEvent += ViewEventTriggered;

                return helperPinnedClasses.CreateClassItemView(position, base.Context, RobotoFont, item, additionalCriterias);
            }
        }

        /// <summary>
        /// Two view types match the ITEM and SECTION constants, and ListView requires every
        /// GetItemViewType result to be below this count.
        /// </summary>
        public override int ViewTypeCount
        {
            get
            {
                return 2;
            }
        }

        public override int GetItemViewType(int position)
        {
            return GetItem(position).Type;
        }

        /// <summary>
        /// PinnedSectionListView calls this to decide which rows float at the top; only SECTION
        /// rows do.
        /// </summary>
        public bool IsItemViewTypePinned(int viewType)
        {
            return viewType == PinnedClassItem.SECTION;
        }

        /// <summary>
        /// Looks up the dosage by class and dosage id and shows its Info as HTML. The null click
        /// handler lets the OK button simply dismiss the dialog.
        /// </summary>
        private void ShowInfo(int piClassId, int piDosageId)
        {
            CalcDosage lCalcDosage = new CalcDosage();

            lCalcDosage = HelperPinnedClasses.GetCalcDosage(piClassId, piDosageId);

            new AlertDialog.Builder(base.Context)
                .SetTitle(lCalcDosage.Drug)
                .SetMessage(Html.FromHtml(lCalcDosage.Info))
                .SetPositiveButton(base.Context.Resources.GetString(Resource.String.dialog_ok), (System.EventHandler<DialogClickEventArgs>)null)
                .Show();

            lCalcDosage = null;
        }


        /// <summary>
        /// Shows the dose, route and reference text for one dosage. A portal button is added only
        /// when the dosage has a reference link.
        /// </summary>
        private void ShowWebSearch(int piClassId, int piDosageId)
        {
            CalcDosage myCalcDosage = new CalcDosage();
            myCalcDosage = HelperPinnedClasses.GetCalcDosage(piClassId, piDosageId);

            AlertDialog.Builder lAlertDialogBuilder = new AlertDialog.Builder(base.Context);

            lAlertDialogBuilder.SetTitle(myCalcDosage.Drug);

            string sDose = myCalcDosage.Dose;

            // Later assignments override earlier ones, so a non-blank ReferenceDose beats Formula,
            // and Formula (when ReferenceAssociate is "Formula") beats Dose.
            if (myCalcDosage.ReferenceAssociate == "Formula")
            {
                sDose = myCalcDosage.Formula;
            }

            if (myCalcDosage.ReferenceDose != null && myCalcDosage.ReferenceDose.Trim() != string.Empty)
            {
                sDose = myCalcDosage.ReferenceDose;
            }

            // This is the full message. The checks below drop the lines for a blank dose and
            // route.
            string myMessage = string.Format("Dose: {0}\nRoute: {1}\nReference: {2}\n", sDose, myCalcDosage.Route, myCalcDosage.ReferenceText);

            // A blank dose and route give the reference-only message; a blank Route alone gives
            // "Dose: ...\nReference: ...".
            if (sDose.Trim() == string.Empty && myCalcDosage.Route.Trim() == string.Empty)
            {
                myMessage = string.Format("Reference: {0}\n", myCalcDosage.ReferenceText);
            }
            else if (myCalcDosage.Route.Trim() == string.Empty)
            {
                myMessage = string.Format("Dose: {0}\nReference: {1}\n", sDose, myCalcDosage.ReferenceText);
            }

            lAlertDialogBuilder.SetMessage(myMessage);
            lAlertDialogBuilder.SetNegativeButton(JALVERA.Droid.Resource.String.dialog_ok, delegate { return; });

            // Trim is called on ReferenceLink and Route without a null check, so both must be
            // non-null here.
            if (myCalcDosage.ReferenceLink.Trim() != string.Empty)
            {
                lAlertDialogBuilder.SetPositiveButton(JALVERA.Droid.Resource.String.dialog_portal, delegate
                {
                    // The portal handler reads the link list asset as text, leaving it empty when
                    // no stream is returned, and opens BrowserActivity on the dosage's
                    // ReferenceLink with fixed browser settings.
                    string sFileName = string.Format("{0}{1}", "XML/", "pdflinks.xml");

                    System.IO.Stream myStr = HelperAssets.GetAssetsStream(base.Context, sFileName);

                    string sPdFLinks = string.Empty;

                    if (myStr != null)
                    {
                        sPdFLinks = JALVERA.Droid.Helpers.HelperAssets.StreamToString(myStr);
                    }

                    string sDefaultPDFSetting = string.Empty;

                    sDefaultPDFSetting = "WebPage";
		    
                    Android.Content.Intent intent = new Intent(this.Context, typeof(BrowserActivity));
                    intent.PutExtra("UrlFileName", myCalcDosage.ReferenceLink);
                    intent.PutExtra("UrlLocation", "External");
                    intent.PutExtra("UrlTitle", "PICU Calculator Lite");
                    intent.PutExtra("ApplicationName", "PICU Calculator Lite");
                    intent.PutExtra("PDFTempFileName", "PICU.pdf");
                    intent.PutExtra("PDFLinks", sPdFLinks);
                    intent.PutExtra("DefaultPDFSetting", sDefaultPDFSetting);

                    base.Context.StartActivity(intent);
                });

            }

            Android.App.AlertDialog lAlertDialog = lAlertDialogBuilder.Create();

            lAlertDialog.Show();
        }

        /// <summary>
        /// Removes any earlier dialog with the same tag before showing a new one. Adding the
        /// transaction to the back stack lets Back close the dialog. The chosen value comes back
        /// through HasChanged, then theDialog_OnHasChanged, then SetMyValue.
        /// </summary>
        private void ShowAdditionalValueDialog(int piPosition, int miValue, int piClassId, int piDosageId, int piNumber)
        {
            CalcDosage myCalcDosage = new CalcDosage();
            AdditionalValue myAV = HelperDrugsFormulaCalculator.GetAdditionalValueFromArray(miValue, piNumber, additionalCriterias);
            myCalcDosage = HelperPinnedClasses.GetCalcDosage(piClassId, piDosageId);

            Android.Support.V4.App.FragmentManager fm = myFragmentActivity.SupportFragmentManager;
            Android.Support.V4.App.FragmentTransaction ft = fm.BeginTransaction();

            Android.Support.V4.App.Fragment sFragment = fm.FindFragmentByTag("AdditionalValueTag");

            if (sFragment != null)
            {
                ft.Remove(sFragment);
            }

            ft.AddToBackStack(null);

           // Passes the grid position, the dosage Number, the current value and the matching
           // AdditionalValue found in additionalCriterias for that value and number.
           AdditionalValueDialogFragment theDialog = new AdditionalValueDialogFragment(piPosition, myCalcDosage.Number, miValue, myAV);
            theDialog.Show(ft, "AdditionalValueTag");

            theDialog.HasChanged += theDialog_OnHasChanged;

            myCalcDosage = null;
        }


        /// <summary>
        /// Only a non-empty result from the additional-value dialog is applied. Results from other
        /// senders are ignored.
        /// </summary>
        void theDialog_OnHasChanged(object sender, MyEventArgs e)
        {
            if (sender is AdditionalValueDialogFragment && e.ReturnValue != string.Empty)
            {
                SetMyValue(e.ReturnValue);
            }
        }

        /// <summary>
        /// This function decides if the returned Additional Value is a CommonOrIndividual or a Trim,
        /// as this will affect if we highlight a GRID based on what needs to be recalced.
        /// 
        /// ADDED: CommonOrIndividual IN v542 AND linked Grids - 02-May-2014.
        /// </summary>
        private bool SetMyValue(string psResultValue)
        {
            // psResultValue must have at least four pipe-separated parts:
            // "number|dosageNumber|valueNumber|value". For example, "1|3|2|5.5" sets value 2 of
            // the criteria for dosage 3 to 5.5. Missing parts or non-numeric fields throw.
            bool blnHasBeenUpdated = false;
            string[] lsVarSplit = psResultValue.Split('|');

            int miNo   = System.Convert.ToInt32(lsVarSplit[0]);
            int miPos  = System.Convert.ToInt32(lsVarSplit[1]);
            int miPos2 = System.Convert.ToInt32(lsVarSplit[2]);
            string msVal = lsVarSplit[3];

            AdditionalValue lAV = new AdditionalValue();
            // Slot 0 is a placeholder, so the counter's value is the index of the row just added;
            // the list grows with every row to recalculate.
            List<int> liRecalcGridRows = new List<int> { 0 };
            int iNOfGridsToRecalc = 0;

            if (msVal != string.Empty)
            {
                foreach (AdditionalCriteria addCrit in additionalCriterias)
                {
                    if (miPos == addCrit.DosageNumber)
                    {
                        foreach (AdditionalValue addValue in addCrit.AdditionValues)
                        {
                            // A value counts only when it actually changes. Picking the current
                            // value again updates nothing, so no grid is recalculated and the list
                            // is not refreshed.
                            if (addValue.Number == miPos2 && addValue.Value != (float)System.Convert.ToDouble(msVal))
                            {
                                addValue.Value = (float)System.Convert.ToDouble(msVal);

                                lAV = addValue;

                                iNOfGridsToRecalc++;

                                liRecalcGridRows.Add(addCrit.DosageNumber);

                                blnHasBeenUpdated = true;
                            }
                        }
                    }
                }
            }

            if (blnHasBeenUpdated == true)
            {
                // ADDED IN v542 - 02-May-2014
                // This bit is to see if we need to find any grids that are linked to this grid.
                if (lAV.CommonOrIndividual == "C")
                {
                    // For a common ("C") value, the new value is copied to every common value with
                    // the same Trim in all criteria, and each owner's dosage row is queued. The
                    // value just set matches too, so its row is queued again.
                    foreach (AdditionalCriteria addCrit in additionalCriterias)
                    {
                        foreach (AdditionalValue addValue in addCrit.AdditionValues)
                        {
                            if (addValue.CommonOrIndividual == "C" && addValue.Trim == lAV.Trim)
                            {
                                addValue.Value = lAV.Value;

                                iNOfGridsToRecalc++;

                                liRecalcGridRows.Add(addCrit.DosageNumber);
                            }
                        }
                    }


                }

                string sFileName = string.Empty;
                string sFilePath = "XML/";
                string sClass = string.Empty; // ADDED IN V82

                // The asset name comes from ClassHeaderName with spaces, parentheses and slashes
                // removed. For example, "Heart (Rhythm)/A" gives "XML/HeartRhythmA.xml". Without a
                // name, classes.xml is used, and sClass then keeps the ".xml" extension.
                if (ClassHeaderName != string.Empty)
                {
                    sClass = ClassHeaderName.Replace(" ", "");
                    sClass = sClass.Replace(")", "");
                    sClass = sClass.Replace("(", "");
                    sClass = sClass.Replace("/", "");

                    sFileName = string.Format("{0}{1}.xml", sFilePath, sClass);
                }
                else
                {
                    sClass = "classes.xml";
                    sFileName = string.Format("{0}{1}", sFilePath, "classes.xml");
                }

                System.IO.Stream myFileStream = HelperAssets.GetAssetsStream(base.Context, sFileName);

                // To remove from and call for each grid row that needs updating.
                for (int i = 1; i <= iNOfGridsToRecalc; i++)
                {
                    // The loop starts at 1 to skip the placeholder and runs once per queued row. A
                    // non-null result is stored on the criteria whose DosageNumber matches the
                    // row, with hasBeenUpdated set; a null result leaves that criteria unchanged.
                    CalcDosage mySendCalcDosage = new CalcDosage();

                    mySendCalcDosage = JALVERA.Common.HelperDrugsFormulaCalculator.RecalcDrug(true, myFileStream, sFilePath, JALVERAApp.gblCalcResult, liRecalcGridRows[i], additionalCriterias, false, false, false, false, sClass, AppId, 0);
                    
                    if (mySendCalcDosage != null)
                    {
                        foreach (AdditionalCriteria addCrit in additionalCriterias)
                        {
                            if (liRecalcGridRows[i] == addCrit.DosageNumber)
                            {
                                addCrit.hasBeenUpdated = true;
                                mySendCalcDosage.Number = addCrit.DosageNumber;
                                addCrit.NewCalcDosage = mySendCalcDosage;
                            }
                        }
                    }
                }

                // Re-runs GetView for the visible rows so they can show the recalculated doses.
                this.NotifyDataSetChanged();
            }

            return blnHasBeenUpdated;
        }

        /// <summary>
        /// The argument is a target index into the section table, not a step. Below 0 wraps to the
        /// last section and past the end wraps to the first; with three sections, -1 gives 2 and 3
        /// gives 0.
        /// </summary>
        private void MoveToClass(int miOperator)
        {
            miCurrentClassPosition = miOperator;

            if (miCurrentClassPosition < 0)
            {
                miCurrentClassPosition = myMoveClassItems.Count - 1;
            }

            if (miCurrentClassPosition >= myMoveClassItems.Count)
            {
                miCurrentClassPosition = 0;
            }

            string miNewPosition = myMoveClassItems[miCurrentClassPosition].Position.ToString();

            if (MoveTo != null)
            {
                MyEventArgs e = new MyEventArgs(true, miNewPosition);
                MoveTo(this, e);
            }
        }

        /// <summary>
        /// Works with the HelperPinnedClasses helper. 
        /// When the helper is informed, it returns the following string as an argument:
        /// 
        /// 1. The Action to perform, e.g. MoveToClass, Info, WebSearch etc.
        /// 2. The number of the grid (in terms of the XML), i.e. 1,2,3, etc.
        /// 3. The "Position" of the currently clicked grid.
        /// 4. The Value of the additional criteria, e.g. 1,2,3,etc based on what was chosen.
        /// 5. The "Number" of the additional criteria.
        /// </summary>
        private void ViewEventTriggered(object sender, MyEventArgs e)
        {
            // ADDED in v488 to handle the additionalcriteria - 14-April-2014
            if (e.ReturnValue != string.Empty)
            {
                // The action name is upper-cased, so it matches regardless of case. Unknown
                // actions are ignored, and each action needs its full set of numeric fields or
                // Convert and indexing throw.
                string[] lsVarSplit = e.ReturnValue.Split('|');

                string sAction = lsVarSplit[0].ToUpper();

                if (sAction == "MOVETOCLASS")
                {
                    MoveToClass(System.Convert.ToInt32(lsVarSplit[1]));
                }
                else if (sAction == "INFO")
                {
                    ShowInfo(System.Convert.ToInt32(lsVarSplit[1]), System.Convert.ToInt32(lsVarSplit[2]));
                }
                else if (sAction == "WEBSEARCH")
                {
                    ShowWebSearch(System.Convert.ToInt32(lsVarSplit[1]), System.Convert.ToInt32(lsVarSplit[2]));
                }
                else if(sAction == "ADDITIONALVALUE")
                {
                    // The ADDITIONALVALUE fields arrive in this order: grid position, chosen
                    // value, class id, dosage id and criteria number.
                    ShowAdditionalValueDialog(System.Convert.ToInt32(lsVarSplit[1]), System.Convert.ToInt32(lsVarSplit[2]), System.Convert.ToInt32(lsVarSplit[3]), System.Convert.ToInt32(lsVarSplit[4]), System.Convert.ToInt32(lsVarSplit[5]));
                }
            }
        }
    }

    /// <summary>
    /// Holds the floating header view and the adapter position it was built from. It derives from
    /// Java.Lang.Object so it can live alongside Android objects.
    /// </summary>
    public class PinnedViewShadow : Java.Lang.Object
    {
        public Android.Views.View View
        {
            get;
            set;
        }
        public int Position
        {
            get;
            set;
        }

    }

    /// <summary>
    /// A ListView that draws the current section header pinned at its top. Its adapter must
    /// implement IPinnedSectionListAdapter, because the scroll handler and the search methods cast
    /// to it.
    /// </summary>
    public class PinnedSectionListView : ListView
    {
        public PinnedSectionListView(Context context) : base(context) { initView(); }
        public PinnedSectionListView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { initView(); }
        public PinnedSectionListView(Context context, Android.Util.IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            initView();
        }

        /// <summary>
        /// mPinnedShadow is the header being drawn, and mRecycleShadow keeps the last discarded one
        /// so its view can be reused. mTranslateY is the header's vertical offset, zero or
        /// negative, used while the next section pushes it up.
        /// </summary>
        PinnedViewShadow mRecycleShadow;
        PinnedViewShadow mPinnedShadow;
        int mTranslateY;

        private void initView()
        {
            // Runs on every scroll and decides whether to create, keep, replace or shift the
            // pinned header.
            this.Scroll += (sender, e) =>
            {
                IPinnedSectionListAdapter adapter = (IPinnedSectionListAdapter)((Android.Widget.AbsListView)sender).Adapter;
                if (adapter == null || e.VisibleItemCount == 0)
                    return;

                // get first visible item and check if it's a pinned section header view
                int firstVisibleSectionPosition = FindFirstVisibleSectionPosition(e.FirstVisibleItem, e.VisibleItemCount);

                if (firstVisibleSectionPosition == -1)
                {
                    // not found any section attached to bounded visible items
                    int currentSectionPosition = FindCurrentSectionPosition(e.FirstVisibleItem);
                    if (currentSectionPosition == -1)
                        return;

                    if (mPinnedShadow != null)
                    {
                        // there is a pinned header
                        if (mPinnedShadow.Position == currentSectionPosition)
                        {
                            // check if it is the same view
                            mTranslateY = 0;
                            return;
                        }
                        else
                        {
                            // destroy current shadow 
                            DestroyPinnedShadow();
                        }
                    }

                    CreatePinnedShadow(currentSectionPosition);

                    return;
                }

                // Converts the section's adapter position to a child index; with FirstVisibleItem
                // 10 and a section at 12, this is child 2. The child's Top is the section's top
                // edge on screen.
                int firstShowingNumber = firstVisibleSectionPosition - e.FirstVisibleItem;
                int sectionBottom = ((ViewGroup)e.View).GetChildAt(firstShowingNumber).Top;
                int paddingSize = this.ListPaddingTop;

                if (mPinnedShadow == null)
                {
                    // we have not any pinned header
                    if (sectionBottom < paddingSize)
                    {
                        // create component for first visible section
                        CreatePinnedShadow(firstVisibleSectionPosition);
                    }
                }
                else
                {
                    // bottom of pinned section 
                    if (firstVisibleSectionPosition == mPinnedShadow.Position)
                    {
                        // When the pinned section slides back below the top padding, the real
                        // header is visible again. The shadow is replaced by the previous
                        // section's header, placed so it ends just above the real one.
                        if (sectionBottom > paddingSize)
                        {
                            DestroyPinnedShadow();
                            // next to pinned shadow not found any section
                            // check simple listView item (fix bug in v4.3)
                            firstVisibleSectionPosition = FindCurrentSectionPosition(firstVisibleSectionPosition - 1);
                            if (firstVisibleSectionPosition > -1)
                            {
                                // create new pinned shadow - fixed scroll turn back
                                CreatePinnedShadow(firstVisibleSectionPosition);

                                // For example, with sectionBottom 30, padding 0 and a header 50
                                // high, s is -20, so the previous header is drawn 20 pixels up.
                                // Positive values are clamped to 0 so the header never drops below
                                // the padding.
                                var s = sectionBottom - paddingSize - mPinnedShadow.View.Height;
                                if (s > 0)
                                    s = 0;
                                mTranslateY = s;
                            }
                        }
                    }
                    else
                    {
                        //
                        // ==== [pinnedShadow != null] && [firstVisibleSectionPosition != pinnedShadow.position] ====
                        //
                        //  bottom position of first visible section in the list -----
                        //                                                            |
                        //              bottom position of pinnedShadow               |
                        //  -----------------------                                   |
                        //                        |                                   |
                        //             pinned headers in ListView                     |
                        //              (fading area)              ->    [sectionBottom]              [firstShowingNumber]
                        //  -----------------------                         mPaddingTop               firstVisibleItem.View
                        //  ----------------------------------------------------------------------------------------------
                        //  |          section  2           |      (section  1      |240dp)         |   item 1   | ...
                        //  ----------------------------------------------------------------------------------------------
                        //                                            |
                        //            bottom position of first visible item 
                        //

                        int shadowBottom = paddingSize + mPinnedShadow.View.Height;
                        // The next section has reached the shadow's area. With padding 0, a header
                        // 50 high and the next section's top at 35, mTranslateY becomes -15.
                        if (sectionBottom < shadowBottom)
                        {
                            // is big header 
                            if (sectionBottom < paddingSize)
                            {
                                // pinned shadow out of fading area, destroy it 
                                DestroyPinnedShadow();
                                // create new 
                                CreatePinnedShadow(firstVisibleSectionPosition);
                            }
                            else
                            {
                                // set header fading
                                mTranslateY = sectionBottom - shadowBottom;
                            }
                        }
                        else
                        {
                            mTranslateY = 0;
                        }
                    }
                }
            };
        }

        /// <summary>
        /// The view is built through the adapter, reusing the recycled shadow's view as
        /// convertView, and is measured and laid out by hand. It is never added to the list as a
        /// child; only DispatchDraw draws it.
        /// </summary>
        void CreatePinnedShadow(int position)
        {
            // try to recycle shadow 
            PinnedViewShadow result = mRecycleShadow;
            mRecycleShadow = null;
            // create new shadow, if needed 
            if (result == null)
            {
                result = new PinnedViewShadow();
            }
            var view = Adapter.GetView(position, result.View, this);

            AbsListView.LayoutParams p = (AbsListView.LayoutParams)view.LayoutParameters;
            MeasureSpecMode heightMode;
            int parentHeightSize;
            if (p == null)
            {
                heightMode = MeasureSpecMode.AtMost;
                parentHeightSize = Height;
            }
            else
            {
                heightMode = Android.Views.View.MeasureSpec.GetMode(p.Height);
                parentHeightSize = Android.Views.View.MeasureSpec.GetSize(p.Height);
            }
            // For a fixed pixel height, the mode bits read as Unspecified and the size as the
            // height itself, so the view is measured to exactly that height.
            if (heightMode == MeasureSpecMode.Unspecified)
            {
                heightMode = MeasureSpecMode.Exactly;
            }
            // The height is capped at the list's inner height, so a tall header cannot be measured
            // larger than the visible area.
            var height = Height - ListPaddingTop - ListPaddingBottom;
            if (parentHeightSize > height)
            {
                parentHeightSize = height;
            }
            int viewWidthSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec(Width - ListPaddingLeft - ListPaddingRight, MeasureSpecMode.Exactly);
            int viewHeightSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec(parentHeightSize, heightMode);
            view.Measure(viewWidthSpec, viewHeightSpec);
            view.Layout(0, 0, view.MeasuredWidth, view.MeasuredHeight);
            mTranslateY = 0;
            result.Position = position;
            result.View = view;
            mPinnedShadow = result;
        }

        /// <summary>
        /// The shadow stops being drawn and is kept for reuse by the next CreatePinnedShadow.
        /// </summary>
        public void DestroyPinnedShadow()
        {
            mRecycleShadow = mPinnedShadow;
            mPinnedShadow = null;
        }

        /// <summary>
        /// Scans only the visible positions and returns the first one whose view type pins, or -1
        /// when no section header is on screen.
        /// </summary>
        int FindFirstVisibleSectionPosition(int firstVisibleItem, int visibleItemCount)
        {
            IPinnedSectionListAdapter adapter = (IPinnedSectionListAdapter)Adapter;

            int child = firstVisibleItem;
            int lastChildPosition = firstVisibleItem + visibleItemCount;
            while (child < lastChildPosition)
            {
                var position = child;
                var childType = adapter.GetItemViewType(position);
                if (adapter.IsItemViewTypePinned(childType))
                {
                    return position;
                }
                child++;
            }
            return -1;
        }

        /// <summary>
        /// Tries the adapter's section indexer first when it has one, then walks upward from
        /// fromPosition. It returns -1 when no section lies at or above that position, including
        /// when fromPosition is -1.
        /// </summary>
        int FindCurrentSectionPosition(int fromPosition)
        {
            IPinnedSectionListAdapter adapter = (IPinnedSectionListAdapter)Adapter;

            if (adapter is ISectionIndexer)
            {
                // try fast way by asking section indexer
                ISectionIndexer indexer = (ISectionIndexer)adapter;
                int sectionPosition = indexer.GetSectionForPosition(fromPosition);
                int itemPosition = indexer.GetPositionForSection(sectionPosition);
                int typeView = adapter.GetItemViewType(itemPosition);
                if (adapter.IsItemViewTypePinned(typeView))
                {
                    return itemPosition;
                } // else, no luck
            }

            // try slow way by looking through to the next section item above
            for (int position = fromPosition; position >= 0; position--)
            {
                var viewType = adapter.GetItemViewType(position);
                if (adapter.IsItemViewTypePinned(viewType))
                {
                    return position;
                }
            }
            return -1; // no candidate found
        }

        public override void SetOnScrollListener(Android.Widget.AbsListView.IOnScrollListener listener)
        {
            base.SetOnScrollListener(listener);
        }

        /// <summary>
        /// Rebuilds the pinned header for the restored scroll position. When the first visible row
        /// is itself a section, the header is shifted by that row's top.
        /// </summary>
        private void RestorePinnedView()
        {
            IListAdapter adapter = Adapter;
            if (adapter == null)
            {
                return;
            }

            int position = FirstVisiblePosition;
            int section = FindCurrentSectionPosition(position);
            if (section == -1)
            {
                return;
            }

            if (position == section)
            {
                CreatePinnedShadow(position);
                View v = GetChildAt(position);
                mTranslateY = v == null ? 0 : -v.Top;
            }
            else
            {
                CreatePinnedShadow(section);
            }
        }
        public override void OnRestoreInstanceState(Android.OS.IParcelable state)
        {
            base.OnRestoreInstanceState(state);
            // Posting defers the rebuild until the list has been laid out at its restored
            // position.
            this.Post(RestorePinnedView);
        }
        /// <summary>
        /// Children are drawn first so the header sits on top of them. Clipping to the header's
        /// rectangle at the top padding hides whatever part mTranslateY pushes above it.
        /// </summary>
        protected override void DispatchDraw(Android.Graphics.Canvas canvas)
        {
            base.DispatchDraw(canvas);
            if (mPinnedShadow != null)
            {
                int pLeft = ListPaddingLeft;
                int pTop = ListPaddingTop;
                View view = mPinnedShadow.View;

                canvas.Save();
                canvas.ClipRect(pLeft, pTop, pLeft + view.Width, pTop + view.Height);
                canvas.Translate(pLeft, pTop + mTranslateY);
                DrawChild(canvas, mPinnedShadow.View, DrawingTime);
                canvas.Restore();
            }
        }
    }
}
