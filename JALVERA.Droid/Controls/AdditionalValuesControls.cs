/*
 * Provides two compound views and a dialog for editing one additional value of a dosage.
 * EditTextInteger pairs a label with a numeric text field whose limits the caller sets, and
 * AdditionalValueControl pairs a label with a button showing a value.
 * AdditionalValueDialogFragment builds its content from an AdditionalValue: a wheel of fixed steps
 * when its Type is "CMB", otherwise an EditTextInteger bounded by the value's limits. On OK it
 * raises HasChanged with a key joining the position, dosage number, value number and chosen value.
 * It saves the value and its entries into the bundle so a recreated dialog reopens with the same
 * content.
 */
using System;

using Android.Widget;
using Android.Runtime;
using Android.Graphics;
using Android.Util;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.App;
using Android.Views.InputMethods;

using Android.Support.V4.App;
using JALVERA.Common;
using JALVERA.Common.BL;
using JALVERA.Droid.Helpers;

using Dialog = Android.App.Dialog;

namespace JALVERA.Droid.Controls
{
    /// <summary>
    /// Label and numeric field inflated from a layout into this LinearLayout; the context given to
    /// either constructor must be an Activity, because Init casts it.
    /// </summary>
    public class EditTextInteger : LinearLayout
    {
        Activity m_context;

        public EditTextInteger(Android.Content.Context context) : base(context)
        {
            Init(context);
        }

        public EditTextInteger(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        /// <summary>
        /// Both constructors end here, so views built in code and from XML are set up the same way;
        /// the typeface is applied after inflation because the label exists only once the layout is
        /// added.
        /// </summary>
        void Init(Android.Content.Context context)
        {
            m_context = (Activity)context;
            View.Inflate(context, Resource.Layout.edittextintegercontrol, this);

            SetTypeFace(context);
        }

        void SetTypeFace(Android.Content.Context context)
        {
            // The font is loaded from the app's assets on each call and applied only to the label,
            // not to the text field.
            Typeface tf = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Light.ttf");
            var tvTrim = FindViewById<TextView>(Resource.Id.trim);
            tvTrim.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
        }

        /// <summary>
        /// Write-only; each set looks the label up again by id rather than keeping it in a field.
        /// </summary>
        public string Trim
        {
            set
            {
                var tvTrim = FindViewById<TextView>(Resource.Id.trim);
                tvTrim.Text = value;
            }
        }

        /// <summary>
        /// Size is in density-independent pixels, so the same number gives the same physical size
        /// on screens of different density.
        /// </summary>
        public int TrimSize
        {
            set
            {
                var tvTrim = FindViewById<TextView>(Resource.Id.trim);
                tvTrim.SetTextSize(Android.Util.ComplexUnitType.Dip, value);
            }
        }

        EditText m_EditTextValue = null;
        /// <summary>
        /// The getter finds the field in the inflated layout by id on every access.
        /// </summary>
        public EditTextNumeric EditTextValue
        {
            get
            {
                return FindViewById<EditTextNumeric>(Resource.Id.edittextvalue);
            }
            set
            {
                m_EditTextValue = value;
            }
        }

        /// <summary>
        /// Copies the limits onto the numeric field; each line goes through EditTextValue's lookup,
        /// so the layout must already be inflated, which both constructors ensure.
        /// </summary>
        public void SetInputFormat(double pdMinValue, double pdMaxValue, int piDecimalPlaces)
        {
            EditTextValue.MinValue = pdMinValue;
            EditTextValue.MaxValue = pdMaxValue;
            EditTextValue.DecimalPlaces = piDecimalPlaces;
            // Room for the integer digits of the maximum, the decimals and two more characters:
            // max 250 with 1 decimal place gives 3 + 1 + 1 + 1 = 6. Convert.ToInt32 rounds, so a
            // maximum of 99.6 counts as 100, three digits.
            EditTextValue.MaximumLength = Convert.ToInt32(pdMaxValue).ToString().Length + piDecimalPlaces + 1 + 1;
        }
    }

