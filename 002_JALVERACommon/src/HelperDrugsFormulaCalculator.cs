using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;

namespace JALVERA.Common
{
    public class HelperDrugsFormulaCalculator
    {
        public static bool CalculateFormula(bool pbIsAndroid,  string  psXMLLocation, string psDose, out string pioDose, out string pioDoseFull, double pdWeightInKgs, double pdAgeInDays)
        {
            bool bRetValue = false;
            string msvalue = string.Empty; 

            pioDose = string.Empty;
            pioDoseFull = string.Empty;

            HelperFormulaCalculator objHelperFormulaCalculator = new HelperFormulaCalculator();
            string myDose = psDose;
            // Formula ages use 365.5 days per year to match CalcAgeInDays, so 730 days gives Y =
            // 1.997 years, not 2.
            double dAgeInYears = Math.Round(pdAgeInDays / 365.5, 3); 
             
         
            bool fContinue = true;
            do
            {
                // Tokens have the form f[calc|places|quarter]. Each pass replaces the first token
                // with its rounded result, and the loop ends when no "f[" and "]" pair is left.
                int iF = myDose.IndexOf("f[");
                // This finds the first "]" anywhere in the string, not the one after "f[". A "]"
                // before the token, or a nested bracket, makes the Substring length wrong, and the
                // catch then ends the loop.
                int iB = myDose.IndexOf("]");
                string sWrkString = "";

                if (iF >= 0 && iB>=0)
                {
                    try
                    {
                        // This is the text between "f[" and "]". For "f[W*10|1|N]" it is
                        // "W*10|1|N".
                        string sFormula = myDose.Substring(iF + 2, (iB - iF - 2));
                        string[] yFormulaArray = sFormula.Split('|');
                        string sCalc = yFormulaArray[0];
                        // A formula without three pipe-separated parts throws here. The catch
                        // stops all further substitution and leaves the dose text as it stands so
                        // far.
                        int iDecimalPlaces = Convert.ToInt32(yFormulaArray[1]);
                        string sRoundQuarter = yFormulaArray[2];

                        // Upper-casing comes before the replacements so that lower-case w and y in
                        // drug data are matched too.
                        sCalc = sCalc.ToUpper();
                        // This plain text replace swaps every W, including letters inside other
                        // words. Only the single letters W and Y, and the BSA word, are meant as
                        // variables here.
                        sCalc = sCalc.Replace("W", pdWeightInKgs.ToString());
                        // Y is replaced after W, so any Y in the weight text would be swapped
                        // again, though a number's ToString holds no Y.
                        sCalc = sCalc.Replace("Y", dAgeInYears.ToString());

                        // BSA is computed only when the formula asks for it. A BSA that still
                        // holds W or Y would already have been altered above.
                        if (sCalc.Contains("BSA") == true)
                        {
                             
                            if (pbIsAndroid == true)
                            {
                                double dBSA = BSAManager.CalculateBSA(pdWeightInKgs);
                                sCalc = sCalc.Replace("BSA", dBSA.ToString());
                            }
                            else
                            {
                                double dBSA = BSAManager.CalculateBSA(pdWeightInKgs);
                                sCalc = sCalc.Replace("BSA", dBSA.ToString());
                            }
                        }

                        double dCalculated = 0;
                        objHelperFormulaCalculator.Calculate(sCalc, out dCalculated);

                        // A failed parse or evaluation gives 0 rather than an exception, so the
                        // token becomes "0" in the output.
                        if (objHelperFormulaCalculator.ErrorFlag == true)
                        {
                            dCalculated = 0;
                        }

                        decimal myCalculation = 0; 

                        // The full value is the unrounded result of the last token processed. With
                        // several tokens, only the final one is returned in pioDoseFull.
                        msvalue = dCalculated.ToString();

                        myCalculation = RoundDecimal(dCalculated, iDecimalPlaces, sRoundQuarter);

                        string sCalculated = myCalculation.ToString();

                        // A leading zero is added in case ToString gives ".5" rather than "0.5".
                        if (sCalculated.StartsWith(".") == true)
                        {
                            sCalculated = "0" + sCalculated;
                        }

                        // Remove if it is zero
                        sCalculated = HelperDrugsFormulaCalculator.RemoveTrailingZeros(sCalculated);
                         
                        // The text before the token, the computed value, then the text after "]"
                        // are joined so that the next pass sees the following token first.
                        sWrkString = myDose.Substring(0, iF);
                        sWrkString += sCalculated;

                        // When "]" is the last character there is no tail to append.
                        if ((iB + 1) < myDose.Length)
                        {
                            sWrkString += myDose.Substring(iB + 1, myDose.Length - iB - 1);
                        }

                        myDose = sWrkString;
                        
                    }
                    catch (Exception objEx)
                    {
                        // This logs the original dose string, not the partly substituted one, to
                        // make the failing drug entry easy to find.
                        System.Console.WriteLine("Error : {0} .... Formula {1}", objEx.Message, psDose ); 
                        fContinue = false;
                    }

                }
                else
                {
                    fContinue = false;
                }


            } while (fContinue == true);


            // The method always returns true, even when a formula failed. Callers must look at the
            // text to detect problems.
            pioDose = myDose;
            pioDoseFull = msvalue;
            bRetValue = true;
            
            return bRetValue;
        }

