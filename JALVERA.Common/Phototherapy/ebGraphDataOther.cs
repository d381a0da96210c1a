/*
 * Supplies three bilirubin curves by hour of age for the non-NICE chart and lookup. GetGraphData
 * walks a fixed table with one row per hour, from 0 to 168. It divides each band by 17.1 when USA
 * units are asked for and keeps rows whose hour lies in the x range and whose bands reach into the
 * y range. Each kept value is then clamped into the y range by SetGraphValue.
 * CalculateResultsOther calls it with a single hour to read that hour's thresholds.
 */
using System;
using System.Collections.Generic;

namespace JALVERA.Common.Phototherapy
{
    /// <summary>
    /// Each instance is one chart point, and GetGraphData is the only code here that creates them.
    /// </summary>
    public class ebGraphDataOther
    {
        /// <summary>
        /// Backing fields for the properties below: one hour and its three band values.
        /// </summary>
        private int m_AgeHours;
        private double m_BilirubinHighRisk;
        private double m_BilirubinIntermediateRisk;
        private double m_BilirubinLowRisk;


        /// <summary>
        /// Gets or sets the age hours.
        /// </summary>
        /// <value>The age hours.</value>
        public int AgeHours
        {
            get { return m_AgeHours; }
            set { m_AgeHours = value; }
        }

        /// <summary>
        /// Gets or sets the bilirubin high risk.
        /// </summary>
        /// <value>The bilirubin high risk.</value>
        public double BilirubinHighRisk
        {
            get { return m_BilirubinHighRisk; }
            set { m_BilirubinHighRisk = value; }
        }

        /// <summary>
        /// Gets or sets the bilirubin intermediate risk.
        /// </summary>
        /// <value>The bilirubin intermediate risk.</value>
        public double BilirubinIntermediateRisk
        {
            get { return m_BilirubinIntermediateRisk; }
            set { m_BilirubinIntermediateRisk = value; }
        }

        /// <summary>
        /// Gets or sets the bilirubin low risk.
        /// </summary>
        /// <value>The bilirubin low risk.</value>
        public double BilirubinLowRisk
        {
            get { return m_BilirubinLowRisk; }
            set { m_BilirubinLowRisk = value; }
        }


