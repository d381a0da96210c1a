using System;
using System.IO;
using Xunit;

namespace JALVERA.Tests.App
{
    // Job 4: BrowserActivity with file:// pages, links (the ping check decides) and PDFs.
    public class BrowserTests
    {
        [Fact]
        public void HelpOpensTheInstructionsTheSupportUpdateSavedElseTheNoInstructionsPage()
        {
            using (var phone = DrawerTests.Start(TestPhone.NewDataFolder()))
            {
                string screen = phone.Run("menu mnuHelpInfo");
                Assert.StartsWith("== BrowserActivity\ntitle: \"Instructions\"", screen);
                Assert.Contains("WebView #browser url=file:///android_asset/HTML/noinstructions.html", screen);
                Assert.DoesNotContain("#LoadingPanel", screen);

                phone.Run("back");
                phone.Run("menu home");
                phone.Run("item left_drawer 1");
                phone.Run("menu home");
                phone.Run("item left_drawer 0");
                Assert.Contains("url=file:///<data>/Documents/picu_instructions.html", phone.Run("menu mnuHelpInfo"));
            }
        }

        // With the server stopped the ping fails: a web link shows the message and closes, while
        // pages on the phone still open.
        [Fact]
        public void OfflineALinkShowsTheMessageButAFilePageOpens()
        {
            using (var phone = DrawerTests.Start(TestPhone.NewDataFolder(), serverOff: true))
            {
                string screen = phone.Run("start BrowserActivity UrlFileName=http://social.example/twitter/jalvera UrlTitle=Twitter");
                Assert.Contains("dialog: \"No Internet Connection\"\n  message: \"An internet connection is needed to open this page.\"", screen);
                Assert.StartsWith("== HomeActivity", phone.Run("button positive"));
                Assert.Contains("url=file:///android_asset/HTML/noinstructions.html", phone.Run("menu mnuHelpInfo"));
            }
        }

        // "WebPage" shows a PDF in the web viewer; "InternalApp" downloads it and hands it to a PDF
        // viewer, or says why it could not, also for a PDF link followed inside a page.
        [Fact]
        public void APdfFollowsThePdfSetting()
        {
            const string pdf = "http://support-host.example/Data/picu_quickref.pdf";
            string data = TestPhone.NewDataFolder();
            using (var phone = DrawerTests.Start(data))
            {
                string screen = phone.Run("start BrowserActivity UrlFileName=" + pdf + " PDFTempFileName=temp.pdf DefaultPDFSetting=WebPage");
                Assert.Contains("url=https://docs.google.com/gview?embedded=true&url=" + pdf, screen);
                phone.Run("back");

                screen = phone.Run("start BrowserActivity UrlFileName=" + pdf + " PDFTempFileName=temp.pdf DefaultPDFSetting=InternalApp");
                Assert.StartsWith("== HomeActivity", screen);
                Assert.Contains("sent: android.intent.action.VIEW content://jalvera.droidapp.fileprovider/external_files/temp.pdf (application/pdf)", screen);
                Assert.StartsWith("%PDF", File.ReadAllText(Directory.GetFiles(data, "temp.pdf", SearchOption.AllDirectories)[0]));

                screen = phone.Run("start BrowserActivity UrlFileName=http://support-host.example/Data/missing.pdf PDFTempFileName=temp.pdf DefaultPDFSetting=InternalApp");
                Assert.Contains("dialog: \"Download PDF\"\n  message: \"PDF can not be downloaded because 404\"", screen);
                Assert.DoesNotContain("sent:", screen);
                phone.Run("button positive");

                phone.Run("start BrowserActivity UrlFileName=http://support-host.example/Data/picu_instructions.html PDFTempFileName=temp.pdf DefaultPDFSetting=InternalApp");
                Assert.Contains("sent: android.intent.action.VIEW content://", phone.Run("link " + pdf));
            }
        }

        // The other download path saves the PDF's bytes as sent, and a failed download after a
        // good one is not reported as a success.
        [Fact]
        public void TheTaskDownloadSavesTheBytesAndReportsAFailureAfterASuccess()
        {
            using (var phone = TestPhone.Home())
            {
                string file = Path.Combine(TestPhone.NewDataFolder(), "a.pdf");
                var service = new JALVERA.Droid.DownloadPDFService();
                service.DownloadFile("http://support-host.example/Data/picu_quickref.pdf", file);
                Assert.Equal(File.ReadAllBytes(Path.Combine(Server.DataServer.DefaultFolder, "picu_quickref.pdf")), File.ReadAllBytes(file));
                service.Generate("http://support-host.example/Data/missing.pdf", "temp.pdf", System.Threading.CancellationToken.None, null, null);
                Assert.False(service.Success);
            }
        }
    }
}
