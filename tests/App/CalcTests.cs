using System;
using System.IO;
using Device;
using Xunit;

namespace JALVERA.Tests.App
{
    // Job 6: NICE phototherapy and the six calculators, drawer items 6 to 12, used as a new user
    // would. Figures are worked by hand from the code: 2.204622622 lb/kg, 35.273961952 oz/kg,
    // 28.4130742 ml per imperial fl oz.
    public class CalcTests
    {
        const int Nice = 6, Weight = 7, Volume = 8, Gestation = 9, Feeding = 10, Aap = 11, Apgar = 12;

        // A new user's phone past the disclaimer, on drawer item N.
        static Phone Open(int item)
        {
            var phone = TestPhone.Home();
            phone.Run("menu home");
            phone.Run("item left_drawer " + item);
            return phone;
        }

        // Runs the commands and gives the last screen.
        static string Run(Phone phone, params string[] commands)
        {
            string screen = null;
            foreach (string command in commands)
                screen = phone.Run(command);
            return screen;
        }

        static string Result(string text)
        {
            return "TextView #TextViewResultScore \"" + text + "\"";
        }

        [Fact]
        public void WeightConvertsKilogramsToPoundsAndOuncesAndBack()
        {
            using (var phone = Open(Weight))
            {
                // 3.5 * 2.2046 = 7.716 lb: 7 lb and 0.716 * 16 = 11.46, shown as 11 oz.
                Assert.Contains(Result("3.5kgs weighs 7lbs 11ozs "), Run(phone, "type EditTextKgs 3.5", "tap btncalc"));
                // 7 / 2.2046 + 11 / 35.274 = 3.1751 + 0.3118 = 3.487 kg.
                Assert.Contains(Result("7lbs 11ozs weighs 3.487kgs"), Run(phone, "tap chklbsozs", "type EditTextPounds 7", "type EditTextOunces 11", "tap btncalc"));
            }
        }

        [Fact]
        public void VolumeConvertsMillilitresToFluidOuncesAndBack()
        {
            using (var phone = Open(Volume))
            {
                // 100 / 28.413 = 3.5195, shown to 3 places without the trailing 0.
                Assert.Contains(Result("100mls has a volume of 3.52fl.ozs"), Run(phone, "type EditTextMilliLitres 100", "tap btncalc"));
                // 3.52 * 28.413 = 100.01, shown to 1 place without the trailing 0.
                Assert.Contains(Result("3.52fl.ozs has a volume of 100mls"), Run(phone, "tap chkfuildounces", "type EditTextFluidOunces 3.52", "tap btncalc"));
            }
        }

        [Fact]
        public void GestationalAgeGivesActualAndCorrectedAge()
        {
            using (var phone = Open(Gestation))
            {
                // 1 Jan to 1 Mar 2026 is 59 days = 8 weeks 3 days. Born at 32+3, 280 - 227 = 53
                // days short of term: corrected 59 - 53 = 6 days past term.
                string screen = Run(phone, "tap btndatebase", "date 2026 3 1", "tap btndateofbirth", "date 2026 1 1", "type EditTextWks 32", "type EditTextDays 3");
                Assert.Contains("TextView #TextViewActualAgeValue \"8⁺³\"", screen);
                Assert.Contains("TextView #TextViewCorrectedAgeValue \"0⁺⁶\"", screen);
            }
        }

        [Fact]
        public void FeedingGivesTheVolumesForDayThreeAtThreeKilograms()
        {
            using (var phone = Open(Feeding))
            {
                // Day 3: 40 + 3 * 20 = 100 ml/kg/day, 300 ml a day: 8 feeds of 37.5 ml (1.32 fl oz)
                // or 6 feeds of 50 ml (1.76 fl oz).
                Assert.Contains(Result("Feed 38ml/1.3fl.ozs every 3 hours or 50ml/1.8fl.ozs every 4 hours."), Run(phone, "type EditTextDays 3", "type EditTextKgs 3", "tap btncalc"));
            }
        }

        [Fact]
        public void ApgarScoreAddsTheFiveSigns()
        {
            using (var phone = Open(Apgar))
            {
                // pink all over 2, >100 2, grimace 1, active movement 2, absent 0.
                string screen = Run(phone, "item spinnercolour 3", "item spinnerpulse 3", "item spinnerreflex 2", "item spinnertone 3", "item spinnerrespiration 1");
                Assert.Contains(Result("APGAR Score: 7"), screen);
            }
        }

