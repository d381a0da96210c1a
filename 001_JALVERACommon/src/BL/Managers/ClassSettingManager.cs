#region Definitions
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using JALVERA.Common.DAL;
using JALVERA.Common.BL;
using System.Security;
#endregion

namespace JALVERA.Common.BL.Managers
{
    public static class ClassSettingManager
    {
        #region Get Classes Settings

        public static AppClassSettings GetClassSettings(string psDirectoryPrefix)
        {
            return DataManagerClassSetting.GetClassSettings(psDirectoryPrefix);
        }

        public static ClassSetting GetClassSetting(string psDirectoryPrefix, int piID)
        {
            return DataManagerClassSetting.GetClassSetting(psDirectoryPrefix, piID);
        }

        /// <summary>
        /// Sets ErrorMessage on the matched item, changing the caller's list entry. Returns null
        /// when the id is absent.
        /// </summary>
        public static ClassSetting GetClassSettingFromList(List<ClassSetting> plstClassSettings, int piID)
        {
            foreach (ClassSetting classSetting in plstClassSettings)
            {
                if (classSetting.Id == piID)
                {
                    classSetting.ErrorMessage = "ClassSetting found";
                    return classSetting;
                }
            }

            return null;
        }

        public static int GetClassSettingIdFromCode(string psDataLocation, string psCurrentValue)
        {
            AppClassSettings myAppClassSettings = GetClassSettings(psDataLocation);
            return GetClassSettingIdFromCode(myAppClassSettings, psCurrentValue);
        }

        /// <summary>
        /// Falls back to id 1 when no code matches. If codes repeat, the last match wins.
        /// </summary>
        public static int GetClassSettingIdFromCode(AppClassSettings pobjAppClassSettings, string psCurrentValue)
        {
            int id = 1;
            foreach (ClassSetting classSetting in pobjAppClassSettings.ClassSettings)
            {
                if (psCurrentValue == classSetting.Code)
                {
                    id = classSetting.Id;
                }
            }

            return id;
        }

        /// <summary>
        /// Same fallback to 1 and last-match rule as the lookup by code, but compared on Name.
        /// </summary>
        public static int GetClassSettingIdFromName(string psDataLocation, string psCurrentValue)
        {
            int id = 1;
            AppClassSettings myAppClassSettings = GetClassSettings(psDataLocation);
            foreach (ClassSetting classSetting in myAppClassSettings.ClassSettings)
            {
                if (psCurrentValue == classSetting.Name)
                {
                    id = classSetting.Id;
                }
            }

            return id;
        }

        /// <summary>
        /// Returns null on any failure.
        /// </summary>
        public static AppClassSettings PopulateAppClassSettingsFromStream(Stream psFileStreamContents)
        {
            try
            {
                psFileStreamContents.Position = 0;
                XmlSerializer serializer = new XmlSerializer(typeof(AppClassSettings));
                return (AppClassSettings)serializer.Deserialize(psFileStreamContents);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

    }
}
