/*
 * Tests the download chain in order: settings first, then class headers, then one class. Each
 * step's checksum comes from the step before it. The constructor gives each test its own HOME,
 * with the Documents folder where files are saved, and starts the data server on a private copy of
 * its default files; Dispose restores HOME and the server folder and deletes both temporary trees.
 * Update turns each asynchronous update into a call that waits for its UpdateFinished event and
 * returns the success flag.
 */
using System;
using System.IO;
using System.Threading;
using JALVERA.Common;
using JALVERA.Common.BL.Managers;
using JALVERA.Common.DAL;
using Server;
using Xunit;

namespace JALVERA.Tests.Common
{
    // Job 8: the settings, class headers and class files come from the data server stand-in (on a
    // copy of its files) and are saved in the data folder only when their checksum matches.
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// The previous HOME is kept so that Dispose can restore it after the test.
        /// </summary>
        readonly string myOldHome = Environment.GetEnvironmentVariable("HOME");
        readonly string myHome = Path.Combine(Path.GetTempPath(), "jalvera-" + Guid.NewGuid().ToString("N"));
        readonly string myServer = Path.Combine(Path.GetTempPath(), "jalvera-server-" + Guid.NewGuid().ToString("N"));

        public UpdateTests()
        {
            Directory.CreateDirectory(Path.Combine(myHome, "Documents"));
            // HOME is changed before any update runs, and the tests expect the saved files under
            // HOME/Documents.
            Environment.SetEnvironmentVariable("HOME", myHome);
            Directory.CreateDirectory(myServer);
            // The server files are copied so that a test can edit them, as the checksum test does,
            // without changing the default folder.
            foreach (string file in Directory.GetFiles(DataServer.DefaultFolder))
                File.Copy(file, Path.Combine(myServer, Path.GetFileName(file)));
            // The server is pointed at the copy and then started.
            DataServer.Folder = myServer;
            DataServer.Start();
        }

        public void Dispose()
        {
            DataServer.Folder = DataServer.DefaultFolder;
            Environment.SetEnvironmentVariable("HOME", myOldHome);
            Directory.Delete(myHome, true);
            Directory.Delete(myServer, true);
        }

        // The data folder as the managers name it, with its slash.
        string Saved(string file) => Path.Combine(myHome, "Documents") + "/" + file;

        // Runs an update and waits for its UpdateFinished.
        static bool Update(Action<EventHandler> add, Action<EventHandler> remove, Action update)
        {
            bool success = false;
            var done = new ManualResetEventSlim();
            // The handler may run on another thread; it stores the flag from
            // UpdateFinishedEventArgs and then releases the wait.
            EventHandler finished = (s, e) => { success = ((UpdateFinishedEventArgs)e).Success; done.Set(); };
            // The handler is attached before the update starts, so a finish that is raised quickly
            // is not missed.
            add(finished);
            try
            {
                update();
                // If no finish arrives within 30 seconds, the test fails instead of hanging.
                Assert.True(done.Wait(30000), "the update did not finish");
            }
            finally
            {
                // The events are static, so the handler is removed even on failure, and it cannot
                // fire during later tests.
                remove(finished);
            }
            return success;
        }

        static bool UpdateHeaders(string checkSum) =>
            Update(h => DataManagerClassSetting.UpdateFinished += h, h => DataManagerClassSetting.UpdateFinished -= h, () => DataManagerClassSetting.Update(checkSum));

        /// <summary>
        /// Class downloads report through the same UpdateFinished event as the header download.
        /// </summary>
        static bool UpdateClass(string name, string checkSum) =>
            Update(h => DataManagerClassSetting.UpdateFinished += h, h => DataManagerClassSetting.UpdateFinished -= h, () => DataManagerClassSetting.UpdateClass(name, checkSum));

        [Fact]
        public void SettingsThenClassHeadersThenTheClassAreSaved()
        {
            Assert.True(Update(h => SettingManager.UpdateFinished += h, h => SettingManager.UpdateFinished -= h, SettingManager.Update));
            // This app id's setting carries the checksum that the headers download must match.
            string headersCheckSum = SettingManager.GetSettingForAppId("418311948").DownloadCheckSum;

            Assert.True(UpdateHeaders(headersCheckSum));
            // Saved("") gives the data folder with its trailing slash, the form the read methods
            // take.
            var header = DataManagerClassSetting.GetAppClassHeader(Saved("")).ClassHeaders[0];
            Assert.Equal("Sedation", header.Name);

            // The class file must match the checksum stored in its own header.
            Assert.True(UpdateClass("Sedation", header.DownloadCheckSum));
            Assert.Equal("Midazolam", DataManagerClassSetting.GetAppClass(Saved(""), "Sedation").Class.Drugs[0].Name);
        }

        [Fact]
        public void FilesWhoseChecksumDoesNotMatchAreNotSaved()
        {
            // A checksum that does not match makes the update report failure and leaves no headers
            // file behind.
            Assert.False(UpdateHeaders("0123456789abcdef0123456789abcdef"));
            Assert.False(File.Exists(Saved("classheaders.xml")));

            // The class changed on the server after its header's checksum was taken.
            File.WriteAllText(Path.Combine(myServer, "Sedation.xml"), File.ReadAllText(Path.Combine(myServer, "Sedation.xml")).Replace("Midazolam", "Morphine"));
            // The class file was edited after the checksum was taken, so its content no longer
            // matches the checksum given here and it is not saved.
            Assert.False(UpdateClass("Sedation", "ecb4ccee00720610f3131e4150f7a93f"));
            Assert.False(File.Exists(Saved("Sedation.xml")));
        }
    }
}
