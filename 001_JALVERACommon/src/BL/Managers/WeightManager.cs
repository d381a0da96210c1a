#region Definitions
using System;
using System.Collections.Generic;
using JALVERA.Common;
using System.Security;
using JALVERA.Common.DAL;
#endregion

namespace JALVERA.Common.BL.Managers
{
    #region WeightManager
    /// <summary>
    /// Weight estimates and tolerance checks for a child, keyed by an estimate code (WHO, APLS or
    /// NEONATAL).
    /// </summary>
    public static class WeightManager
    {
        #region EstimateWeightCode Values

        public static class EstimateWeightCode
        {
            public const string WHO = "WHO";
            public const string APLS = "APLS";
            public const string NEONATAL = "NEONATAL";
        }

        #endregion

        #region Gender Values

        public static class Gender
        {
            public const string Male = "Male";
            public const string Female = "Female";
            public const string Unknown = "Unknown";
        }

        #endregion

        #region Get Estimated Weight

        /// <summary>
        /// Always estimates with Gender.Unknown, so the WHO method gives the female figure here and
        /// NEONATAL gives the unknown-sex figure.
        /// </summary>
        public static string GetEstimatedWeightText(string psEstimateWeightCode, string psWeeksText, string psDayText)
        {
            double pdAge = CalcAgeInDays(psWeeksText, psDayText);
            // Age is weeks*7 + days; for example 10 weeks and 3 days gives 73 days. If either text
            // is empty the age is 0.
            return CalculateWeight(psEstimateWeightCode, pdAge, Gender.Unknown).ToString();
        }

        #endregion

        #region Get Gender

        public static string GetGenderText(bool pbFemaleBoxChecked)
        {
            string sGender = Gender.Male;
            if (pbFemaleBoxChecked)
            {
                sGender = Gender.Female;
            }

            return sGender;
        }
        #endregion

        #region Get WeightFigures

