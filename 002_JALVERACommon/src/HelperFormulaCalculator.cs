using System;
using System.Globalization;


namespace JALVERA.Common
{
    /*
    * Evaluates a given mathematical formula stored as string.
    * The formula can contains positive reels numbers, brackets and the matematical signs * / - + ^
    * e.g. ( 2 + 3 ) / 8 + 3 ^ 2
    */
    public class HelperFormulaCalculator
    {
        /// <summary>
        /// errorFlag is sticky: any failing sub-expression sets it, and only Calculate clears it.
        /// pos, parenthesis, level and res are instance fields shared by every recursive call, so
        /// one instance must not run two calculations at the same time.
        /// </summary>
        private bool errorFlag = false;
        // The method invokes itself recurrently. The results are stored in driver members.
        private int pos, parenthesis, level;
        /// <summary>
        /// Output of double.TryParse. Recursive calls overwrite it, so it is only valid right after
        /// the parse.
        /// </summary>
        private double res;

        public bool ErrorFlag
        {
            get { return errorFlag; }
            set { errorFlag = value; }
        }

        // Skips the string psFormulaString form the position psStartPos omitting the characters inside brackets.
        private int getWithInParenthesis(string psFormulaString, int psStartPostion)
        {
            int lFinalPos = psStartPostion;
            for (int i = psStartPostion; i < psFormulaString.Length; i++)
            {
                string lNextCharacter = psFormulaString.Substring(i, 1);

                switch (lNextCharacter)
                {

                    case "(":
                        {
                            parenthesis++;
                            break;
                        }
                    case ")":
                        {
                            parenthesis--;
                            break;
                        }
                }
                if (parenthesis == 0)
                {

                    lFinalPos = i;
                    break;
                }
            }
            return lFinalPos;
        }

