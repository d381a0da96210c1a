/*
 * Turns form input into phototherapy decisions under two schemes. CalculateResultsNICE parses age,
 * bilirubin and gestation and scales USA bilirubin by 17.1. It then compares the value with two
 * thresholds from CalculateGaphValue, the same method ebGraphDataNICE uses for its curves.
 * CalculateResultsOther maps two button pairs to codes, combines them into a Low, Medium or High
 * risk, and compares bilirubin with that risk's value from ebGraphDataOther for the entered hour.
 * The remaining helpers convert between hours and "N Days M Hrs" text and find gestation weeks by
 * display text.
 */
using JALVERA.Common.Phototherapy.BL;
using System;
using JALVERA.Common.DAL;
namespace JALVERA.Common.Phototherapy
{
    public class Calculations
    {
        public static CalculationResult CalculateResultsNICE(string msTxtFldHours, string msTxtfldBilirubin, string msGestationWks, string msBilirubinUnits)
        {
            var result = new CalculationResult();
 
            result.Type = CalculationResult.ResultType.NICE;
            result.Action = "";
            result.ShowGraph = false;
            result.AgeHours = 0;
            result.Bilirubin = 0;
            result.GestationWks = 0;
            result.BilirubinUnits = msBilirubinUnits;
             
            int iAgeHours = 0;
            double dBilirubin = -1;
            int iGestationWks = 0;

            // Empty text keeps the default. Non-numeric text makes Convert throw FormatException,
            // which is not caught here.
            if (msTxtFldHours != "")
            {
                iAgeHours = Convert.ToInt32(msTxtFldHours);
                result.AgeHours = iAgeHours;
            }

            if (msTxtfldBilirubin != "")
            {
                dBilirubin = Convert.ToDouble(msTxtfldBilirubin);
                // The value is stored as entered, in the caller's units, before any scaling for
                // the comparison.
                result.Bilirubin = dBilirubin;

                if (msBilirubinUnits == Constants.Bilirubin.BilirubinTypeUSA)
                {
                    // Scales USA input onto the unscaled form used by CalculationValues, so the
                    // comparison works on one scale; for example, 10 becomes 171.
                    dBilirubin = Math.Round(dBilirubin * 17.1, 2);
                }
            }

            if (msGestationWks != "")
            {
                iGestationWks = Convert.ToInt32(msGestationWks);
                result.GestationWks = iGestationWks;
            }
             
            // An empty bilirubin leaves -1 and an empty gestation leaves 0, so either leaves
            // Action empty and ShowGraph false. A negative age is rejected as well.
            if (iAgeHours >= 0 && dBilirubin >= 0 && iGestationWks != 0)
            {
                result.ShowGraph = true;

                double dGraphValuePhototherapy = 0;
                double dGraphValueExchangeTransfusion = 0;

                dGraphValuePhototherapy = CalculateGaphValue(CalculationValues.CalculationType.Phototherapy, iGestationWks, iAgeHours);
                dGraphValueExchangeTransfusion = CalculateGaphValue(CalculationValues.CalculationType.ExchangeTransfusion, iGestationWks, iAgeHours);

                // Example: 30 weeks at 36 hours gives thresholds of 120 and 190. A bilirubin of
                // 100 is None, 150 is Phototherapy, and 190 or more is Exchange Transfusion.
                if (dBilirubin < dGraphValuePhototherapy)
                {
                    result.Action = Constants.Action.None;
                }
                else if (dBilirubin >= dGraphValuePhototherapy && dBilirubin < dGraphValueExchangeTransfusion)
                {
                    result.Action = Constants.Action.Phototherapy;
                }
                else
                {
                    result.Action = Constants.Action.ExchangeTransfusion;
                }
            }

            return result;
        }