        /// <summary>
        /// Rounds to miPlaces, halves away from zero. With "Y" it then snaps to the nearest 5 in
        /// the last place. For example, 2.37 with 1 place becomes 2.4, and with "Y" becomes 2.5.
        /// </summary>
        private static decimal RoundDecimal(double pdValue, int miPlaces, string msRoundToPointFive)
        { 
            decimal dccalcValue = new decimal(0);
            dccalcValue = Math.Round(Convert.ToDecimal(pdValue), miPlaces, MidpointRounding.AwayFromZero);

            if (msRoundToPointFive == "Y")
            {
                // Gives 0.5 for 1 place and 0.05 for 2 places. Math.Round on a decimal with no
                // mode uses banker's rounding, so exact halves go to the even multiple.
                decimal dcWorking = Convert.ToDecimal(5 / Math.Pow(10, miPlaces));
                dccalcValue = (Math.Round(dccalcValue / dcWorking)) * dcWorking;
            }

            return Convert.ToDecimal(dccalcValue);
        }


        /// <summary>
        /// Strips trailing zeros after a decimal point, and the point itself if nothing follows it,
        /// so "2.50" becomes "2.5" and "3.00" becomes "3". Numbers without "." are left untouched,
        /// so "100" stays "100".
        /// </summary>
        public static string RemoveTrailingZeros(string psNumber)
        {

            // Empty input is never indexed, because it holds no "." and so returns "0".
            string sReturnString = psNumber.Trim();

            if (sReturnString.Contains(".") == true)
            {
                bool fContinue = true;
                while (fContinue)
                {
                    string sLastChar = sReturnString.Substring((sReturnString.Length - 1), 1);
                    switch (sLastChar)
                    {
                        case ".":
                            sReturnString = sReturnString.Substring(0, (sReturnString.Length - 1));
                            fContinue = false;
                            break;
                        case "0":
                            sReturnString = sReturnString.Substring(0, (sReturnString.Length - 1));
                            break;
                        default:
                            fContinue = false;
                            break;
                    }
                }
            }

            // This guards the case where stripping leaves nothing, such as input "." or "0.".
            if (sReturnString == "")
            {
                sReturnString = "0";
            }

            return sReturnString;

        }

        /// <summary>
        /// Returns the age in days using 365.5 days per year and 30.5 days per month. Returns -1
        /// when the entered age fields are all blank, and -99 for a date of birth in the future.
        /// Callers should treat any negative value as invalid.
        /// </summary>
        public static double CalcAgeInDays(bool pbChkBtnAgeYMD, string psTxtfldYear, string psTxtfldMonth, string psTxtfldDay, DateTime pdteComboBoxDOB)
        {

            double dAgeInDays = 0;

            if (pbChkBtnAgeYMD == true)
            {
                // Exceptions
                if (psTxtfldYear == "" && psTxtfldMonth == "" && psTxtfldDay == "")
                {
                    return -1;
                }
                else
                {


                    // "0" is skipped only to save a conversion. Any other text that is not numeric
                    // throws FormatException.
                    if (psTxtfldYear != "" && psTxtfldYear != "0")
                    {
                        // For example, 1 year, 2 months and 3 days gives 365.5 + 61 + 3 = 429.5
                        // days.
                        dAgeInDays += (Convert.ToDouble(psTxtfldYear) * 365.5);
                    }

                    if (psTxtfldMonth != "" && psTxtfldMonth != "0")
                    {
                        dAgeInDays += (Convert.ToDouble(psTxtfldMonth) * 30.5);
                    }

                    if (psTxtfldDay != "" && psTxtfldDay != "0")
                    {
                        dAgeInDays += Convert.ToDouble(psTxtfldDay);
                    }
                }
            }
            else
            {
                int iYears = 0;
                int iMonths = 0;
                int iDays = 0;

                int iYear = pdteComboBoxDOB.Year;
                int iMonth = pdteComboBoxDOB.Month;
                int iDay = pdteComboBoxDOB.Day;

                bool mfFoundIt = false;

                // Only the date part is meaningful, because the comparison is against
                // DateTime.Today.
                if (pdteComboBoxDOB > DateTime.Today)
                {
                    return -99;

                }

                // Counts whole years by stepping one year at a time from the date of birth until
                // the next step would pass today. Each loop keeps the counts found by the loops
                // before it, so years must be counted before months, and months before days.
                while (mfFoundIt == false)
                {
                    // The date is rebuilt from the birth parts on each pass and offsets are added
                    // in year, month, day order. This keeps AddMonths month-end clamping from
                    // compounding across passes.
                    DateTime dtCompare = new DateTime(iYear, iMonth, iDay);
                    dtCompare = dtCompare.AddYears(iYears + 1);
                    dtCompare = dtCompare.AddMonths(iMonths);
                    dtCompare = dtCompare.AddDays(iDays);

                    Console.WriteLine("Date:{0}   -  Year:{1}  Months:{2}  Days:{3}", dtCompare, iYears, iMonths, iDays);

                    if (dtCompare <= DateTime.Today)
                    {
                        Console.WriteLine("less than or equal to mdtCompare: {0}   -  Today:{1}", dtCompare, DateTime.Today);
                        iYears += 1;
                    }
                    else
                    {
                        Console.WriteLine("False ... dtCompare: {0}   -  Today:{1}", dtCompare, DateTime.Today);
                        mfFoundIt = true;

                    }

                }


                mfFoundIt = false;
                // Months are counted after the whole years, so they are always fewer than 12.
                while (mfFoundIt == false)
                {
                    DateTime dtCompare = new DateTime(iYear, iMonth, iDay);
                    dtCompare = dtCompare.AddYears(iYears);
                    dtCompare = dtCompare.AddMonths(iMonths + 1);
                    dtCompare = dtCompare.AddDays(iDays);

                    Console.WriteLine("Date:{0}   -  Year:{1}  Months:{2}  Days:{3}", dtCompare, iYears, iMonths, iDays);

                    if (dtCompare <= DateTime.Today)
                    {
                        Console.WriteLine("less than or equl to mdtCompare: {0}   -  Today:{1}", dtCompare, DateTime.Today);
                        iMonths += 1;
                    }
                    else
                    {
                        Console.WriteLine("False ... dtCompare: {0}   -  Today:{1}", dtCompare, DateTime.Today);
                        mfFoundIt = true;

                    }

                }

                mfFoundIt = false;
                // Days are counted after the months. The loop runs at most about a month, one pass
                // per day.
                while (mfFoundIt == false)
                {
                    DateTime dtCompare = new DateTime(iYear, iMonth, iDay);
                    dtCompare = dtCompare.AddYears(iYears);
                    dtCompare = dtCompare.AddMonths(iMonths);
                    dtCompare = dtCompare.AddDays(iDays + 1);



                    Console.WriteLine("Date:{0}   -  Year:{1}  Months:{2}  Days:{3}", dtCompare, iYears, iMonths, iDays);

                    if (dtCompare <= DateTime.Today)
                    {
                        Console.WriteLine("less than or equl to mdtCompare: {0}   -  Today:{1}", dtCompare, DateTime.Today);
                        iDays += 1;
                    }
                    else
                    {
                        Console.WriteLine("False ... dtCompare: {0}   -  Today:{1}", dtCompare, DateTime.Today);
                        mfFoundIt = true;

                    }

                }

                // Calendar parts are turned back into the same 365.5 and 30.5 day scale used for
                // entered ages. For example, 2 years, 3 months and 4 days gives 731 + 91.5 + 4 =
                // 826.5.
                dAgeInDays = Convert.ToDouble(iYears) * 365.5 +
                             Convert.ToDouble(iMonths) * 30.5 +
                             Convert.ToDouble(iDays);


            }

            Console.WriteLine("mdAgeInDays: {0} ", dAgeInDays);

            return dAgeInDays;
        }


