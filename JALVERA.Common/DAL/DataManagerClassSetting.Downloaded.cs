/*
 * Loads class headers and single classes from XML files, checking first whether a downloaded copy
 * in the user's personal folder is current. The public methods compare the version stored in the
 * downloaded file with the version held in the setting or header. On a match they return the
 * downloaded copy; otherwise they call Update or UpdateClass and then read from the caller's
 * directory. Both readers deserialise with XmlSerializer and turn any failure into an error result
 * or null.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using JALVERA.Common.SAL;
using JALVERA.Common.BL;

namespace JALVERA.Common.DAL
{
    public static partial class DataManagerClassSetting
    {



        #region update code
        /// <summary>
        /// The personal folder with a trailing "/", so a file name can be appended directly;
        /// Update.cs writes downloaded files to the same folder.
        /// </summary>
        private static string msDownloadDirectoryPrefix
        {
            get { 
                return System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/";
            }
        }

        /// <summary>
        /// Returns the headers, filtered for testers, with Success and ErrorMessage set; an
        /// exception anywhere ends up in the returned object.
        /// </summary>
        public static AppClassHeaders GetAppClassHeader(string psDirectoryPrefix, string psAppId, bool pbIsTester)
        {
            AppClassHeaders oAppClassHeaders = new AppClassHeaders();

            try
            {
                Setting oSetting = DataManager.GetSettingForAppId(msDownloadDirectoryPrefix, psAppId);

                // Only apps whose setting allows downloaded data look at the downloaded copy at
                // all.
                if (oSetting != null && oSetting.DownloadData)
                {
                    oAppClassHeaders = GetAppClassHeader(msDownloadDirectoryPrefix, pbIsTester);

                    // Example: setting version 5 and downloaded file version 5 returns the
                    // downloaded headers; file version 4 starts an update with the setting's
                    // checksum instead.
                    if (oAppClassHeaders.DownloadDataVersion == oSetting.DownloadDataVersion)
                    {
                        return oAppClassHeaders;
                    }
                    else
                    {
                        // Update hands the download to SiteParser with a callback and returns, so
                        // the read below goes to the caller's directory.
                        Update(oSetting.DownloadCheckSum);
                    }
                }

                // Reached when download data is off, the setting is missing, or the versions
                // differ.
                return GetAppClassHeader(psDirectoryPrefix, pbIsTester);

            }
            catch (Exception ex)
            {
                oAppClassHeaders.ErrorMessage = ex.Message;
                oAppClassHeaders.Success = false;
                return oAppClassHeaders;
            }

        }

        /// <summary>
        /// Reads "{prefix}classheaders.xml" and removes headers marked for testing unless the
        /// caller is a tester.
        /// </summary>
        private static AppClassHeaders GetAppClassHeader(string psDirectoryPrefix, bool pbIsTester)
        {
            AppClassHeaders oAppClassHeaders = new AppClassHeaders();

            try
            {
                using (TextReader reader = new StreamReader(string.Format("{0}{1}", psDirectoryPrefix, "classheaders.xml")))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(AppClassHeaders));
                    oAppClassHeaders = (AppClassHeaders)deserializer.Deserialize(reader);
                    for (int i = 0; i < oAppClassHeaders.ClassHeaders.Count; i++)
                    {
                        // The "Y" test ignores case; a null isForTesting throws and is reported
                        // through ErrorMessage.
                        if ((oAppClassHeaders.ClassHeaders[i].isForTesting.ToUpper() == "Y") && !pbIsTester)
                        {
                            oAppClassHeaders.ClassHeaders.RemoveAt(i);
                            // Stepping back keeps the next header from being skipped: with [A(Y),
                            // B(N)], removing at 0 makes i -1, and the loop then checks B at 0.
                            i--;
                        }
                    }
                    oAppClassHeaders.Success = true;
                    return oAppClassHeaders;
                }
            }
            catch (Exception ex)
            {
                oAppClassHeaders.ErrorMessage = ex.Message;
                oAppClassHeaders.Success = false;
                return oAppClassHeaders;
            }

        }

        /// <summary>
        /// Looks a class header up by exact, case-sensitive name, returning null when nothing
        /// matches.
        /// </summary>
        private static ClassHeader GetClassHeaderByName(string psDirectoryPrefix, string psAppId, string psClassName)
        {
            // Passing true keeps test headers, so a class marked for testing can still be found by
            // name.
            AppClassHeaders oAppClassHeaders = GetAppClassHeader(psDirectoryPrefix, true);

            if (oAppClassHeaders != null)
            {
                foreach (ClassHeader oClassHeader in oAppClassHeaders.ClassHeaders)
                {
                    if (oClassHeader.Name == psClassName)
                    {
                        return oClassHeader;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the named class, preferring the downloaded copy when the header allows downloads
        /// and its version is current; returns null if the header is unknown or anything fails.
        /// </summary>
        public static AppClass GetAppClass(string psDirectoryPrefix, string psAppId, string psClassName)
        {
            ClassHeader oClassHeader = GetClassHeaderByName(psDirectoryPrefix, psAppId, psClassName);

            
            if (oClassHeader != null)
            {
                try
                {
                    AppClass oAppClass = null;
                    // Example: "Drug (IV) A/B" becomes "DrugIVAB", which is used both for the
                    // local .xml name and for the download.
                    string sFilename = oClassHeader.Name;
                    //Clean filename by removing spaces, brackets and slashes
                    sFilename = sFilename.Replace(" ", "");
                    sFilename = sFilename.Replace(")", "");
                    sFilename = sFilename.Replace("(", "");
                    sFilename = sFilename.Replace("/", "");

                    if (oClassHeader != null && oClassHeader.DownloadData)
                    {


                        oAppClass = GetAppClassFromXMLFile(msDownloadDirectoryPrefix, sFilename);

                        // A missing or unreadable downloaded file gives null here, which also
                        // leads to UpdateClass.
                        if (oAppClass != null && oAppClass.Class.DownloadDataVersion == oClassHeader.DownloadDataVersion)
                        {
                            return oAppClass;
                        }
                        else
                        {
                            UpdateClass(sFilename,oClassHeader.DownloadCheckSum);
                        }

                    }
                    // Reached when downloads are off for this header or the downloaded copy was
                    // missing or old.
                    return GetAppClassFromXMLFile(psDirectoryPrefix, sFilename);
                }
                catch (Exception ex)
                {
                    return null;
                }

            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Reads "{prefix}{name}.xml" as an AppClass; any failure, such as a missing file or bad
        /// XML, returns null.
        /// </summary>
        private static AppClass GetAppClassFromXMLFile(string psDirectoryPrefix, string psClassName)
        {
            AppClass oAppClass = new AppClass();

            try
            {
                using (TextReader reader = new StreamReader(string.Format("{0}{1}.xml", psDirectoryPrefix, psClassName)))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(AppClass));
                    return (AppClass)deserializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                return null;
            }            

        }

        #endregion update code
    }
}