        /// <summary>
        /// Gets the graph data.
        /// </summary>
        /// <param name="piMinGraphValueX">The graph minimum x.</param>
        /// <param name="piMaxGraphValueX">The graph maximum x.</param>
        /// <param name="piMinGraphValueY">The graph minimum Y.</param>
        /// <param name="piMaxGraphValueY">The graph maximum Y.</param>
        /// <param name="psBilirubinUnits">The bilirubin units.</param>
        /// <returns></returns>
        public static List<ebGraphDataOther> GetGraphData(float piMinGraphValueX, float piMaxGraphValueX, float piMinGraphValueY, float piMaxGraphValueY, string psBilirubinUnits)
        {
            // Each row holds the hour, then the values copied into BilirubinLowRisk,
            // BilirubinIntermediateRisk and BilirubinHighRisk, in that order. Hours run from 0 to
            // 168 in steps of 1, and the values are unscaled. The hour is read from column 0, not
            // inferred from the row index.
            double[,] data = new double[,]{
            {0,112,86,62},
            {1,116,89,65},
            {2,120,93,69},
            {3,123,96,72},
            {4,127,100,75},
            {5,131,104,78},
            {6,135,107,82},
            {7,138,111,85},
            {8,142,115,88},
            {9,146,118,91},
            {10,149,122,95},
            {11,153,126,98},
            {12,157,129,101},
            {13,160,132,104},
            {14,164,136,106},
            {15,167,139,109},
            {16,171,142,111},
            {17,174,145,114},
            {18,178,148,117},
            {19,181,151,119},
            {20,185,154,122},
            {21,188,157,124},
            {22,192,160,127},
            {23,195,163,130},
            {24,198,166,132},
            {25,201,169,135},
            {26,204,171,137},
            {27,207,174,140},
            {28,209,176,142},
            {29,212,179,145},
            {30,215,181,147},
            {31,218,184,149},
            {32,221,186,152},
            {33,223,189,154},
            {34,226,191,157},
            {35,229,194,159},
            {36,232,196,162},
            {37,234,199,164},
            {38,237,201,167},
            {39,239,203,169},
            {40,242,205,172},
            {41,244,207,174},
            {42,247,209,177},
            {43,249,212,180},
            {44,252,214,182},
            {45,254,216,185},
            {46,257,218,187},
            {47,259,220,190},
            {48,262,222,193},
            {49,263,224,194},
            {50,265,227,196},
            {51,267,229,198},
            {52,269,231,199},
            {53,270,233,201},
            {54,272,235,203},
            {55,274,237,205},
            {56,276,240,206},
            {57,277,242,208},
            {58,279,244,210},
            {59,281,246,212},
            {60,283,248,213},
            {61,284,250,215},
            {62,286,251,216},
            {63,287,252,218},
            {64,289,254,220},
            {65,290,255,221},
            {66,292,256,223},
            {67,294,258,224},
            {68,295,259,226},
            {69,297,260,227},
            {70,298,262,229},
            {71,300,263,230},
            {72,301,265,232},
            {73,303,266,233},
            {74,305,267,233},
            {75,306,269,234},
            {76,308,270,235},
            {77,309,271,235},
            {78,311,273,236},
            {79,313,274,237},
            {80,314,275,237},
            {81,316,277,238},
            {82,317,278,239},
            {83,319,280,239},
            {84,320,281,240},
            {85,322,282,241},
            {86,324,283,242},
            {87,325,284,242},
            {88,327,286,243},
            {89,328,287,244},
            {90,330,288,244},
            {91,331,289,245},
            {92,333,290,246},
            {93,335,292,246},
            {94,336,293,247},
            {95,338,294,248},
            {96,339,295,248},
            {97,340,296,249},
            {98,341,297,249},
            {99,342,298,249},
            {100,343,299,250},
            {101,343,300,250},
            {102,344,301,251},
            {103,345,302,251},
            {104,346,303,251},
            {105,347,304,252},
            {106,348,305,252},
            {107,348,306,253},
            {108,349,307,253},
            {109,350,307,253},
            {110,351,307,254},
            {111,352,307,254},
            {112,352,307,254},
            {113,352,308,255},
            {114,354,308,255},
            {115,355,308,255},
            {116,356,308,255},
            {117,357,308,256},
            {118,357,308,256},
            {119,358,309,256},
            {120,359,309,257},
            {121,359,309,257},
            {122,359,309,257},
            {123,359,309,257},
            {124,359,309,257},
            {125,359,309,257},
            {126,359,309,257},
            {127,359,309,257},
            {128,359,309,257},
            {129,359,309,257},
            {130,359,309,257},
            {131,359,309,257},
            {132,359,309,257},
            {133,359,309,257},
            {134,359,309,257},
            {135,359,309,257},
            {136,359,309,257},
            {137,359,309,257},
            {138,359,309,257},
            {139,359,309,257},
            {140,359,309,257},
            {141,359,309,257},
            {142,359,309,257},
            {143,359,309,257},
            {144,359,309,257},
            {145,359,309,257},
            {146,359,309,257},
            {147,359,309,257},
            {148,359,309,257},
            {149,359,309,257},
            {150,359,309,257},
            {151,359,309,257},
            {152,359,309,257},
            {153,359,309,257},
            {154,359,309,257},
            {155,359,309,257},
            {156,359,309,257},
            {157,359,309,257},
            {158,359,309,257},
            {159,359,309,257},
            {160,359,309,257},
            {161,359,309,257},
            {162,359,309,257},
            {163,359,309,257},
            {164,359,309,257},
            {165,359,309,257},
            {166,359,309,257},
            {167,359,309,257},
            {168,359,309,257}};

            // Rows are added in table order, so the list is sorted by hour. It is empty when no
            // hour falls in the x range.
            var result = new List<ebGraphDataOther>();

            double dUnits = 1;
            double dLowRisk = 0;
            double dIntermediateRisk = 0;
            double dHighRisk = 0;

            // Only the exact "USA" key rescales. Any other unit string, including an empty one,
            // leaves the table values unchanged.
            if(psBilirubinUnits == Constants.Bilirubin.BilirubinTypeUSA)
            {
                dUnits = 17.1;
            }

            // GetUpperBound(0) is the last row index, 168, so every row is visited.
            for (int i = 0; i <= data.GetUpperBound(0); i++)
            {
                // Example: the 24-hour row in USA units gives 198 / 17.1 ≈ 11.58, 166 / 17.1 ≈
                // 9.71 and 132 / 17.1 ≈ 7.72.
                dLowRisk = data[i, 1] / dUnits;
                dIntermediateRisk = data[i, 2] / dUnits;
                dHighRisk = data[i, 3] / dUnits;

                // determine if graph data falls within the range of the x axis
                if (data[i, 0] >= piMinGraphValueX && data[i, 0] <= piMaxGraphValueX)
                {
                    // A row is skipped only when all three values lie below the y minimum or all
                    // three lie above the y maximum. If any one band reaches into the range, the
                    // whole row is kept.
                    if (dLowRisk >= piMinGraphValueY || dIntermediateRisk >= piMinGraphValueY || dHighRisk >= piMinGraphValueY)
                    {
                        if (dLowRisk <= piMaxGraphValueY || dIntermediateRisk <= piMaxGraphValueY || dHighRisk <= piMaxGraphValueY)
                        {
                            var item = new ebGraphDataOther();

                            // Column 0 holds whole numbers, so the conversion loses nothing.
                            item.AgeHours = Convert.ToInt32(data[i, 0]);
                            // Values that fall outside the y range are pinned to its edge rather
                            // than dropped, so a chart line runs along the border. With the 0 to
                            // 400 range used by CalculateResultsOther, no table value is changed
                            // in either unit.
                            item.BilirubinLowRisk = SetGraphValue(dLowRisk, piMinGraphValueY, piMaxGraphValueY);
                            item.BilirubinIntermediateRisk = SetGraphValue(dIntermediateRisk, piMinGraphValueY, piMaxGraphValueY);
                            item.BilirubinHighRisk = SetGraphValue(dHighRisk, piMinGraphValueY, piMaxGraphValueY);

                            result.Add(item);
                        }
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Clamps pdValue into the range from piMinValue to piMaxValue: with 0 and 400, 420 becomes
        /// 400 and -5 becomes 0. The maximum check runs second, so it decides when both bounds
        /// apply.
        /// </summary>
        private static double SetGraphValue(double pdValue, float piMinValue, float piMaxValue)
        {
            var dResult = pdValue;

            if (pdValue < piMinValue)
                dResult = piMinValue;

            if (pdValue > piMaxValue)
                dResult = piMaxValue;

            return dResult;
        }


    }
}