        public static string CalcGender(bool pbFemaleBoxChecked)
        {

            string sGender = "Male";

            if (pbFemaleBoxChecked == true)
            {
                sGender = "Female";
            }

            return sGender;
        }

        public static string GetEstimatedWeightText(string psEstimateWeightCode,  bool pbYMDChecked, bool pbFemaleChecked, string psYearText, string psMonthText, string psDayText, DateTime pdteDOB)
        {

            double dAgeInDays = CalcAgeInDays(pbYMDChecked, psYearText, psMonthText, psDayText, pdteDOB);
            string sGender = CalcGender(pbFemaleChecked);
            double dEstWeight  = 0; 
          
            dEstWeight = WeightManager.CalculateWeight(psEstimateWeightCode, dAgeInDays, sGender);

            return dEstWeight.ToString();
        }

        /// <summary>
        /// Turns a day count back into Yr, Mth and Day text on the 365.5 and 30.5 scale. Zero gives
        /// the literal "'Day 0'", with its quotes.
        /// </summary>
        public static string ConvertDaystoText(double psDays)
        {
            string sText = string.Empty;

            int iYears = 0;
            int iMonths = 0;
            int iDays = 0;

            double dFigure = psDays;

            Console.WriteLine("mdFigure: {0}", dFigure);
            if (dFigure == 0)
            {
                return "'Day 0'";
            }
            else
            {

                if (dFigure != 0)
                {
                    // Subtracting 0.49999 before Convert.ToInt32, which rounds to nearest, acts as
                    // a floor for positive values. For example, 826.5 / 365.5 = 2.26 gives 2.
                    iYears = Convert.ToInt32((psDays / 365.5) - 0.49999);
                }

                Console.WriteLine("miYears: {0}", iYears);

                // For 826.5 days the remainder is 826.5 - 731 = 95.5 days. That gives 3 months
                // (91.5 days) and leaves 4 days.
                dFigure = psDays - (iYears * 365.5);
                Console.WriteLine("mdFigure: {0}", dFigure);
                if (dFigure != 0)
                {
                    iMonths = Convert.ToInt32((dFigure / 30.5) - 0.49999);
                }

                Console.WriteLine("miMonths: {0}", iMonths);

                dFigure -= (iMonths * 30.5);
                Console.WriteLine("mdFigure: {0}", dFigure);
                if (dFigure != 0)
                {
                    // The leftover can be fractional, such as 0.5, and this floors it to 0 days.
                    iDays = Convert.ToInt32(dFigure - 0.49999);

                }

                Console.WriteLine("miDays: {0}", iDays);

                if (iYears != 0)
                {
                    sText += String.Format(" {0} Yr" + Helper.isPluralStr(iYears.ToString()), iYears);
                }

                if (iMonths != 0)
                {
                    sText += String.Format(" {0} Mth" + Helper.isPluralStr(iMonths.ToString()), iMonths);
                }

                if (iDays != 0)
                {
                    sText += String.Format(" {0} Day" + Helper.isPluralStr(iDays.ToString()), iDays);
                }

                return sText.Trim();
            }
        }

