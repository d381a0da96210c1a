/*
 * Reads stored podcast data through DataManager, from the Documents folder or from a given prefix.
 * Update downloads fresh data and images and writes them to Documents. Update raises
 * UpdateStarted, starts an asynchronous fetch through SiteParser, and in its completion callback
 * saves the results and raises UpdateFinished with a success flag. isUpdating is set when an
 * update begins and cleared only in that callback, not when the lock is released.
 */
#region Definitions
using System;
using System.Collections.Generic;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;
using System.Xml.Serialization;
using System.IO;
using System.Security;
#endregion

namespace JALVERA.Common.BL.Managers
{
    public static class PodcastManager
    {

        #region Events
        private static object locker = new object();
        private static bool isUpdating = false;
        /// <summary>
        /// Both events start with an empty handler, so raising them needs no null check even with
        /// no subscribers.
        /// </summary>
        public static event EventHandler UpdateStarted = delegate { };
        public static event EventHandler UpdateFinished = delegate { };
        #endregion

        #region Properties
        /// <summary>
        /// Ends with "/" because DataManager takes it as a path prefix.
        /// </summary>
        private static string msDefaultDirectory
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"/";
            }
        }

        /// <summary>
        /// Update also writes this flag, so a value set from outside is overwritten by the next
        /// update.
        /// </summary>
        public static bool IsUpdating
        {
            get
            {
                return isUpdating;
            }
            set
            {
                isUpdating = value;
            }
        }
        #endregion

        #region Function methods
        public static AppPodcasts GetPodcasts()
        {
            return DataManager.GetPodcasts(msDefaultDirectory);
        }

        public static AppPodcasts GetPodcasts(string psDirectoryPrefix)
        {
            return DataManager.GetPodcasts(psDirectoryPrefix);
        }

        public static Podcast GetPodcast(int id)
        {
            return DataManager.GetPodcast(msDefaultDirectory, id);
        }

        public static Podcast GetPodcast(string psDirectoryPrefix, int id)
        {
            return DataManager.GetPodcast(psDirectoryPrefix, id);
        }

        public static void Update()
        {
            lock (locker)
            {
                isUpdating = true;
                UpdateStarted(null, EventArgs.Empty);

                // The args start out as failed. Success is set only when data arrived and
                // WriteToSystem then returned true.
                var args = new UpdateFinishedEventArgs(UpdateType.Podcast, "", false);
                var siteParser = new SiteParser();

                // The callback reads the parser's PodcastData and PodcastImages, so it relies on
                // SiteParser having filled them before calling back.
                siteParser.GetAppPodcastAsync("podcasts.xml", "http://appdata.example/Data/", () =>
                {
                    var obj = siteParser.PodcastData;
                    var images = siteParser.PodcastImages;

                    if (obj != null)
                    {
                        if (WriteToSystem(obj, images))
                        {
                            args.Success = true;
                        }
                    }

                    // Raised on failure as well. isUpdating is cleared after the handlers run, so
                    // handlers still see IsUpdating as true.
                    UpdateFinished(null, args);
                    isUpdating = false;
                });
            }
        }

        /// <summary>
        /// Writes the podcast XML and then each image into the Documents folder. Any exception
        /// gives false, even after podcasts.xml has already been overwritten.
        /// </summary>
        static bool WriteToSystem(AppPodcasts obj, List<DataImage> images)
        {
            var success = false;
            try
            {
                var directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                var serializer = new XmlSerializer(typeof(AppPodcasts));
                // StreamWriter creates or truncates podcasts.xml, so the previous copy is
                // replaced.
                using (TextWriter writer = new StreamWriter(directory + "/podcasts.xml"))
                    serializer.Serialize(writer, obj);

                if (images != null)
                {
                    // Normalizes the folder and ends it with a separator, so the prefix test below
                    // cannot match a sibling folder that merely shares the name's start.
                    var baseDirectory = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (var dataImage in images)
                    {
                        // A FileName that resolves outside the folder, such as one with "..",
                        // fails the prefix test and is skipped with no error.
                        var imagePath = Path.GetFullPath(Path.Combine(directory, dataImage.FileName));
                        if (!imagePath.StartsWith(baseDirectory, StringComparison.Ordinal))
                        {
                            continue;
                        }
                        // FileMode.Create overwrites an existing image of the same name.
                        var myFileStream = new FileStream(imagePath, FileMode.Create, FileAccess.Write);
                        var myData = new Byte[dataImage.Contents.Length];
                        dataImage.Contents.Read(myData, 0, (int)dataImage.Contents.Length);
                        myFileStream.Write(myData, 0, myData.Length);
                        myFileStream.Close();
                    }
                }

                success = true;
            }
            catch (Exception)
            {
                //Do nothing
            }

            return success;
        }

        #endregion

    }
}
