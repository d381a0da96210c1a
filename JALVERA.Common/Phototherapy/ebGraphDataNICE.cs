using System;
using System.Collections.Generic;
using JALVERA.Common.Phototherapy.BL;

namespace JALVERA.Common.Phototherapy
{
    /// <summary>
    /// Class used to transfer graph data.
    /// </summary>
    public class ebGraphDataNICE
    {

        /// <summary>
        /// Gets or sets the age hours.
        /// </summary>
        /// <value>The age hours.</value>
        public int AgeHours { get; set; }

        /// <summary>
        /// Gets or sets the bilirubin.
        /// </summary>
        /// <value>The bilirubin.</value>
        public double BilirubinPhototherapy { get; set; }

        /// <summary>
        /// Gets or sets the bilirubin EX.
        /// </summary>
        /// <value>The bilirubin EX.</value>
        public double BilirubinExchangeTransfusion { get; set; }

        /// <summary>
        /// Gets the graph data.
        /// </summary>
        /// <param name="piMinGraphValueX">The graph minimum x.</param>
        /// <param name="piMaxGraphValueX">The graph maximum x.</param>
        /// <param name="piMinGraphValueY">The graph minimum Y.</param>
        /// <param name="piMaxGraphValueY">The graph maximum Y.</param>
        /// <param name="psBilirubinUnits">The bilirubin units.</param>
        /// <returns></returns>
        public static List<ebGraphDataNICE> GetGraphData(
                                                        float piMinGraphValueX, 
                                                        float piMaxGraphValueX, 
                                                        float piMinGraphValueY, 
                                                        float piMaxGraphValueY, 
                                                        string psBilirubinUnits, 
                                                        int piGestationWks)
        {
                // Builds the curves from 0 to 336 h in 6 h steps, which gives 57 points.
                const int HOURS = 14*24;  // maximum hours in graph
                const int HOURSINTERVAL = 6; // interval in hours for graph data points

                // Only the row count is used, to size the loop. The array itself is never filled.
                double[,] data = new double[Convert.ToInt32(HOURS/HOURSINTERVAL) + 1,3];
                var result = new List<ebGraphDataNICE>(); 
        
                double dUnits = 1;
                int iAgeHours = 0;
                double dValueLevels = 0;
                double dValueExTrasfusion = 0;
        
                if (psBilirubinUnits == Constants.Bilirubin.BilirubinTypeUSA)
                {
                    dUnits = 17.1;
                }

                // The Y bounds are ignored here, so the values are not clamped, unlike in
                // ebGraphDataOther.
                for (int i = 0; i <= data.GetUpperBound(0); i++)
                {      
                    iAgeHours = (HOURSINTERVAL * i);

                    // Thresholds come back in µmol/L, so dividing by 17.1 gives mg/dL when the USA
                    // units are set.
                    dValueLevels = Calculations.CalculateGaphValue(CalculationValues.CalculationType.Phototherapy, piGestationWks, iAgeHours)/dUnits;
                    dValueExTrasfusion = Calculations.CalculateGaphValue(CalculationValues.CalculationType.ExchangeTransfusion, piGestationWks, iAgeHours)/dUnits;

                    // X is filtered after computing, so points outside the range still cost one
                    // calculation each.
                    if (iAgeHours >= piMinGraphValueX && iAgeHours <= piMaxGraphValueX)
                    {
                        var oDataX = new ebGraphDataNICE();

                        oDataX.AgeHours = iAgeHours;
                        oDataX.BilirubinPhototherapy = dValueLevels;
                        oDataX.BilirubinExchangeTransfusion = dValueExTrasfusion;

                        result.Add(oDataX);
                    }
                }
                
                return result;
        
        }

    }
}
