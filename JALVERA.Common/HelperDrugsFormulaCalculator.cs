/*
 * Fills dosing text templates with patient-specific numbers. CalculateDosage checks a Dosage
 * against global limits and its own age, weight and sex ranges, copies its display fields into a
 * CalcDosage, then runs CalculateFormula over each template. CalculateFormula evaluates the
 * f[expression|places|flag] markers in turn, with weight, age in years and BSA substituted, and
 * rounds each value with RoundDecimal and RemoveTrailingZeros before splicing it back into the
 * text. RecalcDrug loads class data through GetAppClassesNew and reruns CalculateDosage for one
 * dosage number. The remaining methods build header strings from patient age and weight and parse
 * additional-value definitions.
 */
using System;
using System.Collections.Generic;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;
using System.IO;

namespace JALVERA.Common
{
    public partial class HelperDrugsFormulaCalculator
    {

        /// <summary>
        /// Replaces the f[...] markers in psDose one at a time, always searching from the start of
        /// the current text, so each pass consumes the first remaining marker. The loop ends when
        /// no "f[" with a later "]" is left, or when a marker fails to parse; that marker and any
        /// after it stay as literal text. pioDose receives the rewritten text and pioDoseFull the
        /// unrounded value of the last marker evaluated, which is empty when none was. The method
        /// returns true in every case, and psXMLLocation is not read here.
        /// </summary>
        public static bool CalculateFormula(bool pbIsAndroid, string psXMLLocation, string psDose, out string pioDose, out string pioDoseFull, double pdWeightInKgs, double pdAgeInDays)
        {
            String calcTemp = string.Empty;
            pioDose = String.Empty;
            pioDoseFull = String.Empty;

            HelperFormulaCalculator objCalculator = new HelperFormulaCalculator();
            String tempDrug = psDose;
            // Age in years is computed once, rounded to three decimals, and reused for every
            // marker.
            double ageInYears = Math.Round((pdAgeInDays / Constants.DateConversion.DaysPerYear), 3);

            bool loop = true;
            do
            {
                //!-- Get the Index of the first 'f['.
                Int32 openIndex = tempDrug.IndexOf("f[");
                // The closing bracket is searched for only from the opening index on, so a "]"
                // earlier in the text never pairs with this marker.
                Int32 closeIndex = openIndex >= 0 ? tempDrug.IndexOf("]", openIndex) : -1;

                String tempReplace = "";


                if (openIndex >= 0 && closeIndex >= 0)//looks like we've found a 'f[' and a ']'
                {
                    try
                    {
                        //!-- f[|3|x.xxxY+xxxx]
                        String[] splitterStrings = tempDrug.Substring(openIndex + 2, closeIndex - openIndex - 2).Split('|');
                        String tempString = splitterStrings[0];
                        int iPlaces = Convert.ToInt32(splitterStrings[1]);
                        string stryround = splitterStrings[2];

                        // Uppercasing first means lower-case w and y in the expression are
                        // substituted as well; W is replaced before Y.
                        tempString = tempString.ToUpper();
                        tempString = tempString.Replace("W", pdWeightInKgs.ToString());
                        tempString = tempString.Replace("Y", ageInYears.ToString());

                        //!-- 1. Calculate the BSA

                        if (tempString.Contains("BSA"))
                        {
                            if (pbIsAndroid)
                            {
                                Double dblBSA = BSAManager.CalculateBSA(pdWeightInKgs);
                                tempString = tempString.Replace("BSA", dblBSA.ToString());
                            }
                            else
                            {
                                Double dblBSA = BSAManager.CalculateBSA(pdWeightInKgs);

                                tempString = tempString.Replace("BSA", dblBSA.ToString());
                            }

                        }

                        double tempF = 0;
                        // One calculator instance evaluates the substituted expression for every
                        // marker in the loop.
                        objCalculator.Calculate(tempString, out tempF);

                        // When the calculator reports an error, the marker is still replaced, but
                        // with 0 instead of a computed value.
                        if (objCalculator.ErrorFlag == true)
                        {
                            tempF = 0;
                        }

                        decimal tempRound;
                        String tempRoundToString;

                        // calcTemp keeps the unrounded value, so each later marker overwrites what
                        // pioDoseFull will expose.
                        calcTemp = tempF.ToString();
                        tempRound = RoundDecimal(tempF, iPlaces, stryround);

                        tempRoundToString = tempRound.ToString();
                        // A decimal string beginning with "." gets a leading "0".
                        if (tempRoundToString.StartsWith("."))
                            tempRoundToString = "0" + tempRoundToString;

                        // Trailing zeros are stripped, so a rounded 2.50 is shown as "2.5".
                        tempRoundToString = HelperDrugsFormulaCalculator.RemoveTrailingZeros(tempRoundToString);

                        // The new text is everything before the marker, the number, and everything
                        // after the closing bracket; when "]" is the last character there is
                        // nothing to append.
                        tempReplace = tempDrug.Substring(0, openIndex);
                        tempReplace += tempRoundToString;
                        if (closeIndex + 1 < tempDrug.Length)
                            tempReplace += tempDrug.Substring(closeIndex + 1, (tempDrug.Length - closeIndex - 1));

                        tempDrug = tempReplace;

                    }
                    catch (Exception)
                    {
                        loop = false;
                    }
                }
                else
                    loop = false;

            } while (loop);

            pioDose = tempDrug;
            pioDoseFull = calcTemp;

            return true;

        }


