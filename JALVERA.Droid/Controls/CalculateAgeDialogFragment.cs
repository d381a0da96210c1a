/*
 * Lets the user pick a date of birth and a test date, each with a time, and shows the whole hours
 * between them as days and hours. It refuses future dates, a test before birth, or an age past a
 * maximum. OnCreateDialog builds the view, wires four buttons to Android date and time pickers,
 * and restores state that OnSaveInstanceState wrote. Each picker callback rewrites one DateTime
 * field and calls DisplayDates, which refreshes the button labels and reruns DetermineAge.
 * DetermineAge stores the result in miReturnAge, and the OK button hands it to listeners through
 * the HasChanged instance event and the static UpdateFinished event, with MyEventArgs carrying the
 * flag and the value as text.
 */
using System;
using Android.OS;

using Android.Views;
using Android.Support.V4.App;
using Android.App;
using Android.Widget;
using JALVERA.Common;
using JALVERA.Droid.Controls;
using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Controls
{
    public class CalculateAgeDialogFragment : Android.Support.V4.App.DialogFragment
    {
        TextView tvPageTitle;
        Button btnDOBDate;
        Button btnDOBTime;
        Button btnTestDate;
        Button btnTestTime;

        TextView tvAge;
        TextView tvWarningMessage;

        DateTime dateDOB;
        DateTime dateTest;

        /// <summary>
        /// Rounded age in hours. DetermineAge resets it to 0 before its checks, so it stays 0 while
        /// a warning is shown, and OK then reports 0.
        /// </summary>
        int miReturnAge;
        /// <summary>
        /// Upper limit in hours, taken from the constructor or the saved bundle. The parameterless
        /// constructor leaves it 0, so unless a bundle supplies a value, any age above zero hours
        /// is refused.
        /// </summary>
        int maxHours;
        string dialogTitle = string.Empty;
        string dialogCancel = string.Empty;
        string dialogOK = string.Empty;
        string msDialogFragmentName= "CalculateAgeDialogFragment";

        public CalculateAgeDialogFragment() : base()
        {
        }               

        /// <summary>
        /// The labels and limit are kept in fields because the builder in OnCreateDialog reads them
        /// later. OnSaveInstanceState writes them to the bundle, so a fragment recreated through
        /// the parameterless constructor gets them back.
        /// </summary>
        public CalculateAgeDialogFragment(string psTitle, string psCancel, string psOK, int piMaxHours):base()
        {
            dialogTitle = psTitle;
            dialogCancel = psCancel;
            dialogOK = psOK;
            maxHours = piMaxHours;
        }

        /// <summary>
        /// Static, so every subscriber hears every instance. The empty delegate keeps it non-null,
        /// which lets ReturnValue raise it without a check.
        /// </summary>
        public static event EventHandler UpdateFinished = delegate { };

        public event EventHandler<MyEventArgs> HasChanged;

        private void UpdateDisplay(int piDaysHoursValue)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs after the base OnStart, when this.Dialog exists. DisplayDates then fills the
            // buttons and the age from the fields set in OnCreateDialog.
            ScreenCalculations.SetDialogFragmentDimensions(this.Activity, this.Dialog, msDialogFragmentName);
            DisplayDates();
            DetermineAge();
        }              

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            LayoutInflater inflater = (LayoutInflater)Activity.GetSystemService(Android.Content.Context.LayoutInflaterService);
            View myView = inflater.Inflate(Resource.Layout.calculateage, null);

            tvPageTitle = myView.FindViewById<TextView>(Resource.Id.tvPageTitle);
            tvPageTitle.Text = dialogTitle;
            btnDOBDate = myView.FindViewById<Button>(Resource.Id.btnDOBDate);
            btnDOBDate.Click += (object a, EventArgs b) => { ShowDatePickerDOB(); };
            btnDOBTime = myView.FindViewById<Button>(Resource.Id.btnDOBTime);
            btnDOBTime.Click += (object a, EventArgs b) => { ShowTimePickerDOB(); };

            btnTestDate = myView.FindViewById<Button>(Resource.Id.btnTestDate);
            btnTestDate.Click += (object a, EventArgs b) => { ShowDatePickerTest(); };
            btnTestTime = myView.FindViewById<Button>(Resource.Id.btnTestTime);
            btnTestTime.Click += (object a, EventArgs b) => { ShowTimePickerTest(); };

            tvAge = myView.FindViewById<TextView>(Resource.Id.tvAge);
            tvWarningMessage = myView.FindViewById<TextView>(Resource.Id.tvWarningMessage);
            // Both dates start at the current time, so a fresh dialog shows 0 Days 0 Hrs until the
            // user picks values.
            dateDOB = System.DateTime.Now;
            dateTest = System.DateTime.Now;

            if (savedState != null)
            {
                // Dates come back as text in the dd-MMM-yyyy HH:mm form, so seconds are lost. Any
                // read or parse failure is swallowed: fields assigned before the failure keep
                // their restored values, and the rest keep the defaults above.
                try
                {
                    var msDOB = savedState.GetString("CalcDOB");
                    var msTestDate = savedState.GetString("CalcTestDate");
                    dialogTitle = savedState.GetString("dialogTitle");
                    dialogCancel = savedState.GetString("dialogCancel");
                    dialogOK = savedState.GetString("dialogOK");
                    maxHours = savedState.GetInt("MaxHours");

                    tvPageTitle.Text = dialogTitle;
                    dateDOB = Convert.ToDateTime(msDOB);
                    dateTest = Convert.ToDateTime(msTestDate);
                }
                catch
                {
                }
            }
     
            // The buttons are added after the restore, so their labels come from the saved bundle
            // when there is one. Cancel does nothing beyond closing the dialog, and OK publishes
            // the current age through ReturnValue.
            AlertDialog.Builder builder = new AlertDialog.Builder(this.Activity, Resource.Style.CustomTheme_DialogFull);
            builder.SetView(myView);
            builder.SetNegativeButton(dialogCancel, (s, a) => { });
            builder.SetPositiveButton(dialogOK, (s, a) => { ReturnValue(); });          
            return builder.Create();
        }

        public override void OnSaveInstanceState(Bundle savedState)
        {
            base.OnSaveInstanceState(savedState);
            savedState.PutString("dialogTitle", dialogTitle);
            savedState.PutString("dialogCancel", dialogCancel);
            savedState.PutString("dialogOK", dialogOK);
            savedState.PutInt("MaxHours", maxHours);
            // Same format that OnCreateDialog parses back with Convert.ToDateTime.
            savedState.PutString("CalcDOB", dateDOB.ToString("dd-MMM-yyyy HH:mm"));
            savedState.PutString("CalcTestDate", dateTest.ToString("dd-MMM-yyyy HH:mm"));
        }

        public override void OnViewStateRestored(Android.OS.Bundle savedInstanceState)
        {          
            base.OnViewStateRestored(savedInstanceState);          
            RestoreInputValues(savedInstanceState);
        }

        private void RestoreInputValues(Android.OS.Bundle savedInstanceState)
        {           
        }

        void ReturnValue()
        {
            // Both events carry the age as a string, which is 0 when the last DetermineAge found a
            // problem. HasChanged reaches only subscribers of this instance, while UpdateFinished
            // reaches every subscriber with a null sender.
            MyEventArgs newArgs = new MyEventArgs(true, miReturnAge.ToString());
            OnHasChanged(newArgs);
            UpdateFinishedEventArgs ea = new UpdateFinishedEventArgs(UpdateType.Age, miReturnAge.ToString(), true);
            UpdateFinished(null, ea);
        }

        private void ShowDatePickerDOB()
        {
            // Android pickers count months from 0, so March, Month 3, is passed as 2, and
            // OnDateSetDOB adds the 1 back.
            DatePickerDialog datePickerDialog = new DatePickerDialog(Activity, Resource.Style.CustomTheme_Dialog, OnDateSetDOB, dateDOB.Year, dateDOB.Month - 1, dateDOB.Day);
            datePickerDialog.SetTitle("Select Date of Birth:");
            datePickerDialog.Show();          
        }

        private void ShowTimePickerDOB()
        {
            // The final true selects a 24-hour clock, matching the HH labels that DisplayDates
            // sets.
            TimePickerDialog timePickerDialog = new TimePickerDialog(Activity, Resource.Style.CustomTheme_Dialog, OnTimeSetDOB, dateDOB.Hour, dateDOB.Minute, true);
            timePickerDialog.SetTitle("Select Time for DOB:");
            timePickerDialog.Show();
        }

        private void ShowDatePickerTest()
        {
            DatePickerDialog datePickerDialog = new DatePickerDialog(Activity, Resource.Style.CustomTheme_Dialog, OnDateSetTest, dateTest.Year, dateTest.Month - 1, dateTest.Day);
            datePickerDialog.SetTitle("Select Date of Test:");
            datePickerDialog.Show();            
        }

        private void ShowTimePickerTest()
        {
            TimePickerDialog timePickerDialog = new TimePickerDialog(Activity, Resource.Style.CustomTheme_Dialog, OnTimeSetTest, dateTest.Hour, dateTest.Minute, true);
            timePickerDialog.SetTitle("Select Time for Test:");
            timePickerDialog.Show();
        }

        private void DisplayDates()
        {
            btnDOBDate.Text = dateDOB.ToString("dd-MMM-yyyy");
            btnDOBTime.Text = dateDOB.ToString("HH-mm");
            btnTestDate.Text = dateTest.ToString("dd-MMM-yyyy");
            btnTestTime.Text = dateTest.ToString("HH-mm");
            DetermineAge();
        }

        /// <summary>
        /// Resets the result and the warning first, then stops at the first rule that fails, in
        /// this order: birth in the future, test in the future, test before birth, age over
        /// maxHours. The future checks read DateTime.Now on each call.
        /// </summary>
        private void DetermineAge()
        {
            tvAge.Text = "";
            miReturnAge = 0;
            tvWarningMessage.Visibility = ViewStates.Invisible;
            tvWarningMessage.Text = "";

            if (dateDOB > DateTime.Now)
            {
                tvWarningMessage.Visibility = ViewStates.Visible;
                tvWarningMessage.Text = ("Date of Birth can not be in the future.");
                return;
            }

            if (dateTest > DateTime.Now)
            {
                tvWarningMessage.Visibility = ViewStates.Visible;
                tvWarningMessage.Text = ("Date of Test can not be in the future.");
                return;
            }

            if (dateTest < dateDOB)
            {
                tvWarningMessage.Visibility = ViewStates.Visible;
                tvWarningMessage.Text = ("Date of Test can not occur before DOB.");
                return;
            }

            // The limit check uses the unrounded hours, so with maxHours 50 an age of 50.4 hours
            // is refused even though it would round to 50.
            double myAge = (dateTest - dateDOB).TotalHours;
            if (maxHours < myAge)
            {
                tvWarningMessage.Visibility = ViewStates.Visible;
                tvWarningMessage.Text = string.Format("Calculated age ({0} hrs) is greater than Max value ({1} hrs).", Convert.ToInt32(myAge), maxHours);
                return;
            }

            // Convert.ToInt32 rounds to the nearest whole hour, with halves going to the even
            // neighbour. For example, 50.5 hours becomes 50, giving days 50 / 24 = 2 and hours 50
            // - 48 = 2, shown as 2 Days 2 Hrs.
            miReturnAge = Convert.ToInt32(myAge);
            int days = Convert.ToInt32(miReturnAge / 24);
            int hours = miReturnAge - (days * 24);
            tvAge.Text = string.Format("{0} Days {1} Hrs", days, hours);
        }

        void OnDateSetDOB(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // The picked year, month and day replace the old ones, while ChangeDate keeps the
            // hour, minute, second and millisecond already held.
            dateDOB = ChangeDate(dateDOB, e.Year, e.MonthOfYear + 1, e.DayOfMonth);
            DisplayDates();
        }

        void OnTimeSetDOB(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            // Only hour and minute change, since ChangeTime keeps the day and the seconds;
            // DisplayDates then checks the age again.
            dateDOB = ChangeTime(dateDOB, e.HourOfDay, e.Minute);
            DisplayDates();
        }

        void OnDateSetTest(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            dateTest = ChangeDate(dateTest, e.Year, e.MonthOfYear + 1, e.DayOfMonth);
            DisplayDates();
        }

        void OnTimeSetTest(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            dateTest = ChangeTime(dateTest, e.HourOfDay, e.Minute);
            DisplayDates();
        }

        /// <summary>
        /// Builds a new value rather than adding offsets, so picking 09:00 over any stored time
        /// gives exactly 09:00 plus the old seconds, with Kind carried over.
        /// </summary>
        public DateTime ChangeTime(DateTime dateTime, int hours, int minutes)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, hours, minutes, dateTime.Second, dateTime.Millisecond, dateTime.Kind);
        }

        public DateTime ChangeDate(DateTime dateTime, int year, int month, int days)
        {
            // The DateTime constructor throws ArgumentOutOfRangeException for a day the month
            // lacks, such as 31 for April.
            return new DateTime(year, month, days, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond, dateTime.Kind);
        }

        public virtual void OnHasChanged(MyEventArgs e)
        {
            // Event will be null if there are no subscribers 
            if (HasChanged != null)
            {
                // Use the () operator to raise the event.
                HasChanged(this, e);
            }
        }
    }

    /// <summary>
    /// Valid carries the flag passed as pbHasChanged, and the one-argument constructor leaves
    /// ReturnValue empty rather than null.
    /// </summary>
    public class MyEventArgs : EventArgs
    {
        public MyEventArgs(bool pbHasChanged)
        {
            Valid = pbHasChanged;
            ReturnValue = string.Empty;
        }

        public MyEventArgs(bool pbHasChanged, string psReturnValue)
        {
            Valid = pbHasChanged;
            ReturnValue = psReturnValue;
        }

        public bool Valid { get; set; }
        public string ReturnValue { get; set; }
    }
}
