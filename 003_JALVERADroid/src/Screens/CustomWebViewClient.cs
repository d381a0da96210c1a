// PLACEHOLDER: lets the app build until its issue writes the real class. (issue 5)
namespace JALVERA.Droid.Screens
{
    public class CustomWebViewClient : Android.Webkit.WebViewClient
    {
        public CustomWebViewClient(string psUrl, Android.Widget.RelativeLayout pobjLoadingPanel, string psPDFLinks, string psPDFTempFileName, string psDefaultPDFSetting, Android.App.Activity pobjActivity) { }
    }
}
