/*
 * Keeps the list of other apps as XML in the user's Personal folder and replaces it, along with
 * its images, with data downloaded from a remote site. The getters hand the default folder, or a
 * given prefix, to DataManager, which does the reading and filtering. Update raises UpdateStarted
 * and has SiteParser fetch otherapps.xml. Its callback stores the result with WriteToSystem and
 * then raises UpdateFinished, carrying an UpdateFinishedEventArgs whose Success reflects the
 * outcome. The static isUpdating flag, which IsUpdating exposes, is shared between Update and that
 * callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Environment = System.Environment;

using JALVERA.Common.BL;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;

namespace JALVERA.Common.BL.Managers
{
	public static class OtherAppManager
	{
		/// <summary>
		/// Serializes entry into Update so two callers cannot interleave setting the flag and
		/// starting SiteParser.
		/// </summary>
		private static Object locker = new Object();
		
		/// <summary>
		/// The empty default handlers let Update raise these events without checking for null
		/// subscribers.
		/// </summary>
		public static event EventHandler UpdateStarted = delegate {};
		public static event EventHandler UpdateFinished = delegate {};
		private static bool isUpdating = false;
		
		/// <summary>
		/// Adds a trailing slash so DataManager can append file names directly; this is the folder
		/// WriteToSystem saves into.
		/// </summary>
		private static String msDefaultDirectory
		{
			get{
				return Environment.GetFolderPath (Environment.SpecialFolder.Personal) + "/";
			}
		}
		
		/// <summary>
		/// Anyone can overwrite this flag through the public setter, not just Update.
		/// </summary>
		public static bool IsUpdating{ 
			get{
				return isUpdating;
			}
			set{
				isUpdating = value;
			}
		}

		/// <summary>
		/// Gets the other apps.
		/// </summary>
		/// <returns>The other apps.</returns>
		/// <param name="psIgnoreAppList">Ps ignore app list.</param>
		/// <param name="pbShowGoogleApps">If set to <c>true</c> pb show google apps.</param>
        public static AppOtherApps GetOtherApps(String psIgnoreAppList, bool pbShowGoogleApps, String psSortBy)
		{
            // The same as the overload below, plus a psSortBy value that is passed on to
            // DataManager unchanged.
            return DataManager.GetOtherApps(msDefaultDirectory, psIgnoreAppList, pbShowGoogleApps, psSortBy);
		}

        public static AppOtherApps GetOtherApps(String psIgnoreAppList, bool pbShowGoogleApps)
        {
            return DataManager.GetOtherApps(msDefaultDirectory, psIgnoreAppList, pbShowGoogleApps);
        }

		/// <summary>
		/// Gets the other app.
		/// </summary>
		/// <returns>The other app.</returns>
		/// <param name="id">Identifier.</param>
		public static OtherApp GetOtherApp(int id)
		{
            // Reads from the default Personal folder; use the overload with psDirectoryPrefix to
            // read from another location.
            return DataManager.GetOtherApp(msDefaultDirectory, id);
		}
		
		/// <summary>
		/// Gets the other app.
		/// </summary>
		/// <returns>The other app.</returns>
		/// <param name="psDirectoryPrefix">Ps directory prefix.</param>
		/// <param name="id">Identifier.</param>
		public static OtherApp GetOtherApp(String psDirectoryPrefix, int id)
		{
			return DataManager.GetOtherApp(psDirectoryPrefix, id);
		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		public static void Update()
		{
			Console.WriteLine ("### Updating all data from cloud; _isUpdating = true");
			lock (locker) {
				isUpdating = true;
			
				// update started
				UpdateStarted(null, EventArgs.Empty);
				// Tagged UpdateType.OtherApp so UpdateFinished handlers can tell this update from
				// a contributor update; Success stays false unless the write succeeds.
				var ea = new UpdateFinishedEventArgs(UpdateType.OtherApp,"",false);
				
				SiteParser siteParser = new SiteParser();
				// The lambda runs whenever SiteParser invokes it, and it reads OtherAppData and
				// OtherAppImages from that same parser instance.
				siteParser.GetOtherApp("otherapps.xml","http://datasite.example/Data/",() => {
					var c = siteParser.OtherAppData;
					var i = siteParser.OtherAppImages;
					// if the data exists
					if (c == null) {
						Console.WriteLine("No otherApp data downloaded, skipping");
					}
					else
					{
                        // A null download skips the write entirely, yet UpdateFinished is still
                        // raised with Success false.
                        if (WriteToSystem (c, i)) {
                            ea.Success = true;
                        }
					}
					
					// update finished
					UpdateFinished(null, ea);
					// The flag is reset only here, after UpdateFinished has fired.
					isUpdating = false;
				});
			}
		}

        private static bool WriteToSystem(AppOtherApps c, List<DataImage> i) 
        {
            bool isSubSuccess = false;
            try
            {
                String path = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
                Console.WriteLine ("path : {0}",Environment.GetFolderPath (Environment.SpecialFolder.Personal));
                XmlSerializer ser = new XmlSerializer (typeof(AppOtherApps));
                // Overwrites the existing otherapps.xml before any image is handled, so a failing
                // image leaves the new XML in place while the method still returns false.
                using (TextWriter writer = new StreamWriter (path + "/otherapps.xml"))
                    ser.Serialize (writer, c);
                if (i != null) {
                    // Normalizes the folder to exactly one trailing separator, for example
                    // /home/u/, so the prefix test below matches whole folder names only.
                    String basePath = Path.GetFullPath (path).TrimEnd (Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (DataImage image in i) {
                        string absolutePath = Path.GetFullPath (Path.Combine (basePath, image.FileName));
                        // An image named icons/app.png resolves inside the folder and is kept; one
                        // named ../app.png resolves to the parent folder and is skipped.
                        if (!absolutePath.StartsWith (basePath, StringComparison.Ordinal)) {
                            Console.WriteLine ("Image Path outside data folder, skipping : {0}", image.FileName);
                            continue;
                        }
                        Console.WriteLine ("Image Path : {0}", absolutePath);
                        // Each image gets a fresh or truncated file; Contents is read into a
                        // buffer of its full Length and then written out in one call.
                        using (FileStream stream = new FileStream (absolutePath, FileMode.Create, FileAccess.Write)) {
                            byte[] ba = new byte[image.Contents.Length];
                            image.Contents.Read (ba, 0, (int)image.Contents.Length);
                            stream.Write (ba, 0, ba.Length);
                        }
                    }
                }
                isSubSuccess = true;
            }
            catch(Exception e)
            {
                // Any failure in serialization or in the image loop lands here, and the method
                // returns false.
                Console.WriteLine ("SAVING otherApps to file system failed {0}", e.Message);
            }
            return isSubSuccess;
        }
	}
}
