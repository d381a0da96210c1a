/*
 * Serves social media data from a per-user folder and refreshes it from a remote site. Reads go
 * straight to DataManager, using the Personal folder as the prefix when none is given. Update
 * raises UpdateStarted, asks SiteParser to download the XML and its images, and in the completion
 * callback writes them to disk, raises UpdateFinished with a success flag and clears IsUpdating.
 * Downloaded files are written to the same Personal folder that serves as the default prefix for
 * reads.
 */
using JALVERA.Common;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;
using System;

namespace JALVERA.Common.BL.Managers
{
    public static class SocialMediaManager
    {
        /// <summary>
        /// Lets only one thread at a time run the body of Update.
        /// </summary>
        private static Object locker = new Object();

        /// <summary>
        /// Set when Update begins and cleared by the download callback, so it stays true until the
        /// parser reports back.
        /// </summary>
        private static bool isUpdating = false;

        // Events
        public static event EventHandler UpdateStarted = delegate { };
        /// <summary>
        /// Both events start with an empty delegate, so they can be raised without a null check
        /// even when nobody has subscribed.
        /// </summary>
        public static event EventHandler UpdateFinished = delegate { };

        //Flag indicating whether a resource is being updated
        public static bool IsUpdating
        {
            get { return isUpdating; }
            set { isUpdating = value; }
        }

        private static string msDefaultDirectory
        {
            get
            {
                // The trailing slash lets a file name be appended directly.
                return Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/";
            }
        }

        // Return all the SocialMedias for all SocialMedia categories
        public static AppSocialMedias GetSocialMedias()
        {
            return DataManager.GetSocialMedias(msDefaultDirectory);
        }

        public static AppSocialMedias GetSocialMedias(string psDirectoryPrefix)
        {
            return DataManager.GetSocialMedias(psDirectoryPrefix);
        }

        public static SocialMedia GetSocialMedia(int id)
        {
            return DataManager.GetSocialMedia(msDefaultDirectory, id);
        }

        public static SocialMedia GetSocialMedia(string psDirectoryPrefix, int id)
        {
            return DataManager.GetSocialMedia(psDirectoryPrefix, id);
        }

        //Update SocialMedias
        //======================
        public static void Update()
        {
            // Allow only one thread to access started this method
            lock (locker)
            {
                isUpdating = true;

                // Signal update start
                UpdateStarted(null, EventArgs.Empty);

                //Create event data structure
                var ea = new UpdateFinishedEventArgs(UpdateType.SocialMedia, "", false);

                //Ask site parser (SAL) to get website data and write to system
                var siteParser = new SiteParser();
                // The callback reads its results from the same SiteParser instance captured here.
                siteParser.GetSocialMedia("socialmedia.xml", "http://appdata.example/Data/", ()=>
                {

                    //Get data out of site parser object
                    AppSocialMedias appSocialMedias = siteParser.SocialMediaData;
                    System.Collections.Generic.List<DataImage> dataImages = siteParser.SocialMediaImages;
                    // With no data nothing is written, but UpdateFinished is still raised and
                    // IsUpdating still cleared.
                    if (appSocialMedias != null)
                    {
                        if (WriteToSystem(appSocialMedias, dataImages))
                        {
                            ea.Success = true;
                        }
                    }
                    
                    // Signal update finish
                    UpdateFinished(null, ea);

                    //Flag updating has finished
                    isUpdating = false;
                });

            }
        }
        //====================

        //============

        // WriteToSystem (helper method)
        //============
        private static bool WriteToSystem(AppSocialMedias pAppSocialMedias, System.Collections.Generic.List<DataImage> pliImage)
        {
            // Stays false if any step throws; the exception is discarded, so callers see only this
            // boolean.
            bool lbResult = false;

            try
            {
                string lsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                // Create xml serializer to be able to serialize the markup into properly formatted xml string
                System.Xml.Serialization.XmlSerializer oXmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(AppSocialMedias));
                // Replaces socialmedia.xml in the Personal folder with the freshly serialized
                // data.
                System.IO.TextWriter oStreamWriter = new System.IO.StreamWriter(lsPath + "/socialmedia.xml");
                oXmlSerializer.Serialize(oStreamWriter, pAppSocialMedias);
                oStreamWriter.Close();

                //Write any new SocialMedia files to file system
                if (pliImage != null)
                {
                    foreach (DataImage oImage in pliImage)
                    {
                        // Names that would resolve outside the folder come back null and are
                        // skipped, not written.
                        string lsFilePath = GetPathInFolder(lsPath, oImage.FileName);
                        if (lsFilePath == null)
                        {
                            continue;
                        }
                        System.IO.FileStream lFile = new System.IO.FileStream(lsFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        // Copies each image into a buffer sized to its stream length, then writes
                        // it out; FileMode.Create replaces any existing file of the same name.
                        byte[] llBytes = new byte[oImage.Contents.Length];
                        oImage.Contents.Read(llBytes, 0, (int)oImage.Contents.Length);
                        lFile.Write(llBytes, 0, llBytes.Length);
                        lFile.Close();
                    }
                }

                lbResult = true;
            }
            catch (Exception ex)
            {

            }

            return lbResult;
        }

        private static string GetPathInFolder(string psFolder, string psFileName)
        {
            // Normalizes the folder to a full path ending in exactly one separator, so a sibling
            // such as /data2 cannot pass the prefix test for /data.
            string lsBase = System.IO.Path.GetFullPath(psFolder).TrimEnd('/', '\\') + System.IO.Path.DirectorySeparatorChar;
            string lsFull = System.IO.Path.GetFullPath(lsBase + psFileName);
            // For a name like ../x the full path lands outside the folder, fails the ordinal
            // prefix test and null is returned.
            return lsFull.StartsWith(lsBase, StringComparison.Ordinal) ? lsFull : null;
        }
        //============
    }
}
