/*
 * Fetches a single class definition for an app, either from the data layer or from a stream. The
 * stream path turns any exception into a null result.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using JALVERA.Common.DAL;
using JALVERA.Common.BL;
using System.IO.IsolatedStorage;
using System.Security;

namespace JALVERA.Common.BL.Managers
{
    public partial class ClassManager
    {
        #region Get Classes Manager
        public static AppClass GetAppClass(string psDirectoryPrefix, string psAppId, string psClassName)
        {
            return DataManagerClassSetting.GetAppClass(psDirectoryPrefix, psAppId, psClassName);
        }

        public static AppClass PopulateAppClass(Stream psFileStreamContents, string psClassName)
        {
            try
            {
                // Defers to the one-argument overload. psClassName takes no part in parsing, and
                // any exception becomes null, so callers must test for null.
                return PopulateAppClass(psFileStreamContents);
            }
            catch (Exception )
            {
                return null;

            }
        }
        #endregion

    }

}