        /// <summary>
        /// Floors to whole weeks and rounds the remaining days. For example, 17 days gives "2 Wks 3
        /// Days". An age of 0 returns an empty string.
        /// </summary>
        public static string ConvertDaystoWeeksDaysText(double pdAgeInDays)
        {
            int iWeeks = Convert.ToInt32(Math.Floor(pdAgeInDays / 7));
            // The remainder can be fractional with non-integer input. Convert.ToInt32 then rounds
            // it to the nearest even number.
            int iDays = Convert.ToInt32(pdAgeInDays - (iWeeks * 7));

            string sText = string.Empty;

            if (iWeeks != 0 || iDays != 0)
            {
                sText += String.Format("{0} Wk" + Helper.isPluralStr(iWeeks.ToString()), iWeeks);
                sText += String.Format(" {0} Day" + Helper.isPluralStr(iDays.ToString()), iDays);
            }

            return sText;
        }

        /// <summary>
        /// When pbShowZero is true the text is always produced, even "0 Days 0 Hrs". When it is
        /// false, zero hours gives an empty string.
        /// </summary>
        public static string ConvertHoursToDaysHoursText(double pdAgeInHours, bool pbShowZero)
        {
            int iDays = Convert.ToInt32(Math.Floor(pdAgeInHours / 24));
            int iHours = Convert.ToInt32(pdAgeInHours - (iDays * 24));

            string sText = string.Empty;

            // && binds tighter than ||, so this reads (nonzero && !showZero) || showZero.
            if ((iDays != 0 || iHours != 0) && pbShowZero == false || pbShowZero == true)
            {
                sText += String.Format("{0} Day" + Helper.isPluralStr(iDays.ToString()), iDays);
                sText += String.Format(" {0} Hr" + Helper.isPluralStr(iHours.ToString()), iHours);
            }

            return sText;
        }



        public static string GetTitle(bool pbYMDChecked, bool pbFemaleChecked, bool pbWeightKgsChecked, bool pbWeightLbsChecked, bool pbWeightEstChecked, string psYearText, string psMonthText, string psDayText, 
            DateTime pdteDOB, string psWeightKgs, string psWeightLbs, string psWeightOzs)
        {
            string sTitle = "Test";
            string sAgeText = string.Empty;
            string sWeightText = string.Empty;
            string sWeightType = "weighting";

            string sGender = CalcGender(pbFemaleChecked);

            // A negative day code from CalcAgeInDays, -1 or -99, flows into ConvertDaystoText here
            // as a negative count.
            sAgeText = ConvertDaystoText(CalcAgeInDays(pbYMDChecked, psYearText, psMonthText, psDayText, pdteDOB));

            if (pbWeightKgsChecked == true)
            {
                sWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs), psWeightKgs);
            }

