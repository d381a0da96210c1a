/*
 * Downloads support data and saves it under the user's personal folder. Update takes the lock,
 * sets the updating flag, raises UpdateStarted and asks SiteParser to fetch the named XML from a
 * fixed base URL. When the fetch completes, a callback passes the parsed data, images and files to
 * WriteToSystem, raises UpdateFinished with a success flag and clears the flag. WriteToSystem
 * serializes the AppSupports object to XML and then writes each image and file, using
 * ResolveInBaseFolder to skip names that resolve outside the personal folder. GetSupport reads a
 * stored record back through DataManager from msDefaultDirectory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using JALVERA.Common.SAL;
using JALVERA.Common.DAL;

namespace JALVERA.Common.BL.Managers {
    public static partial class SupportManager {

        /// <summary>
        /// Raised when remote update has started. The handler will be called on the thread of the caller to Update.
        /// </summary>
        public static event EventHandler UpdateStarted = delegate { };

        /// <summary>
        /// Raised when remote update has finished.
        /// </summary>
        public static event EventHandler UpdateFinished = delegate { };

        /// <summary>
        /// Gets a value indicating an update is in progress.
        /// </summary>
        public static bool IsUpdating {
            get { return isUpdating; }
            // The setter writes the field directly without taking locker, so an outside caller can
            // overwrite the flag that Update sets and clears.
            set
            {
                isUpdating = value;
            }
        }// getter/setter for Updating if we want to set this externally

        public static Support GetSupport(string psXMLFileName, int id) {
            return DataManager.GetSupport(msDefaultDirectory, psXMLFileName, id);
        }//GetSupport
        public static void Update(string psXMLFileName) {
            Console.WriteLine("### Updating all data from cloud; _isUpdating = true");
            // Holding locker means two Update calls cannot set the flag, raise UpdateStarted or
            // start a fetch at the same time.
            lock (locker) {
                isUpdating = true;
                UpdateStarted(null, EventArgs.Empty);
                // The event args start with Success false, so UpdateFinished reports failure
                // unless WriteToSystem returns true.
                var ea = new UpdateFinishedEventArgs(UpdateType.Support, "", false);
                JALVERA.Common.SAL.SiteParser siteParser = new JALVERA.Common.SAL.SiteParser();
                // The callback reads SupportData, SupportImages and SupportFiles from the same
                // parser instance, so it depends on the fetch having filled them before it runs.
                siteParser.GetSupport(psXMLFileName, "http://support-host.example/Data/", () => {
                    AppSupports cAppSupports = siteParser.SupportData;
                    List<DataImage> cListImages = siteParser.SupportImages;
                    List<DataImage> cListFiles = siteParser.SupportFiles;

                    // When no data was parsed, nothing is written, but UpdateFinished is still
                    // raised with Success false.
                    if (cAppSupports == null) {
                        System.Console.WriteLine("No Support data downloaded, skipping");
                    } else {
                        if (WriteToSystem(psXMLFileName, cAppSupports, cListImages, cListFiles)) {
                            ea.Success = true;
                        }
                    }
                    // UpdateFinished is raised before the flag is cleared, so handlers that check
                    // IsUpdating still see true.
                    UpdateFinished(null, ea);	// fire the update finished event here as the asynch delegate has completed
                    isUpdating = false;
                });
            }
        }//Update


        #region For2.6
        /// <summary>
        /// Returns true only when the XML and every entry that was not skipped were written without
        /// an exception. Any exception stops the remaining writes and is logged, and files already
        /// written are left in place.
        /// </summary>
        private static bool WriteToSystem(string psXMLFileName, AppSupports cAppSupports, List<DataImage> cListImages, List<DataImage> cListFiles) {
            bool bIsSuccess = false;
            try {

                Console.WriteLine(String.Format("psXMLFileName :- [{0}]", psXMLFileName));
                Console.WriteLine(String.Format("No of Images :- [{0}]", cListImages?.Count() ?? 0));
                Console.WriteLine(String.Format("No of Files :- [{0}]", cListFiles?.Count() ?? 0));

                String path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Console.WriteLine("path : {0}", path);

                XmlSerializer serializer = new XmlSerializer(typeof(AppSupports));
                // The target path is built by joining the personal folder and the XML file name
                // with "/", and StreamWriter replaces any existing file.
                TextWriter textWriter = new StreamWriter(path + "/" + psXMLFileName);
                serializer.Serialize(textWriter, cAppSupports);
                textWriter.Close();

                //Write The Image Files to System
                if (cListImages != null) {
                    foreach (DataImage cImageDataFile in cListImages) {
                        //Get relevant Image data to write image to system storage
                        string cFilePath = ResolveInBaseFolder(Environment.GetFolderPath(Environment.SpecialFolder.Personal), cImageDataFile.FileName);
                        // A null path means the name resolved outside the personal folder. That
                        // entry is logged and skipped, and the skip does not make the method
                        // return false.
                        if (cFilePath == null) {
                            System.Console.WriteLine(String.Format("Skipping Image outside storage folder : {0} :- ", cImageDataFile.FileName));
                            continue;
                        }
                        System.Console.WriteLine(String.Format("Image Path : {0} :- ", cFilePath));
                        FileStream fs = new FileStream(cFilePath, FileMode.Create, FileAccess.Write);
                        // The buffer is sized to the stream's Length and filled by one Read call
                        // starting at the stream's current position.
                        byte[] arrayImage = new byte[cImageDataFile.Contents.Length];
                        cImageDataFile.Contents.Read(arrayImage, 0, (int)cImageDataFile.Contents.Length);
                        fs.Write(arrayImage, 0, arrayImage.Length);
                        fs.Close();
                    }
                }

                //Write The Files to System
                if (cListFiles != null) {
                    // This loop matches the image loop, but it also flushes each stream and logs
                    // how many bytes were written.
                    foreach (DataImage cImageDataFile in cListFiles) {
                        //Get relevant file data to write file to system storage
                        string cFilePath = ResolveInBaseFolder(Environment.GetFolderPath(Environment.SpecialFolder.Personal), cImageDataFile.FileName);
                        if (cFilePath == null) {
                            System.Console.WriteLine(String.Format("Skipping File outside storage folder : {0} :- ", cImageDataFile.FileName));
                            continue;
                        }
                        System.Console.WriteLine(String.Format("File Path : {0} :- ", cFilePath));
                        FileStream fs = new FileStream(cFilePath, FileMode.Create, FileAccess.Write);
                        byte[] arrayImage = new byte[cImageDataFile.Contents.Length];
                        cImageDataFile.Contents.Read(arrayImage, 0, (int)cImageDataFile.Contents.Length);
                        fs.Write(arrayImage, 0, arrayImage.Length);
                        fs.Flush();
                        fs.Close();
                        System.Console.WriteLine(String.Format("File Size : {0} :- ", arrayImage.Length));
                    }
                }
                bIsSuccess = true;
            }
            catch (Exception eEx) {
                System.Console.WriteLine("SAVING Support Details to file system failed {0}", eEx.Message);
            }
            return bIsSuccess;
        }

        private static string ResolveInBaseFolder(string psBaseDir, string psFileName) {
            // The root is normalised to end in exactly one separator. With base "/data/docs" and
            // name "../docsX/a.png", the full path is "/data/docsX/a.png", which does not start
            // with "/data/docs/", so the method returns null. Without the trailing separator, that
            // prefix check would pass.
            string cRoot = Path.GetFullPath(psBaseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string cFull = Path.GetFullPath(Path.Combine(cRoot, psFileName));
            // The comparison is ordinal, so it is case-sensitive. A full path that matches only by
            // case is rejected.
            return cFull.StartsWith(cRoot, StringComparison.Ordinal) ? cFull : null;
        }

        #endregion
    }//SupportsManager
}//ns