        // This recursive method evaluates the string it is no math formula it returns a
        // calculation error.
        private double CalculateFormula(string psFormulaString)
        {


            string lInnerFormula = "";
            // It is not possible to evaluate an empty string.
            if (psFormulaString.Length == 0)
            {
                errorFlag = true;
                return 0;
            }

            // It is mandatory to remove not necessary brackets on both sides of the sting.
            if (psFormulaString.StartsWith("(") && getWithInParenthesis(psFormulaString, 0) == psFormulaString.Length - 1)
            {
                psFormulaString = psFormulaString.Substring(1, psFormulaString.Length - 2);
            }

            // If the formula string is a nmber than return it.
            if (double.TryParse(psFormulaString, NumberStyles.Number, null, out res))
            {
                return res;
            }

            // "PI" is matched only as the exact two characters, with no surrounding spaces.
            if (psFormulaString.Length == 2)
            {
                if (psFormulaString == "PI")
                {
                    return Math.PI;
                }

            }

            // If the string is like log(number) then calc the number and return the log of it.
            if (psFormulaString.Length > 4 && psFormulaString.Substring(3, 1) == "(")
            {
                pos = getWithInParenthesis(psFormulaString, 3); // Skip the potential braket inside the operation
                if (pos == psFormulaString.Length - 1)
                {
                    lInnerFormula = psFormulaString.Substring(4, pos - 4); // Remove the log( and ) symbols
                    switch (psFormulaString.Substring(0, 3))
                    {
                        case "sqr":
                            {
                                return Math.Sqrt(CalculateFormula(lInnerFormula));
                            }
                        case "sin":
                            {
                                // Trigonometric arguments are in degrees: sin(30) gives 0.5.
                                return Math.Sin(Math.PI * CalculateFormula(lInnerFormula) / 180);
                            }
                        case "cos":
                            {
                                return Math.Cos(Math.PI * CalculateFormula(lInnerFormula) / 180);
                            }
                        case "tan":
                            {
                                return Math.Tan(Math.PI * CalculateFormula(lInnerFormula) / 180);
                            }
                        case "log":
                            {
                                return Math.Log10(CalculateFormula(lInnerFormula));
                            }
                        case "abs":
                            {
                                return Math.Abs(CalculateFormula(lInnerFormula));
                            }
                        case "min":
                            {
                                // The argument text is split at every comma, and only the first
                                // two parts are evaluated.
                                string[] _args = lInnerFormula.Split(',');
                                return Math.Min(Convert.ToDouble(CalculateFormula(_args[0])), Convert.ToDouble(CalculateFormula(_args[1])));
                            }
                        default:
                            break;
                    }
                }
            }

            // Default values.
            pos = 0;

            // A lower level means lower precedence: + 0, - 1, * 2, % 3, / 4, ^ 5, and 6 means no
            // operator found yet. An operator replaces the current choice only when its level is
            // lower.
            level = 6;  // won't parse expr never refers to this level.
            parenthesis = 0;

            // Scan the strings for math signs starting form the last character.
            for (int i = psFormulaString.Length - 1; i > -1; i--)
            {
                switch (psFormulaString.Substring(i, 1))
                {

                    case "(":
                        {
                            parenthesis++;
                            break;
                        }
                    case ")":
                        {
                            parenthesis--;
                            break;
                        }

                    case "+":
                        {
                            //	if plus sign is found outside brackets, go to level 0 and continue scanning the string.
                            if (parenthesis == 0 && level > 0)
                            {
                                pos = i;
                                level = 0;
                            }
                            break;
                        }
                    case "-":
                        {
                            if ((parenthesis == 0) && level > 1)
                            {
                                pos = i;
                                level = 1;
                            }
                            break;
                        }

                    case "*":
                        {
                            //	if times sign is found, go to level 2 and continue scanning toward the beginning of the string.
                            if ((parenthesis == 0) && level > 2)
                            {
                                pos = i;

                                level = 2;
                            }
                            break;
                        }
                    case "%":
                        {
                            if ((parenthesis == 0) && level > 3)
                            {
                                pos = i;
                                level = 3;
                            }
                            break;
                        }
                    case "/":
                        {
                            if ((parenthesis == 0) && level > 4)
                            {
                                pos = i;
                                level = 4;
                            }
                            break;
                        }
                    case "^":
                        {
                            if ((parenthesis == 0) && level > 5)
                            {
                                pos = i;
                                level = 5;
                            }
                            break;
                        }
                }


            }
            // If the position is 0 or the length of the string -1 there are no more operators to be evaluated.
            if (pos == 0 || pos == psFormulaString.Length - 1)
            {
                errorFlag = true;
                return 0;
            }
            else
            {

                // Divide the strings consider the operator found.
                string lFindOperator = psFormulaString.Substring(pos, 1);
                string lLeftSide = psFormulaString.Substring(0, (pos));
                string lRightSide = psFormulaString.Substring(pos + 1, psFormulaString.Length - (pos + 1));

                switch (lFindOperator)
                {

                    case "+":
                        {
                            return CalculateFormula(lLeftSide) + CalculateFormula(lRightSide);

                        }
                    case "-":
                        {
                            return CalculateFormula(lLeftSide) - CalculateFormula(lRightSide);
                        }

                    case "*":
                        {
                            return CalculateFormula(lLeftSide) * CalculateFormula(lRightSide);
                        }
                    case "/":
                        {
                            // Division by zero is not flagged; it yields Infinity or NaN.
                            return CalculateFormula(lLeftSide) / CalculateFormula(lRightSide);
                        }
                    case "%":
                        {
                            // IEEERemainder rounds the quotient to the nearest integer: 5 % 3 here
                            // gives -1, not 2.
                            return Math.IEEERemainder(CalculateFormula(lLeftSide), CalculateFormula(lRightSide));
                        }
                    case "^":
                        {
                            return Math.Pow(CalculateFormula(lLeftSide), CalculateFormula(lRightSide));
                        }
                    default:
                        {
                            errorFlag = true;
                            return 0;
                        }
                }
            }


        }

        // First call the evalutar string.
        public bool Calculate(string psFormula, out double result)
        {
            // "€" becomes a space, which the number parse accepts, so "5€" evaluates to 5.
            // psFormula must not be null.
            psFormula = psFormula.Replace("€", " ");
            // An empty formula returns false without touching errorFlag.
            if (psFormula == "") { result = 0; return false; }

            errorFlag = false;

            result = CalculateFormula(psFormula);
            return (!errorFlag);

        }

    }
}
