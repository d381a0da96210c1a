using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace JALVERA.Common.BL
{
    public class AdditionalCriteria
    {
        public AdditionalCriteria()
        {
            NewCalcDosage = new CalcDosage();
            AdditionValues = new List<AdditionalValue>();
            hasBeenUpdated = false;
            hasCommonValues = false;
        }

        public int DosageNumber { get; set; }
        public List<AdditionalValue> AdditionValues { get; set; }

        public Boolean hasBeenUpdated { get; set; }
        public CalcDosage NewCalcDosage { get; set; }
        public Boolean hasCommonValues { get; set; }
    }


    public class AdditionalValue
    {
        public AdditionalValue()
        {
        }

        public int Number { get; set; }
        public string Type { get; set; }
        public string Trim { get; set; }
        public float Value { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int Interval { get; set; }
        public string CommonOrIndividual { get; set; }
        public int DecimalPlaces { get; set; }
        public string ShowMaxMessage { get; set; }


        public string Serialise()
        {
            return XMLUtility.SerialiseToXML(this);
            
        }

    }
}
