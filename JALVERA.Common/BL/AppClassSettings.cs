/*
 * Wraps a list of class settings together with an error message that starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class AppClassSettings
    {
        public AppClassSettings()
        {
            ClassSettings = new List<ClassSetting>();
            ErrorMessage = string.Empty;
        }

        public List<ClassSetting> ClassSettings { get; set; }

        public string ErrorMessage { get; set; }

    }
}