        [Fact]
        public void NiceGivesTheActionAndItsGraph()
        {
            using (var phone = Open(Nice))
            {
                Assert.Contains("buttons: positive \"OK\", negative \"Cancel\"", phone.Run("tap DT_Button_SelectAge"));
                Assert.Contains("Button #DT_Button_SelectAge \"2 Days 3 Hrs\"", Run(phone, "pick numberPickerDays 2", "pick numberPickerHrs 3", "button positive"));
                // 30 weeks at 51 h: phototherapy (200-40)/72*51+40 = 153.3, exchange
                // (300-80)/72*51+80 = 235.8 umol/L; 250 reaches the exchange line.
                string screen = Run(phone, "type DT_Edit_Bilirubin 250", "tap DT_Button_SelectGestation", "item ListView 8", "button positive");
                Assert.Contains("Button #DT_Button_SelectGestation \"30 Weeks\"", screen);
                Assert.Contains("TextView #DT_Label_ActionResult \"Exchange Transfusion\"", screen);
                Assert.Contains("ImageButton #DT_ImageButton_Graph [bitmap", screen);
                Assert.Contains("ImageView #GraphPhototherapy [bitmap", phone.Run("tap DT_ImageButton_Graph"));
                Assert.DoesNotContain("dialog:", phone.Run("tap BtnClose"));
            }
        }

        // One graph drawn for a result in mg/dL, then for one in umol/L.
        [Fact]
        public void AGraphDrawsAResultInEachUnitInTurn()
        {
            var graph = new JALVERA.Droid.Controls.ebGraph();
            var result = new JALVERA.Common.Phototherapy.BL.CalculationResult { Type = "NICE", BilirubinUnits = "USA", AgeHours = 51, Bilirubin = 15, GestationWks = 30 };
            graph.DrawGraph(600, 400, 168, 4, result, 1, false);
            result.BilirubinUnits = "UK";
            result.Bilirubin = 250;
            Assert.NotNull(graph.DrawGraph(600, 400, 168, 4, result, 1, false));
        }

        [Fact]
        public void AapGivesPhototherapyAndRisk()
        {
            using (var phone = Open(Aap))
            {
                // 24 h, 38 weeks or more with risk factors: medium risk, whose line at 24 h is 166.
                string screen = Run(phone, "tap btnAgePicker", "pick numberPickerDays 1", "button positive", "type EditTextNumBilirubin 166", "tap chk38wksgreater", "tap chkRiskYes");
                Assert.Contains("Button #btnAgePicker \"1 Days 0 Hrs\"", screen);
                Assert.Contains("TextView #tvRequiresPhototherapy \"Yes\"", screen);
                Assert.Contains("TextView #tvRisk \"Medium\"", screen);
            }
        }

        // Reopened on the last day of its 168 h, the age picker still keeps the hours at 0.
        [Fact]
        public void TheAgePickerReopenedOnItsLastDayKeepsTheHoursAtZero()
        {
            using (var phone = Open(Aap))
            {
                Run(phone, "tap btnAgePicker", "pick numberPickerDays 7", "button positive");
                Assert.Contains("Button #btnAgePicker \"7 Days 0 Hrs\"", Run(phone, "tap btnAgePicker", "pick numberPickerHrs 5", "button positive"));
            }
        }

        // An empty field gives the screen's own answer: no result (the phototherapy screens
        // collect their "Please ..." texts but show none).
        [Fact]
        public void AnEmptyFieldLeavesNoResult()
        {
            using (var phone = Open(Weight))
            {
                Assert.Contains(Result(""), phone.Run("tap btncalc"));
                Assert.Contains(Result(""), Run(phone, "menu home", "item left_drawer " + Volume, "tap btncalc"));
                Assert.Contains(Result(""), Run(phone, "menu home", "item left_drawer " + Feeding, "type EditTextDays 3", "tap btncalc"));
                Assert.Contains(Result(""), Run(phone, "menu home", "item left_drawer " + Apgar, "item spinnercolour 3", "item spinnerpulse 3", "item spinnerreflex 2", "item spinnertone 3"));

                string screen = Run(phone, "menu home", "item left_drawer " + Gestation, "tap btndatebase", "date 2026 3 1", "tap btndateofbirth", "date 2026 1 1");
                Assert.Contains("TextView #TextViewActualAgeValue \"8⁺³\"", screen);
                Assert.DoesNotContain("#TextViewCorrectedAgeValue", screen);

                screen = Run(phone, "menu home", "item left_drawer " + Nice, "tap DT_Button_SelectAge", "pick numberPickerDays 1", "button positive", "type DT_Edit_Bilirubin 150");
                Assert.Contains("TextView #DT_Label_ActionResult \"\"", screen);
                Assert.DoesNotContain("#DT_ImageButton_Graph", screen);

                screen = Run(phone, "menu home", "item left_drawer " + Aap, "tap btnAgePicker", "pick numberPickerDays 1", "button positive", "type EditTextNumBilirubin 150", "tap chk35wks38wks");
                Assert.Contains("TextView #tvRequiresPhototherapy \"\"", screen);
                Assert.DoesNotContain("#imgBtnGraph", screen);
            }
        }

