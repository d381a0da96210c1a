/*
 * Lets the user pick a duration as days and hours on two wheels and reports it as total hours. The
 * starting total is split into days and hours, the days wheel runs from 0 to the whole days in the
 * maximum, and the hours wheel is narrowed to 0 on the last day. On OK the wheels are recombined
 * into hours, HasChanged is raised on this instance and the static UpdateFinished for all its
 * subscribers. The texts, the maximum and the wheel positions are saved to the bundle and read
 * back when the dialog is rebuilt.
 */
using System;

using Android.OS;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.Util;
using Android.Views;

using Android.Support.V4.App;
using System.Timers;
using JALVERA.Droid.Helpers;
using JALVERA.Common;

namespace JALVERA.Droid.Controls
{
	public class NumberPickerDialogFragment : Android.Support.V4.App.DialogFragment
    {
        private int _maxHoursValue;
        /// <summary>
        /// Starting total in hours; it is not saved, because the saved wheel positions replace it
        /// after recreation.
        /// </summary>
        private readonly int _current;
        /// <summary>
        /// True while the days wheel is on its last value and the hours wheel is fixed at 0; also
        /// sent as the flag of HasChanged.
        /// </summary>
        private bool mdPickerChanged = false;
        private TextView pageTitle = null;
        private NumberPicker numberPickerDays;
        private NumberPicker numberPickerHrs;
        private string dialogTitle = string.Empty;
        private string dialogCancel = string.Empty;
        private string dialogOK = string.Empty;
        /// <summary>
        /// Key passed to ScreenCalculations when sizing the dialog in OnStart.
        /// </summary>
        string msDialogFragmentName = "NumberPickerDialogFragment";

        /// <summary>
        /// Static and set to an empty delegate, so it can be raised without a null check and
        /// reaches its subscribers whichever instance raises it.
        /// </summary>
        public static event EventHandler UpdateFinished = delegate { };
        public event EventHandler<MyEventArgs> HasChanged;

        public NumberPickerDialogFragment()
        {
        }

        public NumberPickerDialogFragment(int maxHoursValue, int current, string psTitle, string psCancel, string psOK)
        {
            _maxHoursValue = maxHoursValue;
            _current = current;
            dialogTitle = psTitle;
            dialogCancel = psCancel;
            dialogOK = psOK;
        }

        /// <summary>
        /// Splits the total into days and hours and joins them again, so totalhours equals the
        /// input: 50 gives 2 days and 2 hours, back to 50. Both events carry it as a string.
        /// </summary>
        void UpdateDisplay(int piDaysHoursValue)
        {
            int days = Convert.ToInt32(piDaysHoursValue/24);
            int hours = piDaysHoursValue - (days*24);
            int totalhours = ((days*24) + hours);

            MyEventArgs args = new MyEventArgs(mdPickerChanged, totalhours.ToString());
            this.OnHasChanged(args);

            UpdateFinishedEventArgs ufargs = new UpdateFinishedEventArgs(UpdateType.TotalHours, totalhours.ToString(), true);
            // Raised with a null sender, so handlers cannot tell which dialog raised it.
            UpdateFinished(null, ufargs);
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            LayoutInflater inflater = (LayoutInflater)this.Activity.GetSystemService(Context.LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.numberpickerdialog, null);

            int days = 0;
            int hours = 0;
            // Splits the starting total into whole days and leftover hours; saved values below
            // replace both.
            HelperDates.GetDaysFromTotalHours(_current, out days, out hours);

            if (savedState != null)
            {
                dialogTitle = savedState.GetString("dialogTitle");
                dialogCancel = savedState.GetString("dialogCancel");
                dialogOK = savedState.GetString("dialogOK");

                // Read back because the parameterless constructor leaves the maximum at 0.
                _maxHoursValue = savedState.GetInt("NumPickerMaxHoursValue");
                days = savedState.GetInt("NumPickerDaysValue");
                hours = savedState.GetInt("NumPickerHrsValue");
            }

            pageTitle = view.FindViewById<TextView>(Resource.Id.NumPageTitle);
            pageTitle.Text = dialogTitle;
            numberPickerHrs = view.FindViewById<NumberPicker>(Resource.Id.numberPickerHrs);
            // The hours wheel is 0 to 23, so that days times 24 plus hours covers every total
            // without overlap. Opened on the last allowed day, it is fixed at 0 as the days
            // wheel's handler below does.
            mdPickerChanged = days >= (_maxHoursValue / 24);
            numberPickerHrs.MaxValue = mdPickerChanged ? 0 : 23;
            numberPickerHrs.MinValue = 0;
            numberPickerHrs.Value = hours;

            // The picker's first child is cast to its text field and made unfocusable with no
            // input type, so values change only by scrolling and no keyboard appears.
            EditText txtHrs = (EditText)numberPickerHrs.GetChildAt(0);
            txtHrs.Focusable = false;
            txtHrs.InputType = Android.Text.InputTypes.Null;

            numberPickerDays = view.FindViewById<NumberPicker>(Resource.Id.numberPickerDays);
            // Whole days only, by integer division: a maximum of 100 hours gives days 0 to 4, and
            // since the last day fixes hours at 0, the largest total offered is 96.
            numberPickerDays.MaxValue = _maxHoursValue / 24;
            numberPickerDays.MinValue = 0;
            numberPickerDays.Value = days;

            EditText txtDays = (EditText)numberPickerDays.GetChildAt(0);
            txtDays.Focusable = false;
            txtDays.InputType = Android.Text.InputTypes.Null;

            // Locks the hours wheel at 0 on reaching the last day and restores 0 to 23 on leaving
            // it; the flag makes the restore run once per leave rather than on every change.
            numberPickerDays.ValueChanged += (s, e) => 
            {
                if (numberPickerDays.Value == (_maxHoursValue / 24))
                {
                    numberPickerHrs.MaxValue = 0;
                    numberPickerHrs.MinValue = 0;
                    mdPickerChanged = true;
                }

                if (mdPickerChanged && (numberPickerDays.Value < (_maxHoursValue / 24)))
                {
                    numberPickerHrs.MaxValue = 23;
                    numberPickerHrs.MinValue = 0;
                    mdPickerChanged = false;
                }
            };

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity, Resource.Style.CustomTheme_Dialog);
            builder.SetView(view)
            .SetNegativeButton(dialogCancel, delegate
            {
            })
            .SetPositiveButton(dialogOK, delegate
            {
                // Recombines the wheels into hours: 3 days and 5 hours give 77.
                UpdateDisplay((numberPickerDays.Value * 24) + numberPickerHrs.Value);
            });
            return builder.Create();
        }

        public override void OnStart()
        {
            base.OnStart();

            // The window is sized here because the dialog exists by OnStart.
            ScreenCalculations.SetDialogFragmentDimensions(this.Activity, this.Dialog, msDialogFragmentName);
        }

        public override void OnSaveInstanceState(Bundle savedState)
        {
            base.OnSaveInstanceState(savedState);

            savedState.PutString("dialogTitle", dialogTitle);
            savedState.PutString("dialogCancel", dialogCancel);
            savedState.PutString("dialogOK", dialogOK);

            savedState.PutInt("NumPickerMaxHoursValue", _maxHoursValue);
            // Wheel positions are saved rather than _current, so a rebuilt dialog reopens where
            // the user left it.
            savedState.PutInt("NumPickerDaysValue", this.numberPickerDays.Value);
            savedState.PutInt("NumPickerHrsValue", this.numberPickerHrs.Value);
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
