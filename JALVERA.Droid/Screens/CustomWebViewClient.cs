using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace JALVERA.Droid.Screens
{
    /// <summary>
    /// BrowserActivity's web client: the loading panel shows while a page loads, and a link to a
    /// PDF (".pdf" ending or listed in the PDF links) followed inside the page goes through
    /// BrowserActivity again, so the PDF setting applies to it as to the first link.
    /// </summary>
    public class CustomWebViewClient : WebViewClient
    {
        private RelativeLayout myLoadingPanel;
        private string msPDFLinks = string.Empty;
        private string msPDFTempFileName = string.Empty;
        private string msDefaultPDFSetting = string.Empty;
        private Activity myActivity;

        public CustomWebViewClient(string psUrl, RelativeLayout pobjLoadingPanel, string psPDFLinks, string psPDFTempFileName, string psDefaultPDFSetting, Activity pobjActivity)
        {
            myLoadingPanel = pobjLoadingPanel;
            msPDFLinks = psPDFLinks;
            msPDFTempFileName = psPDFTempFileName;
            msDefaultPDFSetting = psDefaultPDFSetting;
            myActivity = pobjActivity;
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            myLoadingPanel.Visibility = ViewStates.Visible;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            myLoadingPanel.Visibility = ViewStates.Gone;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // The viewer page that wraps a PDF is an ordinary page.
            if (url.ToLower().Contains("docs.google.com") || !(url.ToLower().EndsWith(".pdf") || BrowserActivity.LinkIsKnownPDF(url, msPDFLinks)))
            {
                return false;
            }
            var intent = new Intent(myActivity, typeof(BrowserActivity));
            intent.PutExtra("UrlFileName", url);
            intent.PutExtra("UrlLocation", "External");
            intent.PutExtra("UrlTitle", myActivity.ActionBar.Title);
            intent.PutExtra("ApplicationName", myActivity.Intent.GetStringExtra("ApplicationName"));
            intent.PutExtra("PDFTempFileName", string.IsNullOrEmpty(msPDFTempFileName) ? "temp.pdf" : msPDFTempFileName);
            intent.PutExtra("PDFLinks", msPDFLinks);
            intent.PutExtra("DefaultPDFSetting", msDefaultPDFSetting);
            myActivity.StartActivity(intent);
            return true;
        }
    }
}
