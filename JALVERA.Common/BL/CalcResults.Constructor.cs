/*
 * Builds an empty CalcResults: age in days and weight in kilograms start at zero, sex is an empty
 * string, and ClassCalcDosages is a new empty list.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public partial class CalcResults
    {
        private double m_AgeInDays = 0;

        private double m_WeightInKgs = 0;



        public CalcResults() 
        {
            m_AgeInDays = 0;
            m_WeightInKgs = 0;
			m_Sex = "";
            ClassCalcDosages = new List<ClassCalcDosage>();
        }

    }

}
