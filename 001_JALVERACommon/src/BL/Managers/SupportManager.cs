using System;
using System.Collections.Generic;
using System.IO;
using JALVERA.Common;
using JALVERA.Common.DAL;
using JALVERA.Common.SAL;

namespace JALVERA.Common.BL.Managers
{
    /// <summary>
    /// Same pattern as SocialMediaManager, but the XML file name is chosen by the caller so several
    /// support lists can coexist.
    /// </summary>
    public static class SupportManager
    {
        /// <summary>
        /// Guards only the start of Update; the download completes asynchronously in the callback.
        /// </summary>
        private static Object locker = new Object();

        // Events
        public static event EventHandler UpdateStarted = delegate { };
        public static event EventHandler UpdateFinished = delegate { };

        private static bool isUpdating = false;

        /// <summary>
        /// Trailing "/" lets DataManager append the XML file name.
        /// </summary>
        private static string msDefaultDirectory
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/";
            }
        }

        //Flag indicating whether a resource is being updated
        public static bool IsUpdating
        {
            get { return isUpdating; }
            set { isUpdating = value; }
        }

        /// <summary>
        /// The exclude list format is interpreted by DataManager.GetSupports.
        /// </summary>
        public static AppSupports GetSupports(string psXMLFileName, string psExcludeList)
        {
            return DataManager.GetSupports(msDefaultDirectory, psXMLFileName, psExcludeList);
        }

        public static Support GetSupport(string psXMLFileName, int id)
        {
            return DataManager.GetSupport(msDefaultDirectory, psXMLFileName, id);
        }

        /// <summary>
        /// psXMLFileName is both the remote file requested and the local file overwritten, so the
        /// two names always match.
        /// </summary>
        public static void Update(string psXMLFileName)
        {
            // Allow only one thread to access started this method
            lock (locker)
            {
                // Cleared only by the callback below; concurrent readers see true for the whole
                // download.
                isUpdating = true;

                // Signal update start
                UpdateStarted(null, EventArgs.Empty);

                //Create event data structure
                var ea = new UpdateFinishedEventArgs(UpdateType.Support, "", false);

                //Ask site parser (SAL) to get website data and write to system
                var siteParser = new SiteParser();

                // Finish is signalled from the callback whether or not writing succeeded;
                // listeners must check Success.
                siteParser.GetSupport(psXMLFileName, "http://appdata.example/Data/", ()=>
                {
                    //Get data out of site parser object
                    AppSupports appSupports = siteParser.SupportData;
                    System.Collections.Generic.List<DataImage> dataImages = siteParser.SupportImages;
                    System.Collections.Generic.List<DataImage> dataFiles = siteParser.SupportFiles;
                    if (appSupports != null)
                    {
                        if (WriteToSystem(psXMLFileName, appSupports, dataImages, dataFiles))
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

        //============

        // WriteToSystem (helper method)
        //============
        private static bool WriteToSystem(string psXMLFileName, AppSupports pAppSupports, System.Collections.Generic.List<DataImage> pliImage, System.Collections.Generic.List<DataImage> pliFile)
        {
            bool lbResult = false;

            try
            {
                string lsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                // Create xml serializer to be able to serialize the markup into properly formatted xml string
                System.Xml.Serialization.XmlSerializer oXmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(AppSupports));
                // psXMLFileName is appended unchecked, unlike image and file names, which go
                // through GetPathInFolder.
                System.IO.TextWriter oStreamWriter = new System.IO.StreamWriter(lsPath + "/" + psXMLFileName);
                oXmlSerializer.Serialize(oStreamWriter, pAppSupports);
                oStreamWriter.Close();

                //Write any new support images to file system 
                if (pliImage != null)
                {
                    foreach (DataImage oImage in pliImage)
                    {
                        // Images and files share the same folder, so a file with the same name as
                        // an image overwrites it.
                        string lsFilePath = GetPathInFolder(lsPath, oImage.FileName);
                        if (lsFilePath == null)
                        {
                            continue;
                        }
                        System.IO.FileStream lFile = new System.IO.FileStream(lsFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        byte[] llBytes = new byte[oImage.Contents.Length];
                        // A single Read call is relied on to fill the buffer; lengths beyond int
                        // range cannot be copied.
                        oImage.Contents.Read(llBytes, 0, (int)oImage.Contents.Length);
                        lFile.Write(llBytes, 0, llBytes.Length);
                        lFile.Close();
                    }
                }

                //Write any new support files to file system 
                if (pliFile != null)
                {
                    foreach (DataImage oFile in pliFile)
                    {
                        string lsFilePath = GetPathInFolder(lsPath, oFile.FileName);
                        if (lsFilePath == null)
                        {
                            continue;
                        }
                        System.IO.FileStream lFile = new System.IO.FileStream(lsFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        byte[] llBytes = new byte[oFile.Contents.Length];
                        oFile.Contents.Read(llBytes, 0, (int)oFile.Contents.Length);
                        lFile.Write(llBytes, 0, llBytes.Length);
                        lFile.Flush();
                        lFile.Close();
                    }
                }

                // Reached only when the XML, every image and every file were written without an
                // exception; skipped names do not count as failure.
                lbResult = true;
            }
            catch (Exception ex)
            {

            }

            return lbResult;
        }

        /// <summary>
        /// Null means the name resolves outside psFolder, e.g. "../a.pdf"; the trailing separator
        /// prevents a prefix match on a sibling folder.
        /// </summary>
        private static string GetPathInFolder(string psFolder, string psFileName)
        {
            string lsBase = System.IO.Path.GetFullPath(psFolder).TrimEnd('/', '\\') + System.IO.Path.DirectorySeparatorChar;
            string lsFull = System.IO.Path.GetFullPath(lsBase + psFileName);
            return lsFull.StartsWith(lsBase, StringComparison.Ordinal) ? lsFull : null;
        }
        //============
    }
}
