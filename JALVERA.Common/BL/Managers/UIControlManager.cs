/*
 * Thin static wrappers that forward UI control and perspective lookups to DataManager unchanged,
 * with no caching, validation or error handling of their own.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers
{
    public static partial class UIControlManager
    {

        public static AppUIControls GetUIControls(string psDirectoryPrefix, string psFilename)
        {
            return DataManager.GetUIControls(psDirectoryPrefix, psFilename);
        }

        public static UIPerspective GetUIPerspective(string psDirectoryPrefix, string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
        {
            return DataManager.GetUIPerspective(psDirectoryPrefix, psUIDeviceName, psUIPageName, psUIPerspectiveOrientation);
        }

        /// <summary>
        /// This overload also names the file to read, while the shorter one leaves the choice of
        /// file to DataManager.
        /// </summary>
        public static UIPerspective GetUIPerspective(string psDirectoryPrefix, string psFilename, string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
        {
            return DataManager.GetUIPerspective(psDirectoryPrefix, psFilename, psUIDeviceName, psUIPageName, psUIPerspectiveOrientation);
        }
    }
};
