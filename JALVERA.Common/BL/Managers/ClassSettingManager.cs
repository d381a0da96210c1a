/*
 * Reads class settings in several ways: it loads them from the data store through
 * DataManagerClassSetting, finds one by Id in a list that is already loaded, turns a code or name
 * into an Id, or deserializes them from an XML stream. The code-to-Id and name-to-Id lookups that
 * take a data location load the whole settings collection on every call. Callers that already hold
 * an AppClassSettings can pass it to the code overload instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;


using JALVERA.Common.DAL;


namespace JALVERA.Common.BL.Managers
{
    public static class ClassSettingManager
    {

        /// <summary>
        /// Get all the class settings from the data store
        /// </summary>
        /// <param name="psDirectoryPrefix"></param>
        /// <returns></returns>
        public static AppClassSettings GetClassSettings(string psDirectoryPrefix)
        {
            
            return DataManagerClassSetting.GetClassSettings(psDirectoryPrefix);
            
        }

        public static ClassSetting GetClassSetting(string psDirectoryPrefix, int piID)
        {
            return DataManagerClassSetting.GetClassSetting(psDirectoryPrefix, piID);
        }

        /// <summary>
        /// Returns the first setting whose Id matches, or null when none does. The match is stamped
        /// with a status text in InfoMessage, so the list's own item is changed.
        /// </summary>
        public static ClassSetting GetClassSettingFromList(List<ClassSetting> plstClassSettings, int piID)
        {
            foreach (ClassSetting classSetting in plstClassSettings)
            {
                if (classSetting.Id == piID)
                {
                    classSetting.InfoMessage = "ClassSetting found";
                    return classSetting;
                }
            }

            return null;
        }

        /// <summary>
        /// Loads all settings from the data location and then hands them to the overload below, so
        /// repeated calls read the data store each time.
        /// </summary>
        public static int GetClassSettingIdFromCode(string psDataLocation, string psCurrentValue)
        {
            AppClassSettings appClassSettings = GetClassSettings(psDataLocation);
            return GetClassSettingIdFromCode(appClassSettings, psCurrentValue);
        }
        public static int GetClassSettingIdFromCode(AppClassSettings pobjAppClassSettings, string psCurrentValue)
        {
            // 1 is the default result, so a missing code, an empty collection and a setting whose
            // real Id is 1 all return 1.
            int intValue = 1;
            // The loop never breaks early, so when codes repeat, the Id of the last matching
            // setting wins.
            foreach (var settings in pobjAppClassSettings.ClassSettings)
            {
                // String == compares ordinally and is case-sensitive, so "abc" does not match
                // "ABC".
                if (psCurrentValue == settings.Code)
                {
                    intValue = settings.Id;
                }
            }
            return intValue;
        }

        /// <summary>
        /// Works the same way as the code lookup, with the same default of 1 and last-match-wins
        /// rule, but it compares against Name.
        /// </summary>
        public static int GetClassSettingIdFromName(string psDataLocation, string psCurrentValue)
        {
            int intValue = 1;
            AppClassSettings appClassSettings = GetClassSettings(psDataLocation);
            foreach (var settings in appClassSettings.ClassSettings)
            {
                if (psCurrentValue == settings.Name)
                {
                    intValue = settings.Id;
                }
            }
            return intValue;
        }

        /// <summary>
        /// Get the App class settings from a passed file contents stream
        /// </summary>
        /// <param name="psFileStreamContents"></param>
        /// <returns></returns>
        public static AppClassSettings PopulateAppClassSettingsFromStream(Stream psFileStreamContents)
        {
            AppClassSettings appClassSettings;
            try
            {
                // Rewinds the stream so it can be read again after earlier reads. A stream that
                // cannot seek throws here, and the catch below turns that into a null result.
                psFileStreamContents.Position = 0;
                XmlSerializer deserialiser = new XmlSerializer(typeof(AppClassSettings));
                // Malformed XML, or XML that does not match AppClassSettings, throws here and ends
                // up as a null return.
                appClassSettings = (AppClassSettings)deserialiser.Deserialize(psFileStreamContents);

                return appClassSettings;
            }
            catch (Exception eX)
            {
                // The failure is only written to the console, so callers must check for null to
                // find out it happened.
                Console.WriteLine("Error : {0}", eX.Message);
                appClassSettings = null;
                return appClassSettings;
            }
        }
    }
}
