using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;


using JALVERA.Common.DAL;


namespace JALVERA.Common.BL.Managers
{
    /// <summary>
    /// All members are static. This class reads App classes either from the data store or from an
    /// XML stream.
    /// </summary>
    public partial class ClassManager
    {

        /// <summary>
        /// Get all the App classes
        /// </summary>
        /// <param name="psDirectoryPrefix"></param>
        /// <returns></returns>
        public static AppClasses GetAppClasses(string psDirectoryPrefix)
        {
            return DataManagerClassSetting.GetAppClasses(psDirectoryPrefix);

        }

        /// <summary>
        /// Get all the App classes, applying the settings with the passed identifier
        /// </summary>
        /// <param name="psDirectoryPrefix"></param>
        /// <param name="piSettings"></param>
        /// <returns></returns>
        public static AppClasses GetAppClasses(string psDirectoryPrefix, int piSettings)
        {
            return DataManagerClassSetting.GetAppClasses(psDirectoryPrefix, piSettings);
        }

        /// <summary>
        /// Get a copy of the passed classes with the passed settings applied
        /// </summary>
        /// <param name="pobjAppClasses"></param>
        /// <param name="piSettings"></param>
        /// <returns></returns>
        public static AppClasses GetAppClasses(AppClasses pobjAppClasses, int piSettings)
        {
            return DataManagerClassSetting.GetAppClasses(pobjAppClasses, piSettings);
        }

        public static AppClass GetAppClass(string psDirectoryPrefix, string psClassName)
        {
            return DataManagerClassSetting.GetAppClass(psDirectoryPrefix, psClassName);
        }

        /// <summary>
        /// Get the App class from a passed file contents stream
        /// Returns null on any read or parse failure instead of throwing.
        /// </summary>
        /// <param name="psFileStreamContents"></param>
        /// <returns></returns>
        public static AppClass PopulateAppClass(Stream psFileStreamContents)
        {
            AppClass appClass;
            try
            {
                // Reading starts at the beginning whatever the stream's current position, so a
                // stream that was read earlier can be passed in again.
                psFileStreamContents.Position = 0;
                XmlSerializer deserialiser = new XmlSerializer(typeof(AppClass));
                appClass = (AppClass)deserialiser.Deserialize(psFileStreamContents);

                return appClass;
            }
            catch (Exception eX)
            {
                Console.WriteLine("Error : {0}", eX.Message);
                appClass = null;
                return appClass;
            }
        }

        /// <summary>
        /// Get the collection of classes from the given stream, applying any requested settings
        /// </summary>
        /// <param name="psFileStreamContents"></param>
        /// <param name="piSettings"></param>
        /// <returns></returns>
        public static AppClasses PopulateAppClasses(Stream psFileStreamContents, int piSettings)
        {
            AppClasses classes = new AppClasses();
            try
            {
                // This replaces the empty AppClasses created above. After this point, an empty
                // collection is never the result on failure.
                classes = PopulateAppClasses(psFileStreamContents);

                return GetAppClasses(classes, piSettings);
            }
            catch (Exception eX)
            {
                Console.WriteLine("Error : {0}", eX.Message);
                return null;
            }
        }


        /// <summary>
        /// Parses the whole stream as one AppClasses document. On failure it returns null rather
        /// than an empty collection.
        /// </summary>
        public static AppClasses PopulateAppClasses(Stream psFileStreamContents)
        {
            AppClasses appClasses;
            try
            {
                psFileStreamContents.Position = 0;
                XmlSerializer deserialiser = new XmlSerializer(typeof(AppClasses));
                appClasses = (AppClasses)deserialiser.Deserialize(psFileStreamContents);
                
                return appClasses;
            }
            catch(Exception eX)
            {
                Console.WriteLine("Error : {0}", eX.Message);
                appClasses = null;
                return appClasses;
            }
        }
    }
}
