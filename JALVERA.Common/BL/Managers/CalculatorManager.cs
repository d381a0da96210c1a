/*
 * Static entry point that hands calculator lookups by id straight to DataManagerCalculator and
 * returns its result.
 */
using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers
{
    public  static class CalculatorManager
    {
        static CalculatorManager()
        {

        }

        public static Calculator GetCalculatorById(int piId)
        {
            return DataManagerCalculator.GetCalculatorById(piId);
        }

       
    }
}
