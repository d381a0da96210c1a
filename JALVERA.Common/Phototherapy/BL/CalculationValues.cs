using System;

namespace JALVERA.Common.Phototherapy.BL
{
    /// <summary>
    /// Holds the values for each calculation type.
    /// </summary>
    public class CalculationValues
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationValues"/> class.
        /// </summary>
        public CalculationValues()
        {
            IsLinear = false;
            MaxValue = 0;
            MinValue = 0;
            MaxHours = 0;
            MinHours = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationValues"/> class.
        /// </summary>
        /// <param name="psCalculationType">Type of the calculation.</param>
        /// <param name="piGestationWks">The gestation WKS.</param>
        /// <param name="piAgeHours">The age hours.</param>
        public CalculationValues(CalculationType psCalculationType, int piGestationWks, int piAgeHours)
        {
            // Fills in one threshold segment for the given gestation and age. Weeks 23 to 37 share
            // a formula, only exactly 38 has fixed values, and anything else, or a negative age,
            // keeps the defaults: non-linear with value 0.
            if (psCalculationType == CalculationType.Phototherapy)
            {
                #region Gest >= 23 Wks <= 37 Wks

                if (piGestationWks >= 23 && piGestationWks <= 37)
                {
                    if (piAgeHours >= 0 && piAgeHours <= 72)
                    {
                        IsLinear = true;
                        // Rises 10 per week from 130 at 23 weeks. For example, 30 weeks gives 200.
                        // It ramps linearly from 40 at hour 0 to that value at 72 h, then stays
                        // flat.
                        MaxValue = ((piGestationWks - 23) * 10) + 130;
                        MinValue = 40;
                        MaxHours = 72;
                        MinHours = 0;
                    }
                    if (piAgeHours > 72)
                    {
                        IsLinear = false;
                        MaxValue = ((piGestationWks - 23) * 10) + 130;
                        MinValue = 0;
                        MaxHours = 0;
                        MinHours = 0;
                    }
                }

                #endregion

                #region 38 + wks 

                if (piGestationWks == 38)
                {
                    // At 38 weeks there are two linear pieces: 100 to 200 over 0 to 24 h, then 200
                    // to 350 over 24 to 96 h. They meet at 24 h, so the curve stays continuous.
                    if (piGestationWks == 38 && piAgeHours >= 0 && piAgeHours <= 24)
                    {
                        IsLinear = true;
                        MaxValue = 200;
                        MinValue = 100;
                        MaxHours = 24;
                        MinHours = 0;
                    }

                    if (piGestationWks == 38 && piAgeHours > 24 && piAgeHours <= 96)
                    {
                        IsLinear = true;
                        MaxValue = 350;
                        MinValue = 200;
                        MaxHours = 96;
                        MinHours = 24;
                    }

                    if (piAgeHours > 96)
                    {
                        IsLinear = false;
                        MaxValue = 350;
                        MinValue = 0;
                        MaxHours = 0;
                        MinHours = 0;
                    }
                }

                #endregion

            }

            if (psCalculationType == CalculationType.ExchangeTransfusion)
            {
                #region Gest >= 23 Wks <= 37 Wks

                if (piGestationWks >= 23 && piGestationWks <= 37)
                {
                    if (piAgeHours >= 0 && piAgeHours <= 72)
                    {
                        IsLinear = true;
                        // Exchange level: 230 at 23 weeks plus 10 per week, reached linearly from
                        // 80 at hour 0 by 72 h. For example, 30 weeks gives 300.
                        MaxValue = ((piGestationWks - 23) * 10) + 230;
                        MinValue = 80;
                        MaxHours = 72;
                        MinHours = 0;
                    }
                    if (piAgeHours > 72)
                    {
                        IsLinear = false;
                        MaxValue = ((piGestationWks - 23) * 10) + 230;
                        MinValue = 0;
                        MaxHours = 0;
                        MinHours = 0;
                    }
                }

                #endregion

                #region 38 + wks 

                if (piGestationWks == 38)
                {
                    // At 38 weeks the level ramps from 100 to 450 over 0 to 42 h, then stays at
                    // 450.
                    if (piGestationWks == 38 && piAgeHours >= 0 && piAgeHours <= 42)
                    {
                        IsLinear = true;
                        MaxValue = 450;
                        MinValue = 100;
                        MaxHours = 42;
                        MinHours = 0;
                    }

                    if (piAgeHours > 42)
                    {
                        IsLinear = false;
                        MaxValue = 450;
                        MinValue = 0;
                        MaxHours = 0;
                        MinHours = 0;
                    }
                }

                #endregion

            }

        }
        #endregion


        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether this instance is linear.
        /// </summary>
        /// <value><c>true</c> if this instance is linear; otherwise, <c>false</c>.</value>
        public bool IsLinear { get; set; }

        /// <summary>
        /// Gets or sets the max value.
        /// </summary>
        /// <value>The max value.</value>
        public int MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the min value.
        /// </summary>
        /// <value>The min value.</value>
        public int MinValue { get; set; }

        /// <summary>
        /// Gets or sets the max hours.
        /// </summary>
        /// <value>The max hours.</value>
        public int MaxHours { get; set; }

        /// <summary>
        /// Gets or sets the min hours.
        /// </summary>
        /// <value>The min hours.</value>
        public int MinHours { get; set; }
        #endregion


        #region Nested Types

        /// <summary>
        /// Selects which of the two threshold curves CalculationValues describes.
        /// </summary>
        public enum CalculationType
        {
            Phototherapy,
            ExchangeTransfusion
        }

        #endregion


    }

}
