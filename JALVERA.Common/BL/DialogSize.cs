/*
 * Pairs a list of Device objects with an error message; the constructor starts both empty rather
 * than null.
 */
namespace JALVERA.Common.BL
{
	using System.Collections.Generic;

    public class DialogSize
    {
        public DialogSize()
        {
            this.Devices = new List<Device>();
            this.ErrorMessage = string.Empty;
        }

        public List<Device> Devices { get; set; }
        public string ErrorMessage { get; set; }
    }
}
