/*
 * Hands a file download to the Android DownloadManager and reports its progress in a TextView.
 * Generate stores the TextView and Activity, then DownloadFile deletes any old copy at the target
 * path under external storage and enqueues a request whose id is kept in RequestId. It then starts
 * a thread-pool loop that queries that id, posts a kilobyte progress line to the UI thread and
 * stops at a final state. GetDownloadedStatus reads the same id afterwards to report success or a
 * reason, and IsOnline pings a host. DownloadReceiver raises its UpdateFinished event with a
 * download-error argument whenever it receives a broadcast.
 */
using System;
using System.Threading;
using Android.App;
using Android.Webkit;
using Android.Widget;
using Android.Content;
using Android.OS;
using Android.Content.Res;
using Android.Content.PM;
using Android.Net;
using Android.Database;
using JALVERA.Common;

namespace JALVERA.Droid
{
    public class DownloadManagerService
    {
        Activity context;

        /// <summary>
        /// Id of the latest enqueued request. The polling loop and GetDownloadedStatus both look it
        /// up, so GetDownloadedStatus reports only on the most recent Generate.
        /// </summary>
        private long RequestId;
        public string OutputFile = string.Empty;
        /// <summary>
        /// Cleared at the start of each DownloadFile. It holds an exception message from enqueuing,
        /// or the reason name set by GetDownloadedStatus.
        /// </summary>
        public string ErrorMessage = string.Empty;
        private TextView tvProgress;
        /// <summary>
        /// A float, so the progress divisions keep fractions: 1536 bytes shows as 1.5Kb.
        /// </summary>
        private const float Kilobytes = 1024;

        public void Generate(string psURL, string psFileName, TextView ptvProgress, DownloadReceiver pobjReceiver, Activity context)
        {
            tvProgress = ptvProgress;
            this.context = context;
            DownloadFile(psURL, psFileName, pobjReceiver );
        }

