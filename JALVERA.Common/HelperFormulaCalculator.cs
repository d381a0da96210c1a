/*
 * Evaluates an arithmetic formula given as text and reports whether it worked. Calculate clears
 * the error flag and passes the string to CalculateFormula. That method strips one pair of
 * enclosing parentheses and returns plain numbers and PI directly. It also evaluates a
 * three-letter function that wraps the whole string, and otherwise splits at the top-level
 * operator of lowest rank and recurses on both halves. getWithInParenthesis finds the matching
 * closing parenthesis for the first two checks. A failing branch sets errorFlag and returns 0
 * while the recursion carries on, so the flag, not the number, tells whether the result is usable.
 */
using System;
using System.Globalization;

namespace JALVERA.Common
{
    /// <summary>
    /// Helper for translate a mathematical formula and display the result.
    /// </summary>
    public class HelperFormulaCalculator
    {
        #region Global calculation variables

        /// <summary>
        /// End index of a function's closing parenthesis; it is read right after being set, before
        /// any recursive call can overwrite it.
        /// </summary>
        private int pos;

        /// <summary>
        /// Parenthesis to calculate with parenthesis.
        /// </summary>
        private int parenthesis;

        /// <summary>
        /// current level op operator
        /// </summary>
        private int level;

        /// <summary>
        /// double with the results
        /// </summary>
        private double res;

        /// <summary>
        /// Errors are set to true here.
        /// </summary>
        private bool errorFlag;

