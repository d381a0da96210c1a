/*
 * Estimates a child's weight in three ways: an age-band formula, an exact-day lookup in a neonatal
 * table split by sex, and a day-range lookup in a WHO table. A tolerance check uses the WHO
 * estimate to decide whether a measured weight lies within a percentage band.
 */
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
    public static partial class WeightManager
    {
        #region APLS Get WeightFigures
        /// <summary>
        /// Splits total days into years, months and days, and applies the formula for the year
        /// band. The days part is ignored, and ages past 16 years fall through to 0.
        /// </summary>
        private static double APLSCalculateWeight(double pdAge)
        {
            int piYears;
            int piMonths;
            int piDays;

            HelperDates.CalcYearMonthDaysFromTotalDays(pdAge, out piYears, out piMonths, out piDays);

            double pdEstWeight = 0;
            switch (piYears)
            {
                case 0:
                    // Under one year, each month adds 0.5, so 6 months gives 6*0.5+4 = 7.
                    pdEstWeight = (piMonths * 0.5) + 4;
                    break;

                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    // For example, 3 years gives 3*2+8 = 14.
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
                    // For example, 10 years gives 10*3+7 = 37.
                    pdEstWeight = piYears * 3 + 7;
                    break;

                case 16:
                    // At 16 years this gives 16*3+22 = 70.
                    pdEstWeight = (piYears * 3) + 22;
                    break;
            }

            return pdEstWeight;

        }
        #endregion

        #region NEONATAL Get WeightFigures
        /// <summary>
        /// Loads the neonatal table on every call and passes it to the lookup.
        /// </summary>
        private static double NEONATALCalculateWeight(double pdAgeinDays, string psSex)
        {
            WeightFigures myWeightFigures = NEONATALGetWeightFigures();

            return CalculateNEONATALWeight(pdAgeinDays, psSex, myWeightFigures);
        }

        /// <summary>
        /// Returns the weight of the row whose start day equals the age exactly. An age that falls
        /// between rows gives 0, and a later row with the same start day overrides an earlier one.
        /// </summary>
        private static double CalculateNEONATALWeight(double pdAgeinDays, string psSex, WeightFigures myWeightFigures)
        {
            double dblEstimatedWeight = 0;

            // Loop through collection of weight ranges
            foreach (WeightRange myWeightRange in myWeightFigures.WeightRanges)
            {
                Double dblAgeweeks = Convert.ToDouble(myWeightRange.AgeWeeks);
                Double dblAgedays = Convert.ToDouble(myWeightRange.AgeDays);
                // Each row's weeks and days are turned back into text and passed to CalcAgeInDays,
                // so the row's start is compared in days, the same unit as pdAgeinDays.
                Double dblWeightRangeStartinDays = CalcAgeInDays(dblAgeweeks.ToString(), dblAgedays.ToString());
                Double dblWeightFemale = Convert.ToDouble(myWeightRange.WeightFemale);
                Double dblWeightMale = Convert.ToDouble(myWeightRange.WeightMale);
                Double dblWeightUnknown = Convert.ToDouble(myWeightRange.WeightUnknown);


                if (pdAgeinDays == dblWeightRangeStartinDays)
                {
                    // psSex must equal one of the three Gender values. Any other value leaves the
                    // estimate unchanged.
                    if (psSex == Gender.Male)
                    {
                        dblEstimatedWeight = dblWeightMale;
                    }
                    if (psSex == Gender.Female)
                    {
                        dblEstimatedWeight = dblWeightFemale;
                    }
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
        /// <summary>
        /// Picks the row whose inclusive DaysFrom–DaysTo range holds the age, so a boundary day
        /// matches. On overlapping ranges the last row wins, and no match gives 0.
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
                    // Any sex other than Male, Unknown included, takes the female column.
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
        /// Lowers the WHO estimate by the given percentage. An estimate of 10 kg with 10 gives 10 -
        /// 1 = 9.
        /// </summary>
        private static double WHOCalcWeightEstMin(double pdAge, string psGender, double pdWeightTolerancePercentage)
        {
            double WeightEst = WHOCalculateWeight(pdAge, psGender);
            return WeightEst - ((WeightEst * pdWeightTolerancePercentage) / 100);
        }

        /// <summary>
        /// Raises the estimate by the same percentage. 10 kg with 10 gives 11.
        /// </summary>
        private static double WHOCalcWeightEstMax(double pdAge, string psGender, double pdWeightTolerancePercentage)
        {
            double WeightEst = WHOCalculateWeight(pdAge, psGender);
            return WeightEst + ((WeightEst * pdWeightTolerancePercentage) / 100);
        }

        /// <summary>
        /// Both bounds are inclusive, so with the 9–11 band above a weight of 9 is inside and 8.9
        /// is outside. Each bound recomputes the WHO estimate separately.
        /// </summary>
        private static bool WHOisOutsideTolerance(double pdAge, string psGender, double pdWeight, double pdWeightTolerancePercentage)
        {
            bool mbIsOutsideTolerance = true;

            double WeightEstMin = WHOCalcWeightEstMin(pdAge, psGender, pdWeightTolerancePercentage);
            double WeightEstMax = WHOCalcWeightEstMax(pdAge, psGender, pdWeightTolerancePercentage);

            if (pdWeight >= WeightEstMin && pdWeight <= WeightEstMax)
            {
                mbIsOutsideTolerance = false;
            }

            return mbIsOutsideTolerance;
        }
        #endregion
    }
    #endregion
}
