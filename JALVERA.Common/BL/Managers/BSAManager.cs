using System;
using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers
{
	public static class BSAManager
	{
		#region methods
		#region constructors
		static BSAManager ()
		{
		}
		#endregion constructors

		#region operations
		#region reading

		/// <summary>
		/// Fetched from DataManager on every call; nothing is kept here.
		/// </summary>
		public static BSAFigures GetBSAFigures()
		{
			return DataManager.GetBSAFigures();
		}
		#endregion

		#region calcs

		/// <summary>
		/// Calculates the BSA.
		/// </summary>
		/// <returns>The BSA.</returns>
		/// <param name="pdWeightInKgs">Weight in kgs.</param>
		public static double CalculateBSA (double pdWeightInKgs)
		{
			BSAFigures myBSAFigures = GetBSAFigures ();
			return GetBSAFigure (pdWeightInKgs, myBSAFigures);
		}

		/// <summary>
		/// Gets the BSA figure.
		/// </summary>
		/// <returns>The BSA figure.</returns>
		/// <param name="pdWeightInKgs">Weight in kgs.</param>
		/// <param name="myBSAFigures">My BSA figures.</param>
		static double GetBSAFigure (double pdWeightInKgs, BSAFigures myBSAFigures)
		{
			double ldResult = 0;

			// Ranges include both ends and every range is checked, so the last matching range
			// wins. A weight that falls in no range gives 0.
			foreach (BSARange myBSARange in myBSAFigures.BSARanges) {
				double ldWeightRangeMin = Convert.ToDouble (myBSARange.WeightRangeMin);
				double ldWeightRangeMax = Convert.ToDouble (myBSARange.WeightRangeMax);
				double ldBSA = Convert.ToDouble (myBSARange.BSA);
				if (pdWeightInKgs >= ldWeightRangeMin && pdWeightInKgs <= ldWeightRangeMax) {
					ldResult = ldBSA;
				}
			}

			return ldResult;
		}
		#endregion calcs
		#endregion operations
		#endregion methods
	}
}
