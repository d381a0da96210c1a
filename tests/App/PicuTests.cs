/*
 * Drives a scripted phone through the app's Home input page, its dose screen and its class list,
 * then checks the text dump of each screen. Each test opens a phone past the disclaimer with
 * TestPhone.Home, sends text commands through Run, and gets back the dump of the screen that
 * follows. Next, Doses, Count and BackTo step through those dumps or pick parts out of them. Tests
 * that need to look at files or preferences make their own data folder first and pass it in. Each
 * expected dose is traced by hand from a weight and a formula in the sample classes.
 */
using System;
using System.IO;
using System.Linq;
using Device;
using Xunit;

namespace JALVERA.Tests.App
{
    // Job 2 and 3: the PICU input page (Home), the doses of every class and the class list, over
    // the sample data in Assets/XML:
    //   Sample Resuscitation: Adrenaline f[W*10|0] mcg (max 1000), Calc2 {calc}/100 ml; Amiodarone
    //     f[W*5|0] mg (max 300); an algorithm PDF; a web link.
    //   Sample Airway: Dexamethasone f[W*0.6|1] mg (max 10); Salbutamol f[W*{AV1}|0] mcg/min with
    //     AV1 picked from 1 to 5; a web link.
    public class PicuTests
    {
        /// <summary>
        /// Runs the given commands in order and then taps btnNext. Only the screen after that tap
        /// is returned, so a validation dialog and the next page both show up in the same string.
        /// </summary>
        static string Next(Phone phone, params string[] commands)
        {
            foreach (string command in commands)
                phone.Run(command);
            return phone.Run("tap btnNext");
        }

        /// <summary>
        /// Keeps the dump lines that name the dose field and cuts each one at its first quote. A
        /// marker after the quoted text stays in the string, as in "\"10 mg \" [icon
        /// MaxArrowUp_Check]". Every matched line must contain a quote. Results come in screen
        /// order.
        /// </summary>
        static string[] Doses(string screen)
        {
            return screen.Split('\n').Where(l => l.Contains("#txtPinnedChildItemDose")).Select(l => l.Substring(l.IndexOf('"'))).ToArray();
        }

        /// <summary>
        /// Splitting on the text gives one more piece than there are matches. For example, "x#a
        /// y#a" split on "#a" gives 3 pieces, so the count is 2. Overlapping matches are not
        /// counted twice.
        /// </summary>
        static int Count(string screen, string text)
        {
            return screen.Split(new[] { text }, StringSplitOptions.None).Length - 1;
        }

        /// <summary>
        /// Presses back once, then up to three more times until the dump's header names the
        /// activity, so at most four presses in all. The last screen reached is returned even when
        /// the activity never appears.
        /// </summary>
        static string BackTo(Phone phone, string activity)
        {
            string screen = phone.Run("back");
            for (int i = 0; i < 3 && !screen.StartsWith("== " + activity, StringComparison.Ordinal); i++)
                screen = phone.Run("back");
            return screen;
        }

        [Fact]
        public void BoyOfFiveWithEstimatedWeightGetsEveryClassWorkedOut()
        {
            using (Phone phone = TestPhone.Home())
            {
                // Gender is left at its default, which the title shows as male. Est is ticked in
                // place of a weight.
                string screen = Next(phone, "type editTextYears 5", "tap chkEst");
                // APLS, 1 to 5 years: 5 * 2 + 8 = 18 kg.
                Assert.Contains("#action_bar_title \"Male aged 5 Yrs  Est. weight 18 Kgs\"", screen);
                // The order of the classes on the dose screen is checked by where their names
                // appear in the dump.
                Assert.True(screen.IndexOf("\"Sample Resuscitation\"") < screen.IndexOf("\"Sample Airway\""));
                // 18*10 = 180 mcg, 180/100 = 1.8 ml; 18*5 = 90 mg; 18*0.6 = 10.8 over the max: 10 marked;
                // no rate picked yet: 0.
                Assert.Equal(new[] { "\"180 mcg\"", "\"90 mg\"", "\"10 mg \" [icon MaxArrowUp_Check]", "\"0 mcg/min\"" }, Doses(screen));
                // 180 mcg of a 100 mcg/ml solution is 1.8 ml.
                Assert.Contains("#txtPinnedChildItemFormulaInfo \"10 mcg/kg = 1.8 ml of 1 in 10,000\"", screen);
                // Each class shows its own algorithm and links.
                Assert.Equal(1, Count(screen, "#imgUserIcon"));
                // Each link appears once, under its own class, and not under both.
                Assert.Equal(1, Count(screen, "\"Sample resuscitation guideline\""));
                Assert.Equal(1, Count(screen, "\"Sample asthma guideline\""));
            }
        }

