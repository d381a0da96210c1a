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
	/// Static manager for social-media listings, written to socialmedia.xml with their images under
	/// the personal folder.
	/// </summary>
	public static class SocialMediaManager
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
		
		/// <summary>
		/// Publicly settable, so it is only a hint and does not enforce one update at a time.
		/// </summary>
		public static bool IsUpdating{ 
			get{
				return isUpdating;
			}
			set{
				isUpdating = value;
			}
		}
		
		public static AppSocialMedias GetSocialMedias()
		{
			return DataManager.GetSocialMedias(msDefaultDirectory);
		}
		
		public static AppSocialMedias GetSocialMedias(String psDirectoryPrefix)
		{
			return DataManager.GetSocialMedias(psDirectoryPrefix);
		}
		
		public static SocialMedia GetSocialMedia(int id)
		{
			return DataManager.GetSocialMedia(msDefaultDirectory, id);
		}
		
		public static SocialMedia GetSocialMedia(String psDirectoryPrefix, int id)
		{
			return DataManager.GetSocialMedia(psDirectoryPrefix, id);
		}
		
		public static void Update()
		{
			Console.WriteLine ("### Updating all data from cloud; _isUpdating = true");
			// The lock ends once the request is started. Completion runs in the callback, possibly
			// after the lock is released.
			lock (locker) {
				isUpdating = true;
			
				// update started
				UpdateStarted(null, EventArgs.Empty);
				// Starts as failure. Only a complete write sets Success.
				var ea = new UpdateFinishedEventArgs(UpdateType.SocialMedia,"",false);
				
				SiteParser siteParser = new SiteParser();
				siteParser.GetSocialMedia("socialmedia.xml","http://datasite.example/Data/",() => {
					var c = siteParser.SocialMediaData;
					var i = siteParser.SocialMediaImages;
					// if the data exists
					if (c == null) {
						Console.WriteLine("No Social Media data downloaded, skipping");
					}
					else
					{
						if (WriteToSystem (c, i)) {
							ea.Success = true;
						}
					}
					
					// update finished
					UpdateFinished(null, ea);
					// Reset after the finish event, so handlers still observe IsUpdating as true.
					isUpdating = false;
				});
			}
		}

        /// <summary>
        /// True only if the XML and all non-skipped images were saved. Any exception is logged and
        /// gives false, leaving earlier files in place.
        /// </summary>
        private static bool WriteToSystem(AppSocialMedias c, List<DataImage> i) 
        {
            bool isSubSuccess = false;
            try
            {
                String path = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
                Console.WriteLine ("path : {0}",Environment.GetFolderPath (Environment.SpecialFolder.Personal));
                XmlSerializer ser = new XmlSerializer (typeof(AppSocialMedias));
                TextWriter writer = new StreamWriter (path + "/socialmedia.xml");
                ser.Serialize (writer, c);
                writer.Close ();
                if (i != null) {
                    // The trailing separator prevents a sibling such as "base2" from matching the
                    // prefix "base".
                    String basePath = Path.GetFullPath (path).TrimEnd (Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (DataImage image in i) {
                        // A rooted or ".."-escaping FileName resolves outside the base folder and
                        // is rejected below.
                        string absolutePath = Path.GetFullPath (Path.Combine (basePath, image.FileName));
                        if (!absolutePath.StartsWith (basePath, StringComparison.Ordinal)) {
                            Console.WriteLine ("Image Path outside data folder, skipping : {0}", image.FileName);
                            continue;
                        }
                        Console.WriteLine ("Image Path : {0}", absolutePath);
                        FileStream stream = new FileStream (absolutePath, FileMode.Create, FileAccess.Write);
                        byte[] ba = new byte[image.Contents.Length];
                        // Reads the full stream length in one call from its current position,
                        // limited to int.MaxValue bytes.
                        image.Contents.Read (ba, 0, (int)image.Contents.Length);
                        stream.Write (ba, 0, ba.Length);
                        stream.Close ();
                    }
                }
                isSubSuccess = true;
            }
            catch(Exception e)
            {
                Console.WriteLine ("SAVING Social Media to file system failed {0}", e.Message);
            }
            return isSubSuccess;
        }
	}
}
