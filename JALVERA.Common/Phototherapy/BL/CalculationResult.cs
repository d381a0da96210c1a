using System;

namespace JALVERA.Common.Phototherapy.BL
{
    /// <summary>
    /// Maintains the data required to present the calculation results
    /// </summary>
    public class CalculationResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationResult"/> class.
        /// </summary>
        public CalculationResult()
        {
            // All strings start empty rather than null, so callers can compare them without null
            // checks.
            Type = string.Empty;
            Action = string.Empty;
            ShowGraph = false;
            AgeHours = 0;
            Bilirubin = 0;
            GestationWks = 0;
            BilirubinUnits = string.Empty;
            Risk = string.Empty;
            Phototherapy = string.Empty;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }
        
        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>The action.</value>
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show graph].
        /// </summary>
        /// <value><c>true</c> if [show graph]; otherwise, <c>false</c>.</value>
        public bool ShowGraph { get; set; }
        
        /// <summary>
        /// Gets or sets the age hours.
        /// </summary>
        /// <value>The age hours.</value>
        public int AgeHours { get; set; }

        /// <summary>
        /// Gets or sets the bilirubin.
        /// </summary>
        /// <value>The bilirubin.</value>
        public double Bilirubin { get; set; }

        /// <summary>
        /// Gets or sets the gestation wks.
        /// </summary>
        /// <value>The gestation wks.</value>
        public int GestationWks { get; set; }

        /// <summary>
        /// Gets or sets the bilirubin units.
        /// </summary>
        /// <value>The bilirubin units.</value>
        public string BilirubinUnits { get; set; }

        /// <summary>
        /// Gets or sets the risk.
        /// </summary>
        /// <value>The risk.</value>
        public string Risk { get; set; }


        /// <summary>
        /// Gets or sets the phototherapy.
        /// </summary>
        /// <value>The phototherapy.</value>
        public string Phototherapy { get; set; }

        #endregion


        #region Nested Types 

        /// <summary>
        /// Values for Type. They tell the caller which of the two calculators filled this result:
        /// NICE sets Action, Other sets Risk and Phototherapy.
        /// </summary>
        public static class ResultType
        {
            public const string NICE = "NICE";
            public const string Other = "OTHER";
        }

        #endregion

     }
}
