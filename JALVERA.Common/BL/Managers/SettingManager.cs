/*
 * Reads app settings through DataManager from the default directory or a given prefix, by id or by
 * app id. ForceGetSettings reloads after calling Update when nothing is stored or when a refresh
 * is requested.
 */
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
    public static partial class SettingManager
    {

        #region Events
        private static object locker = new object();
        #endregion


        #region Function methods
        public static AppSettings GetSettings()
        {
            return DataManager.GetSettings(msDefaultDirectory);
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
        /// Reads once, and when the list is empty or mbRefresh is true, calls Update and reads
        /// again. The second read sees whatever Update has stored by the time it returns.
        /// </summary>
        public static AppSettings ForceGetSettings(bool mbRefresh)
        {
            AppSettings myAppSettings = new AppSettings();

            myAppSettings = GetSettings(msDefaultDirectory);
            // An empty list forces an update even when mbRefresh is false.
            if (myAppSettings.Settings.Count() == 0 || mbRefresh)
            {
                SettingManager.Update();
                myAppSettings = GetSettings(msDefaultDirectory);
            }

            return myAppSettings;
        }

        #endregion

    }
}