        // A lone decimal point is no number: no result, and the page goes on.
        [Fact]
        public void ALoneDecimalPointGivesNoResult()
        {
            using (var phone = Open(Weight))
            {
                foreach (string command in new[] { "type EditTextKgs .", "tap btncalc", "menu home", "item left_drawer " + Volume, "tap chkfuildounces", "type EditTextFluidOunces .", "tap btncalc",
                    "menu home", "item left_drawer " + Feeding, "type EditTextDays 3", "type EditTextKgs .", "tap btncalc", "menu home", "item left_drawer " + Gestation, "type EditTextWks ." })
                    Assert.DoesNotContain("crash:", phone.Run(command));
            }
        }

        // A bilirubin left blank, or a lone point, is no value: neither phototherapy page answers
        // without it.
        [Fact]
        public void ABlankBilirubinGivesNoAnswer()
        {
            using (var phone = Open(Aap))
            {
                string screen = Run(phone, "tap btnAgePicker", "pick numberPickerDays 1", "button positive", "tap chk38wksgreater", "tap chkRiskYes");
                Assert.Contains("TextView #tvRequiresPhototherapy \"\"", screen);
                screen = phone.Run("type EditTextNumBilirubin .");
                Assert.Contains("TextView #tvRequiresPhototherapy \"\"", screen);
                Assert.DoesNotContain("crash:", screen);
                screen = Run(phone, "menu home", "item left_drawer " + Nice, "tap DT_Button_SelectAge", "pick numberPickerDays 1", "button positive", "tap DT_Button_SelectGestation", "item ListView 8", "button positive");
                Assert.Contains("TextView #DT_Label_ActionResult \"\"", screen);
            }
        }

        [Fact]
        public void FeedingRatesByDayAndWeightInPoundsAndOunces()
        {
            using (var phone = Open(Feeding))
            {
                // Day 5: 135 ml/kg/day at 2 kg = 270 ml: 33.75 ml (1.19 fl oz) or 45 ml (1.58 fl oz).
                Assert.Contains(Result("Feed 34ml/1.2fl.ozs every 3 hours or 45ml/1.6fl.ozs every 4 hours."), Run(phone, "type EditTextDays 5", "type EditTextKgs 2", "tap btncalc"));
                // Day 10: 150 ml/kg/day at 5 lb = 2.268 kg = 340.2 ml: 42.5 ml (1.50) or 56.7 ml (2.00).
                Assert.Contains(Result("Feed 43ml/1.5fl.ozs every 3 hours or 57ml/2fl.ozs every 4 hours."), Run(phone, "tap chklbsozs", "type EditTextDays 10", "type EditTextPounds 5", "tap btncalc"));
            }
        }

        [Fact]
        public void BornTooEarlyToReachTermTheCorrectedAgeCountsFromBirthGestation()
        {
            using (var phone = Open(Gestation))
            {
                // 28+0 is 84 days short; at 59 days old that is 28 weeks + 8+3 = 36+3.
                string screen = Run(phone, "tap btndatebase", "date 2026 3 1", "tap btndateofbirth", "date 2026 1 1", "type EditTextWks 28");
                Assert.Contains("TextView #TextViewCorrectedAgeValue \"36⁺³\"", screen);
            }
        }