        /// <summary>
        /// Entry point for decimal inputs: the value is converted to double and handed to the
        /// private overload, which converts it back to decimal.
        /// </summary>
        public static decimal RoundDecimal(decimal pdValue, int miPlaces, string msRoundToPointFive)
        {
            return RoundDecimal(Convert.ToDouble(pdValue), miPlaces, msRoundToPointFive);
        }

        /// <summary>
        /// Rounds to miPlaces decimals, with midpoints going away from zero. When the flag is
        /// exactly "Y" (case-sensitive), the result is then snapped to the nearest multiple of 5 in
        /// the last place. Example: 2.37 at one place rounds to 2.4, and 2.4 / 0.5 = 4.8 rounds to
        /// 5, giving 2.5. At zero places, 12.5 rounds to 13, and 13 / 5 = 2.6 rounds to 3, giving
        /// 15.
        /// </summary>
        private static decimal RoundDecimal(double pdValue, int miPlaces, string msRoundToPointFive)
        {
            decimal? ldcmlRes = null;

            ldcmlRes = Math.Round(Convert.ToDecimal(pdValue), miPlaces, MidpointRounding.AwayFromZero);

            if (msRoundToPointFive == "Y")
            {
                // The step is 5 × 10^-miPlaces, computed in double and converted to decimal; it is
                // 0.05 for two places.
                decimal tempVal = Convert.ToDecimal(5 / Math.Pow(10, miPlaces));
                ldcmlRes = Math.Round((decimal)(ldcmlRes / tempVal)) * tempVal;
            }

            return Convert.ToDecimal(ldcmlRes);
        }

        /// <summary>
        /// Only text containing "." is changed. Zeros are removed from the end until another digit
        /// is reached, and a "." reached this way is removed too and ends the loop. Examples:
        /// "2.500" gives "2.5", "3.00" gives "3", and "100" is left as is because it has no point.
        /// Whitespace is trimmed first, and an empty result, as from ".0", becomes "0".
        /// </summary>
        public static string RemoveTrailingZeros(string psNumber)
        {
            string strIn = psNumber.Trim();
            if (strIn.Contains("."))
            {
                bool lblooping = true;

                while (lblooping == true)
                {
                    switch (strIn.Substring(strIn.Length - 1, 1))
                    {
                        case ".":
                            strIn = strIn.Substring(0, strIn.Length - 1);
                            lblooping = false;
                            break;
                        case "0":
                            strIn = strIn.Substring(0, strIn.Length - 1);
                            break;
                        default:
                            lblooping = false;
                            break;
                    }
                }
            }

            if (strIn == "")
                strIn = "0";

            return strIn;

        }


        /// <summary>
        /// Works out the age in days and the sex text from the form inputs via CalcAgeInDays and
        /// CalcGender. It passes them with the estimate code to WeightManager.CalculateWeight and
        /// returns the weight's default string form.
        /// </summary>
        public static string GetEstimatedWeightText(string psEstimateWeightCode, bool pbYMDChecked, bool pbFemaleChecked, string psYearText, string psMonthText, string psDayText, DateTime pdteDOB)
        {
            double ldAgeInDays = CalcAgeInDays(pbYMDChecked, psYearText, psMonthText, psDayText, pdteDOB);
            string lsSex = CalcGender(pbFemaleChecked);
            double ldWeightInKgs = 0;
            ldWeightInKgs = WeightManager.CalculateWeight(psEstimateWeightCode, ldAgeInDays, lsSex);
            return ldWeightInKgs.ToString();

        }


