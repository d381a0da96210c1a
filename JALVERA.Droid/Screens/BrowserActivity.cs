/*
 * Shows a web address passed in through intent extras, either inside a WebView or, for PDFs, by
 * downloading the file and handing it to an external viewer. OnCreate reads the extras and checks
 * connectivity. It then uses the stored PDF preference and the PDF link list to choose between
 * LoadBrowser, DownloadPDF or a plain view intent. DownloadPDF starts a download-manager download,
 * and a broadcast receiver raises UpdateFinished when it ends. OnDownloadFinished then opens the
 * file or shows an error dialog, and the activity finishes. CustomWebChromeClient mirrors page
 * loading in the activity title.
 */
using System;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Java.Util;
using JALVERA.Droid.Helpers;
using System.Threading.Tasks;
using System.Threading;
using JALVERA.Common.BL.Managers;
using JALVERA.Droid.AL;
using Android.Runtime;
using AlertDialog = Android.App.AlertDialog;
using Android.Net;
using Android.Support.V4.Content;
using System.IO;
using JALVERA.Common.BL;
using Environment = System.Environment;
using JALVERA.Droid.Screens;

namespace JALVERA.Droid.Screens
{
	[Activity(Label="", Theme = "@style/Theme.ActionBarHome")]
    public class BrowserActivity : Activity
    {
        private WebView _browser;
        /// <summary>
        /// Address to show, from the "UrlFileName" extra; it is lower-cased in OnCreate without a
        /// null check, so callers must supply it.
        /// </summary>
        string msUrlFileName = string.Empty;
        string msLocation = "External";
        string msPDFTempFileName = string.Empty;
        /// <summary>
        /// Serialized PDF link list from the "PDFLinks" extra; PDFLinkManager parses it again on
        /// every lookup.
        /// </summary>
        string msPDFLinks = string.Empty;
        string msDefaultPDFSetting = string.Empty;
        string ApplicationName = string.Empty;
        ActionBar actionBar;

        private DownloadPDFService _downloadPDFService = new DownloadPDFService();
        private DownloadManagerService _downloadManagerService = new DownloadManagerService();
        /// <summary>
        /// Registered for download-complete broadcasts in DownloadFileManagerService; its
        /// UpdateFinished event leads to DownloadManagerServiceFinished.
        /// </summary>
        private DownloadManagerService.DownloadReceiver myReceiver = new DownloadManagerService.DownloadReceiver();
        RelativeLayout myLoadingPanel;
        public TextView tvProgressText;
        private string msTitle = string.Empty;
        private string msSubTitle = string.Empty;

        private TaskScheduler Scheduler { get; set; }
        /// <summary>
        /// Created for an in-process download and cancelled on completion or on back press; null
        /// until such a download starts.
        /// </summary>
        private CancellationTokenSource Cancel { get; set; }
        private Task<int> ProgressTask { get; set; }
        
        /// <summary>
        /// Reads the extras, sets up the action bar, then routes the address to one of three
        /// outcomes: WebView, PDF download, or an outside app via a view intent.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            _downloadPDFService = new DownloadPDFService();
            RequestWindowFeature(WindowFeatures.IndeterminateProgress);

            SetContentView(Resource.Layout.browsermain);

            msUrlFileName = this.Intent.GetStringExtra("UrlFileName");
            msLocation = this.Intent.GetStringExtra("UrlLocation");
            msTitle = this.Intent.GetStringExtra("UrlTitle");
            msSubTitle = this.Intent.GetStringExtra("UrlSubTitle");
            msPDFTempFileName = this.Intent.GetStringExtra("PDFTempFileName");
            ApplicationName = this.Intent.GetStringExtra("ApplicationName");
            msPDFLinks = this.Intent.GetStringExtra("PDFLinks");
            msDefaultPDFSetting = this.Intent.GetStringExtra("DefaultPDFSetting");
            myLoadingPanel = FindViewById<RelativeLayout>(Resource.Id.LoadingPanel);
            tvProgressText = FindViewById<TextView>(Resource.Id.tvProgress);

            Android.Graphics.Typeface myFonts = Android.Graphics.Typeface.CreateFromAsset(Assets, "fonts/Roboto-Light.ttf");
            tvProgressText.SetTypeface(myFonts, Android.Graphics.TypefaceStyle.Normal);


