/*
 * Keeps contributor records as XML in the user's Personal folder and refreshes that XML, along
 * with its images, from a remote site. Reads go straight to DataManager, using either the default
 * folder or a prefix the caller supplies. Update takes a lock, raises UpdateStarted and asks
 * SiteParser to fetch contributors.xml. The callback it passes saves the result through
 * WriteToSystem and then raises UpdateFinished with the outcome. The static isUpdating flag is
 * shared state: it is set at the start of Update and cleared only inside that callback.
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
    public static class ContributorManager
    {
        /// <summary>
        /// Guards the body of Update, so concurrent callers set the flag and start their fetches
        /// one at a time.
        /// </summary>
        private static Object locker = new Object();
		
        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers does not
        /// throw a NullReferenceException.
        /// </summary>
        public static event EventHandler UpdateStarted = delegate {};
        public static event EventHandler UpdateFinished = delegate {};
        private static bool isUpdating = false;
        /// <summary>
        /// Personal folder plus a trailing slash; reads use it as their prefix, and WriteToSystem
        /// writes into the same folder.
        /// </summary>
        private static String msDefaultDirectory
        {
            get{
                return Environment.GetFolderPath (Environment.SpecialFolder.Personal) + "/";
            }
        }
		
        /// <summary>
        /// The setter is public, so code outside Update can also change the flag.
        /// </summary>
        public static bool IsUpdating{ 
            get{
                return isUpdating;
            }
            set{
                isUpdating = value;
            }
        }
		
        public static AppContributors GetContributors(String psAppleID)
        {
            return DataManager.GetContributors(msDefaultDirectory, psAppleID);
        }
		
        public static AppContributors GetContributors(String psDirectoryPrefix, String psAppleID)
        {
            return DataManager.GetContributors(psDirectoryPrefix, psAppleID);
        }
		
        /// <summary>
        /// DataManager takes its arguments in the order prefix, Apple ID, id, which differs from
        /// this method's order.
        /// </summary>
        public static Contributor GetContributor(int id, String psAppleID)
        {
            return DataManager.GetContributor(msDefaultDirectory, psAppleID, id);
        }
		
        public static Contributor GetContributor(String psDirectoryPrefix, int id, String psAppleID)
        {
            return DataManager.GetContributor(psDirectoryPrefix, psAppleID, id);
        }
		
        public static void Update()
        {
            Console.WriteLine("### Updating all data from cloud; _isUpdating = true");
            lock (locker) {
                isUpdating = true;
			
                UpdateStarted(null, EventArgs.Empty);
                // Success starts false and is set true only when data arrived and WriteToSystem
                // reported success.
                var ea = new UpdateFinishedEventArgs(UpdateType.Contributor, "", false);
				
                SiteParser siteParser = new SiteParser();
                siteParser.GetContributor("contributors.xml", "http://datasite.example/Data/",() => {
                    var c = siteParser.ContributorData;
                    var i = siteParser.ContributorImages;
                    // if the data exists
                    if (c == null) {
                        Console.WriteLine("No Contributor data downloaded, skipping");
                    }
                    else
                    {
                        if (WriteToSystem (c, i)) {
                            ea.Success = true;
                        }
                    }
					
                    // update finished
                    UpdateFinished(null, ea);
                    // Cleared after UpdateFinished is raised, so handlers of that event still see
                    // IsUpdating as true.
                    isUpdating = false;
                });
            }
        }

        private static bool WriteToSystem(AppContributors c, List<DataImage> i) 
        {
            bool isSubSuccess = false;
            try
            {
                String path = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
                Console.WriteLine ("path : {0}",Environment.GetFolderPath (Environment.SpecialFolder.Personal));
                XmlSerializer ser = new XmlSerializer (typeof(AppContributors));
                // StreamWriter replaces any existing contributors.xml; if a later image write
                // throws, the new XML stays on disk while the method returns false.
                using (TextWriter writer = new StreamWriter (path + "/contributors.xml"))
                    ser.Serialize (writer, c);
                if (i != null) {
                    // With a Personal folder of /home/u this gives /home/u/; the trailing
                    // separator keeps a sibling folder such as /home/u2 from passing the prefix
                    // test.
                    String basePath = Path.GetFullPath (path).TrimEnd (Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (DataImage image in i) {
                        string absolutePath = Path.GetFullPath (Path.Combine (basePath, image.FileName));
                        // A FileName of a.png resolves to /home/u/a.png and is written; ../x.png
                        // resolves to /home/x.png and is skipped.
                        if (!absolutePath.StartsWith (basePath, StringComparison.Ordinal)) {
                            Console.WriteLine ("Image Path outside data folder, skipping : {0}", image.FileName);
                            continue;
                        }
                        Console.WriteLine ("Image Path : {0}", absolutePath);
                        // FileMode.Create truncates any existing file with the same name.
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
                // An exception ends the whole loop, so images after the failing one are not
                // written.
                Console.WriteLine ("SAVING Contributor Details to file system failed {0}", e.Message);
            }
            return isSubSuccess;
        }
    }
}