    /// <summary>
    /// Label with a button showing a value; unlike EditTextInteger, both views are looked up once
    /// in Init and kept in fields, so Trim and SetValue rely on Init having run, which both
    /// constructors ensure.
    /// </summary>
    public class AdditionalValueControl : LinearLayout
    {
        Activity m_context;
        TextView tvTrim;
        Button btnValue;

        public AdditionalValueControl(Android.Content.Context context) : base(context)
        {
            Init(context);
        }

        public AdditionalValueControl(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        void Init(Android.Content.Context context)
        {
            m_context = (Activity)context;
            View.Inflate(context, Resource.Layout.additionalvaluecontrol, this);

            tvTrim = FindViewById<TextView>(Resource.Id.trim);
            btnValue = FindViewById<Button>(Resource.Id.btnvalue);
        }

        public string Trim
        {
            set
            {
                tvTrim.Text = value;
            }
        }
        /// <summary>
        /// Shows the given text on the button as is; no formatting is applied here.
        /// </summary>
        public void SetValue(String psValue)
        {
            btnValue.Text = psValue;
        }

        EditText m_EditTextValue = null;
        public EditTextNumeric EditTextValue
        {
            get
            {
                // FindViewById returns null when the inflated layout holds no view with this id.
                return FindViewById<EditTextNumeric>(Resource.Id.edittextvalue);
            }
            set
            {
                m_EditTextValue = value;
            }
        }
    }

    /// <summary>
    /// Dialog that edits one AdditionalValue and reports the result through HasChanged; it also
    /// receives editor actions from its text field.
    /// </summary>
    public class AdditionalValueDialogFragment : Android.Support.V4.App.DialogFragment, TextView.IOnEditorActionListener
    {
        TextView pageTitle = null;
        NumberPicker _numberPickerValue;
        EditTextInteger tvedittextvalue;
        TextView tvmaxvaluenote;

        /// <summary>
        /// The value being edited; set by the four-argument constructor or, after recreation, from
        /// the saved XML, and read by every later step.
        /// </summary>
        AdditionalValue _additionalValue;
        /// <summary>
        /// These three numbers play no part in building the dialog; they only go into the key
        /// passed with HasChanged.
        /// </summary>
        int _Position;
        int _DosageNumber;
        int _AdditionValueNumber;

        /// <summary>
        /// Passed as the flag in the arguments of HasChanged.
        /// </summary>
        bool mdPickerChanged = false;
        
        public event EventHandler<MyEventArgs> HasChanged;

        /// <summary>
        /// Used when the fragment manager recreates the fragment; _additionalValue then comes only
        /// from the saved state, which OnCreateDialog needs.
        /// </summary>
        public AdditionalValueDialogFragment()
        {
        }

        public AdditionalValueDialogFragment(int piPosition, int piDosageNumber, int piAdditionValueNumber, AdditionalValue pobjAdditionalValue)
        {
            _additionalValue = pobjAdditionalValue;
            _Position = piPosition;
            _DosageNumber = piDosageNumber;
            _AdditionValueNumber = piAdditionValueNumber;
        }

