/*
 * Serves a fixed catalogue of six calculators, built in code rather than read from storage.
 * GetCalculators creates fresh Calculator objects on every call. Both lookups call it, scan the
 * result and return the first entry whose Code or Id matches, or null when none does. Because each
 * call builds new instances, changes a caller makes to a returned Calculator are not seen by later
 * calls.
 */
using System.Collections.Generic;
using System.Linq;
using JALVERA.Common.BL;

namespace JALVERA.Common.DAL
{
    /// <summary>
    ///  Provides the list of available calculators.
    /// </summary>
    public static class DataManagerCalculator
    {
        /// <summary>
        /// Gets the calculators.
        /// </summary>
        /// <returns></returns>
        public static List<Calculator> GetCalculators()
        {
            // A new list is returned on every call, so a caller may add, remove or edit entries
            // without affecting any other caller.
            List<Calculator> oCalculators = new List<Calculator>();
            // One variable is reused for all entries, but each block first assigns a new
            // Calculator. Without that, every list slot would point at the same object holding the
            // last values.
            Calculator oCalculator = new Calculator();

            // Ids run 1 to 6 and every Code is distinct. The lookups below return only the first
            // match, so a duplicate Id or Code would hide the later entry.
            oCalculator.Id = 1;
            oCalculator.Code = "WeightConverter";
            oCalculator.Name = "Weight Convertor";
            oCalculator.Description = "This calculator will convert a weight from kilograms in to pounds and ounces and vice versa.";
            oCalculators.Add(oCalculator);

            oCalculator = new Calculator();
            oCalculator.Id = 2;
            oCalculator.Code = "VolumeConvertor";
            oCalculator.Name = "Volume Convertor";
            oCalculator.Description = "This calculator will convert volume from millilitres to imperial fluid ounces and vice versa. This will be useful when advising parents about feeding requirements.";
            oCalculators.Add(oCalculator);

            oCalculator = new Calculator();
            oCalculator.Id = 3;
            oCalculator.Code = "GestationalAge";
            oCalculator.Name = "Gestational Age";
            oCalculator.Description = "By entering the baby's date of birth this calculator will first work out a baby's actual age in weeks. If the baby was preterm then enter the gestation that the baby was born at as well. The calculator will then work out the corrected gestational age. You will find this calculator particularly helpful when plotting a baby on a growth chart.";
            oCalculators.Add(oCalculator);

            oCalculator = new Calculator();
            oCalculator.Id = 4;
            oCalculator.Code = "FeedingRequirements";
            oCalculator.Name = "Feeding Requirements";
            oCalculator.Description = "This calculator will work out a neonates feeding requirements based on the day of life using the following rules.";
            oCalculators.Add(oCalculator);

            oCalculator = new Calculator();
            oCalculator.Id = 5;
            oCalculator.Code = "Phototherapy";
            oCalculator.Name = "Phototherapy";
            oCalculator.Description = "This calculator will help you assess a neonates need for phototherapy using the American Academy of Pediatrics guidelines";
            oCalculators.Add(oCalculator);

            oCalculator = new Calculator();
            oCalculator.Id = 6;
            oCalculator.Code = "APGAR";
            oCalculator.Name = "Apgar Score";
            oCalculator.Description = "This calculator will help you work out a newborn baby's APGAR score as devised by Dr Virginia Apgar in 1952. This scoring system provides a reproducible way of assessing the newborns clinical condition shortly after birth. The initial score can be used to assess the need for resuscitation and the trends in the scores reflect the response to resuscitation. The APGAR score is calculated by looking at the following five parameters.";
            oCalculators.Add(oCalculator);

            return oCalculators;
        }

        /// <summary>
        /// Gets the calculator.
        /// </summary>
        /// <param name="psCode">The calculator code.</param>
        /// <returns></returns>
        public static Calculator GetCalculatorByCode(string psCode)
        {
            // Rebuilds the whole list and compares with string ==, which is ordinal and
            // case-sensitive: "APGAR" matches but "Apgar" does not. An unknown or null code
            // returns null, so callers must check the result.
            foreach(var item in GetCalculators())
            {
                if (item.Code == psCode)
                {
                    return item;
                }
            }

            return null;

        }

        /// <summary>
        /// Gets the calculator.
        /// </summary>
        /// <param name="piId">The item id.</param>
        /// <returns></returns>
        public static Calculator GetCalculatorById(int piId)
        {
            // Same scan by numeric Id: 5 returns the Phototherapy entry, while 0 or 7 returns
            // null.
            foreach (var item in GetCalculators())
            {
                if (item.Id == piId)
                {
                    return item;
                }
            }

            return null;

        }



    }
}
