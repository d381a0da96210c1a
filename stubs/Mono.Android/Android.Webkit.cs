// Stand-in for the Android platform API (Mono.Android): Android.Webkit - the web view (it keeps the
// page it shows and tells its clients, it draws nothing), its settings and clients, and MIME types.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : ViewGroup
    {
        WebViewClient myClient;
        WebChromeClient myChrome;

        public WebView(Context context) : base(context)
        {
            FocusableInTouchMode = true;
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            FocusableInTouchMode = true;
        }

        internal string Url { get; private set; }

        public WebSettings Settings { get; } = new WebSettings();

        /// <summary>
        /// Does nothing in this stub, while Android's WebView clears its resource cache, and the
        /// disk files too when includeDiskFiles is true.
        /// </summary>
        public void ClearCache(bool includeDiskFiles)
        {
        }

        /// <summary>
        /// Empty here; Android's ClearView blanks the page the view shows.
        /// </summary>
        public void ClearView()
        {
        }

        // The page is loaded on the next turn of the UI thread, which the clients are told of.
        public void LoadUrl(string url)
        {
            Url = url;
            Host.Post(() =>
            {
                if (Url != url)
                {
                    return;
                }
                if (myClient != null)
                {
                    myClient.OnPageStarted(this, url, null);
                }
                if (myChrome != null)
                {
                    myChrome.OnProgressChanged(this, 100);
                }
                if (myClient != null)
                {
                    myClient.OnPageFinished(this, url);
                }
            });
        }

        public void SetWebChromeClient(WebChromeClient client)
        {
            myChrome = client;
        }

        public void SetWebViewClient(WebViewClient client)
        {
            myClient = client;
        }

        // A link on the page followed: the client may take it over; without a client it goes to
        // the browser app.
        internal void FollowLink(string url)
        {
            if (myClient == null)
            {
                Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
            }
            else if (!myClient.ShouldOverrideUrlLoading(this, url))
            {
                LoadUrl(url);
            }
        }
    }

    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings()
        {
        }

        public bool BuiltInZoomControls { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }

        public void SetPluginState(PluginState state)
        {
        }

        public sealed class PluginState : Java.Lang.Object
        {
            PluginState()
            {
            }

            public static PluginState On { get; } = new PluginState();
            public static PluginState Off { get; } = new PluginState();
        }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// Only these nine extensions map to a type in this stub, matched after lowercasing;
        /// Android's MimeTypeMap knows many more, so an extension outside this table gives null
        /// here where Android may return a type.
        /// </summary>
        static readonly Dictionary<string, string> theTypes = new Dictionary<string, string>
        {
            { "pdf", "application/pdf" }, { "html", "text/html" }, { "htm", "text/html" }, { "txt", "text/plain" },
            { "xml", "text/xml" }, { "png", "image/png" }, { "jpg", "image/jpeg" }, { "jpeg", "image/jpeg" }, { "gif", "image/gif" },
        };

        MimeTypeMap()
        {
        }

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            int cut = url.IndexOfAny(new[] { '#', '?' });
            string path = cut < 0 ? url : url.Substring(0, cut);
            string name = path.Substring(path.LastIndexOf('/') + 1);
            int dot = name.LastIndexOf('.');
            return dot < 0 ? "" : name.Substring(dot + 1);
        }

        public string GetMimeTypeFromExtension(string extension)
        {
            string type;
            return extension != null && theTypes.TryGetValue(extension.ToLowerInvariant(), out type) ? type : null;
        }
    }
}
