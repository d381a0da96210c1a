/*
 * Tests that drive the drawer's list pages on a phone built by Start, which sets the two server
 * variables only for the start of that phone and then removes them. ServerCopy gives a test a copy
 * of the server's files that it may edit without touching the shared folder. Each test opens the
 * drawer with "menu home" before choosing an item, then checks the list rows, their images, a
 * refresh after a server change, the saved entries read back with the server off, and what a
 * tapped row opens.
 */
using System;
using System.IO;
using Device;
using Server;
using Xunit;

namespace JALVERA.Tests.App
{
    // Job 5: the drawer pages fed by the data server stand-in.
    public class DrawerTests
    {
        // A phone on Home whose device serves serverData (else stubs/server/Data), or runs no
        // server: the device reads JALVERA_SERVER_DATA and JALVERA_SERVER when it starts.
        internal static Phone Start(string data, string serverData = null, bool serverOff = false)
        {
            // Setting a variable to null removes it, so a null serverData leaves the device on its
            // default folder and serverOff false leaves the server running.
            Environment.SetEnvironmentVariable("JALVERA_SERVER_DATA", serverData);
            Environment.SetEnvironmentVariable("JALVERA_SERVER", serverOff ? "off" : null);
            try
            {
                return TestPhone.Home(data);
            }
            finally
            {
                // Done in finally, so a failed start still leaves neither variable set for the
                // next phone in this process.
                Environment.SetEnvironmentVariable("JALVERA_SERVER_DATA", null);
                Environment.SetEnvironmentVariable("JALVERA_SERVER", null);
            }
        }

        // A copy of the server's files that a test may change.
        internal static string ServerCopy()
        {
            string folder = TestPhone.NewDataFolder();
            // Only the folder's top-level files are copied, not any subfolders.
            foreach (string file in Directory.GetFiles(DataServer.DefaultFolder))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            return folder;
        }

        [Fact]
        public void EachPageListsTheEntriesOfItsServerFileWithTheirImages()
        {
            // Each row holds the drawer item, the list's id, then the names expected on that page.
            var pages = new[]
            {
                new[] { "1", "SupportList", "Help", "Instructions", "Quick reference" },
                new[] { "2", "OtherAppList", "Paediatric Guidelines", "Neonatal Calculator" },
                new[] { "3", "ContributorList", "Dr A. Author", "C. Nurse", "B. Checker" },
                new[] { "4", "SocialMediaList", "Twitter", "Facebook" },
                new[] { "5", "PodcastList", "Paediatric Emergencies", "Neonatal Care" },
            };
            using (var phone = Start(TestPhone.NewDataFolder()))
            {
                foreach (string[] page in pages)
                {
                    phone.Run("menu home");
                    string screen = phone.Run("item left_drawer " + page[0]);
                    Assert.Contains("ListView #" + page[1], screen);
                    Assert.Contains("[bitmap 1x1]", screen);
                    // Starts at 2 to skip the item number and the list id.
                    for (int row = 2; row < page.Length; row++)
                        Assert.Contains("#NameTextView \"" + page[row] + "\"", screen);
                }
            }
        }

        [Fact]
        public void AChangeOnTheServerShowsAtTheNextUpdateAndTheSavedEntriesStayWithoutServer()
        {
            string data = TestPhone.NewDataFolder();
            // The edited copy serves the first phone; the data folder is kept for a second phone
            // started with the server off.
            string server = ServerCopy();
            using (var phone = Start(data, server))
            {
                phone.Run("menu home");
                Assert.Contains("\"Neonatal Care\"", phone.Run("item left_drawer 5"));
                // The file on disk changes while the phone runs, and the page shows it only after
                // the refresh menu item.
                File.WriteAllText(Path.Combine(server, "podcasts.xml"), File.ReadAllText(Path.Combine(server, "podcasts.xml")).Replace("Neonatal Care", "Newborn Care"));
                Assert.Contains("\"Newborn Care\"", phone.Run("menu menurefreshpodcastsdata"));
            }
            // The same data folder, so the entries must come from what the first phone saved.
            using (var phone = Start(data, serverOff: true))
            {
                phone.Run("menu home");
                string screen = phone.Run("item left_drawer 5");
                Assert.Contains("\"Newborn Care\"", screen);
                Assert.Contains("[bitmap 1x1]", screen);
            }
        }

        // Rows open what they name: pages in BrowserActivity, store and podcast links in other
        // apps; a header row has no link.
        [Fact]
        public void ATapOpensWhatTheRowNames()
        {
            using (var phone = Start(TestPhone.NewDataFolder()))
            {
                phone.Run("menu home");
                phone.Run("item left_drawer 1");
                // Row 0 is the header, which opens nothing, so the screen stays on the list.
                Assert.DoesNotContain("== BrowserActivity", phone.Run("item SupportList 0"));
                string screen = phone.Run("item SupportList 1");
                Assert.StartsWith("== BrowserActivity\ntitle: \"Instructions\"", screen);
                Assert.Contains("url=http://support-host.example/Data/picu_instructions.html", screen);
                // Leaves BrowserActivity so the drawer can be opened again.
                phone.Run("back");

                phone.Run("menu home");
                phone.Run("item left_drawer 2");
                Assert.Contains("sent: android.intent.action.VIEW https://play.google.com/store/apps/details?id=com.jalvera.guidelines", phone.Run("item OtherAppList 0"));

                phone.Run("menu home");
                phone.Run("item left_drawer 3");
                Assert.Contains("url=http://contributors.example/nurse", phone.Run("item ContributorList 1"));
                phone.Run("back");

                phone.Run("menu home");
                phone.Run("item left_drawer 5");
                Assert.Contains("sent: android.intent.action.VIEW http://podcasts.example/paediatric-emergencies", phone.Run("item PodcastList 0"));
            }
        }
    }
}