        /// <summary>
        /// Only the WHO code has a figure table here; every other code returns null, so callers
        /// must check the result.
        /// </summary>
        public static WHOWeightFigures GetWeightFigures(string psEstimateWeightCode)
        {
            if (psEstimateWeightCode == EstimateWeightCode.WHO)
            {    
                return WhoGetWeightFigures();
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Calculate Weight

        /// <summary>
        /// Any code other than WHO, APLS or NEONATAL falls back to APLS.
        /// </summary>
        public static double CalculateWeight(string psEstimateWeightCode, double pdAgeinDays, string psSex)
        {
            switch (psEstimateWeightCode)
            {
                case "WHO":
                    return WHOCalculateWeight(pdAgeinDays, psSex);

                case "APLS":
                    return APLSCalculateWeight(pdAgeinDays);

                case "NEONATAL":
                    return NEONATALCalculateWeight(pdAgeinDays, psSex);

                default:
                    return APLSCalculateWeight(pdAgeinDays);
            }
        }
        #endregion

        #region APLS Get WeightFigures
        /// <summary>
        /// Builds the APLS lookup rows: 0 to 11 months use months*0.5+4, 1 to 5 years use
        /// years*2+8, and 6 to 15 years use years*3+7. For example, 6 months gives 7 kg, 3 years
        /// gives 14 kg and 10 years gives 37 kg.
        /// </summary>
        public static APLSWeightList APLSPopulateWeights()
        {
            APLSWeightList myWeightList = new APLSWeightList();

            List<APLSWeight> myAPLSWeights = new List<APLSWeight>();
            for (int n = 0; n <= 11; n++)
            {
                // A month is counted as 30.5 days here, so the row for 11 months starts at day
                // 335.5.
                APLSWeight myWeight = new APLSWeight(n * 30.5, string.Format("{0} months", n), (n * 0.5) + 4);
                myAPLSWeights.Add(myWeight);
            }

            for (int n = 1; n <= 5; n++)
            {
                // A year is counted as 365.5 days, so the row for 5 years starts at day 1827.5.
                APLSWeight myWeight = new APLSWeight(n * 365.5, string.Format("{0} years", n), (n * 2) + 8);
                myAPLSWeights.Add(myWeight);
            }

            for (int n = 6; n <= 15; n++)
            {
                APLSWeight myWeight = new APLSWeight(n * 365.5, string.Format("{0} years", n), (n * 3) + 7);
                myAPLSWeights.Add(myWeight);
            }

            myWeightList.APLSWeights = myAPLSWeights;

            return myWeightList;
        }

        /// <summary>
        /// Same bands as APLSPopulateWeights, but split into years, months and days by HelperDates
        /// rather than by the 30.5 and 365.5 day steps, so a row and this result can differ near a
        /// band edge.
        /// </summary>
        private static double APLSCalculateWeight(double pdAge)
        {
            int piYears;
            int piMonths;
            int piDays;

            HelperDates.CalcYearMonthDaysFromTotalDays(pdAge, out piYears, out piMonths, out piDays);

            double pdEstWeight = 0;
            // An age of 17 years or more matches no case and returns 0.
            switch (piYears)
            {
                case 0:
                    pdEstWeight = ((double)(piMonths * 0.5)) + 4;
                    break;

                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    pdEstWeight = piYears * 2 + 8;
                    break;

                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    pdEstWeight = piYears * 3 + 7;
                    break;

                // Age 16 has its own formula: 16*3+22 gives 70 kg.
                case 16:
                    pdEstWeight = (piYears * 3) + 22;
                    break;
            }

            return pdEstWeight;

        }
        #endregion

        #region NEONATAL Get WeightFigures
        private static WeightFigures NEONATALGetWeightFigures()
        {
            return DataManager.GetWeightFigures();
        }

        private static double NEONATALCalculateWeight(double pdAgeinDays, string psSex)
        {
            WeightFigures myWeightFigures = NEONATALGetWeightFigures();

            return CalculateNEONATALWeight(pdAgeinDays, psSex, myWeightFigures);
        }

        /// <summary>
        /// Only a row whose start day exactly equals the age in days matches, so any age between
        /// rows returns 0. If several rows match, the last one wins.
        /// </summary>
        private static double CalculateNEONATALWeight(double pdAgeinDays, string psSex, WeightFigures myWeightFigures)
        {
            double dblEstimatedWeight = 0;

            // Loop through collection of weight ranges
            foreach (WeightRange myWeightRange in myWeightFigures.WeightRanges)
            {
                Double dblAgeweeks = Convert.ToDouble(myWeightRange.AgeWeeks);
                Double dblAgedays = Convert.ToDouble(myWeightRange.AgeDays);
                // Row weeks and days go back through CalcAgeInDays as text, so a row with 2 weeks
                // and 1 day starts at day 15.
                Double dblWeightRangeStartinDays = CalcAgeInDays(dblAgeweeks.ToString(), dblAgedays.ToString());
                Double dblWeightFemale = Convert.ToDouble(myWeightRange.WeightFemale);
                Double dblWeightMale = Convert.ToDouble(myWeightRange.WeightMale);
                Double dblWeightUnknown = Convert.ToDouble(myWeightRange.WeightUnknown);


                // Exact double equality; this works for whole-day ages built from whole weeks and
                // days.
                if (pdAgeinDays == dblWeightRangeStartinDays)
                {
                    if (psSex == Gender.Male)
                    {
                        dblEstimatedWeight = dblWeightMale;
                    }
                    if (psSex == Gender.Female)
                    {
                        dblEstimatedWeight = dblWeightFemale;
                    }
                    // Any other sex string leaves the estimate at 0.
                    if (psSex == Gender.Unknown)
                    {
                        dblEstimatedWeight = dblWeightUnknown;
                    }
                }
            }

            return dblEstimatedWeight;

        }
        #endregion

        #region WHO Get WeightFigures
        private static WHOWeightFigures WhoGetWeightFigures()
        {
            return DataManager.WHOGetWeightFigures();
        }

        private static double WHOCalculateWeight(double pdAgeinDays, string psSex)
        {
            WHOWeightFigures myWeightFigures = WhoGetWeightFigures();

            return CalculateWhoWeight(pdAgeinDays, psSex, myWeightFigures);
        }

        /// <summary>
        /// Ranges are inclusive at both ends. Where ranges overlap the later row wins; an age in no
        /// range gives 0.
        /// </summary>
        private static double CalculateWhoWeight(double pdAgeinDays, string psSex, WHOWeightFigures myWeightFigures)
        {
            double dblEstimatedWeight = 0;
            //Loop through collection of weight ranges, choose the equivallent age range for the age given, and allocate the weight range
            foreach (WHOWeightRange myWeightRange in myWeightFigures.WHOWeightRanges)
            {
                Double dblAgeFrom = Convert.ToDouble(myWeightRange.DaysFrom);
                Double dblAgeTo = Convert.ToDouble(myWeightRange.DaysTo);
                Double dblWeightFemale = Convert.ToDouble(myWeightRange.WeightFemale);
                Double dblWeightMale = Convert.ToDouble(myWeightRange.WeightMale);

                if (pdAgeinDays >= dblAgeFrom && pdAgeinDays <= dblAgeTo)
                {
                    // Any sex other than Male, including Unknown, takes the female weight.
                    if (psSex == Gender.Male)
                    {
                        dblEstimatedWeight = dblWeightMale;
                    }
                    else
                    {
                        dblEstimatedWeight = dblWeightFemale;
                    }
                }
            }

            return dblEstimatedWeight;

        }

        /// <summary>
        /// With a tolerance of 10% and an estimate of 20 kg, the minimum is 18 kg and the maximum
        /// is 22 kg.
        /// </summary>
        private static double WHOCalcWeightEstMin(double pdAge, string psGender, double pdWeightTolerancePercentage)
        {
            double WeightEst = WHOCalculateWeight(pdAge, psGender);
            return WeightEst - ((WeightEst * pdWeightTolerancePercentage) / 100);
        }

        private static double WHOCalcWeightEstMax(double pdAge, string psGender, double pdWeightTolerancePercentage)
        {
            double WeightEst = WHOCalculateWeight(pdAge, psGender);
            return WeightEst + ((WeightEst * pdWeightTolerancePercentage) / 100);
        }

        /// <summary>
        /// The table is loaded twice, once for the minimum and once for the maximum. When the
        /// estimate is 0 the band is 0 to 0, so any positive weight counts as outside tolerance.
        /// </summary>
        private static bool WHOisOutsideTolerance(double pdAge, string psGender, double pdWeight, double pdWeightTolerancePercentage)
        {
            bool mbIsOutsideTolerance = true;

            double WeightEstMin = WHOCalcWeightEstMin(pdAge, psGender, pdWeightTolerancePercentage);
            double WeightEstMax = WHOCalcWeightEstMax(pdAge, psGender, pdWeightTolerancePercentage);

            // The bounds are inclusive, so a weight exactly on either edge counts as inside.
            if (pdWeight >= WeightEstMin && pdWeight <= WeightEstMax)
            {
                mbIsOutsideTolerance = false;
            }

            return mbIsOutsideTolerance;
        }
        #endregion

        #region General and APLS Conversions

        private static double APLSCalcWeightEstMin(double pdAge, double pdWeightTolerancePercentage)
        {
            double WeightEst = APLSCalculateWeight(pdAge);
            return WeightEst - ((WeightEst * pdWeightTolerancePercentage) / 100);
        }

        private static double APLSCalcWeightEstMax(double pdAge, double pdWeightTolerancePercentage)
        {
            double WeightEst = APLSCalculateWeight(pdAge);
            return WeightEst + ((WeightEst * pdWeightTolerancePercentage) / 100);
        }

        /// <summary>
        /// Same inclusive band as the WHO check, built around the APLS estimate; sex plays no part
        /// here.
        /// </summary>
        private static bool APLSisOutsideTolerance(double pdAge, double pdWeight, double pdWeightTolerancePercentage)
        {
            bool mbIsOutsideTolerance = true;

            double WeightEstMin = APLSCalcWeightEstMin(pdAge, pdWeightTolerancePercentage);
            double WeightEstMax = APLSCalcWeightEstMax(pdAge, pdWeightTolerancePercentage);

            if (pdWeight >= WeightEstMin && pdWeight <= WeightEstMax)
            {
                mbIsOutsideTolerance = false;
            }

            return mbIsOutsideTolerance;
        }

        /// <summary>
        /// Returns 0 unless both texts are non-empty. Non-numeric text makes Convert throw.
        /// </summary>
        public static double CalcAgeInDays(string psTxtfldWeeks, string psTxtfldDays)
        {
            double pdAgeText = 0;

            // Null is not equal to "", so a null argument passes this check and reaches Convert.
            if (psTxtfldWeeks != "" && psTxtfldDays != "")
            {
                pdAgeText = Convert.ToDouble(psTxtfldWeeks) * 7 + Convert.ToDouble(psTxtfldDays);
            }

            return pdAgeText;
        }

        /// <summary>
        /// Result is in kilograms. An empty or "0" field counts as zero. Pounds and ounces must be
        /// whole numbers because Convert.ToInt32 throws on "7.5".
        /// </summary>
        public static double CalcWeightInKgs(bool pbWeightKgsChecked, bool pbWeightEstChecked, string psWeightKgs, string psWeightLbs, string psWeightOzs)
        {
            double pdCalculatedWeight = 0;

            //if kgs or est weight is checked then the cacluation is easy
            if (pbWeightKgsChecked || pbWeightEstChecked)
            {
                if (psWeightKgs != "" && psWeightKgs != "0")
                {
                    pdCalculatedWeight = Convert.ToDouble(psWeightKgs);
                }
            }
            else
            {
                double pdLbs = 0;
                double pdOz = 0;
                if (psWeightLbs != "" && psWeightLbs != "0")
                {
                    pdLbs = Convert.ToInt32(psWeightLbs);
                }
                if (psWeightOzs != "" && psWeightOzs != "0")
                {
                    pdOz = Convert.ToInt32(psWeightOzs);
                }

                pdCalculatedWeight = Helper.ConvertPoundsOncesToKiloGrams(pdLbs, pdOz);
            }

            return pdCalculatedWeight;

        }

        #endregion

        #region Validation

        /// <summary>
        /// Only the WHO code uses the sex-aware check; every other code, NEONATAL included, is
        /// checked against APLS.
        /// </summary>
        public static bool isOutsideTolerance(string psEstimateWeightCode, double pdAge, string psGender, double pdWeight, double pdWeightTolerancePercentage)
        {
            if (psEstimateWeightCode == EstimateWeightCode.WHO)
            {
                return WHOisOutsideTolerance(pdAge, psGender, pdWeight, pdWeightTolerancePercentage);
            }
            else
            {
                return APLSisOutsideTolerance(pdAge, pdWeight, pdWeightTolerancePercentage);
            }
        }

        #endregion

    }
    #endregion
}