            actionBar = ActionBar;
            actionBar.Title = msTitle;
            actionBar.Subtitle = msSubTitle;
            actionBar.SetLogo(Resource.Drawable.error);
            actionBar.DisplayOptions = ActionBarDisplayOptions.ShowHome | ActionBarDisplayOptions.ShowTitle;
            actionBar.NavigationMode = ActionBarNavigationMode.Standard;
            actionBar.SetDisplayShowHomeEnabled(true);
            actionBar.SetDisplayHomeAsUpEnabled(true);

            // With no default from the caller, "InternalApp" is used as the fallback for the
            // stored preference.
            if (string.IsNullOrEmpty(msDefaultPDFSetting))
            {
                msDefaultPDFSetting = "InternalApp";
            }
            // A stored "PDFSetting" under this application name takes precedence over the default
            // passed in.
            string lsPDFSetting = ManagerPreference.GetString(this, "PDFSetting", msDefaultPDFSetting, ApplicationName);

            bool isKnownPDF = LinkIsKnownPDF(msUrlFileName, msPDFLinks);
            bool isOpenInBrowser = LinkIsOpenInBrowser(msUrlFileName, msPDFLinks);

            if (_downloadPDFService.isOnline() || msUrlFileName.ToLower().StartsWith("file://"))
            {

                // An address counts as a PDF by a case-insensitive ".pdf" ending or by an exact
                // match in the link list.
                if (msUrlFileName.ToLower().EndsWith(".pdf") || isKnownPDF)
                {
                    // "InternalApp" means download the file and open it in a viewer app; any other
                    // setting shows the PDF in the WebView instead.
                    if (lsPDFSetting == "InternalApp")
                    {
                        // Links flagged OpenInBrowser are handed to whichever app handles the
                        // address, and this activity closes at once.
                        if (!isOpenInBrowser)
                        {
                            DownloadPDF(msUrlFileName, msPDFTempFileName);
                        }
                        else
                        {
                            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(msUrlFileName));
                            StartActivity(intent);
                            Finish();
                        }
                    }
                    else {
                        LoadBrowser(msUrlFileName);
                    }
                }
                else {
                    LoadBrowser(msUrlFileName);
                }
            }
            else
            {
                NotOnLine();
            }
            // OnCreate runs on the UI thread, so this scheduler queues work back onto that thread.
            Scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

		/// <summary>
		/// Configures the WebView and loads the address; a PDF not already on docs.google.com is
		/// wrapped in the embedded Google Docs viewer address, with the original appended unencoded
		/// after "url=".
		/// </summary>
		private void LoadBrowser(string psUrl)
		{
			_browser = FindViewById<WebView>(Resource.Id.browser);
            
            _browser.Settings.JavaScriptEnabled = true;
            _browser.Settings.UseWideViewPort = true;
            _browser.Settings.LoadWithOverviewMode = true;

            // Enable zoom    
            _browser.Settings.BuiltInZoomControls = true;          
            
            // Cache and previous content are cleared before each load, so an earlier page never
            // flashes while the new one loads.
            _browser.ClearCache(true);
            _browser.ClearView();

            _browser.SetWebViewClient(new CustomWebViewClient(msUrlFileName, myLoadingPanel, msPDFLinks, msPDFTempFileName, msDefaultPDFSetting, this));
            
            _browser.SetWebChromeClient(new CustomWebChromeClient(this));

            _browser.Settings.JavaScriptEnabled = true;
            _browser.Settings.SetPluginState(WebSettings.PluginState.On);
            _browser.Settings.LoadWithOverviewMode = true;

            _browser.ClearCache(true);
            _browser.ClearView();

            bool isKnownPDF = LinkIsKnownPDF(psUrl, msPDFLinks);

            string lsSecureUrl = psUrl;
            if (psUrl.ToLower().EndsWith(".pdf") || isKnownPDF)
            {
                if (!psUrl.ToLower().Contains("docs.google.com"))
                {
                    lsSecureUrl = "https://docs.google.com/gview?embedded=true&url=" + psUrl;
                }
            }
            // Only one trailing slash is removed: an address ending "/page/" loads as "/page",
            // while one ending "//" keeps one slash.
            if (lsSecureUrl.ToLower().EndsWith("/"))
            {
                lsSecureUrl = lsSecureUrl.Substring(0, lsSecureUrl.Length - 1);
            }

            Console.WriteLine("Opening PDF using 'docs.google.com' - called from position 3 (LoadBrowser)  .. url {0}", lsSecureUrl);

            // Software rendering is applied both before and after LoadUrl for this view.
            _browser.SetLayerType(LayerType.Software, null);
            _browser.RequestFocus();
            _browser.LoadUrl(lsSecureUrl);
            _browser.SetLayerType(LayerType.Software, null);
        }
    
