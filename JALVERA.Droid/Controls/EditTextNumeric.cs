/*
 * An EditText for numbers that screens each key press before the base class sees it. OnKeyDown
 * turns the key code into a short token with ConvertToString. It then asks ShouldChangeCharacter
 * whether appending that character to the current text stays within the limits: allowed
 * characters, one decimal point, a leading minus, the MinValue to MaxValue range, DecimalPlaces
 * and seven characters. A refused key returns false without reaching the base handler. The
 * properties only hold the limits that this check reads.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace JALVERA.Droid.Controls
{
    public class EditTextNumeric : EditText
    {

        private double m_MaxValue;
        private double m_MinValue;
        private int m_DecimalPlaces;
        private int m_AssocId;

        public double MaxValue
        {
            get
            {
                return m_MaxValue;
            }
            set
            {
                m_MaxValue = value;
            }
        }

        public double MinValue
        {
            get
            {
                return m_MinValue;
            }
            set
            {
                m_MinValue = value;
            }
        }

        public int DecimalPlaces
        {
            get
            {
                return m_DecimalPlaces;
            }
            set
            {
                m_DecimalPlaces = value;
            }
        }

        public int AssocId
        {
            get
            {
                return m_AssocId;
            }
            set
            {
                m_AssocId = value;
            }
        }

        /// <summary>
        /// Write-only. Setting it replaces any existing input filters with a single length filter.
        /// </summary>
        public int MaximumLength
        {
            set { this.SetFilters(new Android.Text.IInputFilter[] { new Android.Text.InputFilterLengthFilter(value) }); }
        }

        /// <summary>
        /// Assigned only by the constructor that wraps an existing Java handle.
        /// </summary>
        public static EditTextNumeric Current { get; private set; }

      
        public EditTextNumeric(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            Current = this;
        }

        public EditTextNumeric(Context context) : base(context)
        {
        }

        public EditTextNumeric(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public EditTextNumeric(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public void SetFont(int piFontSize)
        {
            this.TextSize = piFontSize;
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            string msChr = ConvertToString(KeyEvent.KeyCodeToString(keyCode));
            bool bValidKeyByteStroke = ShouldChangeCharacter(Text, msChr, this.MinValue, this.MaxValue, this.DecimalPlaces);
            // Short-circuit evaluation means a refused key never reaches base.OnKeyDown, so the
            // EditText does not act on it.
            return bValidKeyByteStroke && base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Strips the KEYCODE_ prefix only when what remains is one character or DEL. So KEYCODE_5
        /// gives 5, but KEYCODE_PERIOD comes back whole, which is why ShouldChangeCharacter maps
        /// that full name.
        /// </summary>
        private static string ConvertToString(string psString)
        {
            string msReturnString = psString;
            Console.WriteLine("msReturnString: " + msReturnString);
            if (psString.StartsWith("KEYCODE_"))
            {
                msReturnString = psString.Substring(8, psString.Length - 8);
                if (msReturnString.Length == 1)
                {
                    return (msReturnString);
                }
                if (msReturnString == "DEL")
                {
                    return (msReturnString);
                }
            }
            return psString;
        }

        private static bool ShouldChangeCharacter(string CurrentText, string replacementString, double pdMinValue, double pdMaxValue, int piDecimalPlaces)
        {
            // The allowed characters grow with the limits: a point only when decimals are allowed,
            // a minus only when MinValue is negative. Every check treats the key as appended to
            // the end of CurrentText, whatever the cursor position.
            double result = 0;
            int piMaxChars = 0;
            string pValidChars = "0123456789";
            if (piDecimalPlaces > 0)
            {
                pValidChars = pValidChars + ".";
            }
            if (pdMinValue < 0)
            {
                pValidChars = pValidChars + "-";
            }

            Console.WriteLine("ShouldChangeCharacter Text:" + CurrentText + " replacementString " + replacementString + " replacementString len " + replacementString.Length);

            //Allow Backspace
            if (replacementString == "DEL")
            {
                // Backspace is accepted before any other rule, so the text can always be
                // shortened.
                Console.WriteLine("1) OK .... Backspace");
                return (true);
            }

            //Allow period
            if (replacementString == "KEYCODE_PERIOD")
            {
                replacementString = ".";
            }
            if (replacementString == "KEYCODE_MINUS")
            {
                replacementString = "-";
            }

            //Check Basic Valid Characters ... Only allow valid characters
            if (pValidChars.IndexOf(replacementString) == -1)
            {
                // IndexOf with a multi-character token such as KEYCODE_A finds nothing, so any key
                // name not reduced to one allowed character is refused here.
                Console.WriteLine("2) Not in Valid Char List");
                return (false);
            }

            //Check only 1 decimal point used
            if ((replacementString == ".") && CurrentText.IndexOf(".") != -1)
            {
                Console.WriteLine("3) Second Decimal point");
                return (false);
            }

            //Check minus is only used as first character
            if ((replacementString == "-") && CurrentText.Length != 0)
            {
                // A minus is accepted only into empty text, so -5 can be typed but 5- cannot.
                Console.WriteLine("4) minus characcter must be first character");
                return (false);
            }

            //Check value is within min and max value
            result = 0.0d;
            // Text that does not parse, such as "-" or ".", counts as 0.
            try { result = Convert.ToDouble(CurrentText + replacementString); }
            catch { }
            Console.WriteLine("New Value is : " + result);

            // Each keystroke is tested as a prefix, and more digits only move the value away from
            // 0: a positive prefix below the minimum, such as "1" with min 10, or a negative one
            // above the maximum may still come into range, so only a value past it is refused.
            if (result < pdMinValue && result < 0)
            {
                Console.WriteLine("5b) Can not be less than min value");
                return (false);
            }

            if (result > pdMaxValue && result > 0)
            {
                Console.WriteLine("6) Can not be greater than max value");
                return (false);
            }

            //Check Max Decimal Places has not been exceeded
            if (piDecimalPlaces > 0)
            {
                // decChars counts the point plus the digits after it. With DecimalPlaces 2, text
                // 1.2 gives 2, so the next digit is allowed and makes 1.23; 1.23 gives 3, so
                // further keys are refused, leaving at most two decimals.
                int decChars = 0;
                int pos = CurrentText.IndexOf('.');
                if (pos > -1)
                {
                    decChars = CurrentText.Length - pos;
                    if (decChars > piDecimalPlaces)   
                    {
                        Console.WriteLine("7) too many decimal places");
                        return (false);
                    }
                }
            }

            // Check Character lenghts
            piMaxChars = 7;
            // Measured before the key is added, so the text can reach seven characters but not
            // eight.
            if (CurrentText.Length >= piMaxChars)
            {
                Console.WriteLine("8) too many characters");
                return (false);
            }
            return (true);
        }
    }
}