        /// <summary>
        /// Splits a day count into whole weeks and remaining days. The remainder is rounded to the
        /// nearest integer by Convert.ToInt32, with halves going to the even number. Example: 17
        /// days gives 2 weeks and 3 days. Zero weeks and zero days return an empty string.
        /// Otherwise both parts are written, even when one is zero, each followed by the suffix
        /// from Helper.isPluralStr.
        /// </summary>
        public static string ConvertDaystoWeeksDaysText(double pdAgeInDays)
        {
            int liAgeWeeks = Convert.ToInt32(Math.Floor(pdAgeInDays / 7.00));
            int liAgeDays = Convert.ToInt32(pdAgeInDays - (liAgeWeeks * 7));
            string lsReturnText = string.Empty;

            if (liAgeWeeks != 0 || liAgeDays != 0)
            {
                lsReturnText += String.Format("{0} Wk" + Helper.isPluralStr(liAgeWeeks.ToString()), liAgeWeeks);
                lsReturnText += String.Format(" {0} Day" + Helper.isPluralStr(liAgeDays.ToString()), liAgeDays);
            }

            return lsReturnText;

        }

        /// <summary>
        /// Follows the same pattern for hours: 50 hours gives 2 days and 2 hours. The condition
        /// reduces to "pbShowZero or any part non-zero", so with pbShowZero set, 0 hours still
        /// yields a zero-day, zero-hour text.
        /// </summary>
        public static string ConvertHoursToDaysHoursText(double pdAgeInHours, bool pbShowZero)
        {
            int liAgeDays = Convert.ToInt32(Math.Floor(pdAgeInHours / 24.00));
            int liAgeHours = Convert.ToInt32(pdAgeInHours - (liAgeDays * 24));
            string lsReturnText = string.Empty;

            if (((liAgeDays != 0 || liAgeHours != 0) && !pbShowZero) || pbShowZero)
            {
                lsReturnText += String.Format("{0} Day" + Helper.isPluralStr(liAgeDays.ToString()), liAgeDays);
                lsReturnText += String.Format(" {0} Hr" + Helper.isPluralStr(liAgeHours.ToString()), liAgeHours);
            }

            return lsReturnText;

        }

        /// <summary>
        /// Builds "&lt;sex&gt; aged &lt;age&gt; &lt;label&gt; &lt;weight&gt;". Weight sources are
        /// checked in the order kilograms, estimated, pounds, and each later checked option
        /// overwrites the earlier text, so pounds wins when several are set. Only the estimated
        /// option changes the label from "weighing".
        /// </summary>
        public static string GetTitle(bool pbYMDChecked, bool pbFemaleChecked, bool pbWeightKgsChecked, bool pbWeightLbsChecked, bool pbWeightEstChecked, string psYearText, string psMonthText, string psDayText, DateTime pdteDOB, string psWeightKgs, string psWeightLbs, string psWeightOzs)
        {
            string lsConvertedDaysText = string.Empty;
            string lsWeightText = string.Empty;
            string lsEstText = "weighing";

            String lsSex = CalcGender(pbFemaleChecked);

            lsConvertedDaysText = ConvertDaystoText(CalcAgeInDays(pbYMDChecked, psYearText, psMonthText, psDayText, pdteDOB));

            if (pbWeightKgsChecked)
            {
                lsWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs), psWeightKgs);
            }

