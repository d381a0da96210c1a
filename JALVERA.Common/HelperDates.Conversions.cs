/*
 * Splits a number of days into years, months and days, and formats the result as short text such
 * as "1 Yr 2 Mth". ConvertDaystoText relies on CalcYearMonthDaysFromTotalDays for the split. The
 * split takes off whole years first, then whole months, then whole days, using the lengths in
 * Constants.DateConversion. A separate helper splits a count of hours into days and hours.
 */
using System;
using System.Linq;

namespace JALVERA.Common
{
    public partial class HelperDates
    {
        /// <summary>
        /// Convert from a numeric value for days into a user-friendly string
        /// </summary>
        /// <param name="pdDays"></param>
        /// <returns></returns>
        public static string ConvertDaystoText(double pdDays)
        {
            string strMetric = string.Empty;
            Console.WriteLine("mdFigure: {0}", pdDays);

            if (pdDays == 0)
            {
                // Exactly zero returns this quoted label rather than an empty string.
                return "'Day 0'";
            }
            else
            {
                int miYears;
                int miMonths;
                int miDays;

                CalcYearMonthDaysFromTotalDays(pdDays, out miYears, out miMonths, out miDays);

                // Each part is added only when it is non-zero and starts with a space, and the
                // Trim below removes the leading one. A small non-zero input such as 0.3 gives
                // zero for every part and returns an empty string.
                if (miYears != 0)
                {
                    strMetric += string.Format(" {0} Yr" + Helper.isPluralStr(miYears.ToString()), miYears);
                }
                if (miMonths != 0)
                {
                    strMetric += string.Format(" {0} Mth" + Helper.isPluralStr(miMonths.ToString()), miMonths);
                }
                if (miDays != 0)
                {
                    strMetric += string.Format(" {0} Day" + Helper.isPluralStr(miDays.ToString()), miDays);
                }

                return strMetric.Trim();
            }
        }

        public static void CalcYearMonthDaysFromTotalDays(double pdDays ,out int miYears, out int miMonths, out int miDays)
        {
            double md30DayMonth = Constants.DateConversion.DaysPerMonth;
            double mdYear = Constants.DateConversion.DaysPerYear;

            miYears = 0;
            miMonths = 0;
            miDays = 0;
            double mdFigure = pdDays;

            if (mdFigure != 0)
            {
                // calculate the number of years
                miYears = System.Convert.ToInt32(pdDays / mdYear - 0.49999);
            }
            Console.WriteLine("miYears: {0}", miYears);
            // The remainder is worked out even when miYears is 0, so months and days always come
            // from what is left after whole years.
            mdFigure = pdDays - (miYears * mdYear);
            Console.WriteLine("mdFigure: {0}", mdFigure);
            if (mdFigure != 0)
            {
                // calculate the number of months
                miMonths = System.Convert.ToInt32(mdFigure / md30DayMonth - 0.49999);
            }
            Console.WriteLine("miMonths: {0}", miMonths);
            mdFigure = mdFigure - (miMonths * md30DayMonth);
            Console.WriteLine("mdFigure: {0}", mdFigure);
            if (mdFigure != 0)
            {
                // calculate the number of days
                miDays = System.Convert.ToInt32(mdFigure - 0.49999);
            }
            Console.WriteLine("miDays: {0}", miDays);
        }

        public static void GetDaysFromTotalHours(int piAgeHours, out int miDays, out int miHours)
        {
            // Integer division already drops the fractional part, so 50 hours gives 2 days and 2
            // hours. Negative input truncates toward zero, so -5 hours gives 0 days and -5 hours.
            int intDays = Convert.ToInt32(piAgeHours / 24);
            int intHours = piAgeHours - (intDays * 24);

            miDays = intDays;
            miHours = intHours;
        }

    }
}
