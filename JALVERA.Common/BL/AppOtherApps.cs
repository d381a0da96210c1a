/*
 * Holds a list of other apps behind a read-write property.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class AppOtherApps
    {
        #region Properties

        private List<OtherApp> oApps;
        public List<OtherApp> OtherApps
        {
            get { return oApps; }
            set { oApps = value; }
        }

        #endregion Properties

        public AppOtherApps ()
        {
            // Starts the list empty; the setter may later replace it with any list, null included.
            OtherApps = new List<OtherApp>();
        }
        
    }
}