        private void DownloadFile(string psURL, string psFileName, DownloadReceiver pobjReceiver)
        {

            string msMessage = string.Empty;
            ErrorMessage = string.Empty;
            try
            {
                Console.WriteLine(">>>>>>>>>>>>> url : {0}", psURL);
                Java.IO.File sdCard = Android.OS.Environment.ExternalStorageDirectory.AbsoluteFile;
                // The target is a file named psFileName directly under the external storage root.
                // An existing file at that path is deleted first, so the path then holds only what
                // this download writes.
                OutputFile = string.Format("{0}/{1}", sdCard, psFileName);
                Console.WriteLine(">>>>>>>>>>>>> msOutputFolder : {0}", OutputFile);

                if (System.IO.File.Exists(OutputFile))
                {
                    System.IO.File.Delete(OutputFile);
                    Console.WriteLine("Deleted File: {0}", OutputFile);
                }

                Console.WriteLine(">>>>>>>>>>>>> 1 ");
                DownloadManager dm = (DownloadManager)context.GetSystemService(Context.DownloadService);
                Console.WriteLine(">>>>>>>>>>>>> 2 ");
                DownloadManager.Request request = new DownloadManager.Request(Android.Net.Uri.Parse(psURL));
                Console.WriteLine(">>>>>>>>>>>>> 3 ");

                Android.Net.Uri outputFile = Android.Net.Uri.FromFile(new Java.IO.File(OutputFile));
                request.SetDestinationUri(outputFile);
                request.SetTitle(string.Format("{0}", psFileName));
                request.SetDescription(string.Format("Paediatric Emergencies -  Downloading url {0}", psURL));
                request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
                request.SetMimeType(GetMimeTypeFromFileName(psFileName));

                Console.WriteLine(">>>>>>>>>>>>> 4 ");

                // Enqueue returns at once while the system service does the download, and this
                // method returns after starting the poller without waiting for it.
                RequestId = dm.Enqueue(request);

                Console.WriteLine(">>>>>>>>>>>>> 5 ");

                // The polling loop stops on Successful or Failed, or when the row is gone (the
                // user cancelled the download). A paused or pending download keeps it running
                // every 300 ms.
                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    bool downloading = true;

                    while (downloading)
                    {
                        DownloadManager.Query q = new DownloadManager.Query();
                        ICursor cursor = dm.InvokeQuery(new DownloadManager.Query().SetFilterById(new long[] { RequestId }));

                        if (!cursor.MoveToFirst())
                        {
                            cursor.Close();
                            break;
                        }
                        int bytes_downloaded = cursor.GetInt(cursor.GetColumnIndex(DownloadManager.ColumnBytesDownloadedSoFar));
                        int bytes_total = cursor.GetInt(cursor.GetColumnIndex(DownloadManager.ColumnTotalSizeBytes));
                        int dlStatus = cursor.GetInt(cursor.GetColumnIndex(DownloadManager.ColumnStatus));
                        if (dlStatus == (int)DownloadStatus.Successful || dlStatus == (int)DownloadStatus.Failed) 
                        {
                            downloading = false;
                        }

                        // msMessage is shared with the UI-thread lambda, which reads it when it
                        // runs, so it shows the most recent text the loop has written.
                        msMessage = string.Format("Downloading : {0:0.0}Kb/{1:0.0}Kb",
                            bytes_downloaded / Kilobytes,
                            bytes_total / Kilobytes);
                        Console.WriteLine(msMessage);

                        context.RunOnUiThread(() =>
                        {
                            // Any failure while setting the text is swallowed, so the loop keeps
                            // polling.
                            try
                            {
                                tvProgress.SetText(msMessage, TextView.BufferType.Normal);
                            }
                            catch
                            {
                            }
                        });

                        cursor.Close();
                        Thread.Sleep(300);
                    }
                });

            }
            catch (Exception e)
            {
                Console.WriteLine("Unexpected Error Downloading file ...  {0}", e.Message);
                ErrorMessage = e.Message;
            }
        }

        /// <summary>
        /// GetFileExtensionFromUrl takes the text after the last dot, so report.pdf gives pdf,
        /// which MimeTypeMap turns into application/pdf. An unknown extension yields null.
        /// </summary>
        private static string GetMimeTypeFromFileName(string fileName)
        {
            MimeTypeMap mtm = MimeTypeMap.Singleton;
            string extension = MimeTypeMap.GetFileExtensionFromUrl(fileName);
            return mtm.GetMimeTypeFromExtension(extension);
        }

        /// <summary>
        /// Returns true only when the row for RequestId shows Successful. For any other status, the
        /// reason code is stored in ErrorMessage as a DownloadError name, or as the plain number
        /// when no member matches. When no row exists, it returns false and leaves ErrorMessage as
        /// it was.
        /// </summary>
        public bool GetDownloadedStatus()
        {
            DownloadManager dm = (DownloadManager)context.GetSystemService(Context.DownloadService);
            ICursor c = dm.InvokeQuery(new DownloadManager.Query().SetFilterById(new Int64[] { RequestId }));

            if (c.MoveToFirst())
            {
                int status = c.GetInt(c.GetColumnIndex(DownloadManager.ColumnStatus));
                if (status == (int)DownloadStatus.Successful)
                {
                    c.Close();
                    return true;
                }

                int reason = c.GetInt(c.GetColumnIndex(DownloadManager.ColumnReason));
                ErrorMessage = ((DownloadError)reason).ToString();
                Console.WriteLine("Download not correct, status : {0}  reason code : {1}  Reason {2}", status, reason, ErrorMessage);
            }
            c.Close();
            return false;
        }

        public bool IsOnline()
        {
            try
            {
                // Exit code 0 from a single ping counts as online, and any other code or any
                // exception gives false. WaitFor blocks the calling thread until ping ends.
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





        [BroadcastReceiver]
        public class DownloadReceiver : BroadcastReceiver
        {
            /// <summary>
            /// The empty delegate keeps the event non-null, so OnReceive can raise it without a
            /// check.
            /// </summary>
            public event EventHandler UpdateFinished = delegate { };
            /// <summary>
            /// Built once per receiver and sent with every broadcast, whatever the intent holds.
            /// </summary>
            UpdateFinishedEventArgs ea = new UpdateFinishedEventArgs(UpdateType.DownLoadError, "",false);
            public override void OnReceive(Context context, Intent intent)
            {
                Console.WriteLine(">>>>>>>>>>>>> OnReceive1");
                UpdateFinished(null, ea);
                Console.WriteLine(">>>>>>>>>>>>> OnReceive2");
            }
        }
    }

}
