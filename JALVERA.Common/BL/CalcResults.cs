/*
 * Holds one set of calculation inputs, age in days, weight in kilograms and sex, together with the
 * resulting list of class dosages.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public partial class CalcResults
    {
        /// <summary>
        /// Starts empty, so Sex is never null until a caller sets it.
        /// </summary>
        private string m_Sex = "";
        private List<ClassCalcDosage> m_ClassCalcDosages;

        public double AgeInDays
        {
            get { return m_AgeInDays; }
            set { m_AgeInDays = value; }
        }

        public double WeightInKgs
        {
            get { return m_WeightInKgs; }
            set { m_WeightInKgs = value; }
        }

        public string Sex
        {
            get { return m_Sex; }
            set { m_Sex = value; }
        }

        /// <summary>
        /// No initializer here, so the list is null until it is assigned.
        /// </summary>
        public List<ClassCalcDosage> ClassCalcDosages
        {
            get { return m_ClassCalcDosages; }
            set { m_ClassCalcDosages = value; }
        }
    }
}
