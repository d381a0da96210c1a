using System;

namespace JALVERA.Common
{
    public class HelperDates
    {
        public HelperDates()
        {
        }


        #region ConvertDaystoDisplayText

        public static string ConvertDaystoText(double pdDays)
        {
            string ldsText = string.Empty;

            // Zero days is shown as the quoted label rather than as an empty string.
            if (pdDays == 0)
            {
                return "'Day 0'";
            }

            int miYears;
            int miMonths;
            int miDays;

            // A component equal to zero is left out, so 400 days shows as "1 Yr 1 Mth 4 Days".
            CalcYearMonthDaysFromTotalDays(pdDays, out miYears, out miMonths, out miDays);

            // fixed format
            if (miYears != 0)
            {
                ldsText += string.Format(" {0} Yr" + Helper.isPluralStr(miYears.ToString()), miYears);
            }

            if (miMonths != 0)
            {
                ldsText += string.Format(" {0} Mth" + Helper.isPluralStr(miMonths.ToString()), miMonths);
            }

            if (miDays != 0)
            {
                ldsText += string.Format(" {0} Day" + Helper.isPluralStr(miDays.ToString()), miDays);
            }

            return ldsText.Trim();
        }
        #endregion

        #region CalcYearMonthsDaysFromTotalDays
        /// <summary>
        /// Each step subtracts 0.49999 before Convert.ToInt32 rounds, which gives floor for
        /// positive values. For example, 400 days gives 1 year, then 34.5 remaining gives 1 month,
        /// then 4.0 remaining gives 4 days.
        /// </summary>
        public static void CalcYearMonthDaysFromTotalDays(double pdDays, out int miYears, 
                                                      out int miMonths, out int miDays)
        {
            // pdDays = total days
            miYears = 0;
            miMonths = 0;
            miDays = 0;

            double ldRemainingDays = pdDays;

            if (ldRemainingDays != 0)
            {
                // calc years
                miYears = Convert.ToInt32((pdDays / 365.5) - 0.49999);
            }

            ldRemainingDays = pdDays - (miYears * 365.5);
            if (ldRemainingDays != 0)
            {
                // calc month
                miMonths = Convert.ToInt32((ldRemainingDays / 30.5) - 0.49999);
            }


            ldRemainingDays -= (miMonths * 30.5);
            if (ldRemainingDays != 0)
            {
                // calc days
                miDays = Convert.ToInt32(ldRemainingDays - 0.49999);
            }
        }
        #endregion

        #region GetDaysFromTotalHours
        public static void GetDaysFromTotalHours(int piAgeHours,
                                                 out int miDays, out int miHours)
        {
            // Integer division already truncates, so 50 hours gives 2 days and 2 hours.
            miDays = Convert.ToInt32((int)(piAgeHours / 24));
            miHours = piAgeHours - (miDays * 24);
        }
        #endregion

        #region GetWeeksDaysFromTotalDays
        public static void GetWekksDaysFromTotalDays(int piAgeDays,
                                                     out int miWeeks, out int miDays)
        {
            // Truncates toward zero, so 17 days gives 2 weeks and 3 days; negative input gives a
            // negative remainder.
            miWeeks = Convert.ToInt32((int)piAgeDays / 7);
            miDays = piAgeDays - (miWeeks * 7);
        }
        #endregion
    }
}
