using System;
using System.IO;
using System.Xml.Serialization;
using JALVERA.Common.DAL;
using JALVERA.Common.BL;
using System.IO.IsolatedStorage;
using System.Security;

namespace JALVERA.Common.BL.Managers
{
    public class ClassManager
    {
        #region Get Classes Manager
        public static AppClasses GetAppClasses(string psDirectoryPrefix)
        {
            return DataManagerClassSetting.GetAppClasses(psDirectoryPrefix);
        }

        public static AppClasses GetAppClasses(string psDirectoryPrefix, int piSettings)
        {
            return DataManagerClassSetting.GetAppClasses(psDirectoryPrefix, piSettings);
        }


        public static AppClasses GetAppClasses(AppClasses pobjAppClasses, int piSettings)
        {
            return DataManagerClassSetting.GetAppClasses(pobjAppClasses, piSettings);
        }

        public static AppClass GetAppClass(string psDirectoryPrefix, string psAppId, string psClassName)
        {
            return DataManagerClassSetting.GetAppClass(psDirectoryPrefix, psAppId, psClassName);
        }

        /// <summary>
        /// Returns null on any read or parse failure instead of throwing.
        /// </summary>
        public static AppClass PopulateAppClass(Stream psFileStreamContents)
        {
            try
            {
                psFileStreamContents.Position = 0;
                XmlSerializer serializer = new XmlSerializer(typeof(AppClass));
                return (AppClass)serializer.Deserialize(psFileStreamContents);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static AppClasses PopulateAppClasses(Stream psFileStreamContents, int piSettings)
        {
            AppClasses appClasses = new AppClasses();
            try
            {
                // If the parse fails this passes null on, and any exception that follows is caught
                // and turned into null.
                return GetAppClasses(PopulateAppClasses(psFileStreamContents), piSettings);

            }
            catch (Exception)
            {
                return null;

            }
        }

        /// <summary>
        /// psClassName is not used; this parses the whole stream exactly as the one-argument
        /// overload does.
        /// </summary>
        public static AppClass PopulateAppClass(Stream psFileStreamContents, string psClassName)
        {
            try
            {
                return PopulateAppClass(psFileStreamContents);
            }
            catch (Exception )
            {
                return null;

            }
        }

        public static AppClasses PopulateAppClasses(Stream psFileStreamContents)
        {
            try
            {
                psFileStreamContents.Position = 0;
                XmlSerializer serializer = new XmlSerializer(typeof(AppClasses));
                return (AppClasses)serializer.Deserialize(psFileStreamContents);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

    }

}
