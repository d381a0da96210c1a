/*
 * Checks that PodcastManager reads podcasts.xml from the data folder and copes when the file is
 * absent. Each test gets a fresh temporary HOME holding a Documents folder, set up in the
 * constructor. Dispose puts the old HOME back and deletes the folder, since xUnit builds a new
 * instance for every test.
 */
using System;
using System.IO;
using JALVERA.Common.BL.Managers;
using Xunit;

namespace JALVERA.Tests.Common
{
    // The managers keep their files in Environment.SpecialFolder.Personal, which is $HOME/Documents
    // when that folder exists; each test gets its own HOME.
    public class DataFolderTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can restore it, even if it was unset.
        /// </summary>
        readonly string myOldHome = Environment.GetEnvironmentVariable("HOME");
        readonly string myHome = Path.Combine(Path.GetTempPath(), "jalvera-" + Guid.NewGuid().ToString("N"));

        public DataFolderTests()
        {
            // Documents is created before HOME is switched, so the managers resolve to it from the
            // start.
            Directory.CreateDirectory(Path.Combine(myHome, "Documents"));
            Environment.SetEnvironmentVariable("HOME", myHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("HOME", myOldHome);
            // Recursive delete, which also removes any files the test wrote.
            Directory.Delete(myHome, true);
        }

        [Fact]
        public void PodcastsSavedInTheDataFolderAreListed()
        {
            File.WriteAllText(Path.Combine(myHome, "Documents", "podcasts.xml"),
                "<AppPodcasts><Podcasts>" +
                "<Podcast ID=\"1\" Name=\"Paediatric Emergencies\" Url=\"http://pod.example/1\" />" +
                "<Podcast ID=\"2\" Name=\"Neonatal Care\" Url=\"http://pod.example/2\" />" +
                "</Podcasts></AppPodcasts>");

            Assert.Equal(2, PodcastManager.GetPodcasts().Podcasts.Count);
            // The lookup is by the ID attribute, not by position.
            Assert.Equal("Neonatal Care", PodcastManager.GetPodcast(2).Name);
        }

        [Fact]
        public void NothingSavedYetGivesAnEmptyList()
        {
            Assert.Empty(PodcastManager.GetPodcasts().Podcasts);
            // With no file, the lookup returns an empty podcast with ID 0 rather than null.
            Assert.Equal(0, PodcastManager.GetPodcast(2).ID);
        }
    }
}
