using System;

namespace JALVERA.Common
{
    /// <summary>
    /// Carries the outcome of an update. ReturnValue and Success are stored exactly as passed, so
    /// no relationship between them is enforced here.
    /// </summary>
    public class UpdateFinishedEventArgs: EventArgs
    {
        public bool Success { get; set; }
        public string ReturnValue { get; set; }
        public UpdateType UpdateType { get; set; }

        public UpdateFinishedEventArgs(UpdateType updateType, string returnValue, bool success)
        {
            UpdateType = updateType;
            ReturnValue = returnValue;
            Success = success;
        }
    }
}