        /// <summary>
        /// Shows the loading panel, which OnDownloadFinished hides again whether the download
        /// worked or not.
        /// </summary>
        private void DownloadPDF(string psUrl, string psPDFTempFileName)    
        {
            bool abackGroundDownload = true;

            myLoadingPanel.Visibility = ViewStates.Visible;

            if (abackGroundDownload)
            {
                DownloadFileManagerService(psUrl, psPDFTempFileName, tvProgressText);
            }
            else {
                if (Cancel != null)
                    Cancel.Cancel();

                Cancel = new CancellationTokenSource();
                Task.Factory.StartNew(() => DownloadFilePDFService(psUrl, psPDFTempFileName, tvProgressText, Cancel.Token), Cancel.Token)
                .ContinueWith((task) =>
                {
                    RunOnUiThread(() => OnTaskDownloadPDFComplete());
                });
            }

        }
        
        private void DownloadFilePDFService(string psURL, string psFileName, TextView tvProgressText, CancellationToken token)
        {
            _downloadPDFService.Generate(psURL, psFileName, token, tvProgressText, this);
        }

        /// <summary>
        /// The receiver is registered before the download starts so the completion broadcast is not
        /// missed; each call also adds a further UpdateFinished handler.
        /// </summary>
        private void DownloadFileManagerService(string psURL, string psFileName, TextView tvProgressText)
        {
            this.RegisterReceiver(myReceiver, new IntentFilter(DownloadManager.ActionDownloadComplete));
            myReceiver.UpdateFinished += DownloadManagerServiceFinished;

            // Asks for external storage permission with request code 1000 if it is not already
            // granted, then starts the download.
            var isPermission = new HelperPermissions().RequestExternalStoragePermissionIfNecessary(this, 1000);
            _downloadManagerService.Generate(psURL, psFileName, tvProgressText, myReceiver, this);
        }