        /// <summary>
        /// Get/ set the error flag.
        /// </summary>
        public bool ErrorFlag
        {
            get
            {
                return errorFlag;
            }
            set
            {
                errorFlag = value;
            }
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Calculate the endparenthesis.
        /// </summary>
        /// <param name="psFormulaString">Formula</param>
        /// <param name="psStartPostion">Starting position</param>
        /// <returns>Position of the end parenthesis.</returns>
        private int getWithInParenthesis(string psFormulaString, int psStartPostion)
        {
            // If the bracket never closes, the start position itself is returned.
            int getWithInParenthesis = psStartPostion;
            // The depth field is shared with the operator scan in CalculateFormula, so it is reset
            // before counting.
            parenthesis = 0;

            // Stops as soon as the depth is back to zero. Example: for "(1+2)*3" from 0 the depth
            // is 1 at index 0 and 0 again at index 4, so 4 is returned.
            for (int i = psStartPostion; i < psFormulaString.Length; i++)
            {
                switch (psFormulaString.Substring(i, 1))
                {
                    case "(":
                        parenthesis++;
                        break;
                    case ")":
                        parenthesis--;
                        break;
                }
                if (parenthesis == 0)
                {
                    getWithInParenthesis = i;
                    break;
                }
            }
            return getWithInParenthesis;
        }

		/// <summary>
        /// Calculate the requested formula.
        /// </summary>
        /// <param name="psFormulaString">Formula</param>
        /// <returns>Calculated double</returns>
        private double CalculateFormula(string psFormulaString)
        {
            string formula = "";

            if (psFormulaString.Length == 0)
            {
                errorFlag = true;
                return 0;
            }
            // Only a parenthesis that closes on the last character is stripped: "(1+2)" becomes
            // "1+2", while "(1)+(2)" stays whole because its first bracket closes at index 2. One
            // layer goes per call.
            if (psFormulaString.StartsWith("(") && getWithInParenthesis(psFormulaString, 0) == psFormulaString.Length - 1)
                psFormulaString = psFormulaString.Substring(1, psFormulaString.Length - 2);

            // Always check if these are a number.
            if (Double.TryParse(psFormulaString, NumberStyles.Number, null, out res))
            {
                // NumberStyles.Number with the current culture allows surrounding white space, a
                // sign and group separators, so " -2 " returns -2 here; only the exact upper-case
                // text PI is read as the constant.
                return res;
            }
            else if (psFormulaString.Length == 2 && psFormulaString == "PI")
                return Math.PI;

            string sFormulaPart;
            string sFormulaFirst;
            string sFormulaLast;

            // A function is three letters with "(" at index 3 whose bracket closes on the last
            // character; "sqr(4)+1" fails this test and is split at "+" instead.
            if (psFormulaString.Length > 4 && psFormulaString.Substring(3, 1) == "(")
            {
                pos = getWithInParenthesis(psFormulaString, 3);

                if (pos == psFormulaString.Length - 1)
                {
                    // For "sqr(16)" pos is 6, so Substring(4, 2) gives "16"; the name is
                    // lower-cased, so "SQR(16)" works too.
                    formula = psFormulaString.Substring(4, pos - 4);
                    sFormulaPart = psFormulaString.Substring(0, 3).ToLower();

                    // Trigonometric arguments are degrees, converted with PI/180, so sin(30) is
                    // about 0.5. An unlisted name falls through to the operator scan, where
                    // "foo(2)" has no top-level operator and is flagged.
                    switch (sFormulaPart)
                    {
                        case "sqr":
                            return Math.Sqrt(CalculateFormula(formula));
                         case "sin":
                            return Math.Sin(System.Math.PI * CalculateFormula(formula) / 180);
                        case "cos":
                            return Math.Cos(Math.PI * CalculateFormula(formula) / 180);
                        case "tan":
                            return Math.Tan(Math.PI * CalculateFormula(formula) / 180);
                        case "log":
                            return Math.Log10(CalculateFormula(formula));
                        case "abs":
                            return Math.Abs(CalculateFormula(formula));
                        // The argument is split on every comma, and only the first two parts are
                        // used. Each part must therefore be free of commas, so min(1,max(2,3))
                        // splits into three pieces. A single argument is an error.
                        case "min":
                            string[] sParts = formula.Split(',');
                            return Math.Min(Convert.ToDouble(CalculateFormula(sParts[0])), Convert.ToDouble(CalculateFormula(sParts.Length > 1 ? sParts[1] : "")));
                        case "max":
                            string[] sParts2 = formula.Split(',');
                            return Math.Max(Convert.ToDouble(CalculateFormula(sParts2[0])), Convert.ToDouble(CalculateFormula(sParts2.Length > 1 ? sParts2[1] : "")));

                    }
                }
            }
         
            int CalcPos = 0;
            //calc level
            level = 6;

            // The scan runs right to left, so "(" raises the depth and ")" lowers it, and only
            // operators at depth 0 count. Ranks are + 0, - 1, * 2, % 3, / 4, ^ 5; the lowest rank
            // wins and, because each test is strictly greater, ties keep the rightmost one. That
            // operator is evaluated last: "8-3-2" splits at the second minus into (8-3)-2 = 3, and
            // "2^3^2" becomes (2^3)^2 = 64.
            parenthesis = 0;
            string CalcStr;
            for (int i = psFormulaString.Length - 1; i > -1; i--)
            {
                CalcStr = psFormulaString.Substring(i, 1);
                switch (CalcStr)
                {
                    case "(":
                        parenthesis++;
                        break;
                    case ")":
                        parenthesis--;
                        break;
                    case "+":
                        if (parenthesis == 0 && level > 0)
                        {
                            CalcPos = i;
                            level = 0;
                        }
                        break;
                    case "-":
                        // A minus at the start or right after another operator is a sign, not a
                        // split point. Example: "-2*3" splits at "*" into (-2)*3.
                        if (parenthesis == 0 && level > 1 && i > 0 && "+-*%/^(".IndexOf(psFormulaString[i - 1]) < 0)
                        {
                            CalcPos = i;
                            level = 1;
                        }
                        break;
                    case "*":
                        if (parenthesis == 0 && level > 2)
                        {
                            CalcPos = i;
                            level = 2;
                        }
                        break;
                    case "%":
                        if (parenthesis == 0 && level > 3)
                        {

                            CalcPos = i;
                            level = 3;
                        }
                        break;
                    case "/":
                        if (parenthesis == 0 && level > 4)
                        {
                            CalcPos = i;
                            level = 4;
                        }
                        break;
                    case "^":
                        if (parenthesis == 0 && level > 5)
                        {
                            CalcPos = i;
                            level = 5;
                        }
                        break;
                }
            }

            // CalcPos is still 0 when no top-level operator was found, and an operator at the end
            // leaves no right operand, as in "3+" where CalcPos 1 equals the length minus 1.
            if (CalcPos == 0 || CalcPos == psFormulaString.Length - 1)
            {
                errorFlag = true;
                return 0;
            }

            sFormulaPart = psFormulaString.Substring(CalcPos, 1);
            sFormulaFirst = psFormulaString.Substring(0, CalcPos);
            sFormulaLast = psFormulaString.Substring(CalcPos + 1, psFormulaString.Length - (CalcPos + 1));


            // Division by zero is not flagged: "1/0" yields positive infinity and Calculate
            // reports success.
            switch (sFormulaPart)
            {
                case "+":
                    return CalculateFormula(sFormulaFirst) + CalculateFormula(sFormulaLast);
                case "-":
                    return CalculateFormula(sFormulaFirst) - CalculateFormula(sFormulaLast);
                case "*":
                    return CalculateFormula(sFormulaFirst) * CalculateFormula(sFormulaLast);
                case "/":
                    return CalculateFormula(sFormulaFirst) / CalculateFormula(sFormulaLast);
                case "%":
                    // IEEERemainder rounds the quotient to the nearest integer, so 7%4 gives 7 -
                    // 4*2 = -1, not 3.
                    return Math.IEEERemainder(CalculateFormula(sFormulaFirst), CalculateFormula(sFormulaLast));
                case "^":
                    return Math.Pow(CalculateFormula(sFormulaFirst), CalculateFormula(sFormulaLast));
                default:
                    errorFlag = true;
                    return 0;
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Calculate the requested Formula.
        /// </summary>
        /// <param name="psFormula">Formula</param>
        /// <param name="result">Result</param>
        /// <returns>true = OK, false = anything wrong.</returns>
        public bool Calculate(string psFormula, out double result)
        {
            // The euro sign becomes a space, which the number parse accepts as white space around
            // an operand.
            psFormula = psFormula.Replace("€", " ");

            if (psFormula == "")
            {
                result = 0; ;
                return false;
            }

            // Nested calls only ever set the flag to true, so it is cleared for each new formula.
            errorFlag = false;
            result = CalculateFormula(psFormula);
            // The result is written even on failure and may be built with 0 in place of a bad
            // part: "3+(2+)" gives 3 with the flag set.
            return !errorFlag;


        }
        #endregion
    }
}
