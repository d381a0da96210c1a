/*
 * Holds the shared constants of the phototherapy code. These are the action labels written to
 * CalculationResult.Action, the "UK" and "USA" keys compared with the units argument, unit display
 * text, a preference key, an hour limit and the risk labels that SetRisk returns.
 */
namespace JALVERA.Common.Phototherapy
{
    public class Constants
    {

        public static class Action
        {
            public const string None = "None";
            public const string Phototherapy = "Phototherapy";
            public const string ExchangeTransfusion = "Exchange Transfusion";
        }

        public static class Bilirubin
        {
            /// <summary>
            /// The default units resolve to the UK key.
            /// </summary>
            public const string BilirubinDefault = BilirubinTypeUK;

            public const string BilirubinTypeUK = "UK";
            public const string BilirubinTypeUKUnits = "µmol/L";
            public const string AlbuminUKUnits = "30 g/L";

            public const string BilirubinTypeUSA = "USA";
            public const string BilirubinTypeUSAUnits = "mg/dL";
            public const string AlbuminUSAUnits = "3 g/dL";

        }

        public static class Perference
        {
            public const string BilirubinUnits = "BilirubinUnits";
        }

        public static class Settings
        {
            /// <summary>
            /// 168 equals the last hour row in the ebGraphDataOther table.
            /// </summary>
            public const int MaxHours = 168;
        }

        public static class phototherapy
        {
            public const string Low = "Low";
            public const string Medium = "Medium";
            public const string High = "High";
        }


    }



}
