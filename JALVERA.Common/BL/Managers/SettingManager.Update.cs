using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using JALVERA.Common.BL;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;
namespace JALVERA.Common.BL.Managers
{
	/// <summary>
	/// Static manager that loads the stored app settings and refreshes them from a download.
	/// </summary>
	public static partial class SettingManager
	{
		//New style of event declaration to handle thread problems (see MSDN)
		static event EventHandler _UpdateStarted = delegate { };
		//New style of event declaration to handle thread problems (see MSDN)
		static event EventHandler _UpdateFinished = delegate { };

		//New style of event declaration to handle thread problems (see MSDN)
		public static event EventHandler UpdateStarted {
			// Compare-and-swap loop: if another thread changed the handler list between the read
			// and the swap, retry with the fresh list so no subscription is lost.
			add { EventHandler handler = _UpdateStarted; EventHandler startHandler; do { startHandler = handler; EventHandler endHandler = (EventHandler)Delegate.Combine (startHandler, value); handler = Interlocked.CompareExchange (ref _UpdateStarted, endHandler, startHandler); } while (handler != startHandler); }
			remove { EventHandler handler = _UpdateStarted; EventHandler startHandler; do { startHandler = handler; EventHandler endHandler = (EventHandler)Delegate.Remove (startHandler, value); handler = Interlocked.CompareExchange (ref _UpdateStarted, endHandler, startHandler); } while (handler != startHandler); }
		}
		//New style of event declaration to handle thread problems (see MSDN)
		public static event EventHandler UpdateFinished {
			add { EventHandler handler = _UpdateFinished; EventHandler startHandler; do { startHandler = handler; EventHandler endHandler = (EventHandler)Delegate.Combine (startHandler, value); handler = Interlocked.CompareExchange (ref _UpdateFinished, endHandler, startHandler); } while (handler != startHandler); }
			remove { EventHandler handler = _UpdateFinished; EventHandler startHandler; do { startHandler = handler; EventHandler endHandler = (EventHandler)Delegate.Remove (startHandler, value); handler = Interlocked.CompareExchange (ref _UpdateFinished, endHandler, startHandler); } while (handler != startHandler); }
		}



		#region properties

		static String msDefaultDirectory 
		{
			get
			{
				// Ends with a slash so DataManager gets a ready directory prefix; WriteToSystem
				// writes settings.xml into this same folder.
				return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/";
			}
		}

		static bool isUpdating=false;
		public static bool IsUpdating{
			get{return isUpdating;}
			set{isUpdating=value;}
		}



		#endregion properties

		#region gets

		public static AppSettings GetSettings(string psDirectoryPrefix){
			return DataManager.GetSettings (psDirectoryPrefix);
		}

		#endregion gets


		#region update

		/// <summary>
		/// Updates the Settings file.
		/// After downloading the SettingS File, if there's at least one setting in the file
		/// will write all the Settings to the specified XML File.
		/// </summary>
		public static void Update()
		{
			Console.WriteLine ("### Updating all data from cloud; _isUpdating = true");

			lock (locker) {
				isUpdating = true;
				_UpdateStarted(null, EventArgs.Empty);
				// Success starts false and only turns true after a successful write, so a missing
				// download or a failed write reports failure.
				var updateFinishedEventArgs = new UpdateFinishedEventArgs (UpdateType.Setting, "", false);
				var siteParser = new SiteParser ();
				siteParser.GetSetting ("settings.xml", "http://data.example/Data/", () => {
					var settings = siteParser.SettingData;
					if(settings == null)
					{
						Console.WriteLine ("No Settings data downloaded, skipping");
					}
					else
					{
						// Write the Settings to the File System
						if (WriteToSystem (settings)) {
							updateFinishedEventArgs.Success = true;
						}
					}

					// Raised whether or not data arrived; isUpdating is cleared only afterwards,
					// so handlers still see IsUpdating as true.
					_UpdateFinished(null, updateFinishedEventArgs);
					isUpdating = false;
				});
			}

		}

		#endregion update

		#region writing

		/// <summary>
		/// Overwrites settings.xml in the documents folder. Returns false on any exception.
		/// </summary>
		static Boolean WriteToSystem(AppSettings c)
		{
			// Any exception while writing is logged and reported as false rather than thrown.
			Boolean lbResult = false;
			try
			{
				// get the actual path
				String path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				Console.WriteLine("path : {0}", path);


				XmlSerializer ser = new XmlSerializer(typeof(AppSettings));
				TextWriter writer = new StreamWriter(path + "/settings.xml");
				ser.Serialize(writer, c);
				writer.Close();
				lbResult = true;
			}
			catch (Exception e) {
				Console.WriteLine("SAVING Settings to file system failed {0}", e.Message);
			}

			return lbResult;
		}

		#endregion writing
	}
}
