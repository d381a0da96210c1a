/*
 * Holds a list of APLSWeight entries and an error message, both made non-null by the constructor
 * so callers need no null checks.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    #region APLSWeight classes

    public class APLSWeightList
    {
        public APLSWeightList()
        {
            // Initialise Lists
            APLSWeights = new List<APLSWeight>();
            ErrorMessage = string.Empty;
        }

        public List<APLSWeight> APLSWeights { get; set; }
        public string ErrorMessage { get; set; }

    }


    #endregion
}