        void UpdateDisplay(string psValue)
        {
            // Joins the identifiers and the chosen value with '|': position 2, dosage 1, value
            // number 3 and "15" give "2|1|3|15".
            string additionalValueKey = string.Format("{0}|{1}|{2}|{3}", _Position, _DosageNumber, _AdditionValueNumber, psValue);

            MyEventArgs args = new MyEventArgs(mdPickerChanged, additionalValueKey);
            this.OnHasChanged(args);
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // With the instance not retained, a configuration change creates a new fragment, so
            // the value and entries must come back through the bundle filled by
            // OnSaveInstanceState.
            RetainInstance = false;

            LayoutInflater inflater = (LayoutInflater)this.Activity.GetSystemService(Context.LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.additionalvaluedialog, null);

            bool hasSavedData = false;
            string editTextValue = string.Empty;
            int numberPickerValue = 0;

            // Saved data counts only when the stored XML deserialises to an object; otherwise the
            // constructor's value is kept and the saved entry and wheel index are ignored below.
            if (savedState != null)
            {
                string xmlADValue = savedState.GetString("AdditionalValue");
                editTextValue = savedState.GetString("EditTextValue");
                numberPickerValue = savedState.GetInt("NumPickerValue");

                AdditionalValue av = (AdditionalValue)XMLUtility.Deserialise(xmlADValue, typeof(AdditionalValue));
                if (av != null)
                {
                    _additionalValue = av;
                    hasSavedData = true;
                }
            }
            pageTitle = view.FindViewById<TextView>(Resource.Id.NumPageTitle);
            pageTitle.Text = string.Format("{0}", _additionalValue.Trim);
            _numberPickerValue = view.FindViewById<NumberPicker>(Resource.Id.numberPickerHrs);
            tvedittextvalue = view.FindViewById<EditTextInteger>(Resource.Id.tvedittextvalue);
            tvmaxvaluenote = view.FindViewById<TextView>(Resource.Id.tvmaxvaluenote);

            Typeface tf = Typeface.CreateFromAsset(this.Activity.Assets, "fonts/Roboto-Light.ttf");
            pageTitle.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);
            tvmaxvaluenote.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);

            // Type "CMB" selects the wheel of fixed steps; any other type uses the free text
            // field.
            if (_additionalValue.Type == "CMB")
            {
                _numberPickerValue.Visibility = ViewStates.Visible;
                tvedittextvalue.Visibility = ViewStates.Gone;
                tvmaxvaluenote.Visibility = ViewStates.Gone;

                // Number of steps after MinValue that fit up to MaxValue, by integer division: min
                // 0, max 10, interval 3 gives 3, so the wheel shows 0, 3, 6, 9 and 10 itself is
                // not offered. An Interval of 0 makes this divide by zero.
                int count = (_additionalValue.MaxValue - _additionalValue.MinValue) / _additionalValue.Interval;
                
                // One label per step plus the starting value; wheel indices 0 to count map onto
                // these strings.
                string[] strvalues = new string[count + 1];
                for (int i = 0; i <= count; ++i)
                {
                    strvalues[i] = (_additionalValue.MinValue + (i * _additionalValue.Interval)).ToString();
                }

                _numberPickerValue.MinValue = 0;
                _numberPickerValue.MaxValue = (count);
                _numberPickerValue.SetDisplayedValues(strvalues);

                // A value below the minimum starts at the first step; otherwise the value becomes
                // a step index, truncating: min 5, interval 5, value 17 gives (17 - 5) / 5 = 2,
                // the step labelled 15.
                if (_additionalValue.Value < _additionalValue.MinValue)
                {                    
                    _numberPickerValue.Value = 0;
                }
                else
                {
                    int iValue = ((Convert.ToInt32(_additionalValue.Value) - _additionalValue.MinValue) / _additionalValue.Interval);
                    _numberPickerValue.Value = iValue;
                }

                // The wheel index saved before recreation takes precedence over the one computed
                // from the value.
                if (hasSavedData)
                {
                    _numberPickerValue.Value = numberPickerValue;
                }
            }
            else
            {
                _numberPickerValue.Visibility = ViewStates.Gone;
                tvedittextvalue.Visibility = ViewStates.Visible;
                tvmaxvaluenote.Visibility = ViewStates.Visible;
                
                tvedittextvalue.Trim = "??";
                tvedittextvalue.EditTextValue.MinValue = _additionalValue.MinValue;
                tvedittextvalue.EditTextValue.MaxValue = _additionalValue.MaxValue;
                tvedittextvalue.EditTextValue.DecimalPlaces = _additionalValue.DecimalPlaces;
                // Room for the maximum's integer digits, the decimals and one more character: max
                // 250 with 1 decimal place gives 3 + 1 + 1 = 5.
                tvedittextvalue.EditTextValue.MaximumLength = Convert.ToInt32(_additionalValue.MaxValue).ToString().Length + _additionalValue.DecimalPlaces + 1;

                // The field is 55 dp wide, converted to pixels for this screen's density.
                tvedittextvalue.EditTextValue.SetWidth(ScreenCalculations.ConvertDpsToPixels(55, Resources.DisplayMetrics.Density));

                // Keyboard editor actions from the field go to OnEditorAction below.
                tvedittextvalue.EditTextValue.SetOnEditorActionListener(this);
                tvedittextvalue.EditTextValue.Text = _additionalValue.Value.ToString();

                // A zero value leaves the field empty instead of showing 0; text saved before
                // recreation then replaces either.
                if (_additionalValue.Value==0)
                {
                    tvedittextvalue.EditTextValue.Text = string.Empty;
                }

                if (hasSavedData)
                {
                    tvedittextvalue.EditTextValue.Text = editTextValue;
                }

                tvmaxvaluenote.Text = string.Format("Max Value : {0}", _additionalValue.MaxValue);
                // The maximum note stays visible only when ShowMaxMessage is exactly "Y".
                if (_additionalValue.ShowMaxMessage!="Y")
                {
                    tvmaxvaluenote.Visibility = ViewStates.Gone;
                }

                this.ShowSoftkeyBoard();
            }

