#region Definitions
using System;
using System.Collections.Generic;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
#endregion

namespace JALVERA.Common.BL.Managers
{
    public static class ContributorManager
    {

        #region Events
        /// <summary>
        /// The lock only covers starting the request; the callback runs after the lock is released,
        /// so isUpdating is the only sign that an update is still in progress.
        /// </summary>
        private static object locker = new object();
        private static bool isUpdating = false;
        public static event EventHandler UpdateStarted = delegate { };
        public static event EventHandler UpdateFinished = delegate { };
        #endregion

        #region Properties
        /// <summary>
        /// Has a trailing slash because the data layer prefixes file names with it.
        /// </summary>
        private static string msDefaultDirectory
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"/";
            }
        }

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
        public static AppContributors GetContributors(string psAppleID)
        {
            return DataManager.GetContributors(msDefaultDirectory, psAppleID);
        }

        public static AppContributors GetContributors(string psDirectoryPrefix, string psAppleID)
        {
            return DataManager.GetContributors(psDirectoryPrefix, psAppleID);
        }

        public static Contributor GetContributor(int id, string psAppleID)
        {
            return DataManager.GetContributor(msDefaultDirectory, psAppleID, id);
        }

        public static Contributor GetContributor(string psDirectoryPrefix, int id, string psAppleID)
        {
            return DataManager.GetContributor(psDirectoryPrefix, psAppleID, id);
        }

        /// <summary>
        /// Raises UpdateStarted, then downloads contributors. UpdateFinished is raised whether the
        /// update succeeds or fails, with Success set only when the data was fetched and written.
        /// </summary>
        public static void Update()
        {
            lock (locker)
            {
                isUpdating = true;
                UpdateStarted(null, EventArgs.Empty);

                var args = new UpdateFinishedEventArgs(UpdateType.Contributor, "", false);
                var manager = new SiteParser();

                manager.GetContributor("contributors.xml", "http://appdata.example/Data/", () =>
                {
                    var obj = manager.ContributorData;
                    var images = manager.ContributorImages;

                    if (obj != null)
                    {
                        if (WriteToSystem(obj, images))
                        {
                            args.Success = true;
                        }
                    }

                    UpdateFinished(null, args);
                    // Cleared only after UpdateFinished, so handlers still see an update in
                    // progress.
                    isUpdating = false;
                });
            }
        }

        /// <summary>
        /// Returns false on any exception, and images written before the failure stay on disk.
        /// </summary>
        static bool WriteToSystem(AppContributors obj, List<DataImage> images)
        {
            var success = false;
            try
            {
                var directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                var serializer = new XmlSerializer(typeof(AppContributors));
                TextWriter writer = new StreamWriter(directory + "/contributors.xml");
                serializer.Serialize(writer, obj);
                writer.Close();

                if (images != null)
                {
                    // The trailing separator makes the prefix test below reject sibling folders
                    // whose names merely start with the same text.
                    var baseDirectory = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (var dataImage in images)
                    {
                        var imagePath = Path.GetFullPath(Path.Combine(directory, dataImage.FileName));
                        // Skips any image whose combined, resolved path ends up outside the
                        // documents folder, such as a name containing "..".
                        if (!imagePath.StartsWith(baseDirectory, StringComparison.Ordinal))
                        {
                            continue;
                        }
                        var myFileStream = new FileStream(imagePath, FileMode.Create, FileAccess.Write);
                        var myData = new Byte[dataImage.Contents.Length];
                        // Reads from the stream's current position in a single Read call, so the
                        // Contents stream must be positioned at the start.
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
