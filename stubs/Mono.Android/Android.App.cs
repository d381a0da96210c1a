// Stand-in for the Android platform API (Mono.Android): Android.App - activities and their lifecycle,
// the application, the action bar, dialogs (alert, date and time pickers) and the download manager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : System.Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : System.Attribute
    {
    }

    public class Application : ContextWrapper
    {
        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public static Context Context
        {
            get { return Host.App; }
        }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }
    }

    public class Activity : ContextThemeWrapper
    {
        internal readonly FrameLayout Content;
        internal readonly List<Dialog> Dialogs = new List<Dialog>();
        internal PopupMenu Popup;
        internal Menu OptionsMenu;
        internal bool Finishing;
        internal int State;
        bool myMenuValid;
        readonly TheActionBar myActionBar = new TheActionBar();
        readonly Window myWindow = new Window();

        public Activity()
        {
            Content = new FrameLayout(this);
            ActivityAttribute label = (ActivityAttribute)System.Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
            myActionBar.Title = AppRes.Value(label == null || label.Label == null ? Host.AppLabel : label.Label);
        }

        internal bool NoHistory
        {
            get
            {
                ActivityAttribute attribute = (ActivityAttribute)System.Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
                return attribute != null && attribute.NoHistory;
            }
        }

        public ActionBar ActionBar
        {
            get { return myActionBar; }
        }

        public Intent Intent { get; internal set; }

        public Window Window
        {
            get { return myWindow; }
        }

        public View CurrentFocus
        {
            get
            {
                View focus;
                return Host.Focus.TryGetValue(Content, out focus) ? focus : null;
            }
        }

        public LayoutInflater LayoutInflater
        {
            get { return LayoutInflater.From(this); }
        }

        public ScreenOrientation RequestedOrientation { get; set; }

        public string Title
        {
            get { return myActionBar.Title; }
            set { myActionBar.Title = value; }
        }

        // The windows of the activity that show views: its content, the action bar's custom view and
        // its dialogs in the order they opened.
        internal IEnumerable<View> Windows
        {
            get
            {
                yield return Content;
                if (myActionBar.CustomView != null)
                {
                    yield return myActionBar.CustomView;
                }
                foreach (Dialog dialog in Dialogs.ToList())
                {
                    yield return dialog.Root;
                }
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual bool OnPrepareOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public View FindViewById(int id)
        {
            View found = Content.FindViewById(id);
            if (found == null && myActionBar.CustomView != null)
            {
                found = myActionBar.CustomView.FindViewById(id);
            }
            return found;
        }

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Content, true);
        }

        public void Finish()
        {
            if (!Finishing)
            {
                Finishing = true;
                Host.Post(() => Host.Remove(this));
            }
        }

        public void RunOnUiThread(Action action)
        {
            if (Host.OnUiThread)
            {
                action();
            }
            else
            {
                Host.Post(action);
            }
        }

        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            // Always returns true here once no content is set. Android returns whether the feature
            // is supported, and when content exists it throws an AndroidRuntimeException rather
            // than InvalidOperationException.
            if (Content.ChildCount > 0)
            {
                throw new InvalidOperationException("requestFeature() must be called before adding content");
            }
            return true;
        }

        /// <summary>
        /// Does nothing in this stub; on Android it shows or hides the title's progress bar when
        /// that window feature was requested.
        /// </summary>
        public void SetProgressBarVisibility(bool visible)
        {
        }

        /// <summary>
        /// Ignored in this stub; Android sets the value of that title progress bar, from 0 to
        /// 10000.
        /// </summary>
        public void SetProgress(int progress)
        {
        }

        // The options menu is built again on the next frame.
        public void InvalidateOptionsMenu()
        {
            myMenuValid = false;
            Host.Post(EnsureMenu);
        }

        internal void EnsureMenu()
        {
            if (myMenuValid || Finishing)
            {
                return;
            }
            myMenuValid = true;
            var menu = new Menu(this);
            var inflater = new MenuInflater(this);
            foreach (var fragment in MenuFragments)
            {
                fragment.OnCreateOptionsMenu(menu, inflater);
            }
            OnPrepareOptionsMenu(menu);
            foreach (var fragment in MenuFragments)
            {
                fragment.OnPrepareOptionsMenu(menu);
            }
            OptionsMenu = menu;
        }

        internal virtual IEnumerable<Android.Support.V4.App.Fragment> MenuFragments
        {
            get { return Enumerable.Empty<Android.Support.V4.App.Fragment>(); }
        }

        // An options-menu item chosen: the activity first, then the fragments with a menu.
        internal void SelectMenuItem(IMenuItem item)
        {
            if (OnOptionsItemSelected(item))
            {
                return;
            }
            foreach (var fragment in MenuFragments.ToList())
            {
                if (fragment.OnOptionsItemSelected(item))
                {
                    return;
                }
            }
        }

        internal bool HasHomeButton
        {
            get { return myActionBar.HomeEnabled; }
        }

        internal TheActionBar Bar
        {
            get { return myActionBar; }
        }

        internal void PerformCreate()
        {
            State = 1;
            // Always passes a null bundle, where Android passes the saved state when it re-creates
            // an activity.
            OnCreate(null);
        }

        internal void PerformStart(bool first)
        {
            OnStart();
            State = 2;
            if (first)
            {
                // Also always given null, where Android passes the saved state on re-creation.
                OnPostCreate(null);
            }
        }

        internal virtual void PerformResume()
        {
            State = 3;
            InvalidateOptionsMenu();
            Host.Post(() =>
            {
                if (State == 3)
                {
                    Host.FocusFirst(Content);
                    OnWindowFocusChanged(true);
                }
            });
        }

        internal virtual void PerformStop()
        {
            if (State == 3)
            {
                OnWindowFocusChanged(false);
            }
            State = 1;
        }

        internal virtual void PerformDestroy()
        {
            State = 0;
            // As Android does with the receivers an activity leaves registered when it goes.
            Host.Receivers.RemoveAll(r => r.Value.Owner == this);
            foreach (Dialog dialog in Dialogs.ToList())
            {
                dialog.Dismiss();
            }
        }
    }

    public abstract class ActionBar : Java.Lang.Object
    {
        internal View CustomView;
        bool myHomeButton;

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public ActionBarDisplayOptions DisplayOptions { get; set; } = ActionBarDisplayOptions.ShowHome | ActionBarDisplayOptions.ShowTitle;

        public ActionBarNavigationMode NavigationMode { get; set; }

        internal bool ShowsTitle
        {
            get { return (DisplayOptions & ActionBarDisplayOptions.ShowTitle) != 0; }
        }

        internal bool ShowsCustom
        {
            get { return CustomView != null && (DisplayOptions & ActionBarDisplayOptions.ShowCustom) != 0; }
        }

        // The home button takes taps when enabled or shown as Up.
        internal bool HomeEnabled
        {
            get { return myHomeButton || (DisplayOptions & ActionBarDisplayOptions.HomeAsUp) != 0; }
        }

        void SetOption(ActionBarDisplayOptions option, bool on)
        {
            DisplayOptions = on ? DisplayOptions | option : DisplayOptions & ~option;
        }

        public void SetCustomView(View view, ActionBar.LayoutParams layoutParams)
        {
            CustomView = view;
            view.LayoutParameters = layoutParams;
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            SetOption(ActionBarDisplayOptions.HomeAsUp, showHomeAsUp);
        }

        public void SetDisplayShowCustomEnabled(bool showCustom)
        {
            SetOption(ActionBarDisplayOptions.ShowCustom, showCustom);
        }

        public void SetDisplayShowHomeEnabled(bool showHome)
        {
            SetOption(ActionBarDisplayOptions.ShowHome, showHome);
        }

        public void SetHomeButtonEnabled(bool enabled)
        {
            myHomeButton = enabled;
        }

        /// <summary>
        /// Ignored in this stub; Android sets the logo that the action bar shows when UseLogo is
        /// on.
        /// </summary>
        public void SetLogo(int resId)
        {
        }

        /// <summary>
        /// Does nothing in this stub, which keeps no tabs; Android removes every tab from the
        /// action bar.
        /// </summary>
        public void RemoveAllTabs()
        {
        }

        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    internal sealed class TheActionBar : ActionBar
    {
    }

    [Flags]
    public enum ActionBarDisplayOptions
    {
        UseLogo = 1,
        ShowHome = 2,
        HomeAsUp = 4,
        ShowTitle = 8,
        ShowCustom = 16,
    }

    public enum ActionBarNavigationMode
    {
        Standard = 0,
        List = 1,
        Tabs = 2,
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal readonly Context Context;
        internal readonly FrameLayout Root;
        internal string TitleText;
        internal bool Showing;
        internal bool Cancelable = true;
        internal Action Dismissed;
        readonly Window myWindow = new Window();

        internal Dialog(Context context)
        {
            Context = context;
            Root = new FrameLayout(context);
        }

        public Window Window
        {
            get { return myWindow; }
        }

        internal Activity Owner
        {
            get { return Context as Activity ?? Host.Top; }
        }

        public void SetTitle(string title)
        {
            TitleText = title;
        }

        public void Show()
        {
            if (Showing)
            {
                return;
            }
            Showing = true;
            Owner.Dialogs.Add(this);
            Host.RequestLayout();
            Host.Post(() => Host.FocusFirst(Root));
        }

        internal void SetContentView(View view)
        {
            Root.RemoveAllViews();
            Root.AddView(view);
        }

        internal void Dismiss()
        {
            if (!Showing)
            {
                return;
            }
            Showing = false;
            Owner.Dialogs.Remove(this);
            Host.Focus.Remove(Root);
            if (Dismissed != null)
            {
                Dismissed();
            }
        }

        // A button of the dialog pressed: -1 positive, -2 negative, -3 neutral.
        internal virtual void Press(int which)
        {
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        internal string Message;
        internal readonly Dictionary<int, KeyValuePair<string, Action<Dialog, int>>> Buttons = new Dictionary<int, KeyValuePair<string, Action<Dialog, int>>>();

        internal AlertDialog(Context context) : base(context)
        {
        }

        internal override void Press(int which)
        {
            KeyValuePair<string, Action<Dialog, int>> button;
            if (!Buttons.TryGetValue(which, out button))
            {
                throw new InvalidOperationException("the dialog has no such button");
            }
            if (button.Value != null)
            {
                button.Value(this, which);
            }
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog myDialog;

            public Builder(Context context)
            {
                myDialog = new AlertDialog(context);
            }

            /// <summary>
            /// The theme is ignored in this stub; Android styles the dialog with it.
            /// </summary>
            public Builder(Context context, int theme) : this(context)
            {
            }

            /// <summary>
            /// Returns the same dialog on every call; Android's builder makes a new dialog each
            /// time Create or Show is called.
            /// </summary>
            public AlertDialog Create()
            {
                return myDialog;
            }

            public AlertDialog Show()
            {
                myDialog.Show();
                return myDialog;
            }

            public Builder SetCancelable(bool cancelable)
            {
                myDialog.Cancelable = cancelable;
                return this;
            }

            /// <summary>
            /// Ignored in this stub; Android sets the dialog's icon from the theme attribute.
            /// </summary>
            public Builder SetIconAttribute(int attrId)
            {
                return this;
            }

            public Builder SetMessage(string message)
            {
                myDialog.Message = message;
                return this;
            }

            public Builder SetMessage(int messageId)
            {
                return SetMessage(AppRes.GetString(messageId));
            }

            public Builder SetMessage(Java.Lang.ICharSequence message)
            {
                return SetMessage(message == null ? null : message.ToString());
            }

            public Builder SetTitle(string title)
            {
                myDialog.TitleText = title;
                return this;
            }

            public Builder SetTitle(int titleId)
            {
                return SetTitle(AppRes.GetString(titleId));
            }

            public Builder SetView(View view)
            {
                myDialog.SetContentView(view);
                return this;
            }

            Builder Button(int which, string text, Action<Dialog, int> action)
            {
                myDialog.Buttons[which] = new KeyValuePair<string, Action<Dialog, int>>(text, action);
                return this;
            }

            static Action<Dialog, int> Of(EventHandler<DialogClickEventArgs> handler)
            {
                return handler == null ? null : (Action<Dialog, int>)((d, which) => handler(d, new DialogClickEventArgs(which)));
            }

            static Action<Dialog, int> Of(IDialogInterfaceOnClickListener listener)
            {
                return listener == null ? null : (Action<Dialog, int>)((d, which) => listener.OnClick(d, which));
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return Button(-1, text, Of(handler));
            }

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return Button(-1, AppRes.GetString(textId), Of(handler));
            }

            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener)
            {
                return Button(-1, text, Of(listener));
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return Button(-2, text, Of(handler));
            }

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return Button(-2, AppRes.GetString(textId), Of(handler));
            }

            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return Button(-3, AppRes.GetString(textId), Of(handler));
            }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        internal int Year, Month, Day;

        /// <summary>
        /// The theme is ignored, and with no picker to change them, OK reports Year, Month and Day
        /// as they stand when it is pressed.
        /// </summary>
        public DatePickerDialog(Context context, int theme, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            Year = year;
            Month = monthOfYear;
            Day = dayOfMonth;
            Buttons[-1] = new KeyValuePair<string, Action<Dialog, int>>("OK", (d, w) => callBack(d, new DateSetEventArgs(Year, Month, Day)));
            Buttons[-2] = new KeyValuePair<string, Action<Dialog, int>>("Cancel", null);
        }

        public class DateSetEventArgs : EventArgs
        {
            internal DateSetEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; private set; }
            public int MonthOfYear { get; private set; }
            public int DayOfMonth { get; private set; }
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        internal int Hour, Minute;

        /// <summary>
        /// The theme and is24HourView are ignored in this stub; Android uses them to style the
        /// picker and choose its clock format.
        /// </summary>
        public TimePickerDialog(Context context, int theme, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            Hour = hourOfDay;
            Minute = minute;
            Buttons[-1] = new KeyValuePair<string, Action<Dialog, int>>("OK", (d, w) => callBack(d, new TimeSetEventArgs(Hour, Minute)));
            Buttons[-2] = new KeyValuePair<string, Action<Dialog, int>>("Cancel", null);
        }

        public class TimeSetEventArgs : EventArgs
        {
            internal TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; private set; }
            public int Minute { get; private set; }
        }
    }

    public enum DownloadStatus
    {
        Pending = 1,
        Running = 2,
        Paused = 4,
        Successful = 8,
        Failed = 16,
    }

    public enum DownloadVisibility
    {
        Visible = 0,
        VisibleNotifyCompleted = 1,
        Hidden = 2,
    }

    public enum DownloadError
    {
        Unknown = 1000,
        FileError = 1001,
        UnhandledHttpCode = 1002,
        HttpDataError = 1004,
        TooManyRedirects = 1005,
        InsufficientSpace = 1006,
        DeviceNotFound = 1007,
        CannotResume = 1008,
        FileAlreadyExists = 1009,
    }

    // Downloads with .NET's HTTP client to the requested file, then broadcasts
    // ACTION_DOWNLOAD_COMPLETE as the system service does.
    public class DownloadManager : Java.Lang.Object
    {
        public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
        public const string ColumnBytesDownloadedSoFar = "bytes_so_far";
        public const string ColumnReason = "reason";
        public const string ColumnStatus = "status";
        public const string ColumnTotalSizeBytes = "total_size";
        static readonly string[] theColumns = { ColumnStatus, ColumnReason, ColumnBytesDownloadedSoFar, ColumnTotalSizeBytes };
        static readonly HttpClient theClient = new HttpClient();
        internal static readonly DownloadManager Instance = new DownloadManager();
        readonly Dictionary<long, long[]> myRows = new Dictionary<long, long[]>();
        long myLastId;

        DownloadManager()
        {
        }

        public long Enqueue(Request request)
        {
            long id;
            long[] row = { (long)DownloadStatus.Pending, 0, 0, -1 };
            lock (myRows)
            {
                id = ++myLastId;
                myRows[id] = row;
            }
            string url = request.Uri.ToString();
            string target = request.Destination == null ? System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, "Download", System.IO.Path.GetFileName(new System.Uri(url).LocalPath)) : request.Destination.LocalPath;
            Host.BeginWork();
            Task.Run(async () =>
            {
                try
                {
                    Set(row, DownloadStatus.Running, 0);
                    using (HttpResponseMessage response = await theClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            Set(row, DownloadStatus.Failed, (int)response.StatusCode);
                            return;
                        }
                        lock (row)
                        {
                            row[3] = response.Content.Headers.ContentLength ?? -1;
                        }
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                        using (Stream input = await response.Content.ReadAsStreamAsync())
                        using (Stream output = File.Create(target))
                        {
                            var buffer = new byte[65536];
                            int read;
                            while ((read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
                            {
                                output.Write(buffer, 0, read);
                                lock (row)
                                {
                                    row[2] += read;
                                }
                            }
                        }
                        Set(row, DownloadStatus.Successful, 0);
                    }
                }
                catch (IOException)
                {
                    Set(row, DownloadStatus.Failed, (int)DownloadError.FileError);
                }
                catch (Exception)
                {
                    Set(row, DownloadStatus.Failed, (int)DownloadError.HttpDataError);
                }
                finally
                {
                    Intent done = new Intent(ActionDownloadComplete);
                    // The id goes in as text here; Android puts it under this name as a long
                    // extra.
                    done.Extras["extra_download_id"] = id.ToString();
                    Host.Broadcast(done);
                    Host.EndWork();
                }
            });
            return id;
        }

        static void Set(long[] row, DownloadStatus status, int reason)
        {
            lock (row)
            {
                row[0] = (long)status;
                row[1] = reason;
            }
        }

        public ICursor InvokeQuery(Query query)
        {
            var rows = new List<long[]>();
            lock (myRows)
            {
                foreach (long id in query.Ids)
                {
                    long[] row;
                    if (myRows.TryGetValue(id, out row))
                    {
                        lock (row)
                        {
                            rows.Add((long[])row.Clone());
                        }
                    }
                }
            }
            return new Cursor(theColumns, rows);
        }

        public class Query : Java.Lang.Object
        {
            internal long[] Ids = new long[0];

            public Query SetFilterById(params long[] ids)
            {
                Ids = ids;
                return this;
            }
        }

        public class Request : Java.Lang.Object
        {
            internal readonly Android.Net.Uri Uri;
            internal Android.Net.Uri Destination;

            public Request(Android.Net.Uri uri)
            {
                Uri = uri;
            }

            /// <summary>
            /// Ignored in this stub; Android shows the description in the download notification.
            /// </summary>
            public Request SetDescription(string description)
            {
                return this;
            }

            /// <summary>
            /// Ignored in this stub; Android shows the title in the download notification.
            /// </summary>
            public Request SetTitle(string title)
            {
                return this;
            }

            /// <summary>
            /// Ignored in this stub; Android records it as the download's MIME type.
            /// </summary>
            public Request SetMimeType(string mimeType)
            {
                return this;
            }

            public Request SetDestinationUri(Android.Net.Uri uri)
            {
                Destination = uri;
                return this;
            }

            /// <summary>
            /// Ignored in this stub, which shows no notification; Android uses it to decide whether
            /// and when the download notification appears.
            /// </summary>
            public Request SetNotificationVisibility(DownloadVisibility visibility)
            {
                return this;
            }
        }
    }
}
