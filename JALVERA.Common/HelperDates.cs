/*
 * Splits a total count of days into whole weeks and leftover days, returned through out
 * parameters.
 */
using System;

namespace JALVERA.Common
{
    public partial class HelperDates
    {
        public HelperDates()
        {
        }


        #region GetWeeksDaysFromTotalDays
        public static void GetWekksDaysFromTotalDays(int piAgeDays,
                                                     out int miWeeks, out int miDays)
        {
            // Integer division truncates toward zero, so 17 days gives 2 weeks and 3 days, and -10
            // days gives -1 week and -3 days.
            miWeeks = Convert.ToInt32(piAgeDays / 7);
            miDays = piAgeDays - (miWeeks * 7);
        }
        #endregion
    }
}