        // The calculate-age dialog warns and hands back 0 hours; its maximum is the screen's own
        // (NICE 336 h, AAP 168 h).
        [Fact]
        public void CalculatedAgeWarningsAndEachScreensMaximum()
        {
            DateTime now = DateTime.Now;
            Func<DateTime, string> date = d => string.Format("date {0} {1} {2}", d.Year, d.Month, d.Day);
            using (var phone = Open(Aap))
            {
                string screen = Run(phone, "tap btnCalcAge", "tap btnDOBDate", date(now.AddDays(-8)));
                Assert.Contains("TextView #tvWarningMessage \"Calculated age (192 hrs) is greater than Max value (168 hrs).\"", screen);
                Assert.Contains("Button #btnAgePicker \"0 Days 0 Hrs\"", phone.Run("button positive"));

                screen = Run(phone, "tap btnCalcAge", "tap btnDOBDate", date(now.AddDays(1)));
                Assert.Contains("TextView #tvWarningMessage \"Date of Birth can not be in the future.\"", screen);
                screen = Run(phone, "tap btnDOBDate", date(now.AddDays(-2)), "tap btnTestDate", date(now.AddDays(-3)));
                Assert.Contains("TextView #tvWarningMessage \"Date of Test can not occur before DOB.\"", screen);
                phone.Run("button negative");

                screen = Run(phone, "menu home", "item left_drawer " + Nice, "tap DT_Button_CalcAge", "tap btnDOBDate", date(now.AddDays(-8)), "button positive");
                Assert.Contains("Button #DT_Button_SelectAge \"8 Days 0 Hrs\"", screen);
            }
        }

        // The dialogs' events are static: each page takes only what its own dialog sends, and
        // shows only its own menu; Help gives the calculator's description.
        [Fact]
        public void EachPageKeepsItsOwnDialogResultsAndMenu()
        {
            using (var phone = Open(Nice))
            {
                Run(phone, "tap DT_Button_SelectAge", "pick numberPickerDays 2", "button positive");
                Run(phone, "menu home", "item left_drawer " + Aap, "tap btnAgePicker", "pick numberPickerDays 1", "button positive");
                string screen = Run(phone, "menu home", "item left_drawer " + Nice);
                Assert.Contains("Button #DT_Button_SelectAge \"2 Days 0 Hrs\"", screen);
                Assert.EndsWith("menu: home, DT_MENU_HelpInfo \"Help\", DT_MENU_ClearValues \"Clear\"", screen.TrimEnd());

                Run(phone, "menu home", "item left_drawer " + Apgar, "menu home", "item left_drawer " + Weight);
                Assert.EndsWith("menu: home, menuresetapgarscore \"Reset\", menuhelpapgarscore \"Help\"", Run(phone, "menu home", "item left_drawer " + Apgar).TrimEnd());
                screen = Run(phone, "menu home", "item left_drawer " + Aap, "menu menuhelpphototherapycalculator");
                Assert.Contains("dialog: \"Phototherapy\"", screen);
                Assert.Contains("message: \"This calculator will help you assess a neonates need for phototherapy using the American Academy of Pediatrics guidelines\"", screen);
            }
        }

        // Keys typed into a numeric field: the first digit of a value whose minimum has two
        // digits, and the minus of a negative range.
        [Fact]
        public void ANumericFieldTakesEachKeyOfAValueInItsRange()
        {
            var field = new JALVERA.Droid.Controls.EditTextNumeric((Android.Content.Context)null) { MinValue = 10, MaxValue = 300 };
            Assert.True(field.OnKeyDown(Android.Views.Keycode.Num1, null));
            field.MinValue = -50;
            field.MaxValue = -10;
            Assert.True(field.OnKeyDown(Android.Views.Keycode.Minus, null));
        }

        // One result of the age dialog redraws the page once, however often the dialog was opened.
        [Fact]
        public void AnAgeDialogOpenedAgainRedrawsOnce()
        {
            using (var phone = Open(Aap))
            {
                Run(phone, "type EditTextNumBilirubin 166", "tap chk38wksgreater", "tap chkRiskYes");
                Func<string[], int> redraws = commands =>
                {
                    TextWriter console = Console.Out;
                    var log = new StringWriter();
                    Console.SetOut(log);
                    try { Run(phone, commands); } finally { Console.SetOut(console); }
                    return log.ToString().Split("Graph Width").Length;
                };
                int once = redraws(new[] { "tap btnAgePicker", "pick numberPickerDays 1", "button positive" });
                Assert.Equal(once, redraws(new[] { "tap btnAgePicker", "button negative", "tap btnAgePicker", "pick numberPickerDays 2", "button positive" }));
            }
        }

        [Fact]
        public void NiceUnitsSwapDropsAValueAboveTheNewMaximum()
        {
            using (var phone = Open(Nice))
            {
                phone.Run("type DT_Edit_Bilirubin 250");
                string screen = phone.Run("tap DT_Button_Units");
                Assert.Contains("TextView #trim \"mg/dL\"", screen);
                Assert.Contains("EditTextNumeric #edittextvalue \"\"", screen);
            }
        }
    }
}