        /// <summary>
        /// Cancels the token and then reports the in-process service's success flag, output file
        /// and error text.
        /// </summary>
        private void OnTaskDownloadPDFComplete()
        {
            if (Cancel != null)
            {
                Console.WriteLine("OnDownloadFinished Cancel();");
                Cancel.Cancel();
            }
            OnDownloadFinished(_downloadPDFService.Success, _downloadPDFService.OutputFile, _downloadPDFService.ErrorMessage);
        }
        /// <summary>
        /// Reads the final status from the download manager service and forwards it with that
        /// service's output file and error text.
        /// </summary>
        private void DownloadManagerServiceFinished(object sender, EventArgs ea)
        {
            Console.WriteLine(">>>>>>>>>>>>> 6 ");
            bool objResult = _downloadManagerService.GetDownloadedStatus();
            Console.WriteLine(">>>>>>>>>>>>> 6 ");
            OnDownloadFinished(objResult, _downloadManagerService.OutputFile, _downloadManagerService.ErrorMessage);
        }
        /// <summary>
        /// Common end point for both download paths: hides the panel, then either opens the PDF or
        /// shows a failure dialog whose OK button closes the activity.
        /// </summary>
        private void OnDownloadFinished(bool isDownloadSuccessful, string psFileName, string psErrorMessage)
        {
            Console.WriteLine("OutputFile ...  {0}",  psFileName);
            myLoadingPanel.Visibility = ViewStates.Gone;

            if (isDownloadSuccessful)
            {
                try
                {
                    Android.Net.Uri path = Android.Net.Uri.FromFile(new Java.IO.File(psFileName));
                    // From API level 22 up, a content URI from the "<package>.fileprovider"
                    // authority replaces the file URI; the grant flags below let the viewer read
                    // it.
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 22)
                    {
                        path = FileProvider.GetUriForFile(this, PackageName + ".fileprovider", new Java.IO.File(psFileName));
                    }

                    Intent pdfIntent = new Intent(Intent.ActionView);
                    pdfIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
                    pdfIntent.AddFlags(ActivityFlags.GrantWriteUriPermission);
                    pdfIntent.SetDataAndType(path, "application/pdf");
                    StartActivity(pdfIntent);
                    Finish();
                }
                catch (Exception e)
                {
                    AlertDialog.Builder dialogue;
                    dialogue = new AlertDialog.Builder(this);
                    dialogue.SetTitle("No Viewer for PDF");
                    dialogue.SetMessage("Document cannot be viewed because there is no viewer for PDF files installed on the device (i.e. Adobe Reader).");
                    dialogue.SetPositiveButton(Resource.String.dialog_ok, (s, a) =>
                    {
                        Finish();
                    });
                    dialogue.Show();
                }

            }
            else
            {
                try
                {
                    AlertDialog.Builder dialogue;
                    dialogue = new AlertDialog.Builder(this);
                    dialogue.SetTitle("Download PDF");
                    dialogue.SetMessage(string.Format("PDF can not be downloaded because {0}", psErrorMessage));
                    dialogue.SetPositiveButton(Resource.String.dialog_ok, (s, a) =>
                    {
                        Finish();
                    });
                    dialogue.Show();
                }
                catch (Exception e)
                {
                    Finish();
                }
            }
        }
        
        /// <summary>
        /// Stops an in-process download if one was started, then closes without waiting for it.
        /// </summary>
        public override void OnBackPressed()
        {
            System.Console.WriteLine("Browser Activity :- Back Pressed");
            if (Cancel != null)
            {
                System.Console.WriteLine("OnBackPressed Cancel();");
                Cancel.Cancel();
            }
            Finish();
        }
        
        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            switch (item.ItemId)
            {
                // This item id closes the activity; every other item goes to the base handler.
                case 16908332:
                    Finish();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }

        }

        /// <summary>
        /// Parses the link list on each call and returns true if any entry's Url equals the
        /// address, ignoring case; a null list or no match gives false. It is internal static so
        /// other classes in the assembly can reuse it.
        /// </summary>
        internal static Boolean LinkIsKnownPDF(string url, string psPDFLinks) {
            Boolean result = false;
            AppPDFLinks objAppPDFLinks = PDFLinkManager.PopulateAppPDFLinks(psPDFLinks);
            if (objAppPDFLinks != null)
            {
                foreach(PDFLink objPDFLink in objAppPDFLinks.PDFLinks)
                {
                    if (objPDFLink.Url.ToLower() == url.ToLower())
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True when any entry matching the address, ignoring case, has OpenInBrowser set; a later
        /// duplicate entry without the flag does not reset it.
        /// </summary>
        private Boolean LinkIsOpenInBrowser(string url, string psPDFLinks)
        {
            Boolean result = false;
            AppPDFLinks objAppPDFLinks = PDFLinkManager.PopulateAppPDFLinks(psPDFLinks);
            if (objAppPDFLinks != null)
            {
                foreach (PDFLink objPDFLink in objAppPDFLinks.PDFLinks)
                {
                    if (objPDFLink.Url.ToLower() == url.ToLower())
                    {
                        if (objPDFLink.OpenInBrowser)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Shows the no-connection message; its OK button closes the activity.
        /// </summary>
        private void NotOnLine()
        {
            AlertDialog.Builder dialogue;
            dialogue = new AlertDialog.Builder(this);
            dialogue.SetTitle("No Internet Connection");
            dialogue.SetMessage(Resource.String.invalid_no_internet);
            dialogue.SetPositiveButton(Resource.String.dialog_ok, (s, a) =>
            {
                Finish();
            });
            dialogue.Show();
        }
    }

    /// <summary>
    /// Reflects WebView loading progress in the activity's window progress and title.
    /// </summary>
    public class CustomWebChromeClient : WebChromeClient
    {
        Activity _context;
        private string m_Title;
        public CustomWebChromeClient(Activity context)
        {
            _context = context;
            // The title at construction time is kept so it can be restored when loading reaches
            // 100.
            m_Title = context.Title;
        }
        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);

            // Window progress runs from 0 to 10000, so a page at 45 percent sets 4500.
            _context.SetProgress(newProgress * 100); // To make progress percentage visible on activity.  To deal with UI Bug
            _context.Title = string.Format("Loading .... {0}%", newProgress);

            // At 100 the title captured in the constructor comes back; below that the
            // title_loading resource text is shown.
            if (newProgress == 100) {
                _context.Title = m_Title;
            }
            else {
                _context.Title = _context.ApplicationContext.Resources.GetString(Resource.String.title_loading);
            }
        }
    }
}
