/*
 * Downloads a file over HTTP to external storage, showing kilobyte progress in a TextView and
 * stopping when a CancellationToken is signalled. Generate builds the output path, resets Success
 * and Cancelled, and runs DownloadFileTask on the calling thread, so it returns only after the
 * transfer ends. Callers then read Success, Cancelled and ErrorMessage. DownloadFile is a simpler
 * copy without progress or cancellation, and isOnline pings a host.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Android.OS;
using Android.Database;
using Android.Webkit;
using Android.Widget;
using Android.Content;
using Android.App;

namespace JALVERA.Droid
{
    public class DownloadPDFService
    {
        Activity context;

        public string OutputFile = string.Empty;
        public string ErrorMessage = string.Empty;
        public bool Success;
        public bool Cancelled;
        private CancellationToken myToken;
        private TextView tvProgress;

        public void Generate(string psUrl, string psPDFTempFileName, CancellationToken token, TextView ptvProgress, Activity context)
        {
            this.context = context;
            myToken = token;
            tvProgress = ptvProgress;
            // Only an empty name falls back to temp.pdf; a null name is not replaced.
            if (psPDFTempFileName == string.Empty)
            {
                psPDFTempFileName = "temp.pdf";
            }

            Java.IO.File sdCard = Android.OS.Environment.ExternalStorageDirectory.AbsoluteFile;
            OutputFile = string.Format("{0}/{1}", sdCard, psPDFTempFileName);
            // Both are reset, so a result left by an earlier call on the same instance does not
            // survive a failed or cancelled download.
            Success = false;
            Cancelled = false;
            DownloadFileTask(psUrl, OutputFile);
        }

        public void DownloadFile(string fileURL, string msOutputFile)
        {
            // Success turns true only after the using blocks have closed the file. Any exception
            // leaves it false and puts its message in ErrorMessage.
            Success = false;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(fileURL);
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var writer = new FileStream(msOutputFile, FileMode.Create))
                {
                    responseStream.CopyTo(writer);
                }
                Success = true;
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
            }
        }

        private void DownloadFileTask(string fileURL, string msOutputFile)
        {
            string msMessage = string.Empty;

            try
            {
                if (File.Exists(msOutputFile))
                {
                    File.Delete(msOutputFile);
                    Console.WriteLine("DEleted File: {0}", msOutputFile);
                }

                var request = (HttpWebRequest)WebRequest.Create(fileURL);
                request.Method = "GET";
                WebProxy proxy = new WebProxy();
                proxy.IsBypassed(new Uri(fileURL));
                request.Proxy = proxy;

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (FileStream fs = new FileStream(msOutputFile, FileMode.Create))
                {
                    // Reads in 16 KB chunks, checking the token after each read and before writing
                    // that chunk.
                    byte[] bytes = new byte[16384];
                    long bytesReadTotal = 0;
                    int bytesRead;
                    while ((bytesRead = stream.Read(bytes, 0, bytes.Length)) > 0)
                    {
                        if (myToken.IsCancellationRequested)
                        {
                            // Returning here leaves the bytes written so far on disk and Success
                            // false. Cancelled is set so the caller can tell a cancel from an
                            // error.
                            Cancelled = true;
                            Console.WriteLine("token.IsCancellationRequested");
                            ErrorMessage = "Download cancelled by user";
                            return;
                        }

                        bytesReadTotal += bytesRead;
                        fs.Write(bytes, 0, bytesRead);

                        const float Kilobytes = 1024;

                        Console.WriteLine(msMessage);
                        // Progress is the running total over ContentLength, both divided by 1024,
                        // so 32768 of 65536 bytes shows as 32.0Kb/64.0Kb.
                        msMessage = string.Format("Downloading : {0:0.0}Kb/{1:0.0}Kb", 
                            bytesReadTotal / Kilobytes, 
                            response.ContentLength / Kilobytes);

                        // The lambda reads msMessage when it runs on the UI thread, so a queued
                        // update may show a later chunk's figures.
                        context.RunOnUiThread(() =>
                        {
                            tvProgress.SetText(msMessage, TextView.BufferType.Normal);
                        });
                    }
                }

                // Reached only after every chunk is written and the streams are closed, and never
                // after a cancel or an exception.
                Success = true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Unexpected Error Downloading file ...  {0}", e.Message);
                ErrorMessage = e.Message;
            }
        }

        /// <summary>
        /// Same ping check as DownloadManagerService.IsOnline: exit code 0 means online, and the
        /// call blocks until ping exits.
        /// </summary>
        public bool isOnline()
        {
            try
            {
                Java.Lang.Process p = Java.Lang.Runtime.GetRuntime().Exec("ping -c 1 www.google.com");
                int returnVal = p.WaitFor();
                bool reachable = (returnVal == 0);
                return reachable;
            }
            catch
            {
            }
            return false;
        }
    }
}
