/*
 * Tests the dose logic without a phone. Small class files are built in memory and passed through
 * HelperDrugsFormulaCalculator's parsing, CalculateDosage and RecalcDrug. Dose text blocks of the
 * form f[formula|decimal places|Y or N] are worked out directly. HelperFormulaCalculator's
 * functions, operators and failures are checked on their own. The class-header parser is tested
 * for its filtering and its failure result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using JALVERA.Common;
using JALVERA.Common.BL;
using Xunit;

namespace JALVERA.Tests.Common
{
    public class DoseTests
    {
        /// <summary>
        /// One IV dosage with weight limits 0 to 100 kg, no min or max dose (0), any sex ("A"), and
        /// by default ages 0 to 5848 days.
        /// </summary>
        static string DosageXml(int number, string calc, string dose, string sex = "A", string ageMin = "0", string ageMax = "5848")
        {
            return $"<Dosage Number=\"{number}\" Route=\"IV\" Sex=\"{sex}\" AgeRangeMin=\"{ageMin}\" AgeRangeMax=\"{ageMax}\" WeightRangeMin=\"0\" WeightRangeMax=\"100\" " +
                   $"Calc=\"{calc}\" Calc2=\"\" Dose=\"{dose}\" Formula=\"\" MinDosage=\"0\" MaxDosage=\"0\" Info=\"\" Comments=\"\" Administration=\"\" />";
        }

        // A class file as the app's assets hold it: AppClasses > Classes > Class > Drugs > Drug > Dosages.
        static Stream ClassXml(params string[] drugs)
        {
            // Every built class is class 1, "Resuscitation", and a new stream is made on each
            // call.
            string xml = "<AppClasses><Classes><Class Number=\"1\" Name=\"Resuscitation\"><Drugs>" + string.Concat(drugs) + "</Drugs></Class></Classes></AppClasses>";
            return new MemoryStream(Encoding.UTF8.GetBytes(xml));
        }

        static string DrugXml(int number, string name, params string[] dosages)
        {
            return $"<Drug Number=\"{number}\" Name=\"{name}\"><Dosages>" + string.Concat(dosages) + "</Dosages></Drug>";
        }

        static Dosage NewDosage(string calc, string min, string max)
        {
            // Built in code rather than parsed, with min and max passed as strings the way the XML
            // holds them.
            return new Dosage { Number = 1, Sex = "A", AgeRangeMin = "0", AgeRangeMax = "5848", WeightRangeMin = "0", WeightRangeMax = "100",
                                Calc = calc, Calc2 = "", Dose = "{calc} mg", Formula = "", Info = "", Comments = "", Administration = "", MinDosage = min, MaxDosage = max };
        }

        [Fact]
        public void ClassDosesForAChild()
        {
            // The input page: a boy of 1 yr 2 mths 3 days weighing 10 kg.
            double age = HelperDrugsFormulaCalculator.CalcAgeInDays(true, "1", "2", "3", DateTime.Today);
            // False here gives the male sex that the title below shows.
            string sex = HelperDrugsFormulaCalculator.CalcGender(false);
            double weight = HelperDrugsFormulaCalculator.CalcWeightInKgs(true, false, "10", "", "");
            // A year counts as 365.5 days and a month as 30.5: 365.5 + 61 + 3 = 429.5.
            Assert.Equal(365.5 + 61 + 3, age);
            Assert.Equal("Male aged 1 Yr 2 Mths 3 Days weighing 10 Kgs",
                HelperDrugsFormulaCalculator.GetTitle(true, false, true, false, false, "1", "2", "3", DateTime.Today, "10", "", ""));

            // Atropine's two dosages split at 28/29 days. The last drug is female-only, so a boy
            // gets no row for it.
            Stream xml = ClassXml(
                DrugXml(1, "Adrenaline", DosageXml(1, "f[W*0.01|2|N]", "{calc} mg")),
                DrugXml(2, "Fluid bolus", DosageXml(2, "f[max(W*2,30)|0|N]", "{calc} ml")),
                DrugXml(3, "Atropine", DosageXml(3, "f[W*10|0|N]", "{calc} mcg", ageMax: "28"), DosageXml(4, "f[W*20|0|N]", "{calc} mcg", ageMin: "29")),
                DrugXml(4, "Female-only entry", DosageXml(5, "f[W*3|0|N]", "{calc} mg", sex: "F")));

            // The dose screen's loop: every dosage of a drug into one row; drugs with no row are left out.
            AppClasses classes = HelperDrugsFormulaCalculator.GetAppClassesNew(true, xml, "", "classes.xml", "app", 0);
            var shown = new List<string>();
            foreach (Class c in classes.Classes)
            {
                // Passed by ref and carried across the drugs of a class, as on the dose screen.
                int position = 0, header = 0;
                foreach (Drug d in c.Drugs)
                {
                    // One row per drug, filled by whichever of its dosages fits the patient.
                    var row = new CalcDosage();
                    foreach (Dosage dosage in d.Dosages)
                        HelperDrugsFormulaCalculator.CalculateDosage(true, "", "CALC", weight, age, sex, ref position, c.Algorithm, ref header, d, row, dosage, d.Number, null, null, false, false, false, false);
                    // An empty Drug means no dosage matched, as with the female-only entry here.
                    if (!string.IsNullOrEmpty(row.Drug))
                        shown.Add(row.Drug + ": " + row.Dose);
                }
            }

            // 10*0.01 = 0.1; max(10*2, 30) = 30; the child (429.5 days) takes the second Atropine dosage, 10*20 = 200.
            Assert.Equal(new[] { "Adrenaline: 0.1 mg", "Fluid bolus: 30 ml", "Atropine: 200 mcg" }, shown);
        }

        [Theory]
        [InlineData("f[W*2|0|N] mg", 7, 400, "14 mg")]
        [InlineData("f[2.37|1|N]", 7, 400, "2.4")]
        [InlineData("f[2.37|1|Y]", 7, 400, "2.5")]              // then to the nearest 0.5: 2.4/0.5 = 4.8 -> 5 * 0.5
        [InlineData("f[Y*2|1|N]", 7, 730.5, "4")]               // Y = 730.5/365.5 = 1.999; 3.998 -> 4.0
        [InlineData("f[BSA*100|0|N] mg", 10, 400, "49 mg")]     // BSA of 10 kg (9.750-10.499) = 0.490
        [InlineData("f[W|0|N]/f[W*2|0|N]", 3, 400, "3/6")]
        [InlineData("a] f[1+1|0|N]", 7, 400, "a] 2")]          // the "]" is looked for after "f["
        [InlineData("f[2*|0|N] ml", 7, 400, "0 ml")]            // a formula the calculator rejects gives 0
        [InlineData("f[W|x|N]", 7, 400, "f[W|x|N]")]            // bad places: the block stays as written
        public void DoseTextBlocksAreWorkedOut(string text, double weight, double age, string expected)
        {
            // Each f[...] block is replaced by its result. The full text output is not checked.
            HelperDrugsFormulaCalculator.CalculateFormula(true, "", text, out string dose, out string full, weight, age);
            Assert.Equal(expected, dose);
        }

        [Theory]
        [InlineData("SQR(16)", 4)]          // the dose text is upper-cased before it gets here
        [InlineData("MAX(3,7)", 7)]
        [InlineData("min(3,7)", 3)]
        [InlineData("log(1000)", 3)]
        [InlineData("(1+2)*3", 9)]
        [InlineData("8-2-1", 5)]
        [InlineData("2^3^2", 64)]           // (2^3)^2
        [InlineData("5%3", -1)]             // IEEE remainder: 5 - 2*3
        [InlineData("-2*3", -6)]            // a leading minus is a sign, not a split point
        public void CalculatorFunctionsAndOperators(string formula, double expected)
        {
            // The result is compared to 9 decimal places, which allows for the rounding in log and
            // in 730.5/365.5.
            Assert.True(new HelperFormulaCalculator().Calculate(formula, out double result));
            Assert.Equal(expected, result, 9);
        }

        [Theory]
        [InlineData("")]
        [InlineData("2*")]           // an operator with a side missing
        [InlineData("ABC")]
        [InlineData("min(3)")]       // min and max need two arguments
        public void CalculatorRejectsWhatIsNoFormula(string formula)
        {
            // On failure the result comes back as 0.
            Assert.False(new HelperFormulaCalculator().Calculate(formula, out double result));
            Assert.Equal(0, result);
        }

        [Fact]
        public void LinkCellSizesAreReadFromTheClassFile()
        {
            string xml = "<AppClasses><Classes><Class Number=\"1\" Name=\"R\"><Drugs /><LinkClasses><LinkClass Number=\"1\" Text=\"BNFc\" Link=\"http://x\">" +
                         "<Settings CellHeightPortrait=\"40\" CellFullWidthPortrait=\"300\" /></LinkClass></LinkClasses></Class></Classes></AppClasses>";
            AppClasses classes = HelperDrugsFormulaCalculator.GetAppClassesNew(true, new MemoryStream(Encoding.UTF8.GetBytes(xml)), "", "classes.xml", "app", 0);
            CellLinks cells = classes.Classes[0].LinkClasses[0].Settings;
            // Both portrait sizes are read from the Settings attributes as numbers.
            Assert.Equal((40, 300), (cells.CellHeightPortrait, cells.CellFullWidthPortrait));
        }

        [Fact]
        public void CalculatorRecoversFromUnbalancedBrackets()
        {
            // The dose screen evaluates every block of a dose text on one calculator.
            var calculator = new HelperFormulaCalculator();
            // The unclosed bracket fails. The same calculator must then still evaluate the next
            // formula.
            Assert.False(calculator.Calculate("(1+2", out double result));
            Assert.True(calculator.Calculate("(1+2)", out result));
            Assert.Equal(3, result);
        }

        [Theory]
        [InlineData("f[W*5|0|N]", "0", "30", "30 mg", false, true)]
        [InlineData("f[W*5|0|N]", "80", "0", "80 mg", true, false)]
        [InlineData("f[W*5|0|N]", "0", "0", "50 mg", false, false)]
        [InlineData("f[W*0|0|N]", "0.0001", "0", "0 mg", true, false)]  // a minimum of 0.0001 shows as 0
        public void DoseIsHeldBetweenMinAndMax(string calc, string min, string max, string expectedDose, bool minFlag, bool maxFlag)
        {
            var row = new CalcDosage();
            int position = 0, header = 0;
            // For 10 kg: W*5 = 50. A max of 30 caps it to 30. A min of 80 raises it to 80. 0 for
            // both means no limit. A min of 0.0001 with 0 decimal places shows as 0 but is still
            // flagged.
            HelperDrugsFormulaCalculator.CalculateDosage(true, "", "CALC", 10, 400, "Male", ref position, null, ref header, new Drug { Name = "X" }, row, NewDosage(calc, min, max), 1, null, null, false, false, false, false);
            Assert.Equal(expectedDose, row.Dose);
            Assert.Equal((minFlag, maxFlag), (row.MinFlag, row.MaxFlag));
        }

        [Theory]
        [InlineData(100.5, 400, "Max Weight [100 kgs] exceeded")]
        [InlineData(-1, 400, "Min Weight [0 kgs] exceeded")]
        [InlineData(10, 5849, "Max Age [5848 days] exceeded")]
        [InlineData(10, -1, "Min Age [0 days] exceeded")]
        public void PatientOutsideTheLimitsGetsAMessageInsteadOfADose(double weight, double age, string expected)
        {
            var row = new CalcDosage();
            Dosage dosage = NewDosage("f[W|0|N]", "0", "0");
            int position = 0, header = 0;
            // 100.5 > 100 kg and 5849 > 5848 days; -1 is below both minimums. The message is
            // written into the dosage's Dose, and the row gets no drug.
            HelperDrugsFormulaCalculator.CalculateDosage(true, "", "CALC", weight, age, "Male", ref position, null, ref header, new Drug { Name = "X" }, row, dosage, 1, null, null, false, false, false, false);
            Assert.Equal(expected, dosage.Dose);
            Assert.Null(row.Drug);
        }

        [Theory]
        [InlineData(true, "5 mg")]      // 10 kg * 0.5
        [InlineData(false, "0 mg")]     // no value entered: {AV1} becomes "n/a" and the formula gives 0
        public void RecalculatedRowUsesTheEnteredValueAndKeepsItsPlace(bool withValue, string expected)
        {
            // Only the second dosage uses {AV1}.
            Stream xml = ClassXml(DrugXml(1, "Morphine", DosageXml(1, "f[W*0.1|1|N]", "{calc} mg"), DosageXml(2, "f[W*{AV1}|1|N]", "{calc} mg")));
            var criteria = new List<AdditionalCriteria>();
            if (withValue)
                criteria.Add(new AdditionalCriteria { DosageNumber = 2, AdditionValues = new List<AdditionalValue> { new AdditionalValue { Number = 1, Value = 0.5f } } });
            var results = new CalcResults { WeightInKgs = 10, AgeInDays = 400, Sex = "Male" };

            // Recalculates only dosage 2 of the drug, as after a value is picked on the dose
            // screen.
            CalcDosage row = HelperDrugsFormulaCalculator.RecalcDrug(true, xml, "", results, 2, criteria, true, true, true, false, "classes.xml", "app", 0);

            Assert.Equal(expected, row.Dose);
            // The row keeps the dosage's number, so it can go back to its place in the list.
            Assert.Equal(2, row.Number);
            Assert.True(row.isFirst && row.ContainsHeader && row.ContainsFooter);
        }

        [Fact]
        public void ClassListDropsTestOnlyClassesAndKeepsInactiveOnes()
        {
            // The lower-case "y" on Trial still marks it for testing. Sedation is inactive but
            // kept.
            string xml = "<AppClassHeaders><ClassHeaders>" +
                         "<ClassHeader Number=\"1\" Name=\"Resuscitation\" isActive=\"Y\" isForTesting=\"N\" />" +
                         "<ClassHeader Number=\"2\" Name=\"Trial\" isActive=\"Y\" isForTesting=\"y\" />" +
                         "<ClassHeader Number=\"3\" Name=\"Sedation\" isActive=\"N\" isForTesting=\"N\" />" +
                         "</ClassHeaders></AppClassHeaders>";
            AppClassHeaders headers = JALVERA.Common.BL.Managers.ClassHeaderManager.PopulateAppClassHeadersFromStream(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            Assert.True(headers.Success);
            // The kept headers keep their file order and their isActive values.
            Assert.Equal(new[] { "Resuscitation/Y", "Sedation/N" }, headers.ClassHeaders.ConvertAll(h => h.Name + "/" + h.isActive));

            // An unclosed document gives Success false and an error message rather than an
            // exception.
            AppClassHeaders broken = JALVERA.Common.BL.Managers.ClassHeaderManager.PopulateAppClassHeadersFromStream(new MemoryStream(Encoding.UTF8.GetBytes("<AppClassHeaders>")));
            Assert.False(broken.Success);
            Assert.NotEmpty(broken.ErrorMessage);
        }
    }
}
