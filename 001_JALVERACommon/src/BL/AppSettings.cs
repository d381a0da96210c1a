using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Root of the settings XML; the list starts empty, so an absent section reads as no settings.
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AppSettings()
        {
            this.Settings = new List<Setting>();
        }

        public List<Setting> Settings { get; set; }
    }
}
