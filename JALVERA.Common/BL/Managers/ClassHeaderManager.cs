/*
 * Loads the headers of an app's classes, either from the data layer or by deserializing XML from a
 * stream and dropping the entries flagged for testing. Results report failure through Success and
 * ErrorMessage, not by throwing.
 */
#region Definitions
using System;
using System.Xml.Serialization;
using System.IO;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;
using System.IO.IsolatedStorage;
using System.Security;
#endregion

namespace JALVERA.Common.BL.Managers
{
    #region Class Header Manager
    public partial class ClassHeaderManager
    {
        #region Get Class Header Data
        public static AppClassHeaders GetAppClassHeader(string psDirectoryPrefix, string psAppId, bool pbIsTester)
        {
            // Delegates to the data layer. pbIsTester is passed through there and is not used when
            // parsing a stream.
            return DataManagerClassSetting.GetAppClassHeader(psDirectoryPrefix, psAppId, pbIsTester);
        }
        public static AppClassHeaders PopulateAppClassHeadersFromStream(Stream psFileStreamContents)
        {
            AppClassHeaders appClassHeaders = new AppClassHeaders();
            try
            {
                // Rewinds first, because a caller that has just written or read the stream would
                // leave it at the end, and deserializing would then fail.
                psFileStreamContents.Position = 0;
                XmlSerializer serializer = new XmlSerializer(typeof(AppClassHeaders));
                appClassHeaders = (AppClassHeaders)serializer.Deserialize(psFileStreamContents);
                // Removing an item shifts the next one into index i, so i is stepped back to check
                // that slot again. For flags [Y, y, N], index 0 is removed twice and only the N
                // entry is kept.
                for (int i = 0; i < appClassHeaders.ClassHeaders.Count; i++)
                {
                    // The flag is upper-cased first, so "y" and "Y" both count. A null flag throws
                    // and takes the catch path.
                    if (appClassHeaders.ClassHeaders[i].isForTesting.ToUpper() == "Y")
                    {
                        appClassHeaders.ClassHeaders.RemoveAt(i);
                        i--;
                    }
                }
                appClassHeaders.Success = true;
                return appClassHeaders;
            }
            catch (Exception ex)
            {
                // Any entries already parsed stay in the result when the failure comes from the
                // filtering loop. When deserializing itself fails, the result is the empty
                // instance created above.
                appClassHeaders.Success = false;
                appClassHeaders.ErrorMessage = ex.Message;
                return appClassHeaders;
            }
        }
        #endregion

    }
    #endregion
}