        [Fact]
        public void TypedWeightInPlaceOfTheEstimateGivesItsDoses()
        {
            using (Phone phone = TestPhone.Home())
            {
                // A typed 12 kg replaces the estimate, and the title changes from "Est. weight" to
                // "weighing".
                string screen = Next(phone, "type editTextYears 5", "tap chkEst", "tap chkKgs", "type editTextKgs 12");
                Assert.Contains("\"Male aged 5 Yrs weighing 12 Kgs\"", screen);
                // 12*10; 12*5; 12*0.6 = 7.2 under the max, unmarked.
                Assert.Equal(new[] { "\"120 mcg\"", "\"60 mg\"", "\"7.2 mg\"", "\"0 mcg/min\"" }, Doses(screen));
            }
        }

        [Fact]
        public void NoAgeIsAskedFor()
        {
            using (Phone phone = TestPhone.Home())
            {
                // Nothing is typed, so Next stops at the age check.
                string screen = phone.Run("tap btnNext");
                Assert.StartsWith("== HomeActivity", screen);
                // The dialog's title and message sit on two lines of the dump, joined here by "\n"
                // and two spaces.
                Assert.Contains("dialog: \"Validation\"\n  message: \"Please enter the age of the patient.\"", screen);
            }
        }

        [Fact]
        public void WeightFarFromTheEstimateIsConfirmedFirst()
        {
            using (Phone phone = TestPhone.Home())
            {
                // A two-year-old's APLS estimate is 12 kg; 50 kg is outside 6 to 18.
                string screen = Next(phone, "type editTextYears 2", "type editTextKgs 50");
                // 50 kg lies outside 12 ± 50%, which is 6 to 18 kg, so the app asks before going
                // on.
                Assert.Contains("dialog: \"Warning\"\n  message: \"The weight 50 Kgs is more than 50% above/below the estimated weight for this child's age.  Are you sure this is correct ?\"", screen);
                // Answering no leaves the user on Home.
                Assert.StartsWith("== HomeActivity", phone.Run("button negative"));

                // Tapping Next again raises the same warning. Answering yes lets the weight stand.
                phone.Run("tap btnNext");
                screen = phone.Run("button positive");
                Assert.StartsWith("== PinnedClassScreen", screen);
                // 50*10 = 500 mcg and 50*5 = 250 mg. 50*0.6 = 30 is over the max, so 10 mg is
                // shown and marked.
                Assert.Equal(new[] { "\"500 mcg\"", "\"250 mg\"", "\"10 mg \" [icon MaxArrowUp_Check]", "\"0 mcg/min\"" }, Doses(screen));
            }
        }

        [Fact]
        public void AdditionalValueWorksItsRowOutAgain()
        {
            using (Phone phone = TestPhone.Home())
            {
                Next(phone, "type editTextYears 5", "tap chkEst");
                // The picker is titled with the rate's unit and starts at "1".
                string screen = phone.Run("tap btnNumber");
                Assert.Contains("#NumPageTitle \"mcg/kg/min\"\n  NumberPicker #numberPickerHrs = \"1\"", screen);
                // The picker starts at 1, so entry 1 is the value 2.
                phone.Run("pick numberPickerHrs 1");
                screen = phone.Run("button positive");
                // 18 kg * 2 mcg/kg/min.
                Assert.Equal(new[] { "\"180 mcg\"", "\"90 mg\"", "\"10 mg \" [icon MaxArrowUp_Check]", "\"36 mcg/min\"" }, Doses(screen));
                // The button now shows the chosen value.
                Assert.Contains("Button #btnvalue \"2\"", screen);
            }
        }

        [Fact]
        public void AdditionalValueIsKeptAfterAnotherScreen()
        {
            using (Phone phone = TestPhone.Home())
            {
                Next(phone, "type editTextYears 5", "tap chkEst");
                // Picks 2 and then opens the Airway web link, which leaves the dose screen.
                foreach (string command in new[] { "tap btnNumber", "pick numberPickerHrs 1", "button positive", "tap childButtonWebsiteLink 1" })
                    phone.Run(command);
                // Back on the dose screen, the fourth row still uses 2: 18*2 = 36.
                Assert.Equal("\"36 mcg/min\"", Doses(BackTo(phone, "PinnedClassScreen"))[3]);
            }
        }

