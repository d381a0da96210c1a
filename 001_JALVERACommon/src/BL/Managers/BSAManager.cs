#region Definitions
using System;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;
using JALVERA.Common.DAL;
#endregion

namespace JALVERA.Common.BL.Managers
{
    /// <summary>
    /// Body surface area lookup by weight band.
    /// </summary>
    public static class BSAManager
    {
        #region Get BSA Figures
        public static BSAFigures GetBSAFigures()
        {
            return DataManager.GetBSAFigures();
        }

        public static double CalculateBSA(double pdWeightInKgs)
        {
            BSAFigures myBSAFigures = GetBSAFigures();

            return GetBSAFigure(pdWeightInKgs, myBSAFigures);

        }


        /// <summary>
        /// Bands are inclusive at both ends and the last matching band wins. A weight outside every
        /// band returns 0.
        /// </summary>
        private static double GetBSAFigure(double pdWeightInKgs, BSAFigures myBSAFigures)
        {
            double dblBSAFigure = 0;

            //Loop through collection of BSA ranges, to find which range the pdWeightInKgs falls in, then work out the BSA
            foreach (BSARange myBSARange in myBSAFigures.BSARanges)
            {
                Double dblWeightRangeMin = Convert.ToDouble(myBSARange.WeightRangeMin);
                Double dblWeightRangeMax = Convert.ToDouble(myBSARange.WeightRangeMax);
                Double dblBSA = Convert.ToDouble(myBSARange.BSA);

                if (pdWeightInKgs >= dblWeightRangeMin && pdWeightInKgs <= dblWeightRangeMax)
                {
                    dblBSAFigure = dblBSA;
                }
            }

            return dblBSAFigure;
        }
        #endregion

    }
}
