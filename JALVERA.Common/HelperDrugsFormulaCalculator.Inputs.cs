/*
 * Turns raw form inputs into the numbers the dosage calculation uses, and reloads class data to
 * recalculate one dosage. Age comes either from typed year, month and day fields or from a date of
 * birth, and is expressed in days using the DaysPerYear and DaysPerMonth constants.
 * ConvertDaystoText turns such a day count back into a years, months and days label. Weight is
 * taken in kilograms or converted from pounds and ounces. RecalcDrug loads classes through
 * GetAppClassesNew and passes each matching dosage to CalculateDosage, which fills one shared
 * CalcDosage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;

namespace JALVERA.Common
{
    public partial class HelperDrugsFormulaCalculator
    {
        /// <summary>
        /// Returns -1 when typed mode has all three fields empty and -99 when the date of birth is
        /// after today. Otherwise it returns days on the constant-based scale, so with year "1",
        /// month "2" and day "3" the result is DaysPerYear + 2 * DaysPerMonth + 3.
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


                    if (psTxtfldYear != "" && psTxtfldYear != "0")
                    {
                        dAgeInDays += (Convert.ToDouble(psTxtfldYear) * Constants.DateConversion.DaysPerYear);
                    }

                    if (psTxtfldMonth != "" && psTxtfldMonth != "0")
                    {
                        dAgeInDays += (Convert.ToDouble(psTxtfldMonth) * Constants.DateConversion.DaysPerMonth);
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

                // Without this check a future date would pass through the three loops untouched
                // and give 0, which could not be told apart from a birth today.
                if (pdteComboBoxDOB > DateTime.Today)
                {
                    return -99;

                }

                // Counts whole years by trying one more year each pass and keeping it while that
                // anniversary is on or before today. For someone 2 years and 40 days old, this
                // loop stops at 2, the month loop at 1, and the day loop counts the days left.
                while (mfFoundIt == false)
                {
                    // The candidate date is rebuilt from the date of birth on every pass, so
                    // month-end clamping by AddMonths applies to the whole offset rather than
                    // building up from step to step.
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
                // Months are counted on top of the whole years already found. Years are added
                // before months, so a 29 February birth date is clamped by AddYears first.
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
                // Days are counted last, after years and months are fixed, so iDays stays below
                // one calendar month.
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

                // The calendar count is converted back through the constants rather than counting
                // real elapsed days, so both input modes give values on the same scale.
                dAgeInDays = Convert.ToDouble(iYears) * Constants.DateConversion.DaysPerYear +
                             Convert.ToDouble(iMonths) * Constants.DateConversion.DaysPerMonth +
                             Convert.ToDouble(iDays);


            }

            Console.WriteLine("mdAgeInDays: {0} ", dAgeInDays);

            return dAgeInDays;
        }


        /// <summary>
        /// Only a checked female box gives "Female"; every other case gives "Male".
        /// </summary>
        public static string CalcGender(bool pbFemaleBoxChecked)
        {

            string sGender = "Male";

            if (pbFemaleBoxChecked == true)
            {
                sGender = "Female";
            }

            return sGender;
        }

        /// <summary>
        /// Subtracting 0.49999 before Convert.ToInt32, which rounds to nearest, acts as a floor for
        /// positive values. For 1.5 * DaysPerYear, 1.5 - 0.49999 = 1.00001 rounds to 1 year, and
        /// the remaining half year goes on to the months step.
        /// </summary>
        public static string ConvertDaystoText(double psDays)
        {
            string sText = string.Empty;

            int iYears = 0;
            int iMonths = 0;
            int iDays = 0;

            double dFigure = psDays;

            Console.WriteLine("mdFigure: {0}", dFigure);
            // Only an exact zero gets the quoted label. A small positive value such as 0.4 gives
            // 0.4 - 0.49999 = -0.09999, so every part rounds to 0 and an empty string is returned.
            if (dFigure == 0)
            {
                return "'Day 0'";
            }
            else
            {

                if (dFigure != 0)
                {
                    iYears = Convert.ToInt32((psDays / Constants.DateConversion.DaysPerYear) - 0.49999);
                }

                Console.WriteLine("miYears: {0}", iYears);

                dFigure = psDays - (iYears * Constants.DateConversion.DaysPerYear);
                Console.WriteLine("mdFigure: {0}", dFigure);
                if (dFigure != 0)
                {
                    iMonths = Convert.ToInt32((dFigure / Constants.DateConversion.DaysPerMonth) - 0.49999);
                }

                Console.WriteLine("miMonths: {0}", iMonths);

                dFigure -= (iMonths * Constants.DateConversion.DaysPerMonth);
                Console.WriteLine("mdFigure: {0}", dFigure);
                if (dFigure != 0)
                {
                    // A remainder of 3.7 days becomes 3.20001, which rounds to 3 whole days.
                    iDays = Convert.ToInt32(dFigure - 0.49999);

                }

                Console.WriteLine("miDays: {0}", iDays);

                if (iYears != 0)
                {
                    // Each part begins with a space and takes its suffix from Helper.isPluralStr
                    // for its count. The final Trim removes the leading space.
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
        /// The kilogram field is used when either the kilogram box or the estimate box is checked.
        /// Otherwise pounds and ounces are converted by Helper.ConvertPoundsOncesToKiloGrams. An
        /// empty or "0" field counts as 0.
        /// </summary>
        public static double CalcWeightInKgs(bool pbWeightKgsChecked, bool pbWeightEstChecked, string psWeightKgs, string psWeightLbs, string psWeightOzs)
        {
            double dWeightInKgs = 0;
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
                    // Convert.ToInt32 on a string accepts only whole numbers, so text such as
                    // "7.5" throws here.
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
        /// Weight, age and sex are reused from an earlier CalcResults. Every dosage whose Number
        /// matches piDosageNumber, in any drug or class, writes into the same CalcDosage. The
        /// counters are passed by ref, so they carry over between those calls. If nothing matches,
        /// an empty CalcDosage is returned.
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

            // The stream is used only on the Android path; other platforms read from
            // psXMLLocation.
            AppClasses miAppClasses = GetAppClassesNew(pbIsAndroid, psAppClassStream, psXMLLocation, psClass, piClassSettings);  

            foreach (Class myClass in miAppClasses.Classes)
            {
                List<LinkClass> myClassLinks = myClass.LinkClasses;
                AlgorithmClass myClassAlgorithm = myClass.Algorithm;

                foreach (Drug myDrug in myClass.Drugs)
                {
                    foreach (Dosage myDosage in myDrug.Dosages)
                    {

                        // Dosage numbers must be numeric text, or Convert.ToInt32 throws.
                        if (Convert.ToInt32(myDosage.Number) == piDosageNumber)
                        {
                            CalculateDosage(pbIsAndroid, psXMLLocation, "RECALC", dWeightInKgs, dAgeinDays, sSex, ref miDosageCounter, myClassAlgorithm, ref miHeaderCounter, myDrug, myCalcDosage,
                                                                                      myDosage, piDosageNumber, plstAdditionalCriterias, myClassLinks, pbIsFirst, pbContainsHeader, pbContainsFooter, pbShowSectionHeaders);
                        }
                    }
                }
            }

            return myCalcDosage;
        }


        /// <summary>
        /// Android reads from the stream, while other platforms read from the XML location. On
        /// Android, any psClass other than "classes.xml" loads that single class, including an
        /// empty string. Elsewhere, any non-empty psClass loads a single class. In either case, the
        /// full load is filtered by piClassSettings when it is above 0 and uses the default set
        /// otherwise.
        /// </summary>
        public static AppClasses GetAppClassesNew(bool pbIsAndroid, Stream psAppClassStream, string psXMLLocation, string psClass, int piClassSettings)
        {

            // The single-class branches add to this empty collection, while the full-load branches
            // replace it.
            AppClasses miAppClasses = new AppClasses(); 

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
        /// Scans every criteria entry for the dosage number. The break leaves only the inner loop,
        /// so a later matching entry overwrites an earlier one and the last match wins. When
        /// nothing matches, a new default AdditionalValue is returned rather than null.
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
