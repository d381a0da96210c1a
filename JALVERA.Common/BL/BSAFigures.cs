/*
 * Wraps the list of BSA ranges together with an error message that starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    public class BSAFigures
    {
        public BSAFigures()
        {
            BSARanges = new List<BSARange>();
            ErrorMessage = string.Empty;
        }

        public List<BSARange> BSARanges { get; set; }

        public string ErrorMessage { get; set; }

    }
}
