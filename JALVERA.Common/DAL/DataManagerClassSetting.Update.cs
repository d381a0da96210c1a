/*
 * Downloads class headers or one class through SiteParser and writes them into the user's personal
 * folder, but only when an MD5 of the re-serialised data matches the expected checksum. Update and
 * UpdateClass take a shared lock while starting a request, set IsUpdating, raise UpdateStarted,
 * and in the SiteParser callback raise UpdateFinished with an UpdateFinishedEventArgs whose
 * Success is true only if the write succeeded. Each file path is checked by IsInFolder so that no
 * write leaves the personal folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Serialization;
using JALVERA.Common.BL;
using JALVERA.Common.SAL;

namespace JALVERA.Common.DAL
{
    public static partial class DataManagerClassSetting
    {
        /// <summary>
        /// Shared by Update and UpdateClass, so only one of them starts a download at a time.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// Both events start with an empty delegate, so they can be raised with no subscribers and
        /// no null check.
        /// </summary>
        public static event EventHandler UpdateStarted = delegate { };
        public static event EventHandler UpdateFinished = delegate { };

        /// <summary>
        /// Set true when an update starts and false in the download callback, after UpdateFinished
        /// has been raised.
        /// </summary>
        private static Boolean isUpdating = false;


        private static string msDefaultDirectory
        {
            get
            {
                return System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/";
            }
        }

        public static Boolean IsUpdating
        {
            get
            {
                return isUpdating;
            }
            set
            {
                isUpdating = value;
            }
        }

        /// <summary>
        /// Fetches classheaders.xml and saves it, with its support images and files, when the data
        /// matches psDownloadCheckSum.
        /// </summary>
        public static void Update(string psDownloadCheckSum)
        {
            lock (locker)
            {
                isUpdating = true;

                UpdateStarted(null, EventArgs.Empty);


                // Success stays false unless the callback gets data and the write succeeds.
                UpdateFinishedEventArgs args = new UpdateFinishedEventArgs(UpdateType.ClassHeaders, "", false);

                SiteParser oSiteParser = new SiteParser();
                // The lambda runs once SiteParser has finished the request and reads its
                // ClassHeaderData, SupportImages and SupportFiles properties.
                oSiteParser.GetClassHeader("classheaders.xml", "http://dosedata.example/Data/", () =>
                    {
                        AppClassHeaders oAppClassHeaders = oSiteParser.ClassHeaderData;
                        List<DataImage> oSupportImages = oSiteParser.SupportImages;
                        List<DataImage> oSupportFiles = oSiteParser.SupportFiles;

                        if (oAppClassHeaders != null)
                        {
                            if (WriteClassHeadersToSystem(oAppClassHeaders, oSupportImages, oSupportFiles, psDownloadCheckSum))
                            {
                                args.Success = true;

                            }
                        }



                        // Raised whether the download succeeded or not; subscribers tell the two
                        // apart by args.Success.
                        UpdateFinished(null, args);
                        isUpdating = false;

                    });
            }
        }

        /// <summary>
        /// Same flow as Update for one class file: psFilename gets ".xml" added both for the
        /// download and for the saved file.
        /// </summary>
        public static void UpdateClass(string psFilename, string psDownloadCheckSum)
        {
            lock (locker)
            {
                isUpdating = true;

                UpdateStarted(null, EventArgs.Empty);


                // Reported as UpdateType.Class so subscribers can tell this apart from a headers
                // update.
                UpdateFinishedEventArgs args = new UpdateFinishedEventArgs(UpdateType.Class, "", false);

                SiteParser oSiteParser = new SiteParser();
                oSiteParser.GetClass(psFilename + ".xml", "http://dosedata.example/Data/", () =>
                {
                    AppClass oAppClass = oSiteParser.ClassData;

                    if (oAppClass != null)
                    {
                        if (WriteClassToSystem(oAppClass, psFilename + ".xml", psDownloadCheckSum))
                        {
                            args.Success = true;

                        }
                    }

                    UpdateFinished(null, args);
                    isUpdating = false;

                });
            }
        }

        /// <summary>
        /// Returns true only when the checksum matches and the header file and every support file
        /// inside the folder have been written; any exception gives false.
        /// </summary>
        private static bool WriteClassHeadersToSystem(AppClassHeaders poAppClassHeaders, List<DataImage> poSupportImages, List<DataImage> poSupportFiles, string psDownloadCheckSum)
        {
            bool bSuccess = false;
            try
            {
                string sFolderPrefix = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                // The checksum is taken over this re-serialised XML, not over the raw downloaded
                // bytes, so psDownloadCheckSum has to match XMLUtility's output for the object.
                string xmlString = XMLUtility.SerialiseToXML(poAppClassHeaders);


                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xmlString));
                ms.Flush();
                // ComputeHash reads from the current position to the end, so the stream starts at
                // 0.
                ms.Position = 0;


                //generate an MD5 checksum of the serialised data
                string DownloadCheckSumMD5;
                using (var md5alg = MD5.Create())
                {
                    var hash = md5alg.ComputeHash(ms);
                    // Turns "A1-B2-..." into "a1b2...", the lowercase hex form compared below.
                    DownloadCheckSumMD5 = BitConverter.ToString(hash).Replace("-", "").ToLower();
                }

                ms.Close();




                // On a mismatch nothing is written and the method returns false.
                if (DownloadCheckSumMD5 == psDownloadCheckSum)
                {
                    //write the new data

                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(AppClassHeaders));


                    // The file is written to the folder root, the same path GetAppClassHeader
                    // reads through msDownloadDirectoryPrefix.
                    TextWriter textWriter = new StreamWriter(sFolderPrefix + "/classheaders.xml");
                    xmlSerializer.Serialize(textWriter, poAppClassHeaders);
                    textWriter.Close();

                    if (poSupportImages != null)
                    {
                        foreach (DataImage image in poSupportImages)
                        {
                            string sImagePath = sFolderPrefix + "/" + image.FileName;
                            // Names that resolve outside the folder are skipped, and the rest are
                            // still written.
                            if (!IsInFolder(sFolderPrefix, sImagePath))
                            {
                                continue;
                            }

                            // Save the image contents to the file
                            FileStream binFile = new FileStream(sImagePath, FileMode.Create, FileAccess.Write);
                            // Each file is overwritten with the full length of its Contents
                            // stream.
                            byte[] bytes = new byte[image.Contents.Length];
                            image.Contents.Read(bytes, 0, (int)image.Contents.Length);
                            binFile.Write(bytes, 0, bytes.Length);
                            binFile.Close();
                        }
                    }

                    if (poSupportFiles != null)
                    {
                        foreach (DataImage file in poSupportFiles)
                        {
                            string sFilePath = sFolderPrefix + "/" + file.FileName;
                            // Same folder check as for images; escaping names are skipped.
                            if (!IsInFolder(sFolderPrefix, sFilePath))
                            {
                                continue;
                            }

                            // Save the file contents to the file
                            FileStream binFile = new FileStream(sFilePath, FileMode.Create, FileAccess.Write);
                            byte[] bytes = new byte[file.Contents.Length];
                            file.Contents.Read(bytes, 0, (int)file.Contents.Length);
                            binFile.Write(bytes, 0, bytes.Length);
                            binFile.Flush();
                            binFile.Close();
                        }
                    }

                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                
            }

            // False covers a checksum mismatch as well as a swallowed exception.
            return bSuccess;
        }

        /// <summary>
        /// Writes one class under psFileName after the same MD5 check; a path outside the folder
        /// returns false without writing.
        /// </summary>
        private static bool WriteClassToSystem(AppClass poAppClass, string psFileName, string psDownloadCheckSum)
        {
            bool bSuccess = false;
            try
            {
                string sFolderPrefix = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                string xmlString = XMLUtility.SerialiseToXML(poAppClass);


                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xmlString));
                ms.Flush();
                ms.Position = 0;

                //generate an MD5 checksum of the serialised data
                string DownloadCheckSumMD5;
                using (var md5alg = MD5.Create())
                {
                    var hash = md5alg.ComputeHash(ms);
                    DownloadCheckSumMD5 = BitConverter.ToString(hash).Replace("-", "").ToLower();
                }
                ms.Close();



                if (DownloadCheckSumMD5 == psDownloadCheckSum)
                {
                    //write the new data
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(AppClass));

                    string sClassPath = sFolderPrefix + "/" + psFileName;
                    // Unlike the support files, an escaping class path fails the whole write.
                    if (!IsInFolder(sFolderPrefix, sClassPath))
                    {
                        return false;
                    }

                    TextWriter textWriter = new StreamWriter(sClassPath);
                    xmlSerializer.Serialize(textWriter, poAppClass);
                    textWriter.Close();
                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {

            }

            return bSuccess;
        }

        /// <summary>
        /// Resolves both paths and checks that the target lies strictly inside the folder.
        /// </summary>
        private static bool IsInFolder(string psFolder, string psPath)
        {
            string sBase = Path.GetFullPath(psFolder);
            // The trailing separator stops "/home/u" from also matching "/home/user/x".
            if (!sBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                sBase += Path.DirectorySeparatorChar;
            }
            // Ordinal and case-sensitive: for folder "/home/u", a name "../x" resolves to
            // "/home/x", which does not start with "/home/u/", so the result is false.
            return Path.GetFullPath(psPath).StartsWith(sBase, StringComparison.Ordinal);
        }


    }
}