        [Fact]
        public void InfoReferenceAndWebLinksOpenWhatTheyName()
        {
            using (Phone phone = TestPhone.Home())
            {
                Next(phone, "type editTextYears 5", "tap chkEst");
                // In the dump the message's newline appears as an escaped "\n" inside the quotes.
                Assert.Contains("dialog: \"Adrenaline\"\n  message: \"Sample data.\\n1 in 10,000 holds 100 mcg/ml.\"", phone.Run("tap btnInfo"));
                phone.Run("button positive");

                // The reference dialog repeats the worked dose, 180 mcg, with its route and the
                // class's reference.
                string screen = phone.Run("tap btnReference");
                Assert.Contains("message: \"Dose: 180 mcg\\nRoute: IV/IO\\nReference: Sample resuscitation guideline\\n\"\n  buttons: positive \"Portal\", negative \"OK\"", screen);
                // "Portal" opens the in-app browser.
                Assert.StartsWith("== BrowserActivity", phone.Run("button positive"));
                // Extra reads a value passed to the browser page: its page and the class's PDF
                // links.
                Assert.Equal("http://guidelines.example/resuscitation.html", phone.Extra("UrlFileName"));
                Assert.Contains("http://guidelines.example/sample_dosing.pdf", phone.Extra("PDFLinks"));

                // Returns from the browser before tapping the second class's link.
                BackTo(phone, "PinnedClassScreen");
                Assert.StartsWith("== BrowserActivity", phone.Run("tap childButtonWebsiteLink 1"));
                Assert.Equal("http://guidelines.example/asthma.html", phone.Extra("UrlFileName"));
            }
        }

        [Fact]
        public void AlgorithmIconOpensItsPdfCopiedToTheStorage()
        {
            // The folder is kept, so the copied PDF can still be read after the phone is disposed.
            string data = TestPhone.NewDataFolder();
            using (Phone phone = TestPhone.Home(data))
            {
                Next(phone, "type editTextYears 5", "tap chkEst");
                // Tapping the algorithm icon sends a VIEW intent for PICU.pdf through the app's
                // file provider.
                Assert.Contains("sent: android.intent.action.VIEW content://jalvera.droidapp.fileprovider/external_files/PICU.pdf (application/pdf)", phone.Run("tap imgUserIcon"));
            }
            // The file on the phone's storage must match the asset byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets", "pdfs", "sample_resuscitation.pdf")), File.ReadAllBytes(Path.Combine(data, "sdcard", "PICU.pdf")));
        }

        [Fact]
        public void ClassHeaderScreenListsTheClassesAndOpensOnlyActiveOnes()
        {
            using (Phone phone = TestPhone.Home())
            {
                // Opens the class list directly with the extras the dose page needs: weight 18 kg,
                // age 1827.5 days (5 × 365.5) and gender.
                string screen = phone.Run("start ClassHeaderScreen Title=\"Male aged 5 Yrs  Est. weight 18 Kgs\" DataLocation=XML/ WeightInKgs=18 AgeinDay=1827.5 Gender=Male AppId=YOUR_APP_ID");
                Assert.Contains("ListView #ClassHeaderListView\n  [0]\n    TextView #lblListItemWholeItem \"Sample Resuscitation\"\n    ImageView #btnLock\n  [1]\n    TextView #lblListItemWholeItem \"Sample Airway\"", screen);

                // Item 1 is Sample Airway, and it is refused as not available.
                Assert.Contains("dialog: \"Cannot open class\"\n  message: \"This class is not available.\"", phone.Run("item ClassHeaderListView 1"));
                // Back closes the refusal dialog.
                phone.Run("back");

                // Item 0 opens a dose screen holding only Resuscitation, so there are two doses
                // and no Airway rows.
                screen = phone.Run("item ClassHeaderListView 0");
                Assert.Contains("#action_bar_title \"Male aged 5 Yrs  Est. weight 18 Kgs\"", screen);
                Assert.Equal(new[] { "\"180 mcg\"", "\"90 mg\"" }, Doses(screen));
                Assert.DoesNotContain("Sample Airway", screen);
            }
        }

