using System;
using JALVERA.Common;
using JALVERA.Common.BL.Managers;
using Xunit;

namespace JALVERA.Tests.Common
{
    public class WeightTests
    {
        [Fact]
        public void EstimatedWeightAndItsToleranceForAChild()
        {
            // APLS, boy of 3 years: 3*2+8 = 14 kg; the input page warns outside 50%, i.e. 7 to 21 kg.
            Assert.Equal("14", HelperDrugsFormulaCalculator.GetEstimatedWeightText("APLS", true, false, "3", "", "", DateTime.Today));
            Assert.False(WeightManager.isOutsideTolerance("APLS", 3 * 365.5, "Male", 21, 50));
            Assert.True(WeightManager.isOutsideTolerance("APLS", 3 * 365.5, "Male", 21.5, 50));

            // WHO, girl of 10 days: row 7 to 13.999 days, female 3.3 kg (male 3.5 kg).
            Assert.Equal("3.3", HelperDrugsFormulaCalculator.GetEstimatedWeightText("WHO", true, true, "", "", "10", DateTime.Today));
            Assert.False(WeightManager.isOutsideTolerance("WHO", 10, "Female", 4.9, 50));
            Assert.True(WeightManager.isOutsideTolerance("WHO", 10, "Female", 5, 50));
        }

        [Theory]
        [InlineData("APLS", 200, "Male", 7)]            // 0 yrs 6 mths: 6*0.5+4
        [InlineData("APLS", 3655, "Male", 37)]          // 10 yrs: 10*3+7
        [InlineData("APLS", 5848, "Male", 70)]          // 16 yrs: 16*3+22
        [InlineData("APLS", 6213.5, "Male", 0)]         // 17 yrs: no band
        [InlineData("XYZ", 1096.5, "Male", 14)]         // an unknown code falls back to APLS
        [InlineData("WHO", 10, "Male", 3.5)]
        [InlineData("WHO", 10, "Unknown", 3.3)]         // anything but Male takes the female column
        [InlineData("WHO", 6000, "Male", 0)]            // past the last row (5878 days)
        [InlineData("NEONATAL", 161, "Unknown", 0.585)] // 23 weeks + 0 days
        [InlineData("NEONATAL", 161, "Male", 0.61)]
        [InlineData("NEONATAL", 161.5, "Male", 0)]      // only a row's exact day matches
        public void WeightEstimateByMethodAgeAndSex(string code, double ageInDays, string sex, double expected)
        {
            Assert.Equal(expected, WeightManager.CalculateWeight(code, ageInDays, sex), 9);
        }

        [Theory]
        [InlineData("APLS", 1096.5, 7, false)]       // 14 kg +-50%: the edges count as inside
        [InlineData("APLS", 1096.5, 6.9, true)]
        [InlineData("WHO", 10, 5.25, false)]         // 3.5 kg +-1.75
        [InlineData("WHO", 10, 5.3, true)]
        [InlineData("NEONATAL", 1096.5, 14, false)]  // codes other than WHO use the APLS band
        [InlineData("APLS", 6213.5, 60, true)]       // no estimate: every weight is outside
        public void WeightToleranceBand(string code, double ageInDays, double weight, bool outside)
        {
            Assert.Equal(outside, WeightManager.isOutsideTolerance(code, ageInDays, "Male", weight, 50));
        }

        [Theory]
        [InlineData(true, 0, -1)]        // years, months and days all left empty
        [InlineData(false, -10, 10)]     // date of birth 10 days ago
        [InlineData(false, 1, -99)]      // date of birth in the future
        public void AgeEntryEdges(bool yearsMonthsDays, int dobFromToday, double expected)
        {
            Assert.Equal(expected, HelperDrugsFormulaCalculator.CalcAgeInDays(yearsMonthsDays, "", "", "", DateTime.Today.AddDays(dobFromToday)));
        }

        [Theory]
        [InlineData(true, "0", "", "", 0)]          // "0" counts as no weight
        [InlineData(false, "", "7", "8", 3.4019)]   // 7/2.204622622 + 8/35.273961952
        public void WeightFromKgOrPoundsAndOunces(bool kgs, string kgText, string lbs, string ozs, double expected)
        {
            Assert.Equal(expected, HelperDrugsFormulaCalculator.CalcWeightInKgs(kgs, false, kgText, lbs, ozs), 4);
        }
    }
}
