/*
 * Tests the jaundice calculations behind the phototherapy screens with the same string inputs
 * those screens pass. It covers the age text and hours round trip, the NICE action chosen from
 * hours, bilirubin, gestation and units, and the AAP risk and phototherapy decision. It also
 * checks the gestation week list shown in the dialog and how a label maps to weeks and to a list
 * position.
 */
using System.Linq;
using JALVERA.Common.BL.Managers;
using JALVERA.Common.Phototherapy;
using JALVERA.Common.Phototherapy.BL;
using Xunit;

namespace JALVERA.Tests.Common
{
    public class PhototherapyTests
    {
        [Fact]
        public void NiceAndAapResultsFromTheScreenInputs()
        {
            // The age picker shows "D Days H Hrs"; the screens turn it back into hours.
            Assert.Equal("1 Days 12 Hrs", Calculations.GetAgeText(36));
            // GetAgeInHoursFromText reverses GetAgeText: 1 day and 12 hours gives 36.
            int hours = Calculations.GetAgeInHoursFromText("1 Days 12 Hrs");
            Assert.Equal(36, hours);

            // NICE, 30 weeks at 36 h: phototherapy line (200-40)/72*36+40 = 120, exchange (300-80)/72*36+80 = 190.
            CalculationResult nice = Calculations.CalculateResultsNICE(hours.ToString(), "150", Calculations.GetGestationWeeks("30 Weeks").ToString(), "UK");
            // A bilirubin of 150 lies between the 120 line and the 190 line, so the action is
            // phototherapy and not exchange.
            Assert.Equal("Phototherapy", nice.Action);
            Assert.True(nice.ShowGraph);

            // AAP: under 38 weeks with risk factors is High risk; the high-risk line at 24 h is 132.
            CalculationResult aap = Calculations.CalculateResultsOther("24", "150", true, false, true, false, "UK");
            Assert.Equal(("High", "Yes"), (aap.Risk, aap.Phototherapy));
        }

        [Theory]
        [InlineData("36", "119", "30", "UK", "None")]
        [InlineData("36", "120", "30", "UK", "Phototherapy")]          // on the line counts as reaching it
        [InlineData("36", "190", "30", "UK", "Exchange Transfusion")]
        [InlineData("36", "10", "30", "USA", "Phototherapy")]          // 10 mg/dL = 171 umol/L
        [InlineData("100", "199", "30", "UK", "None")]                 // past 72 h the line stays at 200
        [InlineData("60", "270", "38", "UK", "None")]                  // 38 weeks, 24-96 h: 200 + 150/72*36 = 275
        [InlineData("36", "150", "", "UK", "")]                        // no gestation chosen: no decision
        public void NiceAction(string hours, string bilirubin, string weeks, string units, string expected)
        {
            // The NICE overload takes hours, bilirubin, weeks and units, and the theory reads only
            // the Action text it returns.
            Assert.Equal(expected, Calculations.CalculateResultsNICE(hours, bilirubin, weeks, units).Action);
        }

        /// <summary>
        /// Risk comes from the two answered pairs: no risk factors with 38 weeks or more gives Low,
        /// either mixed pair gives Medium, and risk factors under 38 weeks gives High. If neither
        /// risk answer is set, both results stay empty.
        /// </summary>
        [Theory]
        [InlineData("24", "150", false, true, false, true, "UK", "Low", "No")]        // low-risk line 198
        [InlineData("24", "166", true, false, false, true, "UK", "Medium", "Yes")]    // medium line 166, reached
        [InlineData("24", "165", false, true, true, false, "UK", "Medium", "No")]
        [InlineData("24", "8", true, false, true, false, "USA", "High", "Yes")]       // 132/17.1 = 7.72 mg/dL
        [InlineData("24", "150", false, false, true, false, "UK", "", "")]            // risk factors not answered
        public void AapRiskAndDecision(string hours, string bilirubin, bool riskYes, bool riskNo, bool under38, bool from38, string units, string risk, string phototherapy)
        {
            CalculationResult result = Calculations.CalculateResultsOther(hours, bilirubin, riskYes, riskNo, under38, from38, units);
            // Risk and decision are compared together as a tuple, so a failure shows both values.
            Assert.Equal((risk, phototherapy), (result.Risk, result.Phototherapy));
        }

        [Fact]
        public void GestationListForTheDialog()
        {
            var items = GestationManager.GetGestationWeekList().Items;
            // The list runs from 38 weeks down to 23 weeks, one week per item, which makes 16
            // items.
            Assert.Equal(16, items.Count);
            Assert.Equal(("≥ 38 Weeks", "38"), (items[0].ItemText, items[0].ItemCode));
            Assert.Equal(("23 Weeks", "23"), (items[15].ItemText, items[15].ItemCode));
            // The plain string list must hold the same texts in the same order as the dialog
            // items.
            Assert.Equal(items.Select(i => i.ItemText), GestationManager.GetGestationStringList());
            // The position counts down from 38: 38 - 30 = 8.
            Assert.Equal(8, GestationManager.FindGestationArrayPosition("30 Weeks"));
            // GetGestationWeeks reads 38 from the label, including its "≥" sign.
            Assert.Equal(38, Calculations.GetGestationWeeks("≥ 38 Weeks"));
        }

        [Fact]
        public void UnknownGestationLabelIsNotFound()
        {
            // Without the "≥" sign, "38 Weeks" is not one of the list labels, so the lookup
            // returns -1.
            Assert.Equal(-1, GestationManager.FindGestationArrayPosition("38 Weeks"));
            // GetGestationWeeks gives 0 for a label that is not in the list.
            Assert.Equal(0, Calculations.GetGestationWeeks("38 Weeks"));
        }
    }
}
