using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Root of the other apps XML; the list starts empty, so an absent section reads as no apps.
    /// </summary>
    public class AppOtherApps
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AppOtherApps()
        {
            this.OtherApps = new List<OtherApp>();
        }

        public List<OtherApp> OtherApps { get; set; }
    }
}
