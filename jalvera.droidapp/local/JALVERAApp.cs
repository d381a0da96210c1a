/*
 * Application subclass that Android creates for the process. It publishes itself through a static
 * property, sets the en-GB culture when created, and logs lifecycle events. A static property
 * holds a calculation result that any code can read or replace.
 */
using System;
using System.Threading;
using JALVERA.Common.BL;

using Android.App;
using Android.Runtime;
using Android.Content;
using Android.Preferences;
using Android.OS;
using Java.Util;
using Android.Widget;

namespace jalvera.droidapp.local
{
	[Application]
	public class JALVERAApp : Application
	{	
		public static JALVERAApp Current { get; private set; }

		public static CalcResults gblCalcResult { get; set; }

		public JALVERAApp(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
			// This is set in the constructor, so Current is available before OnCreate runs.
			Current = this;
		}

		public override void OnCreate()
		{
			LogDebug("MAIN OnCreate ---------------------------------");
			// Only the thread running OnCreate gets this culture; other threads keep their own.
			Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
			base.OnCreate();

		}

		public override void OnTerminate()
		{
			LogDebug("MAIN OnTerminate");
			base.OnTerminate();
		}

		void HandleFinishedUpdate(object sender, EventArgs ea)
		{
			LogDebug("MAIN HandleFinishedUpdate");
			LogDebug("MAIN HandleFinishedUpdate complete");
		}

		public static void LogDebug(string message)
		{
			System.Console.WriteLine(message);
			// Each message goes to both the console and the Android debug log.
			Android.Util.Log.Debug("Main.cs :- ", message);
		}
	}


}
