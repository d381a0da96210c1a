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
	/// <summary>
	/// Static manager for podcast listings. Update saves podcasts.xml and its images, and the
	/// getters read them back through DataManager.
	/// </summary>
	public static class PodcastManager
	{
		private static Object locker = new Object();
		
		public static event EventHandler UpdateStarted = delegate {};
		public static event EventHandler UpdateFinished = delegate {};
		private static bool isUpdating = false;
		
		private static String msDefaultDirectory
		{
			get{
				return Environment.GetFolderPath (Environment.SpecialFolder.Personal) + "/";
			}
		}
		
		public static bool IsUpdating{ 
			get{
				return isUpdating;
			}
			set{
				isUpdating = value;
			}
		}
		
		public static AppPodcasts GetPodcasts()
		{
			return DataManager.GetPodcasts(msDefaultDirectory);
		}
		
		public static AppPodcasts GetPodcasts(String psDirectoryPrefix)
		{
			return DataManager.GetPodcasts(psDirectoryPrefix);
		}
		
		public static Podcast GetPodcast(int id)
		{
			return DataManager.GetPodcast(msDefaultDirectory, id);
		}
		
		public static Podcast GetPodcast(String psDirectoryPrefix, int id)
		{
			return DataManager.GetPodcast(psDirectoryPrefix, id);
		}
		
		public static void Update()
		{
			Console.WriteLine ("### Updating all data from cloud; _isUpdating = true");
			// The lock guards only starting the download. The callback can run later, outside the
			// lock.
			lock (locker) {
				isUpdating = true;
			
				// update started
				UpdateStarted(null, EventArgs.Empty);
				// Reported as failed unless the save below completes.
				var ea = new UpdateFinishedEventArgs(UpdateType.Podcast,"",false);
				
				SiteParser siteParser = new SiteParser();
				siteParser.GetAppPodcast("podcasts.xml","http://datasite.example/Data/",() => {
					var c = siteParser.PodcastData;
					var i = siteParser.PodcastImages;
					// if the data exists
					if (c == null) {
						Console.WriteLine("No podcast data downloaded, skipping");
					}
					else
					{
						if (WriteToSystem (c, i)) {
							ea.Success = true;
						}
					}
					
					// update finished
					UpdateFinished(null, ea);
					// Cleared only after UpdateFinished has been raised.
					isUpdating = false;
				});
			}
		}

        /// <summary>
        /// Writes podcasts.xml first, then each image confined to the personal folder. Any
        /// exception is logged and returns false, keeping files already written.
        /// </summary>
        private static bool WriteToSystem(AppPodcasts c, List<DataImage> i) 
        {
            bool isSubSuccess = false;
            try
            {
                String path = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
                Console.WriteLine ("path : {0}",Environment.GetFolderPath (Environment.SpecialFolder.Personal));
                XmlSerializer ser = new XmlSerializer (typeof(AppPodcasts));
                TextWriter writer = new StreamWriter (path + "/podcasts.xml");
                ser.Serialize (writer, c);
                writer.Close ();
                if (i != null) {
                    // The single trailing separator makes the containment check below match a
                    // whole directory name, not a name prefix.
                    String basePath = Path.GetFullPath (path).TrimEnd (Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (DataImage image in i) {
                        // After resolving ".." or a rooted name, any path outside the base folder
                        // fails the StartsWith check and is skipped.
                        string absolutePath = Path.GetFullPath (Path.Combine (basePath, image.FileName));
                        if (!absolutePath.StartsWith (basePath, StringComparison.Ordinal)) {
                            Console.WriteLine ("Image Path outside data folder, skipping : {0}", image.FileName);
                            continue;
                        }
                        Console.WriteLine ("Image Path : {0}", absolutePath);
                        FileStream stream = new FileStream (absolutePath, FileMode.Create, FileAccess.Write);
                        byte[] ba = new byte[image.Contents.Length];
                        // A single Read of the whole stream from its current position. The length
                        // must fit in an int.
                        image.Contents.Read (ba, 0, (int)image.Contents.Length);
                        stream.Write (ba, 0, ba.Length);
                        stream.Close ();
                    }
                }
                isSubSuccess = true;
            }
            catch(Exception e)
            {
                Console.WriteLine ("SAVING podcasts to file system failed {0}", e.Message);
            }
            return isSubSuccess;
        }
	}
}