            // Both buttons close the dialog; only OK reports a value.
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity, Resource.Style.CustomTheme_Dialog);
            builder.SetView(view)
            .SetNegativeButton(Resources.GetString(Resource.String.dialog_cancel), delegate
            {
                this.HideSoftkeyBoard();
            })
            .SetPositiveButton(Resources.GetString(Resource.String.dialog_ok), delegate
            {
                // The wheel index is mapped back to the value it shows, MinValue + index ×
                // Interval, so min 5, interval 5 and index 2 report "15"; the text field's content
                // is reported as typed, even when empty.
                string editTextValue2 = string.Empty;
                if (_additionalValue.Type == "CMB")
                {
                    editTextValue2 = (_additionalValue.MinValue + (_numberPickerValue.Value * _additionalValue.Interval)).ToString();
                }
                else
                {
                    editTextValue2 = tvedittextvalue.EditTextValue.Text;
                }

                UpdateDisplay(editTextValue2);
                this.HideSoftkeyBoard();
            });

            return builder.Create();
        }

        /// <summary>
        /// Relies on OnCreateDialog having set _additionalValue and tvedittextvalue; for the text
        /// type it focuses the field and asks the window to show the soft keyboard.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (_additionalValue.Type != "CMB")
            {
                tvedittextvalue.EditTextValue.RequestFocus();
                Dialog.Window.SetSoftInputMode(Android.Views.SoftInput.StateVisible);
            }
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        /// <summary>
        /// Writes the action and view id to the console; every path returns false, so the action is
        /// not consumed and the field's default handling still runs.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            System.Console.WriteLine("OnEditorAction {0}", actionId);
            System.Console.WriteLine("v.Id {0}", v.Id);

            if (v.Id == Resource.Id.edittextvalue)
            {
                switch (actionId)
                {
                    case ImeAction.Previous:
                        break;
                    case ImeAction.Next:
                        break;
                }
                return false;
            }

            return false;
        }

        public void HideSoftkeyBoard()
        {
        }

        public void ShowSoftkeyBoard()
        {
        }

        /// <summary>
        /// The value is stored as XML and read back with XMLUtility.Deserialise in OnCreateDialog;
        /// both the entry and the wheel index are saved whichever type is shown, since both views
        /// exist in the layout.
        /// </summary>
        public override void OnSaveInstanceState(Bundle savedState)
        {
            base.OnSaveInstanceState(savedState);

            savedState.PutString("AdditionalValue", this._additionalValue.Serialise());
            savedState.PutString("EditTextValue", tvedittextvalue.EditTextValue.Text);
            savedState.PutInt("NumPickerValue", _numberPickerValue.Value);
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
