#region Definitions
using System;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;
using System.IO.IsolatedStorage;
using System.Security;
#endregion

namespace JALVERA.Common.BL.Managers
{
    public static class SettingManager
    {

        #region Events
        /// <summary>
        /// The lock guards only the start of the request; completion happens later in the callback.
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
        public static AppSettings GetSettings()
        {
            return DataManager.GetSettings(msDefaultDirectory);
        }

        public static AppSettings GetSettings(string psDirectoryPrefix)
        {
            return DataManager.GetSettings(psDirectoryPrefix);
        }

        public static Setting GetSetting(int id)
        {
            return DataManager.GetSetting(msDefaultDirectory, id);
        }

        public static Setting GetSetting(string psDirectoryPrefix, int id)
        {
            return DataManager.GetSetting(psDirectoryPrefix, id);
        }

        public static Setting GetSettingForAppId(string appId)
        {
            return DataManager.GetSettingForAppId(msDefaultDirectory, appId);
        }


        /// <summary>
        /// Refreshes when there are no settings or when a refresh is asked for. Update only starts
        /// the download, so the second read may still return the old file unless SiteParser calls
        /// back before returning.
        /// </summary>
        public static AppSettings ForceGetSettings(bool mbRefresh)
        {
            // This empty object is replaced straight away by the read below.
            AppSettings myAppSettings = new AppSettings();

            myAppSettings = GetSettings(msDefaultDirectory);
            if (myAppSettings.Settings.Count() == 0 || mbRefresh)
            {
                SettingManager.Update();
                myAppSettings = GetSettings(msDefaultDirectory);
            }

            return myAppSettings;
        }

        /// <summary>
        /// Downloads settings.xml with no images. UpdateFinished always fires, and Success is true
        /// only after the file is written.
        /// </summary>
        public static void Update()
        {
            lock (locker)
            {
                isUpdating = true;
                UpdateStarted(null, EventArgs.Empty);

                var args = new UpdateFinishedEventArgs(UpdateType.Setting, "", false);
                var manager = new SiteParser();

                manager.GetSetting("settings.xml", "http://appdata.example/Data/", () =>
                {
                    var obj = manager.SettingData;

                    if (obj != null)
                    {
                        if (WriteToSystem(obj))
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
        /// Overwrites settings.xml in the documents folder. Returns false on any exception.
        /// </summary>
        static bool WriteToSystem(AppSettings obj)
        {
            var success = false;
            try
            {
                var directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                var serializer = new XmlSerializer(typeof(AppSettings));
                TextWriter writer = new StreamWriter(directory + "/settings.xml");
                serializer.Serialize(writer, obj);
                writer.Close();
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
