/*
 * Holds one age-and-weight record: an age in days, a text label for that age, and a weight in
 * kilograms.
 */
namespace JALVERA.Common.BL
{
    public class APLSWeight
    {
        private double m_AgeInDays;
        private string m_AgeInDaysDescription;
        private double m_WeightInKgs;

        public APLSWeight(double pdDays, string psDescription, double pdWeight)
        {
            // The values go through the property setters, which store them unchanged, so no range
            // is checked.
            AgeInDays = pdDays;
            AgeInDaysDescription = psDescription;
            WeightInKgs = pdWeight;
        }

        public double AgeInDays { get => m_AgeInDays; set => m_AgeInDays = value; }

        public string AgeInDaysDescription { get => m_AgeInDaysDescription; set => m_AgeInDaysDescription = value; }

        public double WeightInKgs { get => m_WeightInKgs; set => m_WeightInKgs = value; }
    }
}