        /// <summary>
        /// Turns the band picked by CalculationValues into a threshold. Inside a linear band it
        /// interpolates between (MinHours, MinValue) and (MaxHours, MaxValue); otherwise it returns
        /// the flat MaxValue. For a gestation outside 23 to 38 weeks nothing is set, so the result
        /// is 0.
        /// </summary>
        public static double CalculateGaphValue(CalculationValues.CalculationType psCalculationType, int piGestationWks, int piAgeHours)
        {
            var oCalcValues = new CalculationValues(psCalculationType, piGestationWks, piAgeHours);
            double result = 0;

            if (oCalcValues.IsLinear)
            {
                // Every linear band has MaxHours above MinHours, so this never divides by zero.
                // Example: Phototherapy at 38 weeks and 48 hours uses 24 to 96 hours and 200 to
                // 350, giving 150/72 × 24 + 200 = 250.
                result = ((double)(oCalcValues.MaxValue - oCalcValues.MinValue) / (double)(oCalcValues.MaxHours - oCalcValues.MinHours));
                result *= (piAgeHours - oCalcValues.MinHours);
                result += (oCalcValues.MinValue);
            }
            else
            {
                result = oCalcValues.MaxValue;
            }

            return Math.Round(result, 2);
        }

        /// <summary>
        /// Returns the ItemCode of the item whose ItemText equals the text exactly. It returns 0 on
        /// no match, the same value CalculateResultsNICE treats as no gestation.
        /// </summary>
        public static int GetGestationWeeks(string psGestationText)
        {
            foreach (JALVERA.Common.BL.GestationWeek o in JALVERA.Common.BL.Managers.GestationManager.GetGestationWeekList().Items)
            {
                if (psGestationText == o.ItemText)
                {
                    return Convert.ToInt32(o.ItemCode);
                }
            }

            return 0;
        }

        public static string GetAgeText(string psAgeHours)
        {
            // Any conversion failure yields an empty string instead of an exception.
            try
            {
                return GetAgeText(Convert.ToInt32(psAgeHours) );
            }
            catch 
            {
                return string.Empty;
            }
        }

        public static string GetAgeText(int piAgeHours)
        {
            int iHours = 0;
            int iDays = 0;

            HelperDates.GetDaysFromTotalHours(piAgeHours, out iDays, out iHours);

            return string.Format("{0} Days {1} Hrs", iDays, iHours);
        }

        public static int GetAgeInHoursFromText(string psAgeText)
        {
            int iResult = 0;

            // Example: "2 Days 5 Hrs" becomes "2  5 Hrs", then "2  5". The two double-space passes
            // collapse runs of up to four spaces, leaving "2 5".
            psAgeText = psAgeText.Replace("Days", "").Trim();
            psAgeText = psAgeText.Replace("Hrs", "").Trim();
            psAgeText = psAgeText.Replace("  ", " ").Trim();
            psAgeText = psAgeText.Replace("  ", " ").Trim();

            var oValues = psAgeText.Split(' ');

            // Any count of parts other than two returns 0, and non-numeric parts throw
            // FormatException. "2 5" gives 2 × 24 + 5 = 53.
            if (oValues.Length == 2)
            {
                int iDays = Convert.ToInt32(oValues[0]);
                int iHours = Convert.ToInt32(oValues[1]);

                iResult = (iDays * 24) + iHours ;
            }

            return iResult;
        }

