/*
 * Shows the gestation week strings from GestationManager as a list inside an alert dialog and
 * reports the tapped row's text when OK is pressed. A tap records the row index and its text; OK
 * raises HasChanged with that text and a true flag, and Cancel raises nothing. The title, button
 * texts, tapped text and the text to preselect go into the bundle, so a recreated dialog shows the
 * same list state.
 */
using System;

using Android.OS;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.Views;

using Android.Support.V4.App;
using JALVERA.Common.BL.Managers;

namespace JALVERA.Droid.Controls
{
	/// <summary>
	/// List dialog for choosing a gestation week. The fragment manager recreates it after rotation
	/// through the parameterless constructor, and the texts then come from the saved state.
	/// </summary>
	public class GestationWeekDialogFragment : Android.Support.V4.App.DialogFragment
	{
        /// <summary>
        /// Filled in OnCreateDialog; the tap handler reads it to turn a row index into text.
        /// </summary>
        private string[] items = null;
        private string dialogTitle = string.Empty;
        private string dialogCancel = string.Empty;
        private string dialogOK = string.Empty;
        /// <summary>
        /// Text whose row is checked and scrolled to when the list opens.
        /// </summary>
        private string msListDialogDisplayText = string.Empty;
        private TextView pageTitle = null;

        private string msSelectedText = string.Empty;
        /// <summary>
        /// Index of the last tapped row; -1 until the first tap.
        /// </summary>
        private int miSelectedValue = -1;

        public event EventHandler<MyEventArgs> HasChanged;

        public GestationWeekDialogFragment()
        {
        }

        /// <summary>
        /// The display text picks the initial row; the other three become the title and the button
        /// labels.
        /// </summary>
        public GestationWeekDialogFragment(string psListDialogDisplayText, string psTitle, string psCancel, string psOK)
        {
            msListDialogDisplayText = psListDialogDisplayText;
            dialogTitle = psTitle;
            dialogCancel = psCancel;
            dialogOK = psOK;
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            LayoutInflater inflater = (LayoutInflater)this.Activity.GetSystemService(Context.LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.blankdialog, null);

            // Restored values replace the constructor's, which are empty when the fragment manager
            // used the parameterless constructor.
            if (savedState != null)
            {
                dialogTitle = savedState.GetString("dialogTitle");
                dialogCancel = savedState.GetString("dialogCancel");
                dialogOK = savedState.GetString("dialogOK");
                msSelectedText = savedState.GetString("SelectedText");
                msListDialogDisplayText = savedState.GetString("ListDialogDisplayText");
            }

            pageTitle = view.FindViewById<TextView>(Resource.Id.BlankPageTitle);
            pageTitle.Text = dialogTitle;

            ListView  lvBlank = (ListView)view.FindViewById(Resource.Id.ListView);
            // The rows are not saved; they are fetched again each time the dialog is built.
            items = GestationManager.GetGestationStringList();
            // The row of the previously chosen text is checked and scrolled to, but msSelectedText
            // stays empty until the user taps a row (or holds the row tapped before recreation).
            int position = GestationManager.FindGestationArrayPosition(msListDialogDisplayText);

            ArrayAdapter<string> adapter = new ArrayAdapter<string>(Activity, Resource.Layout.customlistitem, items);
            lvBlank.Adapter = adapter;
            lvBlank.SetSelection(position);
            lvBlank.Selected = true;
            lvBlank.SetItemChecked(position, true);

            // A tap only records the row; nothing is reported until OK.
            lvBlank.ItemClick += (sender, args) =>
            {
                // An exception here is caught and ignored; the text was already cleared, so OK
                // would then report an empty string.
                try
                {
                    miSelectedValue = args.Position;
                    msSelectedText = string.Empty;
                    if (miSelectedValue >= 0)
                    {
                        msSelectedText = items[miSelectedValue];
                    }
                }
                catch
                {
                }
            };

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity, Resource.Style.CustomTheme_Dialog);
            builder.SetView(view)
            .SetNegativeButton(dialogCancel, delegate
            {
            })
            .SetPositiveButton(dialogOK, delegate
            {
                // Sends the tapped text, or an empty string when no row was tapped.
                UpdateDisplay(msSelectedText);
            });
            return builder.Create();
        }

        /// <summary>
        /// Saved so OnCreateDialog can rebuild the title, buttons and selection after recreation.
        /// </summary>
        public override void OnSaveInstanceState(Bundle savedState)
        {
            base.OnSaveInstanceState(savedState);
            savedState.PutString("dialogTitle", dialogTitle);
            savedState.PutString("dialogCancel", dialogCancel);
            savedState.PutString("dialogOK", dialogOK);
            savedState.PutString("SelectedText", msSelectedText);
            // The tapped row, or the one first shown when none was tapped.
            savedState.PutString("ListDialogDisplayText", msSelectedText == string.Empty ? msListDialogDisplayText : msSelectedText);
        }

        void UpdateDisplay(string psSelectedValue)
        {
            MyEventArgs args = new MyEventArgs(true, psSelectedValue);
            this.OnHasChanged(args);
        }

        void ListClicked(object sender, DialogClickEventArgs args)
        {
            AlertDialog alert = (AlertDialog)sender;
            miSelectedValue = args.Which;

            msSelectedText = string.Empty;
            if (miSelectedValue >= 0)
            {
                msSelectedText = items[miSelectedValue];
            }
        }
        /// <summary>
        /// Raises HasChanged only when a handler is attached, with this fragment as sender.
        /// </summary>
        public virtual void OnHasChanged(MyEventArgs e)
        {
            if (HasChanged != null)
                HasChanged(this, e);
        }
	}
}
