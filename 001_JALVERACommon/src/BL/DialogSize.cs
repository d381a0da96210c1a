using System.Collections.Generic;
using System.Xml.Serialization;

namespace JALVERA.Common.BL
{
    /// <summary>
    /// Root of the dialog size XML; the list starts empty and the error text empty, never null.
    /// </summary>
    public class DialogSize
    {
        public DialogSize()
        {
            Devices = new List<Device>();
            ErrorMessage = string.Empty;
        }
        public List<Device> Devices { get; set; }
        public string ErrorMessage { get; set; }
    }
}
