using System;
using System.Collections.Generic;
using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers
{
	/// <summary>
	/// Estimates a child's weight by WHO figures, APLS formulas or a neonatal table, and checks an
	/// entered weight against a percentage band around that estimate.
	/// </summary>
	public static partial class WeightManager
	{
		#region constants

		/// <summary>
		/// Estimate weight code.
		/// Used to populate WeightList
		/// </summary>
		public static class EstimateWeightCode{
			public const string WHO = "WHO";
			public const string APLS = "APLS";
			public const string NEONATAL = "NEONATAL";
		}

		public static class Gender{
			public const string Male = "Male";
			public const string Female = "Female";
			public const string Unknown = "Unknown";
		}

		#endregion constants

		#region methods
		#region constructors
		static WeightManager ()
		{
		}
		#endregion constructors

		#region reading
		
		#region Gets

		/// <summary>
		/// Gets weight figures relating to estimated weight code
		/// </summary>
		public static WHOWeightFigures GetWeightFigures(string psEstimateWeightCode)
		{
			// Only WHO has figures here; any other code returns null.
			if (psEstimateWeightCode == EstimateWeightCode.WHO) {
			return WhoGetWeightFigures ();
			} else {
			return null;
			}
		}
		#endregion Gets

		#endregion reading

		#region operations

		/// <summary>
		/// Calculates the weight.
		/// </summary>
		/// <returns>The weight.</returns>
		/// <param name="psEstimateWeightCode">Estimate weight code.</param>
		/// <param name="pdAgeinDays">Ageinm days.</param>
		/// <param name="psSex">Sex.</param>
		public static double CalculateWeight(string psEstimateWeightCode, double pdAgeinDays, string psSex)
		{
			//WHO, NEONATAL, APLS
			// Unrecognised codes, including null, fall back to APLS.
			switch (psEstimateWeightCode) { 
			case EstimateWeightCode.WHO:
				return WHOCalculateWeight (pdAgeinDays, psSex);
			case EstimateWeightCode.APLS:
				return APLSCalculateWeight (pdAgeinDays);
			case EstimateWeightCode.NEONATAL:
				return NEONATALCalculateWeight (pdAgeinDays, psSex);
			default:
				return APLSCalculateWeight (pdAgeinDays);
			}
		}

		/// <summary>
		/// Gets the estimated weight text.
		/// </summary>
		/// <returns>The estimated weight text.</returns>
		/// <param name="psEstimateWeightCode">Estimate weight code.</param>
		/// <param name="psWeeksText">Weeks text.</param>
		/// <param name="psDayText">Day text.</param>
		public static string GetEstimatedWeightText(string psEstimateWeightCode, string psWeeksText, string psDayText)
		{
			double ldAgeInDays = CalcAgeInDays (psWeeksText, psDayText);
			// Sex is always "Unknown" here: WHO then takes the female column, NEONATAL its unknown
			// column, and APLS ignores it.
			return CalculateWeight(psEstimateWeightCode,ldAgeInDays,"Unknown").ToString ();
		}

		/// <summary>
		/// Gets the gender text.
		/// </summary>
		/// <returns>The gender text.</returns>
		/// <param name="pbFemaleBoxChecked">If set to <c>true</c> pb female box checked.</param>
		public static string GetGenderText(Boolean pbFemaleBoxChecked)
		{
			// An unchecked box means male; there is no unknown option here.
			string msGenderText = "Male";
			if (pbFemaleBoxChecked)
				msGenderText = "Female";
			return msGenderText;
		}

		/// <summary>
		/// Calcs the age in days.
		/// </summary>
		/// <returns>The age in days.</returns>
		/// <param name="psTxtfldWeeks">Pstxtfld weeks.</param>
		/// <param name="psTxtfldDays">Pstxtfld days.</param>
		public static double CalcAgeInDays(string psTxtfldWeeks, string psTxtfldDays)
		{
			double ldAgeInDays = 0;

			//Age = 42 weeks, 6 days => (42 * 7) + 6
			if (psTxtfldWeeks != "" && psTxtfldDays != "") {
				ldAgeInDays = Convert.ToDouble (psTxtfldWeeks) * 7 + Convert.ToDouble (psTxtfldDays);
			}
			Console.WriteLine ("mdAgeInDays: {0} ", ldAgeInDays);
			return ldAgeInDays;
		}

		/// <summary>
		/// Calcs the weight in kgs.
		/// </summary>
		/// <returns>The weight in kgs.</returns>
		/// <param name="pbWeightKgsChecked">If set to <c>true</c> pb weight kgs checked.</param>
		/// <param name="pbWeightEstChecked">If set to <c>true</c> pb weight est checked.</param>
		/// <param name="psWeightKgs">Weight kgs.</param>
		/// <param name="psWeightLbs">Weight lbs.</param>
		/// <param name="psWeightOzs">Weight ozs.</param>
		public static double CalcWeightInKgs(Boolean pbWeightKgsChecked, Boolean pbWeightEstChecked, string psWeightKgs, string psWeightLbs, string psWeightOzs)
		{
			double ldWeightInKgs = 0;

			// The estimate option reads the kilogram field too. A blank or "0" field leaves the
			// weight at 0.
			if (pbWeightKgsChecked || pbWeightEstChecked)
			{
				if (psWeightKgs != "" && psWeightKgs != "0")
				{
					ldWeightInKgs = Convert.ToDouble(psWeightKgs);
				}
			}
			else
			{
				double ldWeightInLbs = 0;
				double ldWeightInOzs = 0;
				if (psWeightLbs != "" && psWeightLbs != "0")
				{
					// Pounds and ounces must be whole numbers; Convert.ToInt32 throws on text such
					// as "7.5".
					ldWeightInLbs = Convert.ToInt32(psWeightLbs);
				}
				if (psWeightOzs != "" && psWeightOzs != "0")
				{
					ldWeightInOzs = Convert.ToInt32(psWeightOzs);
				}
				ldWeightInKgs = Helper.ConvertPoundsOncesToKiloGrams (ldWeightInLbs, ldWeightInOzs);
			}
			Console.WriteLine ("mdWeightInKgs: {0} ", ldWeightInKgs);
			return ldWeightInKgs;
		}

		/// <summary>
		/// Checks if outside tolerance.
		/// </summary>
		/// <returns><c>true</c>, if outside tolerance was ised, <c>false</c> otherwise.</returns>
		/// <param name="psEstimateWeightCode">Estimate weight code.</param>
		/// <param name="pdAge">Age.</param>
		/// <param name="psGender">Ps gender.</param>
		/// <param name="pdWeight">Weight.</param>
		/// <param name="pdWeightTolerancePercentage">Weight tolerance percentage.</param>
		public static Boolean isOutsideTolerance(string psEstimateWeightCode, double pdAge, string psGender, double pdWeight, double pdWeightTolerancePercentage)
		{
			//WHO, APLS, Neonatal

			if (psEstimateWeightCode == "WHO") {
				return WHOisOutsideTolerance (pdAge, psGender, pdWeight, pdWeightTolerancePercentage);
			} else {
				// Every code except "WHO", NEONATAL included, is checked against the APLS
				// estimate.
				return APLSisOutsideTolerance (pdAge, pdWeight, pdWeightTolerancePercentage);
			}
		}

		#region APLS
		#region calcs

		/// <summary>
		/// Builds the APLS lookup rows: 0 to 11 months use months*0.5+4, 1 to 5 years use
		/// years*2+8, and 6 to 15 years use years*3+7. For example, 6 months gives 7 kg, 3 years
		/// gives 14 kg and 10 years gives 37 kg.
		/// </summary>
		static public APLSWeightList APLSPopulateWeights ()
		{
			APLSWeightList result = new APLSWeightList ();

			List<APLSWeight> lAPLSWeightList = new List<APLSWeight> ();

			// Builds the chart rows: months 0 to 11 at 30.5 days each, then years 1 to 5 and 6 to
			// 15 at 365.5 days each, using the same formulas as APLSCalculateWeight. There is no
			// row for 16 years.
			int loop = 0;
			do {
				APLSWeight lAPLSWeight = new APLSWeight (Convert.ToDouble (loop * Constants.DateConversion.DaysPerMonth), string.Format ("{0} months", loop), Convert.ToDouble (loop * 0.5 + 4));
				lAPLSWeightList.Add (lAPLSWeight);
				loop++;
			} while (loop <= 11);

			loop = 1;
			do {
				APLSWeight lAPLSWeight = new APLSWeight (Convert.ToDouble (loop * Constants.DateConversion.DaysPerYear), string.Format ("{0} years", loop), Convert.ToDouble (loop * 2 + 8));
				lAPLSWeightList.Add (lAPLSWeight);
				loop++;
			} while (loop <= 5);

			loop = 6;
			do {
				APLSWeight lAPLSWeight = new APLSWeight (Convert.ToDouble (loop * Constants.DateConversion.DaysPerYear), string.Format ("{0} years", loop), Convert.ToDouble (loop * 3 + 7));
				lAPLSWeightList.Add (lAPLSWeight);
				loop++;
			} while (loop <= 15);

			result.APLSWeights = lAPLSWeightList;

			return result;
		}

		static double APLSCalcWeightEstMin(double pdAge, double pdWeightTolerancePercentage)
		{
			double ldResult = 0;

			double ldWeightEst = APLSCalculateWeight(pdAge);

			// Example: an estimate of 14 kg with 10% gives 14 - 1.4 = 12.6 kg.
			ldResult = ldWeightEst - ((ldWeightEst * pdWeightTolerancePercentage) / 100);

			return ldResult;
		}

		static double APLSCalcWeightEstMax(double pdAge, double pdWeightTolerancePercentage)
		{
			double ldResult = 0;

			double ldWeightEst = APLSCalculateWeight(pdAge);

			// The same example gives 14 + 1.4 = 15.4 kg.
			ldResult = ldWeightEst + ((ldWeightEst * pdWeightTolerancePercentage) / 100);

			return ldResult;
		}

		/// <summary>
		/// Checks if outside tolerance.
		/// </summary>
		/// <returns><c>true</c>, if outside tolerance was ised, <c>false</c> otherwise.</returns>
		/// <param name="pdAge">Age.</param>
		/// <param name="pdWeight">Weight.</param>
		/// <param name="pdWeightTolerancePercentage">Weight tolerance percentage.</param>
		static Boolean APLSisOutsideTolerance(double pdAge, double pdWeight, double pdWeightTolerancePercentage)
		{
			Boolean lbResult = true;

			//Check estimated weights
			double pdWeightEstMin = APLSCalcWeightEstMin(pdAge, pdWeightTolerancePercentage);
			double pdWeightEstMax = APLSCalcWeightEstMax(pdAge, pdWeightTolerancePercentage);

			// Both bounds are inclusive, so 15.4 is inside the 12.6 to 15.4 band. When no estimate
			// is found (0), the band collapses to 0 and any positive weight is outside.
			if (pdWeight >= pdWeightEstMin && pdWeight <= pdWeightEstMax) {
				lbResult = false;
			}

			return lbResult;
		}
		#endregion calcs
		#endregion APLS

		#region WHO

		#region gets

		/// <summary>
		/// Who gets weight figures.
		/// Populates WHOWeightList
		/// </summary>
		static WHOWeightFigures WhoGetWeightFigures()
		{
			return DataManager.WHOGetWeightFigures ();
		}
		#endregion gets

		#region calcs

		/// <summary>
		/// WHO Calculates the weight.
		/// </summary>
		/// <returns>The calculate weight.</returns>
		/// <param name="pdAgeinDays">Ageinm days.</param>
		/// <param name="psSex">Sex.</param>
		static double WHOCalculateWeight (double pdAgeinDays, string psSex)
		{
			// Figures come from DataManager on each call, and the min and max checks each fetch
			// them again.
			WHOWeightFigures myWeightFigures = WhoGetWeightFigures ();
			return CalculateWhoWeight (pdAgeinDays, psSex, myWeightFigures);
		}
		#endregion calcs
		#endregion WHO

		#region NEONATAL

		#region gets

		/// <summary>
		/// Neonatals the gets weight figures.
		/// Populates a WeightList
		/// </summary>
		static WeightFigures NEONATALGetWeightFigures()
		{
			return DataManager.GetWeightFigures ();
		}
		#endregion gets

		#region calcs

		#endregion calcs
		#endregion NEONATAL
		#endregion operations

		#endregion methods
	}

}
