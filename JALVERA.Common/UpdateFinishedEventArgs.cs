using System;

namespace JALVERA.Common
{
        /// <summary>
        /// All three properties have public setters, so any handler can change them after the event
        /// is raised, and others sharing this instance see the change.
        /// </summary>
        public class UpdateFinishedEventArgs : EventArgs
        {
                private bool success;
                private String returnValue;
                private UpdateType updateType;
                
                /// <summary>
                /// Used for holding if the update succeeded or not
                /// </summary>
                public bool Success {
                        get { return success; }
                        set { this.success = value;}
                }
                /// <summary>
                /// If you have a return value, store it here
                /// </summary>
                public string ReturnValue {
                        get { return returnValue; }
                        set { this.returnValue = value;}
                }
                /// <summary>
                /// Indicates Type of the update
                /// </summary>
                public UpdateType UpdateType {
                        get { return updateType; }
                        set { this.updateType = value;}
                }
               
                /// <summary>
                /// Stores the values as given with no checks, so returnValue may be null and
                /// handlers should not assume a value is present.
                /// </summary>
                public UpdateFinishedEventArgs(UpdateType updateType, string returnValue, bool success)
                {
                        UpdateType = updateType;
                        ReturnValue = returnValue;
                        Success = success;
                }
        }
}