            if (pbWeightEstChecked)
            {
                lsWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs), psWeightKgs);
                lsEstText = " Est. weight";
            }

            if (pbWeightLbsChecked)
            {
                // Pound entries are converted via CalcWeightInKgs and shown rounded to two
                // decimals, while the plural suffix is chosen from the unrounded value's text.
                double ldWeightInKgs = CalcWeightInKgs(pbWeightKgsChecked, pbWeightEstChecked, psWeightKgs, psWeightLbs, psWeightOzs);
                lsWeightText = String.Format("{0} Kg" + Helper.isPluralStr(ldWeightInKgs.ToString()), Math.Round(ldWeightInKgs, 2).ToString());
            }
            return (String.Format("{0} aged {1} {2} {3}", lsSex, lsConvertedDaysText.Trim(), lsEstText, lsWeightText));
        }


        /// <summary>
        /// Builds the neonatal header. The age line appears only for a positive age with estimated
        /// weight checked; otherwise the header holds just the weight label and value. On any
        /// device name other than "iPad", a line break follows the age and the weight. The final
        /// Trim removes the break after the weight and the leading space of " Est. weight:".
        /// </summary>
        public static string GetNeonatalTitle(string psUIDeviceName, bool pbWeightKgsChecked, bool pbWeightLbsChecked, bool pbWeightEstChecked, double pdAgeInDays, string psWeightKgs, string psWeightLbs, string psWeightOzs)
        {
            string lsAgeText = string.Empty;
            string lsWeightText = string.Empty;
            string lsEstText = "Weight:";

            if (pdAgeInDays > 0)
            {
                if (pbWeightEstChecked)
                {
                    lsAgeText = "Age: " + ConvertDaystoWeeksDaysText(pdAgeInDays);
                    if (psUIDeviceName != "iPad")
                        lsAgeText += Environment.NewLine;
                }
            }

            // Uses the same precedence as GetTitle: kilograms, then estimated, then pounds, with
            // the last checked option overwriting the weight text.
            if (pbWeightKgsChecked)
            {
                lsWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs) + "", psWeightKgs);
            }

            if (pbWeightEstChecked)
            {
                lsWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs) + "", psWeightKgs);
                lsEstText = " Est. weight:";
            }

            if (pbWeightLbsChecked)
            {
                double ldWeightInKgs = CalcWeightInKgs(pbWeightKgsChecked, pbWeightEstChecked, psWeightKgs, psWeightLbs, psWeightOzs);
                lsWeightText = String.Format("{0} Kg" + Helper.isPluralStr(ldWeightInKgs.ToString()) + "", Math.Round(ldWeightInKgs, 2).ToString());
            }

            if (psUIDeviceName != "iPad")
                lsWeightText += Environment.NewLine;

            return (String.Format("{0}{1} {2}", lsAgeText, lsEstText, lsWeightText).Trim());
        }

        /// <summary>
        /// When pbAdultChecked is set, the header is just "Adult" and no other input is read.
        /// Otherwise it is "&lt;label&gt; &lt;weight&gt; [&lt;preparation&gt;]", with the weight
        /// chosen using the same kilograms, estimated, pounds precedence as the other titles.
        /// </summary>
        public static string GetPushDoseTitle(string psUIDeviceName, bool pbAdultChecked, bool pbWeightKgsChecked, bool pbWeightLbsChecked, bool pbWeightEstChecked, string psWeightKgs, string psWeightLbs, string psWeightOzs, string psDrugPreparation)
        {
            string lsWeightText = string.Empty;
            string lsEstText = "Weight:";

            if (pbAdultChecked)
            {
                return ("Adult");
            }

            if (pbWeightKgsChecked)
            {
                lsWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs) + "", psWeightKgs);
            }

            if (pbWeightEstChecked)
            {
                lsWeightText = String.Format("{0} Kg" + Helper.isPluralStr(psWeightKgs) + "", psWeightKgs);
                lsEstText = " Est. weight:";
            }

            if (pbWeightLbsChecked)
            {
                double ldWeightInKgs = CalcWeightInKgs(pbWeightKgsChecked, pbWeightEstChecked, psWeightKgs, psWeightLbs, psWeightOzs);
                lsWeightText = String.Format("{0} Kg" + Helper.isPluralStr(ldWeightInKgs.ToString()), Math.Round(ldWeightInKgs, 2).ToString());
            }

            // Off iPad, the break sits between the weight and the bracketed preparation, so the
            // preparation starts a new line; Trim only removes whitespace at the ends.
            if (psUIDeviceName != "iPad")
                lsWeightText += Environment.NewLine;

            return (String.Format("{0} {1} [{2}]", lsEstText, lsWeightText, psDrugPreparation).Trim());


        }

        /// <summary>
        /// Recomputes a single dosage. It loads class data through GetAppClassesNew and, for each
        /// dosage whose number matches piDosageNumber, runs CalculateDosage in "RECALC" mode with
        /// that class's algorithm and links. All matches write into the same CalcDosage, so when
        /// several pass their range checks the later one's values replace the earlier's. When none
        /// match or pass, the CalcDosage comes back as newly constructed. Weight, age and sex come
        /// from pobjCalcResults.
        /// </summary>
        public static CalcDosage RecalcDrug(bool pbIsAndroid, Stream psAppClassStream, string psXMLLocation, CalcResults pobjCalcResults, int piDosageNumber, List<AdditionalCriteria> plstAdditionalCriterias, bool pbIsFirst, bool pbContainsHeader, bool pbContainsFooter, bool pbShowSectionHeaders, string psClass, string psAppId, int piClassSettings)
        {

            double ldWeightInKgs = pobjCalcResults.WeightInKgs;
            double ldAgeinDays = pobjCalcResults.AgeInDays;
            string lsSex = pobjCalcResults.Sex;

            // Counters start at zero on each call, so the first dosage that passes its checks gets
            // ID 1.
            int miDosageCounter = 0;
            int miHeaderCounter = 0;

            CalcDosage obj = new CalcDosage();
            AppClasses objAppClasses = GetAppClassesNew(pbIsAndroid, psAppClassStream, psXMLLocation, psClass, psAppId, piClassSettings);
            foreach (Class cl in objAppClasses.Classes)
            {
                List<LinkClass> myClassLinks = cl.LinkClasses;
                AlgorithmClass myClassAlgorithms = cl.Algorithm;
                foreach (Drug dr in cl.Drugs)
                {
                    foreach (Dosage dos in dr.Dosages)
                    {
                        // Dosage numbers are stored as text and converted on each comparison; a
                        // non-numeric number throws here.
                        if (Convert.ToInt32(dos.Number) == piDosageNumber)
                        {
                            CalculateDosage(pbIsAndroid, psXMLLocation, "RECALC", ldWeightInKgs, ldAgeinDays, lsSex, ref miDosageCounter, myClassAlgorithms, ref miHeaderCounter, dr, obj, dos, piDosageNumber, plstAdditionalCriterias, myClassLinks, pbIsFirst, pbContainsHeader, pbContainsFooter, pbShowSectionHeaders);
                        }
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Chooses where class data comes from. On Android it is parsed from psAppClassStream, and
        /// the class name "classes.xml" means all classes. On other platforms it is read from
        /// psXMLLocation, an empty class name means all classes, and a named class is looked up
        /// with psAppId. For the all-classes case, a positive piClassSettings selects the
        /// ClassManager overload that takes it. A single class is wrapped in a new AppClasses so
        /// callers can iterate Classes the same way.
        /// </summary>
        public static AppClasses GetAppClassesNew(bool pbIsAndroid, Stream psAppClassStream, string psXMLLocation, string psClass, string psAppId, int piClassSettings)
        {

            AppClasses objAppClasses = new AppClasses();
            if (pbIsAndroid)
            {
                if (psClass != "classes.xml")
                {
                    AppClass objAppClass = ClassManager.PopulateAppClass(psAppClassStream, psClass);
                    objAppClasses.Classes.Add(objAppClass.Class);
                }
                else
                {
                    if (piClassSettings > 0)
                    {
                        objAppClasses = ClassManager.PopulateAppClasses(psAppClassStream, piClassSettings);
                    }
                    else
                    {
                        objAppClasses = ClassManager.PopulateAppClasses(psAppClassStream);
                    }
                }
            }
            else
            {
                if (psClass != string.Empty)
                {
                    AppClass objAppClass = ClassManager.GetAppClass(psXMLLocation, psAppId, psClass);
                    objAppClasses.Classes.Add(objAppClass.Class);
                }
                else
                {
                    if (piClassSettings > 0)
                    {
                        objAppClasses = ClassManager.GetAppClasses(psXMLLocation, piClassSettings);
                    }
                    else
                    {
                        objAppClasses = ClassManager.GetAppClasses(psXMLLocation);
                    }
                }
            }

            return objAppClasses;


        }



        /// <summary>
        /// Finds the class that owns a dosage number and returns its algorithm and links through
        /// the ref parameters. The scan does not stop at a match, so the last matching class wins;
        /// if nothing matches, both refs keep the values passed in.
        /// </summary>
        public static void FindAlgorithmAndLinkClassesByDrug(AppClasses psAppClasses, int piDosageNumber, ref AlgorithmClass myClassAlgorithm, ref List<LinkClass> myClassLinks)
        {

            foreach (Class cl in psAppClasses.Classes)
            {
                foreach (Drug dr in cl.Drugs)
                {
                    foreach (Dosage dos in dr.Dosages)
                    {
                        if (Convert.ToInt32(dos.Number) == piDosageNumber)
                        {
                            myClassAlgorithm = cl.Algorithm;
                            myClassLinks = cl.LinkClasses;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fills myCalcDosage for one dosage. It gathers additional values, checks global and then
        /// dosage-specific limits, copies display fields, and evaluates each template through
        /// CalculateFormula. The counters are passed by ref so a caller iterating several dosages
        /// numbers them in order and can tell which one opened the section. The templates in
        /// myDosage are rewritten in place along the way.
        /// </summary>
        public static void CalculateDosage(bool pbIsAndroid, string psXMLLocation, string psType, double pdWeightInKgs, double pdAgeinDays, string psSex, ref int miDosageCounter, AlgorithmClass myClassAlgorithm, ref int miHeaderCounter, Drug myDrug, CalcDosage myCalcDosage, Dosage myDosage, int piDosageNumber, List<AdditionalCriteria> plstAdditionalCriterias, List<LinkClass> myClassLinks, bool pbIsFirst, bool pbContainsHeader, bool pbContainsFooter, bool pbShowSectionHeaders)
        {
            string lsReturnVal = "";
            string lsroundedValString = string.Empty;
            string act_AV1 = "";
            string act_AV2 = "";

            // AV1 and AV2 come from criteria whose dosage number matches; if several match, the
            // last value seen for each number is used.
            if (plstAdditionalCriterias != null)
            {
                foreach (AdditionalCriteria item in plstAdditionalCriterias)
                {
                    if (item.DosageNumber == piDosageNumber)
                    {
                        foreach (AdditionalValue avitem in item.AdditionValues)
                        {
                            if (avitem.Number == 1)
                            {
                                act_AV1 = avitem.Value.ToString();
                            }

                            if (avitem.Number == 2)
                            {
                                act_AV2 = avitem.Value.ToString();
                            }
                        }
                    }
                }
            }

            //? Check that the weight & age are within the allowed limits
            if (pdWeightInKgs < Constants.Weight.MinValue)
            {
                // The global limits come from Constants. On failure the message goes into
                // myDosage.Dose, the other texts are cleared, and myCalcDosage is left unchanged.
                myDosage.Dose = string.Format("Min Weight [{0} kgs] exceeded", Constants.Weight.MinValue);
                myDosage.Formula = "";
                myDosage.Comments = "";
                myDosage.Info = "";
                return;
            }
            if (pdWeightInKgs > Constants.Weight.MaxValue)
            {
                myDosage.Dose = string.Format("Max Weight [{0} kgs] exceeded", Constants.Weight.MaxValue);
                myDosage.Formula = "";
                myDosage.Comments = "";
                myDosage.Info = "";
                return;
            }
            if (pdAgeinDays < Constants.Age.MinValue)
            {
                myDosage.Dose = string.Format("Min Age [{0} days] exceeded", Constants.Age.MinValue);
                myDosage.Formula = "";
                myDosage.Comments = "";
                myDosage.Info = "";
                return;
            }
            if (pdAgeinDays > Constants.Age.MaxValue)
            {
                myDosage.Dose = string.Format("Max Age [{0} days] exceeded", Constants.Age.MaxValue);
                myDosage.Formula = "";
                myDosage.Comments = "";
                myDosage.Info = "";
                return;
            }


            //? Check the DateOfBirth against the Dosages MinAge & MaxAge
            //? Check the RecentTxt value against the Dosages MinWeight & MaxWeight

            //? Check Gender

            if (Convert.ToDouble(myDosage.AgeRangeMin) <= pdAgeinDays
            && Convert.ToDouble(myDosage.AgeRangeMax) >= pdAgeinDays
            && Convert.ToDouble(myDosage.WeightRangeMin) <= pdWeightInKgs
            && Convert.ToDouble(myDosage.WeightRangeMax) >= pdWeightInKgs)
            {


                // Sex "A" matches any patient. Otherwise the patient's sex text must start with
                // the dosage's code, so an empty code also matches everyone.
                if (myDosage.Sex == "A" || psSex.StartsWith(myDosage.Sex)) //Accommodate for Both sexes, but NICU is female.
                {
                    // miDosageCounter becomes this dosage's ID, and miHeaderCounter reaching 1
                    // marks the first dosage shown, which may open a section header.
                    miDosageCounter = miDosageCounter + 1;
                    miHeaderCounter = miHeaderCounter + 1;

                    // isFirst is set only when section headers are shown; ContainsHeader
                    // additionally needs a class algorithm whose Show is "Y".
                    if (miHeaderCounter == 1)
                    {
                        if (pbShowSectionHeaders)
                        {
                            myCalcDosage.isFirst = true;
                            if (myClassAlgorithm != null)
                                if (myClassAlgorithm.Show == "Y")
                                    myCalcDosage.ContainsHeader = true;
                        }

                    }

                    // In RECALC mode the counters start fresh, so the header test above fires for
                    // this dosage. The caller's isFirst, header and footer flags override that
                    // result.
                    if (psType == "RECALC")
                    {
                        myCalcDosage.isFirst = pbIsFirst;
                        myCalcDosage.ContainsHeader = pbContainsHeader;
                        myCalcDosage.ContainsFooter = pbContainsFooter;
                        myCalcDosage.Number = myDosage.Number;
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
                    // A drug marked "N" makes each of its dosages inactive; any other value leaves
                    // "Y".
                    if (myDrug.IsActive == "N")
                        myCalcDosage.IsActive = "N";

                    myCalcDosage.Administration = myDosage.Administration;
                    myCalcDosage.ReferenceAssociate = myDosage.ReferenceAssociate;
                    myCalcDosage.ReferenceLink = myDosage.ReferenceLink;
                    myCalcDosage.ReferenceDose = myDosage.ReferenceDose;
                    myCalcDosage.ReferenceText = myDosage.ReferenceText;
                    myCalcDosage.HasAdditionalValue1 = myDosage.HasAdditionalValue1;
                    myCalcDosage.HasAdditionalValue2 = myDosage.HasAdditionalValue2;
                    myCalcDosage.AdditionalValue1 = myDosage.AdditionalValue1;
                    myCalcDosage.AdditionalValue2 = myDosage.AdditionalValue2;

                    lsReturnVal = "";

                    // The additional-value placeholders are written into myDosage.Calc itself, so
                    // the Dosage object keeps the substituted text afterwards. A blank value
                    // becomes "n/a".
                    if (act_AV1.Trim() != string.Empty)
                    {
                        myDosage.Calc = myDosage.Calc.Replace("{AV1}", act_AV1);
                    }
                    else
                    {
                        myDosage.Calc = myDosage.Calc.Replace("{AV1}", "n/a");
                    }
                    if (act_AV2.Trim() != string.Empty)
                    {
                        myDosage.Calc = myDosage.Calc.Replace("{AV2}", act_AV2);
                    }
                    else
                    {
                        myDosage.Calc = myDosage.Calc.Replace("{AV2}", "n/a");
                    }

                    // Calc is evaluated first because its rounded result feeds {calc} in Calc2 and
                    // in the display templates.
                    CalculateFormula(pbIsAndroid, psXMLLocation, myDosage.Calc, out lsReturnVal, out lsroundedValString, pdWeightInKgs, pdAgeinDays);
                    myCalcDosage.Calc = lsReturnVal;
                    myCalcDosage.CalcFullValue = lsroundedValString;

                    bool myCalcMinFlag = false;
                    bool myCalcMaxFlag = false;

                    if (myCalcDosage.Calc != "")
                    {
                        double lnCalcVal = Convert.ToDouble(myCalcDosage.Calc);

                        double lnMinVal = Convert.ToDouble(myDosage.MinDosage);
                        double lnMaxVal = Convert.ToDouble(myDosage.MaxDosage);

                        if (lnMinVal != 0)
                        {
                            if (lnCalcVal < lnMinVal)
                            {
                                myCalcDosage.Calc = lnMinVal.ToString();
                                myCalcDosage.CalcFullValue = lnMinVal.ToString();
                                myCalcMinFlag = true;
                                // A minimum of exactly 0.0001 is displayed as "0" while MinFlag
                                // stays set.
                                if (lnMinVal == Convert.ToDouble("0.0001"))
                                {
                                    myCalcDosage.Calc = "0";
                                    myCalcDosage.CalcFullValue = "0";
                                }
                            }

                        }
                        if (lnMaxVal != 0)
                        {
                            if (lnCalcVal > lnMaxVal)
                            {
                                myCalcDosage.Calc = lnMaxVal.ToString();
                                myCalcDosage.CalcFullValue = lnMaxVal.ToString();
                                myCalcMaxFlag = true;
                            }
                        }
                    }


                    // MinIconShow "F" sets the minimum flag regardless of the computed value.
                    if (myDosage.MinIconShow == "F")
                        myCalcMinFlag = true;

                    myCalcDosage.MinFlag = myCalcMinFlag;
                    myCalcDosage.MaxFlag = myCalcMaxFlag;

                    lsReturnVal = "";

                    // Calc2 can reference the clamped Calc through {calc} and is then evaluated
                    // for its own markers.
                    myDosage.Calc2 = myDosage.Calc2.Replace("{calc}", myCalcDosage.Calc);

                    CalculateFormula(pbIsAndroid, psXMLLocation, myDosage.Calc2, out lsReturnVal, out lsroundedValString, pdWeightInKgs, pdAgeinDays);
                    myCalcDosage.Calc2 = lsReturnVal;

                    // The three placeholders are filled into each display template before
                    // evaluation, so a template's f[...] markers can use the computed values.
                    // "{calc}" is not a substring of "{calc2}" or "{calcFV}", so the order of
                    // these passes does not matter.
                    myDosage.Dose = myDosage.Dose.Replace("{calc}", myCalcDosage.Calc);
                    myDosage.Formula = myDosage.Formula.Replace("{calc}", myCalcDosage.Calc);
                    myDosage.Comments = myDosage.Comments.Replace("{calc}", myCalcDosage.Calc);
                    myDosage.Info = myDosage.Info.Replace("{calc}", myCalcDosage.Calc);
                    myDosage.Administration = myDosage.Administration.Replace("{calc}", myCalcDosage.Calc);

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


                    lsReturnVal = "";

                    // Each display template is evaluated separately; only its rewritten text is
                    // kept, and the full-value output is discarded.
                    CalculateFormula(pbIsAndroid, psXMLLocation, myDosage.Dose, out lsReturnVal, out lsroundedValString, pdWeightInKgs, pdAgeinDays);
                    myCalcDosage.Dose = lsReturnVal;

                    lsReturnVal = "";

                    CalculateFormula(pbIsAndroid, psXMLLocation, myDosage.Formula, out lsReturnVal, out lsroundedValString, pdWeightInKgs, pdAgeinDays);
                    myCalcDosage.Formula = lsReturnVal;

                    lsReturnVal = "";

                    CalculateFormula(pbIsAndroid, psXMLLocation, myDosage.Comments, out lsReturnVal, out lsroundedValString, pdWeightInKgs, pdAgeinDays);
                    myCalcDosage.Comments = lsReturnVal;

                    lsReturnVal = "";

                    CalculateFormula(pbIsAndroid, psXMLLocation, myDosage.Info, out lsReturnVal, out lsroundedValString, pdWeightInKgs, pdAgeinDays);
                    myCalcDosage.Info = lsReturnVal;

                    lsReturnVal = "";

                    CalculateFormula(pbIsAndroid, psXMLLocation, myDosage.Administration, out lsReturnVal, out lsroundedValString, pdWeightInKgs, pdAgeinDays);
                    myCalcDosage.Administration = lsReturnVal;
                }



            }

        }

        /// <summary>
        /// Parses a '|'-separated definition into an AdditionalValue. A string with exactly eight
        /// fields is read in the order type, trim, min, max, interval, common-or-individual,
        /// decimal places, show-max-message. Any other count returns the new object without
        /// assigning any field, Number included. Fields 2, 3, 4 and 6 must be integers, or
        /// Convert.ToInt32 throws.
        /// </summary>
        public static AdditionalValue GetAdditionalValueFromString(int piNumber, string psString)
        {
            AdditionalValue objAddVal = new AdditionalValue();
            String[] sFields = psString.Split('|');
            if (sFields.Length == 8)
            {
                objAddVal.Number = piNumber;
                objAddVal.Type = sFields[0];
                objAddVal.Trim = sFields[1];
                objAddVal.MinValue = Convert.ToInt32(sFields[2]);
                objAddVal.MaxValue = Convert.ToInt32(sFields[3]);
                objAddVal.Interval = Convert.ToInt32(sFields[4]);
                objAddVal.CommonOrIndividual = sFields[5];
                objAddVal.DecimalPlaces = Convert.ToInt32(sFields[6]);
                objAddVal.ShowMaxMessage = sFields[7];
            }
            return objAddVal;
        }


    }
}