        public static CalculationResult CalculateResultsOther(string msTxtFldHours, string msTxtfldBilirubin, bool mbRiskFactorsYes, bool mbRiskFactorsNo, bool mbBtnLessThan38Wks, bool mbBtnGreaterEqual38Wks, string msBilirubinUnits)
        {
            var result = new CalculationResult();

            result.Type = CalculationResult.ResultType.Other;
            result.Risk = "";
            result.Phototherapy = "";
            result.ShowGraph = false;
            result.BilirubinUnits = msBilirubinUnits;
            result.AgeHours = 0;
            result.Bilirubin = 0;

            int iAgeHours = -1;
            double dBilirubin = -1;
            int iGestation = 0;
            int iRiskFactors = 0;

            if (msTxtFldHours != "")
            {
                iAgeHours = Convert.ToInt32(msTxtFldHours);
                result.AgeHours = iAgeHours;
            }

            if (msTxtfldBilirubin != "")
            {
                dBilirubin = Convert.ToDouble(msTxtfldBilirubin);
            }

            if (msTxtfldBilirubin != "")
            {
                dBilirubin = Convert.ToDouble(msTxtfldBilirubin);
                result.Bilirubin = dBilirubin;
            }

            // Each button pair becomes 1 or 2, or stays 0 when neither button is set. Age also
            // starts at -1 here, so a 0 code or an empty age blocks the result below.
            iRiskFactors = CalcRiskFactor(mbRiskFactorsYes, mbRiskFactorsNo, iRiskFactors);
            iGestation = CalcGestationValue(mbBtnLessThan38Wks, mbBtnGreaterEqual38Wks, iGestation);

            if (iAgeHours >= 0 && dBilirubin >= 0 && iGestation != 0 && iRiskFactors != 0)
            {
                result.ShowGraph = true;
                double dBilirubinLowRisk = 0;
                double dBilirubinIntermediateRisk = 0;
                double dBilirubinHighRisk = 0;

                result.Risk = SetRisk(iGestation, iRiskFactors);

                // The hour is passed as both x bounds, so at most one row returns and the loop
                // keeps its values. Thresholds arrive already divided for USA units, so dBilirubin
                // is compared unscaled. If no row matches, as with an age over 168, all three stay
                // 0 and the answer stays Yes.
                var oItems = ebGraphDataOther.GetGraphData(iAgeHours, iAgeHours, 0, 400, msBilirubinUnits);

                for (int i = 0; i < oItems.Count; i++)
                {
                    dBilirubinLowRisk = oItems[i].BilirubinLowRisk;
                    dBilirubinIntermediateRisk = oItems[i].BilirubinIntermediateRisk;
                    dBilirubinHighRisk = oItems[i].BilirubinHighRisk;
                }

                result.Phototherapy = "Yes";

                // Only the chosen risk's column is used. At 24 hours the row gives 198, 166 and
                // 132, so a Low risk baby at 180 gets No while a High risk baby at 180 gets Yes.
                if ((result.Risk == Constants.phototherapy.Low && dBilirubin < dBilirubinLowRisk)
                    || (result.Risk == Constants.phototherapy.Medium && dBilirubin < dBilirubinIntermediateRisk)
                    || (result.Risk == Constants.phototherapy.High && dBilirubin < dBilirubinHighRisk))
                {
                    result.Phototherapy = "No";
                }
            }

            return result;
        }

        /// <summary>
        /// The two codes are summed. A sum of 2 (risk factors and under 38 weeks) is High, 4 (no
        /// risk factors and 38 weeks or more) is Low, and the mixed sum of 3 is Medium.
        /// </summary>
        private static string SetRisk(int miGestation, int miRiskFactors)
        {
            string sRisk = Constants.phototherapy.Medium;

            if (miRiskFactors + miGestation == 2)
            {
                sRisk = Constants.phototherapy.High;
            }

            if (miRiskFactors + miGestation == 4)
            {
                sRisk = Constants.phototherapy.Low;
            }

            return sRisk;
        }

        /// <summary>
        /// When both flags are true, the later check wins, so No (2) overrides Yes (1). When
        /// neither is set, the passed-in value comes back. CalcGestationValue follows the same
        /// rule.
        /// </summary>
        private static int CalcRiskFactor(bool mbRiskFactorsYes, bool mbRiskFactorsNo, int miRiskFactors)
        {
            if (mbRiskFactorsYes)
                miRiskFactors = 1;

            if (mbRiskFactorsNo)
                miRiskFactors = 2;
            
            return miRiskFactors;
        }

        private static int CalcGestationValue(bool mbBtnLessThan38Wks, bool mbBtnGreaterEqual38Wks, int miGestation)
        {
            if (mbBtnLessThan38Wks)
                miGestation = 1;

            if (mbBtnGreaterEqual38Wks)
                miGestation = 2;
            
            return miGestation;
        }
    }
}
