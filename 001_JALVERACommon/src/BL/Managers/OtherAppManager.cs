#region Definitions
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;
using System.Security;
#endregion

namespace JALVERA.Common.BL.Managers
{
    public static class OtherAppManager
    {
        #region Events
        /// <summary>
        /// The lock covers only the start of the request; the download callback runs outside it.
        /// </summary>
        private static object locker = new object();
        private static bool isUpdating = false;
        public static event EventHandler UpdateStarted = delegate { };
        public static event EventHandler UpdateFinished = delegate { };
        #endregion

        #region Properties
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
        /// <summary>
        /// Always reads from the documents folder that Update writes to.
        /// </summary>
        public static AppOtherApps GetOtherApps(string psIgnoreAppList, bool pbShowGoogleApps, string psSortBy)
        {
            return DataManager.GetOtherApps(msDefaultDirectory, psIgnoreAppList, pbShowGoogleApps, psSortBy);
        }

        public static AppOtherApps GetOtherApps(string psIgnoreAppList, bool pbShowGoogleApps)
        {
            return DataManager.GetOtherApps(msDefaultDirectory, psIgnoreAppList, pbShowGoogleApps);
        }


        public static OtherApp GetOtherApp(int id)
        {
            return DataManager.GetOtherApp(msDefaultDirectory, id);
        }

        public static OtherApp GetOtherApp(string psDirectoryPrefix, int id)
        {
            return DataManager.GetOtherApp(psDirectoryPrefix, id);
        }

        /// <summary>
        /// Downloads otherapps.xml and its images. UpdateFinished always fires, with Success true
        /// only if writing succeeded.
        /// </summary>
        public static void Update()
        {
            lock (locker)
            {
                isUpdating = true;
                UpdateStarted(null, EventArgs.Empty);

                var args = new UpdateFinishedEventArgs(UpdateType.OtherApp, "", false);
                var manager = new SiteParser();

                manager.GetOtherApp("otherapps.xml", "http://appdata.example/Data/", () =>
                {
                    var obj = manager.OtherAppData;
                    var images = manager.OtherAppImages;

                    if (obj != null)
                    {
                        if (WriteToSystem(obj, images))
                        {
                            args.Success = true;
                        }
                    }

                    UpdateFinished(null, args);
                    // Cleared after the finished event has been raised.
                    isUpdating = false;
                });
            }
        }

        /// <summary>
        /// A failure partway through leaves the files written so far in place and returns false.
        /// </summary>
        static bool WriteToSystem(AppOtherApps obj, List<DataImage> images)
        {
            var success = false;
            try
            {
                var directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                var serializer = new XmlSerializer(typeof(AppOtherApps));
                TextWriter writer = new StreamWriter(directory + "/otherapps.xml");
                serializer.Serialize(writer, obj);
                writer.Close();

                if (images != null)
                {
                    // Adding a trailing separator stops a sibling folder with the same prefix from
                    // passing the check below.
                    var baseDirectory = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (var dataImage in images)
                    {
                        var imagePath = Path.GetFullPath(Path.Combine(directory, dataImage.FileName));
                        // Images whose names resolve outside the documents folder are skipped and
                        // not written.
                        if (!imagePath.StartsWith(baseDirectory, StringComparison.Ordinal))
                        {
                            continue;
                        }
                        var myFileStream = new FileStream(imagePath, FileMode.Create, FileAccess.Write);
                        var myData = new Byte[dataImage.Contents.Length];
                        // A single Read from the stream's current position; the stream must be at
                        // its start to copy every byte.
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
