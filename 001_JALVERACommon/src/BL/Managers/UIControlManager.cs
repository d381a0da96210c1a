using System.Collections.Generic;
using System.Xml.Serialization;

using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers
{
    /// <summary>
    /// Looks up screen layout perspectives by device, page and orientation.
    /// </summary>
    public static class UIControlManager
    {

        public static AppUIControls GetUIControls(string psDirectoryPrefix, string psFilename)
        {
            return DataManager.GetUIControls(psDirectoryPrefix, psFilename);
        }

        public static UIPerspective GetUIPerspective(string psDirectoryPrefix, string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
        {
            return DataManager.GetUIPerspective(psDirectoryPrefix, psUIDeviceName, psUIPageName, psUIPerspectiveOrientation);
        }

        public static UIPerspective GetUIPerspective(string psDirectoryPrefix, string psFilename, string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
        {
            return DataManager.GetUIPerspective(psDirectoryPrefix, psFilename, psUIDeviceName, psUIPageName, psUIPerspectiveOrientation);
        }

        /// <summary>
        /// Returns the first match in list order with ordinal, case-sensitive name comparisons;
        /// null if any level misses. A null list or null child collection throws.
        /// </summary>
        public static UIPerspective GetUIPerspectiveFromList(List<UIDevice> plstUIDevices, string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
        {
            foreach (UIDevice oUIDevice in plstUIDevices)
            {
                if (oUIDevice.Name == psUIDeviceName)
                {
                    foreach (UIPage oUIPage in oUIDevice.UIPages)
                    {
                        if (oUIPage.Name == psUIPageName)
                        {
                            foreach (UIPerspective oUIPerspective in oUIPage.UIPerspectives)
                            {
                                if (oUIPerspective.Orientation == psUIPerspectiveOrientation)
                                {
                                    // Mutates the shared object found, so later callers holding
                                    // the same instance see this message too.
                                    oUIPerspective.ErrorMessage = "UIPerspective found";
                                    return oUIPerspective;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
};