        [Theory]
        [InlineData("tap chkDOB|tap btnDateOfBirth|date 2100 1 1", "Date of Birth can not be in the Future")]
        [InlineData("type editTextYears 16|type editTextMonths 1", "Maximum age exceeded. Age can not be greater than 16 years.")]
        [InlineData("type editTextYears 5", "Please enter the weight of the patient or tick 'Est' and system will estimate weight based on gender/age.")]
        [InlineData("type editTextYears 5|type editTextKgs 0.5", "Minimum weight not exceeded. Weight must be at least 1Kg.")]
        [InlineData("type editTextYears 15|tap chkLbs|type editTextPounds 221", "Maximum weight exceeded. Weight can not be greater than 100Kgs.")]  // 221 lb = 100.2 kg
        public void InputOutsideTheLimitsIsRefused(string commands, string message)
        {
            using (Phone phone = TestPhone.Home())
            {
                // Each case's commands are split at "|" and run in order before Next.
                string screen = Next(phone, commands.Split('|'));
                // Every case stays on Home with its own message.
                Assert.StartsWith("== HomeActivity", screen);
                Assert.Contains("message: \"" + message + "\"", screen);
            }
        }

        [Fact]
        public void DateOfBirthGivesTheAge()
        {
            using (Phone phone = TestPhone.Home())
            {
                // Three years and ten days back, so the whole years come to 3 on any date.
                DateTime dob = DateTime.Today.AddYears(-3).AddDays(-10);
                // The date command takes the year, month and day.
                string screen = Next(phone, "tap chkDOB", "tap btnDateOfBirth", string.Format("date {0} {1} {2}", dob.Year, dob.Month, dob.Day), "tap chkEst");
                // APLS, 3 years: 3 * 2 + 8 = 14 kg.
                Assert.Contains("#action_bar_title \"Male aged 3 Yrs", screen);
                Assert.Contains("Est. weight 14 Kgs\"", screen);
                // 14*10 = 140 mcg.
                Assert.Equal("\"140 mcg\"", Doses(screen)[0]);
            }
        }

        // The preference the (hidden) weight settings page writes.
        [Fact]
        public void WhoPreferenceEstimatesFromTheTableBySex()
        {
            string data = TestPhone.NewDataFolder();
            // The preferences are written before the phone starts, so the first start reads them.
            Directory.CreateDirectory(Path.Combine(data, "shared_prefs"));
            // Disclaimer already accepted; the weight estimate set to WHO.
            File.WriteAllText(Path.Combine(data, "shared_prefs", "PICU Calculator Lite.xml"),
                "<map><string name=\"DisclaimerAccepted\">Y</string><string name=\"WeightEstimateAlorithm\">WHO</string></map>");
            using (Phone phone = TestPhone.Home(data))
            {
                // The sex is switched to female before the age is typed.
                string screen = Next(phone, "tap chkFemale", "type editTextYears 5", "tap chkEst");
                // WHO, girls from 1827.5 days: 18.2 kg; 182 mcg, 91 mg.
                Assert.Contains("\"Female aged 5 Yrs  Est. weight 18.2 Kgs\"", screen);
                // Only the first two doses are compared. Both are worked from 18.2 kg.
                Assert.Equal(new[] { "\"182 mcg\"", "\"91 mg\"" }, Doses(screen).Take(2));
            }
        }

        [Fact]
        public void HelpShowsTheInstructionsAndDefaultsClearsTheInput()
        {
            string data = TestPhone.NewDataFolder();
            using (Phone phone = TestPhone.Home(data))
            {
                // While the data folder has no instructions file, help shows the bundled
                // placeholder page.
                Assert.Contains("url=file:///android_asset/HTML/noinstructions.html", phone.Run("menu mnuHelpInfo"));
                phone.Run("back");
                // Once the file is written, the next help opens it by its file path.
                File.WriteAllText(Path.Combine(data, "Documents", "picu_instructions.html"), "<p>Instructions</p>");
                phone.Run("menu mnuHelpInfo");
                Assert.Equal("file:///" + Path.Combine(data, "Documents", "picu_instructions.html"), phone.Extra("UrlFileName"));
                phone.Run("back");

                phone.Run("type editTextYears 5");
                phone.Run("tap chkEst");
                // Defaults clears the typed age and puts the weight options back to Kgs ticked and
                // Est unticked.
                string screen = phone.Run("menu mnuDefaults");
                Assert.DoesNotContain("\"5\"", screen);
                Assert.Contains("CheckBox #chkKgs \"Kgs\" [x]", screen);
                Assert.Contains("CheckBox #chkEst \"Est\" [ ]", screen);
            }
        }
    }
}
