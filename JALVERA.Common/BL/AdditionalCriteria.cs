/*
 * Holds a dosage number, a list of AdditionalValue items, a CalcDosage and two flags, each exposed
 * through a plain get/set property with no checks. The constructor gives new instances an empty
 * list and a fresh CalcDosage, so callers can add to AdditionValues without a null check unless a
 * setter replaces them.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class AdditionalCriteria
    { 
        private int miDosageNumber;
        private List<AdditionalValue> maAdditionValues;
        private bool mbHasBeenUpdated;
        private CalcDosage mNewCalcDosage;

        private bool mbHasCommonValues;

        /// <summary>
        /// Both flags start false, and DosageNumber is left at 0.
        /// </summary>
        public AdditionalCriteria()
        {
            NewCalcDosage = new CalcDosage();
            AdditionValues = new List<AdditionalValue>();
            hasBeenUpdated = false;
            hasCommonValues = false;
        }

        public int DosageNumber
        {
            get{ return miDosageNumber; }
            set{ miDosageNumber = value; }
        }

        public List<AdditionalValue> AdditionValues
        {
            get{ return maAdditionValues; }
            set { maAdditionValues = value; }
        }

        public bool hasBeenUpdated
        {
            get{ return mbHasBeenUpdated; }
            set { mbHasBeenUpdated = value; }
        }

        public CalcDosage NewCalcDosage
        {
            get{ return mNewCalcDosage; }
            set { mNewCalcDosage = value; }
        }

        public bool hasCommonValues
        {
            get{ return mbHasCommonValues; }
            set { mbHasCommonValues = value; }
        }
    }
}
