using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Holds one patient's inputs with the dosages computed for them; a new instance starts at zero
    /// age, zero weight, an empty sex and an empty dosage list.
    /// </summary>
    public class CalcResults
    {
        private double m_AgeInDays = 0;
        public double AgeInDays { get { return m_AgeInDays; } set { m_AgeInDays = value; } }

        private double m_WeightInKgs = 0;
		public double WeightInKgs { get { return m_WeightInKgs; } set { m_WeightInKgs = value; } }

		private string m_Sex = "";
		public string Sex { get { return m_Sex; } set { m_Sex = value; } }

        private List<ClassCalcDosage> m_ClassCalcDosages;
        public List<ClassCalcDosage> ClassCalcDosages { get { return m_ClassCalcDosages; } set { m_ClassCalcDosages = value; } }


        public CalcResults() 
        {
            m_AgeInDays = 0;
            m_WeightInKgs = 0;
			m_Sex = "";
            // Creating the list here lets callers add dosages without a null check, though the
            // public setter can still replace it with null.
            ClassCalcDosages = new List<ClassCalcDosage>();
        }

    }

}