            // Estimated weight uses the same kilogram text as entered kilograms and only changes
            // the label.
            if (pbWeightEstChecked == true)
            {
                sWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs), psWeightKgs);
                sWeightType = " Est. weight";
            }

            // The pounds branch runs last, so it wins if several weight flags are set at once.
            if (pbWeightLbsChecked == true)
            {
                double dWeightInKgs = CalcWeightInKgs(pbWeightKgsChecked, pbWeightEstChecked, psWeightKgs, psWeightLbs, psWeightOzs);
                // The plural check uses the unrounded value's text, while the displayed figure is
                // rounded to 2 places.
                sWeightText = String.Format("{0} Kg" + Helper.isPluralStr(dWeightInKgs.ToString()), Math.Round(dWeightInKgs, 2).ToString());
            }

            sTitle = String.Format("{0} aged {1} {2} {3}", sGender, sAgeText.Trim(), sWeightType, sWeightText);

            return sTitle;
        }

        public static string GetNeonatalTitle(string psUIDeviceName, bool pbWeightKgsChecked, bool pbWeightLbsChecked, bool pbWeightEstChecked,
                                                   double pdAgeInDays, string psWeightKgs, string psWeightLbs, string psWeightOzs)
        {
            string sTitle = "Test";
            string sAgeText = string.Empty;
            string sWeightText = string.Empty;
            string sWeightType = "Weight:";

            // Age is shown only for estimated weight with a positive age.
            if (pdAgeInDays > 0 && pbWeightEstChecked == true)
            {
                sAgeText = "Age: " + ConvertDaystoWeeksDaysText(pdAgeInDays);
                // Every device other than "iPad" gets line breaks, so the title spans lines there.
                if (psUIDeviceName != "iPad")
                {
                    sAgeText += Environment.NewLine;
                }
            }

            if (pbWeightKgsChecked == true)
            {
                sWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs), psWeightKgs);
            }

            if (pbWeightEstChecked == true)
            {
                sWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs), psWeightKgs);
                sWeightType = " Est. weight:";
            }

            if (pbWeightLbsChecked == true)
            {
                double dWeightInKgs = CalcWeightInKgs(pbWeightKgsChecked, pbWeightEstChecked, psWeightKgs, psWeightLbs, psWeightOzs);
                sWeightText = String.Format("{0} Kg" + Helper.isPluralStr(dWeightInKgs.ToString()), Math.Round(dWeightInKgs, 2).ToString());
            }

            if (psUIDeviceName != "iPad")
            {
                sWeightText += Environment.NewLine;
            }

            // Trim removes only outer whitespace. Inner newlines added for devices other than iPad
            // stay in place.
            sTitle = String.Format("{0}{1} {2}", sAgeText, sWeightType, sWeightText).Trim();

            return sTitle;
        }


        public static string GetPushDoseTitle(string psUIDeviceName, bool pbAdultChecked, bool pbWeightKgsChecked, bool pbWeightLbsChecked, bool pbWeightEstChecked,
                                                   string psWeightKgs, string psWeightLbs, string psWeightOzs, string psDrugPreparation)
        {

            string sTitle = "Test";
            string sWeightText = string.Empty;
            string sWeightType = "Weight:";


            // The adult check returns before any weight is read.
            if (pbAdultChecked == true)
            {
                return "Adult";
            }
            else
            {


                if (pbWeightKgsChecked == true)
                {
                    sWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs), psWeightKgs);
                }

                if (pbWeightEstChecked == true)
                {
                    sWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs), psWeightKgs);
                    sWeightType = " Est. weight:";
                }

                if (pbWeightLbsChecked == true)
                {
                    double dWeightInKgs = CalcWeightInKgs(pbWeightKgsChecked, pbWeightEstChecked, psWeightKgs, psWeightLbs, psWeightOzs);
                    sWeightText = String.Format("{0} Kg" + Helper.isPluralStr(dWeightInKgs.ToString()), Math.Round(dWeightInKgs, 2).ToString());

                }

                if (psUIDeviceName != "iPad")
                {
                    sWeightText += Environment.NewLine;
                }

                sTitle = String.Format("{0} {1} [{2}]", sWeightType, sWeightText, psDrugPreparation).Trim();

                return sTitle;
            }


        }

        public static double CalcWeightInKgs(bool pbWeightKgsChecked, bool pbWeightEstChecked, string psWeightKgs, string psWeightLbs, string psWeightOzs)
        {
            double dWeightInKgs = 0;
            // Estimated weight is entered in the kilogram field, so both flags read psWeightKgs. A
            // blank or "0" entry gives 0 kg.
            if (pbWeightKgsChecked == true || pbWeightEstChecked == true)
            {
                if (psWeightKgs != "" && psWeightKgs != "0")
                {
                    dWeightInKgs = Convert.ToDouble(psWeightKgs);
                }

            }
            else
            {
                double dPounds = 0;
                if (psWeightLbs != "" && psWeightLbs != "0")
                {
                    // Pounds and ounces are parsed as whole numbers, so "7.5" throws
                    // FormatException.
                    dPounds = Convert.ToInt32(psWeightLbs);

                }

                double dOnces = 0;
                if (psWeightOzs != "" && psWeightOzs != "0")
                {
                    dOnces = Convert.ToInt32(psWeightOzs);
                }

                dWeightInKgs = Helper.ConvertPoundsOncesToKiloGrams(dPounds, dOnces);
            }

            Console.WriteLine("mdWeightInKgs: {0} ", dWeightInKgs);

            return dWeightInKgs;
        }

        /// <summary>
        /// Recomputes one dosage by its number across all loaded classes. Every dosage with that
        /// number is run through CalculateDosage against the same CalcDosage, so with duplicates
        /// the last match overwrites the fields.
        /// </summary>
        public static CalcDosage RecalcDrug( bool pbIsAndroid, Stream psAppClassStream, string psXMLLocation, CalcResults pobjCalcResults, int piDosageNumber,
             List<AdditionalCriteria> plstAdditionalCriterias, 
             bool pbIsFirst, bool pbContainsHeader, bool pbContainsFooter, bool pbShowSectionHeaders,
             string psClass, int piClassSettings)
        {
            double dWeightInKgs = pobjCalcResults.WeightInKgs;
            double dAgeinDays = pobjCalcResults.AgeInDays;
            string sSex = pobjCalcResults.Sex;
            int miDosageCounter = 0;
            int miHeaderCounter = 0;
            
            CalcDosage myCalcDosage = new CalcDosage();

            AppClasses miAppClasses = GetAppClassesNew(pbIsAndroid, psAppClassStream, psXMLLocation, psClass, piClassSettings);  

            foreach (Class myClass in miAppClasses.Classes)
            {
                List<LinkClass> myClassLinks = myClass.LinkClasses;
                AlgorithmClass myClassAlgorithm = myClass.Algorithm;

                foreach (Drug myDrug in myClass.Drugs)
                {
                    foreach (Dosage myDosage in myDrug.Dosages)
                    {

                        if (Convert.ToInt32(myDosage.Number) == piDosageNumber)
                        {
                            // "RECALC" makes CalculateDosage keep the caller's header and footer
                            // flags instead of recomputing the section placement.
                            CalculateDosage(pbIsAndroid, psXMLLocation, "RECALC", dWeightInKgs, dAgeinDays, sSex, ref miDosageCounter, myClassAlgorithm, ref miHeaderCounter, myDrug, myCalcDosage,
                                                                                      myDosage, piDosageNumber, plstAdditionalCriterias, myClassLinks, pbIsFirst, pbContainsHeader, pbContainsFooter, pbShowSectionHeaders);
                        }
                    }
                }
            }

            return myCalcDosage;
        }


        public static AppClasses GetAppClassesNew(bool pbIsAndroid, Stream psAppClassStream, string psXMLLocation, string psClass, int piClassSettings)
        {

            AppClasses miAppClasses = new AppClasses(); 

            // Android reads class data from the given stream, and other platforms read it from the
            // XML location. The "all classes" test also differs: Android checks for "classes.xml",
            // others check for an empty name.
            if (pbIsAndroid == true)
            {

                if (psClass != "classes.xml")
                {
                    Console.Write("get GetAppClassNew :- File - [{0}]", psClass);
                    AppClass miAppClass = ClassManager.PopulateAppClass(psAppClassStream, psClass);
                    miAppClasses.Classes.Add(miAppClass.Class);
                }
                else
                {
                    // A positive settings value selects a filtered set of classes, and zero or
                    // less loads the default set.
                    if (piClassSettings > 0)
                    {
                        Console.Write("get GetAppClassNew :- Setting - [{0}]", piClassSettings);
                        miAppClasses = ClassManager.PopulateAppClasses(psAppClassStream, piClassSettings);
                    }
                    else
                    {
                        Console.Write("get GetAppClassNew :- Default");
                        miAppClasses = ClassManager.PopulateAppClasses(psAppClassStream);
                    }
                }
            }
            else
            { 
                if (psClass != string.Empty)
                {
                    Console.Write("get GetAppClassNew :- File - [{0}]", psClass);
                    AppClass miAppClass = ClassManager.GetAppClass(psXMLLocation, psClass);
                    miAppClasses.Classes.Add(miAppClass.Class);
                }
                else
                {   
                    if (piClassSettings > 0)
                    {
                        Console.Write("get GetAppClassNew :- Setting - [{0}]", piClassSettings);
                        miAppClasses = ClassManager.GetAppClasses(psXMLLocation, piClassSettings);
                    }
                    else
                    {
                        Console.Write("get GetAppClassNew :- Default");
                        miAppClasses = ClassManager.GetAppClasses(psXMLLocation);
                    }
                }
            }

            return miAppClasses;
        }


        /// <summary>
        /// The last class holding a matching dosage number wins. With no match, both ref values are
        /// left as the caller passed them.
        /// </summary>
        public static void FindAlgorithmAndLinkClassesByDrug(AppClasses psAppClasses, int piDosageNumber, ref AlgorithmClass myClassAlgorithm, ref List<LinkClass> myClassLinks)
        {
            // Find the correct array Matching the Dose to drug

            foreach (Class myClass in psAppClasses.Classes)
            {

                foreach (Drug myDrug in myClass.Drugs)
                {
                    foreach (Dosage myDosage in myDrug.Dosages)
                    {

                        if (Convert.ToInt32(myDosage.Number) == piDosageNumber)
                        {
                            myClassAlgorithm = myClass.Algorithm;
                            myClassLinks = myClass.LinkClasses;
                        }

                    }
                }
            }


            return;
        }

        /// <summary>
        /// Fills myCalcDosage from one dosage when the patient falls inside its age, weight and sex
        /// ranges. This writes substituted text back into myDosage's fields, so calling it twice on
        /// the same Dosage object finds no placeholders left.
        /// </summary>
        public static void CalculateDosage(bool pbIsAndroid,  string  psXMLLocation, string psType, double pdWeightInKgs, double pdAgeinDays, string psSex,
            ref int miDosageCounter, AlgorithmClass myClassAlgorithm, ref int miHeaderCounter,
            Drug myDrug, CalcDosage myCalcDosage, Dosage myDosage,
            int piDosageNumber, List<AdditionalCriteria> plstAdditionalCriterias, List<LinkClass> myClassLinks,
            bool pbIsFirst, bool pbContainsHeader, bool pbContainsFooter, bool pbShowSectionHeaders)
        {

            string msResult = "";
            string msFullValue = string.Empty; 

            string msAV1 = "";
            string msAV2 = "";
            // Later criteria entries for the same dosage overwrite earlier AV1 and AV2 values.
            if (plstAdditionalCriterias != null)
            {
                foreach (AdditionalCriteria apwrk in plstAdditionalCriterias)
                {
                    if (apwrk.DosageNumber == piDosageNumber)
                    {
                        foreach (AdditionalValue avwrk in apwrk.AdditionValues)
                        {
                            if (avwrk.Number == 1)
                            {
                                msAV1 = avwrk.Value.ToString();
                            }

                            if (avwrk.Number == 2)
                            {
                                msAV2 = avwrk.Value.ToString();
                            }
                        }
                    }
                }
            }


            // Global limits are checked before the dosage's own ranges. Out-of-range input
            // replaces the dose with a message and leaves myCalcDosage unfilled.
            if (pdWeightInKgs < 0)
            {
                myDosage.Dose = String.Format("Min Weight [{0} kgs] exceeded", 0);
                myDosage.Formula = "";
                myDosage.Comments = "";
                myDosage.Info = "";

            }
            else if (pdWeightInKgs > 100)
            {
                myDosage.Dose = String.Format("Max Weight [{0} kgs] exceeded", 100);
                myDosage.Formula = "";
                myDosage.Comments = "";
                myDosage.Info = "";
            }
            else if (pdAgeinDays < 0)
            {
                myDosage.Dose = String.Format("Min Age [{0} days] exceeded", 0);
                myDosage.Formula = "";
                myDosage.Comments = "";
                myDosage.Info = "";

            }
            else if (pdAgeinDays > 5848)
            {
                myDosage.Dose = String.Format("Max Age [{0} days] exceeded", 5848);
                myDosage.Formula = "";
                myDosage.Comments = "";
                myDosage.Info = "";

            }
            else if
                (
                   (Convert.ToDouble(myDosage.AgeRangeMin) <= pdAgeinDays && Convert.ToDouble(myDosage.AgeRangeMax) >= pdAgeinDays)
                   &&
                   (Convert.ToDouble(myDosage.WeightRangeMin) <= pdWeightInKgs && Convert.ToDouble(myDosage.WeightRangeMax) >= pdWeightInKgs)
                   &&
                   (myDosage.Sex == "A" || psSex.StartsWith(myDosage.Sex))

                )
            {

                miDosageCounter += 1;

                // Header Calculation
                miHeaderCounter += 1;

                // Header flags are set only for the first matching dosage in a section, tracked
                // through the counter passed by ref.
                if (miHeaderCounter == 1)
                {
                    if (pbShowSectionHeaders == true)
                    {
                        myCalcDosage.isFirst = true;
                        if (myClassAlgorithm != null)
                        {
                            if (myClassAlgorithm.Show == "Y")
                            {
                                myCalcDosage.ContainsHeader = true;
                            }
                        }
                    }
                }

                // A recalculation keeps the placement flags of the existing row rather than the
                // ones just worked out above.
                if (psType == "RECALC")
                {
                    myCalcDosage.isFirst = pbIsFirst;
                    myCalcDosage.ContainsHeader = pbContainsHeader;
                    myCalcDosage.ContainsFooter = pbContainsFooter;
                }
                else
                {
                    myCalcDosage.Number = myDosage.Number;
                }

                myCalcDosage.ID = miDosageCounter;
                myCalcDosage.Drug = myDrug.Name;
                myCalcDosage.Route = myDosage.Route;
                myCalcDosage.InfoShow = myDosage.InfoShow;
                myCalcDosage.MaxIconShow = myDosage.MaxIconShow;
                myCalcDosage.MinIconShow = myDosage.MinIconShow;
                myCalcDosage.IsActive = "Y";

                if (myDrug.IsActive == "N")
                {
                    myCalcDosage.IsActive = "N";
                }

                myCalcDosage.Administration = myDosage.Administration;
                myCalcDosage.ReferenceAssociate = myDosage.ReferenceAssociate;
                myCalcDosage.ReferenceLink = myDosage.ReferenceLink;
                myCalcDosage.ReferenceDose = myDosage.ReferenceDose;
                myCalcDosage.ReferenceText = myDosage.ReferenceText;

                myCalcDosage.HasAdditionalValue1 = myDosage.HasAdditionalValue1;
                myCalcDosage.HasAdditionalValue2 = myDosage.HasAdditionalValue2;
                myCalcDosage.AdditionalValue1 = myDosage.AdditionalValue1;
                myCalcDosage.AdditionalValue2 = myDosage.AdditionalValue2;

                msResult = "";
                // Get Main Calculation 
                if (msAV1.Trim() != string.Empty)
                {
                    myDosage.Calc = myDosage.Calc.Replace("{AV1}", msAV1);
                }
                else
                {
                    myDosage.Calc = myDosage.Calc.Replace("{AV1}", "n/a");
                }

                if (msAV2.Trim() != string.Empty)
                {
                    myDosage.Calc = myDosage.Calc.Replace("{AV2}", msAV2);
                }
                else
                {
                    myDosage.Calc = myDosage.Calc.Replace("{AV2}", "n/a");
                }

                // The main formula must run before Calc2 and the text fields, because they take
                // its clamped result through {calc}.
                HelperDrugsFormulaCalculator.CalculateFormula(pbIsAndroid,  psXMLLocation, myDosage.Calc, out msResult, out msFullValue, pdWeightInKgs, pdAgeinDays);

                myCalcDosage.Calc = msResult;
                myCalcDosage.CalcFullValue  = msFullValue;

                // Check for maxdosage
                bool fMinFlag = false;
                bool fMaxFlag = false;

                // The result is compared as a number. Text that does not parse as a double throws
                // here and aborts the whole dosage.
                if (myCalcDosage.Calc != "")
                {
                    double dCalcWrk = Convert.ToDouble(myCalcDosage.Calc);
                    double dMinFlagIndicator = Convert.ToDouble(myDosage.MinDosage);
                    double dMaxFlagIndicator = Convert.ToDouble(myDosage.MaxDosage);

                    // A MinDosage or MaxDosage of 0 means no limit. For example, a calc of 2 with
                    // MinDosage 5 becomes 5 and sets the min flag.
                    if (dMinFlagIndicator != 0 && dCalcWrk < dMinFlagIndicator)
                    {
                        myCalcDosage.Calc = dMinFlagIndicator.ToString();
                        myCalcDosage.CalcFullValue = dMinFlagIndicator.ToString();
                        fMinFlag = true;

                        // If Min starts with0.0001 then we should set the calc to 0
                        if (dMinFlagIndicator == Convert.ToDouble("0.0001"))
                        {
                            myCalcDosage.Calc = "0";
                            myCalcDosage.CalcFullValue = "0";
                        }

                    }

                    // The max check runs after the min check, on the original value, so with
                    // bounds set the wrong way round the maximum wins.
                    if (dMaxFlagIndicator != 0 && dCalcWrk > dMaxFlagIndicator)
                    {
                        System.Console.WriteLine(">>>>>>>.>>>>>>>>>>>maxflag");

                        myCalcDosage.Calc = dMaxFlagIndicator.ToString();
                        myCalcDosage.CalcFullValue = dMaxFlagIndicator.ToString();
                        fMaxFlag = true;
                    }
                }

                // "F" forces the min icon even when no clamping took place.
                if (myDosage.MinIconShow == "F")
                {
                    fMinFlag = true;
                }

                myCalcDosage.MinFlag = fMinFlag;
                myCalcDosage.MaxFlag = fMaxFlag;


                // Secondary Calculation 
                msResult = "";
                // Calc2 sees the value after clamping, not the raw formula result.
                myDosage.Calc2 = myDosage.Calc2.Replace("{calc}", myCalcDosage.Calc);
                HelperDrugsFormulaCalculator.CalculateFormula(pbIsAndroid,  psXMLLocation, myDosage.Calc2, out msResult, out msFullValue, pdWeightInKgs, pdAgeinDays);
                myCalcDosage.Calc2 = msResult;



                // Placeholders are replaced before the text fields are evaluated, so f[] tokens in
                // them can use {calc}, {calc2} and {calcFV} as numbers.
                myDosage.Dose = myDosage.Dose.Replace("{calc}", myCalcDosage.Calc);
                myDosage.Formula = myDosage.Formula.Replace("{calc}", myCalcDosage.Calc);
                myDosage.Comments = myDosage.Comments.Replace("{calc}", myCalcDosage.Calc);
                myDosage.Info = myDosage.Info.Replace("{calc}", myCalcDosage.Calc);
                myDosage.Administration = myDosage.Administration.Replace("{calc}", myCalcDosage.Calc);

                // {calc2} is replaced after {calc}, so a field holding "{calc2}" is not damaged by
                // the {calc} replace, since "{calc}" is not a substring of it.
                myDosage.Dose = myDosage.Dose.Replace("{calc2}", myCalcDosage.Calc2);
                myDosage.Formula = myDosage.Formula.Replace("{calc2}", myCalcDosage.Calc2);
                myDosage.Comments = myDosage.Comments.Replace("{calc2}", myCalcDosage.Calc2);
                myDosage.Info = myDosage.Info.Replace("{calc2}", myCalcDosage.Calc2);
                myDosage.Administration = myDosage.Administration.Replace("{calc2}", myCalcDosage.Calc2);

                myDosage.Dose = myDosage.Dose.Replace("{calcFV}", myCalcDosage.CalcFullValue);
                myDosage.Formula = myDosage.Formula.Replace("{calcFV}", myCalcDosage.CalcFullValue);
                myDosage.Comments = myDosage.Comments.Replace("{calcFV}", myCalcDosage.CalcFullValue);
                myDosage.Info = myDosage.Info.Replace("{calcFV}", myCalcDosage.CalcFullValue);
                myDosage.Administration = myDosage.Administration.Replace("{calcFV}", myCalcDosage.CalcFullValue);


                msResult = "";
                HelperDrugsFormulaCalculator.CalculateFormula(pbIsAndroid,  psXMLLocation, myDosage.Dose, out msResult, out msFullValue, pdWeightInKgs, pdAgeinDays);
                myCalcDosage.Dose = msResult;

                msResult = "";
                HelperDrugsFormulaCalculator.CalculateFormula(pbIsAndroid,  psXMLLocation, myDosage.Formula, out msResult, out msFullValue, pdWeightInKgs, pdAgeinDays);
                myCalcDosage.Formula = msResult;

                msResult = "";
                HelperDrugsFormulaCalculator.CalculateFormula(pbIsAndroid,  psXMLLocation, myDosage.Comments, out msResult, out msFullValue, pdWeightInKgs, pdAgeinDays);
                myCalcDosage.Comments = msResult;

                msResult = "";
                HelperDrugsFormulaCalculator.CalculateFormula(pbIsAndroid,  psXMLLocation, myDosage.Info, out msResult, out msFullValue, pdWeightInKgs, pdAgeinDays);
                myCalcDosage.Info = msResult;

                msResult = "";
                HelperDrugsFormulaCalculator.CalculateFormula(pbIsAndroid,  psXMLLocation, myDosage.Administration, out msResult, out msFullValue, pdWeightInKgs, pdAgeinDays);
                myCalcDosage.Administration = msResult;
            }
        }

        /// <summary>
        /// Expects exactly 8 pipe-separated parts. Any other count returns a blank AdditionalValue.
        /// Numeric parts that are not integers throw.
        /// </summary>
        public static AdditionalValue GetAdditionalValueFromString(int piNumber, string psString)
        {
            AdditionalValue myValue = new AdditionalValue();

            string[] mysStrings = psString.Split('|');

            if (mysStrings.Length == 8)
            {
                myValue.Number = piNumber;
                myValue.Type = mysStrings[0];
                myValue.Trim = mysStrings[1];
                myValue.MinValue = Convert.ToInt32(mysStrings[2]);
                myValue.MaxValue = Convert.ToInt32(mysStrings[3]);
                myValue.Interval = Convert.ToInt32(mysStrings[4]);
                myValue.CommonOrIndividual = mysStrings[5];
                myValue.DecimalPlaces = Convert.ToInt32(mysStrings[6]);
                myValue.ShowMaxMessage = mysStrings[7];
            }

            return myValue;
        }

        /// <summary>
        /// Returns the value with the given number for the dosage. With several criteria for the
        /// dosage, the last match wins because break only leaves the inner loop. With no match it
        /// returns a new blank AdditionalValue, never null.
        /// </summary>
        public static AdditionalValue GetAdditionalValueFromArray(int piNumber, int piDosageNumber, List<AdditionalCriteria> parrAdditionalCriterias)
        {


            AdditionalValue myValue = new AdditionalValue();

            foreach (AdditionalCriteria myCriteria in parrAdditionalCriterias)
            {
                if (piDosageNumber == myCriteria.DosageNumber)
                {
                    foreach (AdditionalValue myvalue in myCriteria.AdditionValues)
                    {
                        if (myvalue.Number == piNumber)
                        {
                            myValue = myvalue;
                            break;
                        }
                    }
                }

            }

            return myValue;
        }
    }
}
