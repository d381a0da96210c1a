/*
 * Loads the app's class data from XML files found under a caller-given directory prefix, and can
 * trim drugs and dosages to one settings number. Each loader builds its path by plain
 * concatenation, so the prefix must carry any trailing separator; it then reads the file with
 * XmlSerializer and catches every exception. There are two failure styles: the settings, PDF-link
 * and dialog-size loaders return a fresh object with ErrorMessage filled, while the class loaders
 * print the message and return null. GetClassSetting sits on GetClassSettings, and one
 * GetAppClasses overload filters an already loaded AppClasses in place.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using JALVERA.Common.BL;

namespace JALVERA.Common.DAL
{
    public static partial class DataManagerClassSetting
    {
        /// <summary>
        /// Starts from an empty AppClassSettings so a failed read still returns an object. If the
        /// file is missing or malformed, the catch stores the full exception text in its
        /// ErrorMessage instead of throwing.
        /// </summary>
        public static AppClassSettings GetClassSettings(string psDirectoryPrefix)
        {

            AppClassSettings lobjAppClassSettings = new AppClassSettings();

			string lClassSettingsFile = string.Format ("{0}{1}", psDirectoryPrefix, "classsettings.xml");
            try
            {
				using (TextReader reader = new StreamReader(lClassSettingsFile))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AppClassSettings));
                    lobjAppClassSettings = (AppClassSettings)xs.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                lobjAppClassSettings.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }

            return lobjAppClassSettings;
        }

        /// <summary>
        /// Finds one setting by Id after a fresh read of classsettings.xml. The first match is
        /// returned itself, with InfoMessage set on that object. With no match, a new ClassSetting
        /// comes back with a not-found InfoMessage. The loader's ErrorMessage is copied only into
        /// that fallback object, never into a matched one.
        /// </summary>
        public static ClassSetting GetClassSetting(string psDirectoryPrefix, int piID)
        {

            ClassSetting lobjSetting = new ClassSetting();

            AppClassSettings lobjAppClassSettings = GetClassSettings(psDirectoryPrefix);
            lobjSetting.ErrorMessage = lobjAppClassSettings.ErrorMessage;

            foreach (ClassSetting nextObj in lobjAppClassSettings.ClassSettings)
            {
                if (nextObj.Id == piID)
                {
                    Console.WriteLine("ClassSetting found");
                    nextObj.InfoMessage = "ClassSetting found";
                    return nextObj;
                }

            }
            Console.WriteLine("ClassSetting not found");
            lobjSetting.InfoMessage = "ClassSetting not found";
            return lobjSetting;



        }

        /// <summary>
        /// Reads classes.xml and keeps only the drugs and dosages whose Settings text contains
        /// miSettings between pipes. A drug that fails the test is removed along with all its
        /// dosages; a kept drug then loses each dosage that fails the same test. Any exception,
        /// including a missing file or a null Settings string, is printed and turns into a null
        /// return.
        /// </summary>
        public static AppClasses GetAppClasses(string psDirectoryPrefix, int miSettings)
        {


            Console.WriteLine(">>>>In Classes  using setting [{0}] ", miSettings);

            AppClasses lobjAppClasses;

            try
            {
				string lClassFile = string.Format ("{0}{1}", psDirectoryPrefix, "classes.xml");
				using (TextReader reader = new StreamReader(lClassFile))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AppClasses));
                    lobjAppClasses = (AppClasses)xs.Deserialize(reader);

                    // Check of drg settings
                    foreach (JALVERA.Common.BL.Class myClassItem in lobjAppClasses.Classes)
                    {


                        // Walks backwards so RemoveAt(j - 1) only shifts entries already visited;
                        // counting upward would skip the item after each removal.
                        for (int j = myClassItem.Drugs.Count; j > 0; j--)
                        {

                            string sDrgSettings = myClassItem.Drugs[j - 1].Settings;

                            // The match needs the pipes. With miSettings 3, "|1|3|" contains "|3|"
                            // and is kept, while "|13|" does not and is removed. A value without
                            // the outer pipes, such as "3", never matches.
                            if (!sDrgSettings.Contains(string.Format("|{0}|", miSettings)))
                            {
                                myClassItem.Drugs.RemoveAt(j - 1);
                            }
                            else
                            {

                                // The same backward walk over the kept drug's dosages; j - 1 still
                                // points at that drug because nothing is removed from Drugs in
                                // this branch.
                                for (int k = myClassItem.Drugs[j - 1].Dosages.Count; k > 0; k--)
                                {

                                    string sDosingSetting = myClassItem.Drugs[j - 1].Dosages[k - 1].Settings;
                                    if (!sDosingSetting.Contains(string.Format("|{0}|", miSettings)))
                                    {
                                        myClassItem.Drugs[j - 1].Dosages.RemoveAt(k - 1);
                                    }
                                }

                            }
                        }
                    }
                }

                return lobjAppClasses;
            }
            catch (System.Exception err)
            {
                Console.WriteLine("Error : {0}", err.Message);

                lobjAppClasses = null;
                return lobjAppClasses;
            }

        }

        /// <summary>
        /// Applies the same drug and dosage filter to an AppClasses the caller already holds. It
        /// edits and returns the very object passed in, so the removed items are gone from the
        /// caller's instance too. On an exception it returns null, although the object may already
        /// be partly filtered.
        /// </summary>
        public static AppClasses GetAppClasses(AppClasses pobjAppClasses, int miSettings)
        {


            Console.WriteLine(">>>>In Classes  using setting [{0}] ", miSettings);

            AppClasses lobjAppClasses = pobjAppClasses;

            try
            {

                // Check of drg settings
                foreach (JALVERA.Common.BL.Class myClassItem in lobjAppClasses.Classes)
                {


                    for (int j = myClassItem.Drugs.Count; j > 0; j--)
                    {

                        string sDrgSettings = myClassItem.Drugs[j - 1].Settings;

                        if (!sDrgSettings.Contains(string.Format("|{0}|", miSettings)))
                        {
                            myClassItem.Drugs.RemoveAt(j - 1);
                        }
                        else
                        {

                            for (int k = myClassItem.Drugs[j - 1].Dosages.Count; k > 0; k--)
                            {

                                string sDosingSetting = myClassItem.Drugs[j - 1].Dosages[k - 1].Settings;
                                if (!sDosingSetting.Contains(string.Format("|{0}|", miSettings)))
                                {
                                    myClassItem.Drugs[j - 1].Dosages.RemoveAt(k - 1);
                                }
                            }

                        }
                    }
                }


                return lobjAppClasses;
            }
            catch (System.Exception err)
            {
                Console.WriteLine("Error : {0}", err.Message);

                lobjAppClasses = null;
                return lobjAppClasses;
            }

        }

        /// <summary>
        /// Reads classes.xml without filtering, so every drug and dosage stays; any failure is
        /// printed and gives null.
        /// </summary>
        public static AppClasses GetAppClasses(string psDirectoryPrefix)
        {


            Console.WriteLine(">>>>In Classes .... Default File");


            AppClasses lobjAppClasses;

            try
            {
				string lClassFile = string.Format ("{0}{1}", psDirectoryPrefix, "classes.xml");
				using (TextReader reader = new StreamReader(lClassFile))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AppClasses));
                    lobjAppClasses = (AppClasses)xs.Deserialize(reader);
                }

                return lobjAppClasses;
            }
            catch (System.Exception err)
            {
                Console.WriteLine("Error : {0}", err.Message);

                lobjAppClasses = null;
                return lobjAppClasses;
            }

        }

        /// <summary>
        /// Reads classheaders.xml into AppClassHeaders, printing the message and returning null on
        /// any failure.
        /// </summary>
        public static AppClassHeaders GetAppClassHeader(string psDirectoryPrefix)
        {


            AppClassHeaders lobjAppClassHeaders;

            try
            {
				string lClassesFile = string.Format ("{0}{1}", psDirectoryPrefix, "classheaders.xml");
				using (TextReader reader = new StreamReader(lClassesFile))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AppClassHeaders));
                    lobjAppClassHeaders = (AppClassHeaders)xs.Deserialize(reader);
                }

                return lobjAppClassHeaders;
            }
            catch (System.Exception err)
            {
                Console.WriteLine("Error : {0}", err.Message);
                lobjAppClassHeaders = null;
                return lobjAppClassHeaders;
            }

        }


        /// <summary>
        /// Loads one class from its own file, named after psClassName with spaces, parentheses and
        /// slashes removed: "Beta Blockers (Oral)" becomes "BetaBlockersOral.xml" under the prefix.
        /// Other characters pass through unchanged. A null name throws inside the try and yields
        /// null, just as a missing file does.
        /// </summary>
        public static AppClass GetAppClass(string psDirectoryPrefix, string psClassName)
        {


            Console.WriteLine(">>>>In GetAppClass [{0}]", psClassName);

            AppClass lobjAppClass;
            try
            {
                string lclassFileName = psClassName.Replace(" ", "");

                lclassFileName = lclassFileName.Replace(")", "");
                lclassFileName = lclassFileName.Replace("(", "");
                lclassFileName = lclassFileName.Replace("/", "");


				string lClassFile = string.Format ("{0}{1}.xml", psDirectoryPrefix, lclassFileName);
                using (TextReader reader = new StreamReader(lClassFile))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AppClass));
                    lobjAppClass = (AppClass)xs.Deserialize(reader);
                }

                // This read of Class.Drugs sits inside the try, so a file that deserializes
                // without a Class or a Drugs list also lands in the catch and returns null.
                Console.WriteLine (">>>>Exit GetAppClass ... Drugs Count : {0}.", 
					lobjAppClass.Class.Drugs.Count);
                return lobjAppClass;
            }
            catch (System.Exception err)
            {
                Console.WriteLine("Error : {0}", err.Message);

                lobjAppClass = null;
                return lobjAppClass;
            }

        }

        /// <summary>
        /// Follows the GetClassSettings pattern for pdflinks.xml: on failure a fresh AppPDFLinks
        /// comes back with ErrorMessage set, so callers test that field rather than checking for
        /// null.
        /// </summary>
        public static AppPDFLinks GetAppPDFLinks(string psDirectoryPrefix)
        {

            AppPDFLinks lobjAppPDFLinks = new AppPDFLinks();
			string lPDFLinksFile = string.Format ("{0}{1}", psDirectoryPrefix, "pdflinks.xml");
            try
            {
                using (TextReader reader = new StreamReader(lPDFLinksFile))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AppPDFLinks));
                    lobjAppPDFLinks = (AppPDFLinks)xs.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                lobjAppPDFLinks.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }
            return lobjAppPDFLinks;
        }

        /// <summary>
        /// Reads dialogsize.xml the same way; on failure the returned DialogSize has whatever
        /// values its constructor gives, plus the ErrorMessage.
        /// </summary>
        public static DialogSize GetDialogSize(string psDirectoryPrefix)
        {

            DialogSize lobjDialogSize = new DialogSize();
			string lDialogSizeFile = string.Format ("{0}{1}", psDirectoryPrefix, "dialogsize.xml");
            try
            {
                using (TextReader reader = new StreamReader(lDialogSizeFile))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(DialogSize));
                    lobjDialogSize = (DialogSize)xs.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                lobjDialogSize.ErrorMessage = Helper.GetFullExceptionMessage(ex);
            }
            return lobjDialogSize;
        }


    }



}
