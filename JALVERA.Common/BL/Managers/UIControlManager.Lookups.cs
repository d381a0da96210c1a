/*
 * Gets UI controls from the data store and finds one UI perspective in a list of devices. The
 * search goes down three levels, matching the device by name, then the page by name, then the
 * perspective by orientation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;


using JALVERA.Common.DAL;


namespace JALVERA.Common.BL.Managers
{
    public static partial class UIControlManager
    {

        /// <summary>
        /// Get all the UI controls from the data store
        /// </summary>
        /// <param name="psDirectoryPrefix"></param>
        /// <returns></returns>
        public static AppUIControls GetUIControls(string psDirectoryPrefix)
        {
            return DataManager.GetUIControls(psDirectoryPrefix);
        }

        public static UIPerspective GetUIPerspectiveFromList(List<UIDevice> plstUIDevices, string psUIDeviceName, string psUIPageName, string psUIPerspectiveOrientation)
        {
            // Every device and page whose name matches is searched, so a matching device with no
            // suitable perspective does not stop the search. Later devices with the same name are
            // still tried.
            foreach (UIDevice uiDevice in plstUIDevices)
            {
                if (uiDevice.Name == psUIDeviceName)
                {
                    foreach (UIPage uiPage in uiDevice.UIPages)
                    {
                        if (uiPage.Name == psUIPageName)
                        {
                            foreach (UIPerspective uiPerspective in uiPage.UIPerspectives)
                            {
                                if (uiPerspective.Orientation == psUIPerspectiveOrientation)
                                {
                                    // The item found is changed in place, so the list's own
                                    // perspective carries this text afterwards.
                                    uiPerspective.ErrorMessage = "UIPerspective found";
                                    return uiPerspective;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when no device, page or orientation matches, including when the list is
            // empty.
            return null;
        }
    }
}
