/*
 * Shows a dialog with two scroll wheels: weeks from 23 to 42 and days from 0 to 6. The wheels
 * start from a total day count given to the constructor, or from saved state. Choosing OK turns
 * the wheels back into a total day count and raises HasChanged with it as a string, while Cancel
 * only closes the dialog. While the weeks wheel is at 42 the days wheel is held at 0, and the
 * shared flag mdPickerChanged records that state and goes out with the event. OnSaveInstanceState
 * reads the wheels that OnCreateDialog creates, so it relies on the dialog having been built
 * first.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using JALVERA.Common;

namespace JALVERA.Droid.Controls
{
    public class WkDayPickerDialogFragment : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// Raised only from the OK button, through OnHasChanged, and it carries the chosen total
        /// day count as text.
        /// </summary>
        public event EventHandler<MyEventArgs> HasChanged;

        /// <summary>
        /// Total days to open the dialog at; saved state takes precedence when the fragment is
        /// recreated.
        /// </summary>
        readonly int _current;
        string dialogTitle = string.Empty;
        string dialogCancel = string.Empty;
        string dialogOK = string.Empty;
        /// <summary>
        /// True while the weeks wheel stands at 42 and the days wheel is limited to 0.
        /// </summary>
        bool mdPickerChanged;
        TextView pageTitle;
        NumberPicker numberPickerWeeks;
        NumberPicker numberPickerDays;

        /// <summary>
        /// The framework uses this constructor when it recreates the fragment. _current then stays
        /// 0 and the choice, title and buttons come only from the saved state.
        /// </summary>
        public WkDayPickerDialogFragment()
        {}

        public WkDayPickerDialogFragment(int current, string psTitle, string psCancel, string psOK)
        {
            this._current = current;
            this.dialogTitle = psTitle;
            this.dialogCancel = psCancel;
            this.dialogOK = psOK;
        }

        /// <summary>
        /// Splits the total into weeks and days and joins them again, so 290 gives 41 weeks and 3
        /// days and the event carries "290".
        /// </summary>
        void UpdateDisplay(int piWeeksDaysValue)
        {
            int liWeeks = Convert.ToInt32(piWeeksDaysValue / 7);
            int liDays = piWeeksDaysValue - (liWeeks) * 7;
            int liTotalDays = (liWeeks) * 7 + liDays;

            MyEventArgs e = new MyEventArgs(mdPickerChanged, liTotalDays.ToString());
            this.OnHasChanged(e);
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // Standardcode für Fragment-Interface
            LayoutInflater inflater = (LayoutInflater)Activity.GetSystemService(Context.LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.wkdaypickerdialog, null);


            int liWeeks = 0;
            int liDays = 0;

            // These defaults come from the constructor value and are overwritten just below if the
            // fragment is being restored.
            HelperDates.GetWekksDaysFromTotalDays(this._current, out liWeeks, out liDays);
            if (savedState != null)
            {
                dialogTitle = savedState.GetString("dialogTitle");
                dialogCancel = savedState.GetString("dialogCancel");
                dialogOK = savedState.GetString("dialogOK");
                liWeeks = savedState.GetInt("NumPickerWeeksValue");
                liDays = savedState.GetInt("NumPickerDaysValue");
            }

            pageTitle = view.FindViewById<TextView>(Resource.Id.NumPageTitle);
            pageTitle.Text = dialogTitle;

            numberPickerDays = view.FindViewById<NumberPicker>(Resource.Id.numberPickerDays);
            // Opened at 42 weeks, the days are fixed at 0 as the weeks wheel's handler below does.
            mdPickerChanged = liWeeks >= 42;
            numberPickerDays.MaxValue = mdPickerChanged ? 0 : 6;
            numberPickerDays.MinValue = 0;
            numberPickerDays.Value = liDays;
            // Takes the wheel's first child as its text field and turns off focus and typing, so
            // the value changes only by scrolling.
            EditText editTextDay = (EditText)numberPickerDays.GetChildAt(0);
            editTextDay.Focusable = false;
            editTextDay.InputType = Android.Text.InputTypes.Null;

            numberPickerWeeks = view.FindViewById<NumberPicker>(Resource.Id.numberPickerWeeks);
            numberPickerWeeks.MaxValue = 42;
            numberPickerWeeks.MinValue = 23;
            numberPickerWeeks.Value = liWeeks;
            EditText editTextWeek = (EditText)numberPickerWeeks.GetChildAt(0);
            editTextWeek.Focusable = false;
            editTextWeek.InputType = Android.Text.InputTypes.Null;

            // A start below 23 weeks, such as one from a small total, is raised to the 23-week
            // minimum.
            if (liWeeks < numberPickerWeeks.MinValue)
            {
                numberPickerWeeks.Value = numberPickerWeeks.MinValue;
            }

            numberPickerWeeks.ValueChanged += (s, e) =>
            {
                // Reaching 42 weeks narrows the days range to 0 and sets the flag.
                if (numberPickerWeeks.Value == 42)
                {
                    numberPickerDays.MaxValue = 0;
                    numberPickerDays.MinValue = 0;
                    mdPickerChanged = true;
                }
                // Undoes the narrowing only when leaving 42, so scrolling between 23 and 41 leaves
                // the days range alone.
                if ((mdPickerChanged) && (numberPickerWeeks.Value < 42))
                {
                    numberPickerDays.MaxValue = 6;
                    numberPickerDays.MinValue = 0;
                    mdPickerChanged = false;
                }
            };

            // Add action buttons
            AlertDialog.Builder builder = new AlertDialog.Builder(this.Activity, Resource.Style.CustomTheme_Dialog);


            builder.SetView(view)
                .SetNegativeButton(this.dialogCancel, (s, a) =>
                {
                })
                .SetPositiveButton(this.dialogOK, (s, a) =>
                {
                    // Combines the wheels into days: for example, 40 weeks and 5 days gives 285,
                    // and 42 weeks gives 294 because the days wheel is fixed at 0 there.
                    this.UpdateDisplay(numberPickerWeeks.Value * 7 + numberPickerDays.Value);
                    //Here we need to inform the caller that the value have changed
                });

            Dialog dialog = builder.Create();

            return dialog;
        }

        /// <summary>
        /// Keeps the texts and the current wheel positions so OnCreateDialog can restore them after
        /// recreation.
        /// </summary>
        public override void OnSaveInstanceState(Bundle savedState)
        {
            base.OnSaveInstanceState(savedState);
            savedState.PutString("dialogTitle", dialogTitle);
            savedState.PutString("dialogCancel", dialogCancel);
            savedState.PutString("dialogOK", dialogOK);
            savedState.PutInt("NumPickerWeeksValue", this.numberPickerWeeks.Value);
            savedState.PutInt("NumPickerDaysValue", this.numberPickerDays.Value);
        }


        /// <summary>
        /// Does nothing when no handler has subscribed.
        /// </summary>
        public virtual void OnHasChanged(MyEventArgs e)
        {
            if (HasChanged != null)
            {
                HasChanged(this, e);
            }
        }
    }
}
