using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;

namespace jalvera.droidapp.local
{
    /// <summary>
    /// Registers this class as the process-wide Application object, so its constructor runs before
    /// any activity in the app.
    /// </summary>
    [Application]
    public class JALVERAApp : Application
    {
        /// <summary>
        /// Set only by the constructor, so it is non-null for any code that runs after the process
        /// has started.
        /// </summary>
        public static JALVERAApp Current { get; private set;  }

        // this is a very important constructor and must be declared in your App class when targeting the Android platform
        public JALVERAApp(System.IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
            JALVERAApp.Current = this;
        }

        // This is really the first point of entry.
        public override void OnCreate()
        {
            LogDebug("MAIN OnCreate ---------------------------------");

            base.OnCreate();
        }

        public override void OnTerminate()
        {
            LogDebug("MAIN OnTerminate");

            base.OnTerminate();
        }

        /// Handles when the installation manager has finished updated the cache
        void HandleFinishedUpdate(object sender, System.EventArgs ea)
        {
            LogDebug("MAIN HandleFinishedUpdate");

            LogDebug("MAIN HandleFinishedUpdate complete");
        }

        // Just a static wrapper so I cn put a test point for logging messages
        public static void LogDebug(string message)
        {
            // Writes to the console and to logcat under the "Main.cs" tag, so messages appear in
            // both places.
            System.Console.WriteLine(message);
            Android.Util.Log.Debug("Main.cs", message);
        }
    }
}
