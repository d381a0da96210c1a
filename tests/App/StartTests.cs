/*
 * Checks what a user meets when the app starts: the disclaimer on the first run, Home once it is
 * accepted, the exit dialog, and the prompts that follow a count of starts. Each new Phone on the
 * same data folder is a further start of the app with the same stored state, and disposing it ends
 * that start. The tests therefore rest on what the app keeps in that folder between starts.
 */
using System;
using System.IO;
using Device;
using Xunit;

namespace JALVERA.Tests.App
{
    // Job 1: the app starts on the stand-in phone as a user meets it.
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsDisclaimerThenHomeAndBackAsksToExit()
        {
            // One folder serves both phones, so the acceptance must outlast the first start.
            string data = TestPhone.NewDataFolder();
            using (var phone = new Phone(data))
            {
                string screen = phone.Run("show");
                Assert.StartsWith("== DisclaimerScreen", screen);
                Assert.Contains("url=file:///android_asset/HTML/disclaimer.html", screen);

                screen = phone.Run("tap BtnAccept");
                Assert.StartsWith("== HomeActivity", screen);
                Assert.Contains("CheckBox #chkMale", screen);
                Assert.Contains("Button #btnNext", screen);

                // The home menu lists the six navigation items checked below.
                screen = phone.Run("menu home");
                foreach (string item in new[] { "Home", "Support", "Other Apps", "Contributors", "Social Media", "Recommended Podcasts" })
                    Assert.Contains("#actionbaritemtext \"" + item + "\"", screen);

                // The first back closes the menu. The second asks whether to exit.
                phone.Run("back");
                screen = phone.Run("back");
                Assert.Contains("dialog: \"Exit PICU Calculator Lite\"", screen);
                // Confirming closes the last activity.
                Assert.StartsWith("== (no activity)", phone.Run("button positive"));
            }

            using (var phone = new Phone(data))
            {
                // The second start on the same data goes straight to Home.
                Assert.StartsWith("== HomeActivity", phone.Run("show"));
            }
        }

        [Fact]
        public void LeavingTheDisclaimerWithoutAcceptingAsksAgainNextStart()
        {
            string data = TestPhone.NewDataFolder();
            using (var phone = new Phone(data))
            {
                // Back from the disclaimer goes to Home without storing an acceptance.
                Assert.StartsWith("== HomeActivity", phone.Run("back"));
            }
            using (var phone = new Phone(data))
            {
                // So the next start shows the disclaimer again.
                Assert.StartsWith("== DisclaimerScreen", phone.Run("show"));
            }
        }

        // StartUpChecks: after the disclaimer every start counts. The fifth asks for a review of
        // the full app (this is the lite one); "later" starts that count again, while the social
        // count goes on and asks at its eighth start; answered prompts never come back.
        [Fact]
        public void PromptsComeAfterEnoughStartsAndFollowTheAnswers()
        {
            string data = TestPhone.NewDataFolder();
            // This start only gets past the disclaimer. The loop below numbers the starts that
            // follow it.
            using (TestPhone.Home(data)) { }
            // Starts 1 to 4 show no dialog.
            for (int start = 1; start < 5; start++)
                using (var phone = new Phone(data))
                    Assert.DoesNotContain("dialog:", phone.Run("show"));

            using (var phone = new Phone(data))
            {
                Assert.Contains("dialog: \"Rate our app\"", phone.Run("show"));
                // Neutral is "later", which restarts the review count.
                phone.Run("button neutral");
            }
            // Starts 6 to 8 are quiet again.
            for (int start = 6; start < 9; start++)
                using (var phone = new Phone(data))
                    Assert.DoesNotContain("dialog:", phone.Run("show"));

            using (var phone = new Phone(data))
            {
                // The social prompt's yes opens the Social Media page.
                Assert.Contains("dialog: \"Social media\"", phone.Run("show"));
                Assert.Contains("subtitle: \"Social Media\"", phone.Run("button positive"));
            }
            using (var phone = new Phone(data))
            {
                // Five starts after "later" the review prompt returns. Yes sends a VIEW intent to
                // the full app's store page.
                Assert.Contains("dialog: \"Rate our app\"", phone.Run("show"));
                Assert.Contains("sent: android.intent.action.VIEW https://play.google.com/store/apps/details?id=com.jalvera.picucalculator", phone.Run("button positive"));
            }
            // Both prompts are answered, so this start shows no dialog.
            using (var phone = new Phone(data))
                Assert.DoesNotContain("dialog:", phone.Run("show"));
        }
    }
}
