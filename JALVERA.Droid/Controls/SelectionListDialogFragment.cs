/*
 * Shows a dialog with a single-choice list built from AppListItems, one row per item showing its
 * Description rendered as HTML. The row whose Code matches the display text passed in is checked
 * when the dialog opens. Tapping a row records a pipe-separated string built from the caller tag
 * and that item's fields, plus its Code. Pressing OK sends the recorded string through the
 * instance HasChanged event and the static UpdateFinished event, while Cancel just closes.
 * OnSaveInstanceState stores the titles, the caller tag, the selection and the list as serialised
 * XML so that OnCreateDialog can rebuild the same dialog after recreation.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using JALVERA.Common;
using JALVERA.Common.BL;
using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Controls
{
    [Activity(Label = "", ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class SelectionListDialogFragment : Android.Support.V4.App.DialogFragment
    {
        public event EventHandler<MyEventArgs> HasChanged;

        /// <summary>
        /// This becomes the first field of the result string, so the receiver can tell which caller
        /// opened the list.
        /// </summary>
        private string CalledBy = string.Empty;

        private string dialogTitle = string.Empty;
        private string dialogCancel = string.Empty;
        private string dialogOK = string.Empty;
        private string msListDialogDisplayText = string.Empty;

        private string msSelectedText = string.Empty;
        private string msSelectedTextValue = string.Empty;

        private AppListItems appListItems = new AppListItems();

        /// <summary>
        /// A value of -1 means no row has been tapped since the dialog was created.
        /// </summary>
        private Int32 miSelectedValue = -1;

        private string msDialogFragmentName = "SelectionListDialogFragment";

        public SelectionListDialogFragment() { }

        /// <summary>
        /// psListDialogDisplayText is compared with ListItem.Code, not with the shown Description,
        /// to choose the row that starts checked.
        /// </summary>
        public SelectionListDialogFragment(string psCalledBy, AppListItems pobjListItems, string psListDialogDisplayText, string psTitle, string psCancel, string psOK)
        {
            this.CalledBy = psCalledBy;
            this.appListItems = pobjListItems;
            this.msListDialogDisplayText = psListDialogDisplayText;
            this.dialogTitle = psTitle;
            this.dialogCancel = psCancel;
            this.dialogOK = psOK;
        }

        private TextView tvPageTitle;

        public override Android.App.Dialog OnCreateDialog(Bundle savedState)
        {
            this.RetainInstance = false;

            if (savedState != null)
            {
                // If any read or the deserialise throws, the fields already read keep their new
                // values and the rest keep their defaults. The dialog is still built either way.
                try
                {

                    dialogTitle = savedState.GetString("dialogTitle");
                    dialogCancel = savedState.GetString("dialogCancel");
                    dialogOK = savedState.GetString("dialogOK");
                    CalledBy = savedState.GetString("CalledBy");
                    msSelectedText = savedState.GetString("SelectedText");
                    msSelectedTextValue = savedState.GetString("SelectedTextValue");
                    // After recreation the list highlights the code last tapped, or the one first
                    // passed in when none was tapped.
                    msListDialogDisplayText = savedState.GetString("ListDialogDisplayText");
                    string lsListItemsXML = savedState.GetString("ListItemsXML");

                    // The list travels through the bundle as an XML string, the counterpart of
                    // appListItems.Serialise() in OnSaveInstanceState.
                    appListItems = (AppListItems)XMLUtility.Deserialise(lsListItemsXML, typeof(AppListItems));
                }
                catch
                {

                }
            }

            LayoutInflater inflater = (LayoutInflater)this.Activity.GetSystemService(Context.LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.blankdialog, null);


            tvPageTitle = view.FindViewById<TextView>(Resource.Id.BlankPageTitle);
            tvPageTitle.Text = dialogTitle;


            // items must exist before the adapter is made, and it keeps the order of ListItems so
            // a row position indexes straight back into ListItems.
            CreateItemList();

            ListView ListViewCheckbox;

            ListViewCheckbox = (ListView)view.FindViewById(Resource.Id.ListView);

            // Gives -1 when no item's Code equals the display text.
            int liPosition = FindListItemPosition(appListItems.ListItems, this.msListDialogDisplayText);


            MyAdapter adapter = new MyAdapter(this.Activity, items);
            ListViewCheckbox.Adapter = adapter;
            ListViewCheckbox.SetSelection(liPosition);
            ListViewCheckbox.Selected = true;
            ListViewCheckbox.SetItemChecked(liPosition, true);


            // For example, tapping a row whose item has Id 3, Code "A", Name "N" and Description
            // "D", with CalledBy "X", records "X|3|A|N|D" and sets the value to "A".
            ListViewCheckbox.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs args)
            {
                try
                {
                    miSelectedValue = args.Position;
                    // Both values are cleared first, so if indexing throws they stay empty and no
                    // stale earlier selection is left behind.
                    msSelectedText = string.Empty;
                    msSelectedTextValue = String.Empty;
                    if (miSelectedValue >= 0)
                    {
                        msSelectedText = String.Format("{0}|{1}|{2}|{3}|{4}", CalledBy, appListItems.ListItems[miSelectedValue].Id, appListItems.ListItems[miSelectedValue].Code, appListItems.ListItems[miSelectedValue].Name, appListItems.ListItems[miSelectedValue].Description);
                        msSelectedTextValue = appListItems.ListItems[miSelectedValue].Code;
                    }
                }
                catch
                {

                }
            };

            var dialogBuilder = new AlertDialog.Builder(this.Activity, Resource.Style.CustomTheme_Dialog);
            dialogBuilder.SetView(view);
            dialogBuilder.SetNegativeButton(dialogCancel, delegate
            {
            });
            // If no row was tapped, this sends an empty string, or the restored SelectedText after
            // recreation.
            dialogBuilder.SetPositiveButton(dialogOK, delegate
            {
                UpdateDisplay(msSelectedText);
            });

            return dialogBuilder.Create();

        }

        string[] items;

        private void CreateItemList()
        {
            // There is one entry per list item; an empty list gives an empty array and an empty
            // list view.
            items = new string[appListItems.ListItems.Count];
            for (int liCount = 0; liCount < appListItems.ListItems.Count; liCount++)
            {
                items[liCount] = appListItems.ListItems[liCount].Description;
            }

        }

        public override void OnStart()
        {
            base.OnStart();

            ScreenCalculations.SetDialogFragmentDimensions(this.Activity, this.Dialog, msDialogFragmentName);
        }

        public override void OnSaveInstanceState(Bundle savedState)
        {

            base.OnSaveInstanceState(savedState);
            savedState.PutString("dialogTitle", dialogTitle);
            savedState.PutString("dialogCancel", dialogCancel);
            savedState.PutString("dialogOK", dialogOK);
            savedState.PutString("CalledBy", CalledBy);
            savedState.PutString("ListItemsXML", appListItems.Serialise());

            savedState.PutString("SelectedText", this.msSelectedText);
            savedState.PutString("SelectedTextValue", this.msSelectedTextValue);
            savedState.PutString("ListDialogDisplayText", this.msSelectedTextValue == string.Empty ? this.msListDialogDisplayText : this.msSelectedTextValue);
        }

        /// <summary>
        /// Because this event is static, every subscriber hears from every instance of this dialog.
        /// The empty delegate means it can be invoked without a null check.
        /// </summary>
        public static event EventHandler UpdateFinished = delegate { };

        void UpdateDisplay(string psSelectedValue)
        {

            // send details back to calling form
            string text = psSelectedValue;
            MyEventArgs args = new MyEventArgs(mdPickerChanged, text);
            this.OnHasChanged(args);

            // The sender is null because the event is static and not tied to this instance.
            UpdateFinishedEventArgs e = new UpdateFinishedEventArgs(UpdateType.ListSelected, text, true);
            UpdateFinished(null, e);

            return;
        }

        public virtual void OnHasChanged(MyEventArgs e)
        {
            if (this.HasChanged != null)
                this.HasChanged(this, e);
        }

        private void ListClicked(object sender, DialogClickEventArgs args)
        {
            AlertDialog dialog = (AlertDialog)sender;
            miSelectedValue = args.Which;
            msSelectedText = string.Empty;
            if (miSelectedValue >= 0)
            {
                msSelectedText = items[miSelectedValue];
            }
        }


        /// <summary>
        /// This does a linear scan with case-sensitive ordinal string equality and returns the
        /// first match, so duplicate codes resolve to the lowest index. A null psCode matches only
        /// an item whose Code is null.
        /// </summary>
        public static int FindListItemPosition(List<ListItem> myArrayList, string psCode)
        {

            int liPosition = -1;
            for (int liCounter = 0; liCounter < myArrayList.Count; liCounter++)
            {
                if (psCode == myArrayList[liCounter].Code)
                {
                    liPosition = liCounter;
                    break;
                }
            }

            return liPosition;
        }

        private bool mdPickerChanged;
    }

    /// <summary>
    /// Wraps a string array for a ListView, with one inflated checkbox row per string; a null array
    /// counts as zero rows.
    /// </summary>
    class MyAdapter : BaseAdapter
    {
        private Context context;

        private string[] CheckBoxListItems;

        public MyAdapter(Context c, string[] myItems)
        {
            context = c;
            CheckBoxListItems = myItems;
        }

        public override int Count
        {
            get
            {
                if (CheckBoxListItems != null)
                {
                    return CheckBoxListItems.Length;
                }
                else
                {
                    return 0;
                }
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return CheckBoxListItems[position];
        }

        /// <summary>
        /// The id is the string's hash code, so equal descriptions share an id.
        /// </summary>
        public override long GetItemId(int position)
        {
            return CheckBoxListItems[position].GetHashCode();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Recycled rows are reused, so only the text below is reset for each position.
            if (convertView == null)
            {
                convertView = LayoutInflater.From(context).Inflate(Resource.Layout.checkboxlistitem, parent, false);

            }

            TextView textView = convertView.FindViewById<TextView>(Resource.Id.listitemtext);
            // The text is parsed as HTML, so markup in a Description is rendered, and characters
            // such as < or & are read as markup.
            textView.TextFormatted = Android.Text.Html.FromHtml((string)GetItem(position));


            return convertView;
        }
    }
}
