// Stand-in for the Android platform API (Mono.Android): Android.Runtime and the Android.Resource ids,
// plus the host that runs the app on this machine: the UI thread (the looper), the activity stack and
// the app's resources (ids, strings, layout and menu files).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android
{
    /// <summary>
    /// Holds the platform's resource ids and permission names as constants, and runs the app on one
    /// background thread that plays the UI thread. Host.Start makes a fresh queue and thread, Post
    /// queues actions and Invoke waits on one. WaitIdle polls until the queue, the running action
    /// and the count of pending async work have all stayed quiet. UiContext is installed on that
    /// thread, so awaits and async completions come back to it and count as pending work. Host also
    /// keeps the activity stack: an activity is started on a later turn, and the one below is
    /// restarted when the top one is removed. It also lays out the top activity's windows. AppRes
    /// finds the app's assembly and designer class by reflection and reads ids, strings and XML
    /// files from the Resources folder beside the program, caching what it reads.
    /// </summary>
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int AlertDialogIcon = 16843605;
        }

        public sealed class Id
        {
            public const int Home = 16908332;
            public const int Text1 = 16908308;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
    }

    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : System.Attribute
    {
    }

    public static class ResourceIdManager
    {
        static bool theUpdateDone;

        // Gives the library's resource fields the app's numbers, once, through the app's designer.
        public static void UpdateIdValues()
        {
            if (theUpdateDone)
            {
                return;
            }
            theUpdateDone = true;
            MethodInfo update = AppRes.AppResource == null ? null : AppRes.AppResource.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static);
            if (update != null)
            {
                update.Invoke(null, null);
            }
        }
    }

    // The UI thread of the phone and the app's process state.
    internal static class Host
    {
        static BlockingCollection<Action> theQueue;
        static Thread theThread;
        static volatile bool theBusy;
        static long theTicks;
        static int thePending;

        internal static string DataDir;
        internal static Application App;
        internal static readonly List<Activity> Activities = new List<Activity>();
        internal static readonly List<string> Events = new List<string>();
        internal static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> Receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();
        internal static readonly Dictionary<View, View> Focus = new Dictionary<View, View>();
        static bool theLayoutPosted;

        internal static void Start(string dataDir)
        {
            DataDir = dataDir;
            Activities.Clear();
            Events.Clear();
            Receivers.Clear();
            Focus.Clear();
            Android.Content.SharedPreferences.Forget();
            App = null;
            theLayoutPosted = false;
            theQueue = new BlockingCollection<Action>();
            var queue = theQueue;
            theThread = new Thread(() => Loop(queue)) { IsBackground = true, Name = "UI" };
            theThread.Start();
        }

        internal static void Stop()
        {
            theQueue.CompleteAdding();
            theThread.Join(5000);
        }

        static void Loop(BlockingCollection<Action> queue)
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            foreach (Action action in queue.GetConsumingEnumerable())
            {
                theBusy = true;
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // An exception that escapes a posted action is logged and recorded as a crash
                    // event, and the loop goes on with the next action; on Android an uncaught
                    // exception on the main thread ends the app's process.
                    Crash(e);
                }
                theBusy = false;
                Interlocked.Increment(ref theTicks);
            }
        }

        internal static void Crash(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            lock (Events)
            {
                Events.Add(string.Format("crash: {0}: {1}", e.GetType().FullName, e.Message));
            }
            Console.Error.WriteLine("FATAL EXCEPTION on the UI thread: " + e);
        }

        internal static void Event(string text)
        {
            lock (Events)
            {
                Events.Add(text);
            }
        }

        internal static bool OnUiThread
        {
            get { return Thread.CurrentThread == theThread; }
        }

        internal static void Post(Action action)
        {
            Interlocked.Increment(ref theTicks);
            try
            {
                theQueue.Add(action);
            }
            catch (InvalidOperationException)
            {
                // The phone was switched off; late work of background threads is dropped.
            }
        }

        // Runs the action on the UI thread and waits for it; a crash is recorded, not thrown.
        internal static T Invoke<T>(Func<T> action)
        {
            if (OnUiThread)
            {
                return action();
            }
            T result = default(T);
            var done = new ManualResetEventSlim();
            Post(() =>
            {
                try
                {
                    result = action();
                }
                finally
                {
                    done.Set();
                }
            });
            if (!done.Wait(60000))
            {
                Event("anr: the UI thread did not answer within 60 s");
            }
            return result;
        }

        // Work outside the UI thread whose end the phone waits for (downloads, async web calls).
        internal static void BeginWork()
        {
            Interlocked.Increment(ref thePending);
            Interlocked.Increment(ref theTicks);
        }

        internal static void EndWork()
        {
            Interlocked.Decrement(ref thePending);
            Interlocked.Increment(ref theTicks);
        }

        // Waits until nothing is queued, running or pending for idleMs in a row, or capMs passed.
        internal static void WaitIdle(int idleMs, int capMs)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            long seen = -1;
            long quietSince = 0;
            while (clock.ElapsedMilliseconds < capMs)
            {
                long ticks = Interlocked.Read(ref theTicks);
                bool quiet = theQueue.Count == 0 && !theBusy && Volatile.Read(ref thePending) == 0;
                if (!quiet || ticks != seen)
                {
                    seen = ticks;
                    quietSince = clock.ElapsedMilliseconds;
                }
                else if (clock.ElapsedMilliseconds - quietSince >= idleMs)
                {
                    return;
                }
                Thread.Sleep(5);
            }
        }

        // The label of the app: its launcher's.
        internal static string AppLabel
        {
            get
            {
                ActivityAttribute launcher = AppRes.App == null ? null : AppRes.TypesOf(AppRes.App).Select(t => (ActivityAttribute)System.Attribute.GetCustomAttribute(t, typeof(ActivityAttribute)))
                    .FirstOrDefault(a => a != null && a.MainLauncher);
                return launcher == null || launcher.Label == null ? AppRes.PackageName : launcher.Label;
            }
        }

        internal static Activity Top
        {
            get { return Activities.LastOrDefault(a => !a.Finishing); }
        }

        // Context.StartActivity: an activity of the app is started after the caller returns; any
        // other intent would leave the app, so it is only recorded.
        internal static void StartActivity(Intent intent)
        {
            if (intent.Component == null)
            {
                Event("sent: " + intent.Describe());
                return;
            }
            Post(() => Launch(intent));
        }

        internal static void Launch(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component, true);
            activity.Intent = intent;
            Activity previous = Top;
            Activities.Add(activity);
            activity.PerformCreate();
            if (!activity.Finishing)
            {
                activity.PerformStart(true);
                activity.PerformResume();
            }
            if (previous != null && previous != activity)
            {
                previous.PerformStop();
                if (previous.NoHistory)
                {
                    previous.Finish();
                }
            }
        }

        internal static void Remove(Activity activity)
        {
            bool wasTop = Activities.LastOrDefault() == activity;
            Activities.Remove(activity);
            activity.PerformDestroy();
            Activity top = Top;
            if (wasTop && top != null && top.State < 2)
            {
                top.PerformStart(false);
                top.PerformResume();
            }
        }

        internal static void Broadcast(Intent intent)
        {
            foreach (var pair in Receivers.ToList())
            {
                if (pair.Value.Action == intent.Action)
                {
                    BroadcastReceiver receiver = pair.Key;
                    Post(() => receiver.OnReceive(App, intent));
                }
            }
        }

        // A layout pass after views or adapters changed, as the next frame would do.
        internal static void RequestLayout()
        {
            if (theLayoutPosted || theQueue == null)
            {
                return;
            }
            theLayoutPosted = true;
            Post(() =>
            {
                theLayoutPosted = false;
                LayoutAll();
            });
        }

        internal static void LayoutAll()
        {
            Activity top = Top;
            if (top == null)
            {
                return;
            }
            foreach (View root in top.Windows)
            {
                LayoutTree(root);
            }
        }

        static void LayoutTree(View view)
        {
            if (view.Visibility == ViewStates.Gone)
            {
                return;
            }
            var list = view as Android.Widget.AdapterView;
            if (list != null)
            {
                try
                {
                    list.LayoutRows();
                }
                catch (Exception e)
                {
                    Crash(e);
                }
            }
            var group = view as ViewGroup;
            if (group != null)
            {
                foreach (View child in group.Children.ToList())
                {
                    LayoutTree(child);
                }
            }
        }

        // The first view of a window that can take focus gets it, as on a touch screen.
        internal static void FocusFirst(View root)
        {
            if (!Focus.ContainsKey(root))
            {
                root.RequestFocus();
            }
        }

        internal static View RootOf(View view)
        {
            while (view.Parent != null)
            {
                view = view.Parent;
            }
            return view;
        }

        internal static void SetFocus(View view)
        {
            View root = RootOf(view);
            View old;
            Focus.TryGetValue(root, out old);
            if (old == view)
            {
                return;
            }
            Focus[root] = view;
            if (old != null)
            {
                old.OnFocusChanged(false);
            }
            view.OnFocusChanged(true);
        }
    }

    // Posts continuations and async completions (WebClient, await) to the UI thread and counts the
    // async operations still open, so the phone can wait for them.
    internal sealed class UiContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state)
        {
            Host.Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            Host.Invoke(() =>
            {
                d(state);
                return 0;
            });
        }

        public override void OperationStarted()
        {
            Host.BeginWork();
        }

        public override void OperationCompleted()
        {
            Host.EndWork();
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }
    }

    // The app's resources: the ids of its designer class and the files of Resources/.
    internal static class AppRes
    {
        static Assembly theApp;
        static Type theResource;
        static readonly Dictionary<string, Dictionary<string, int>> theIds = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, Dictionary<int, string>> theNames = new Dictionary<string, Dictionary<int, string>>();
        static Dictionary<string, string> theStrings;
        static readonly Dictionary<string, XElement> theFiles = new Dictionary<string, XElement>();
        static int theNextId = 0x7e000000;

        // The app: the assembly of the [Application] class (the device names it, else it is looked for).
        internal static Assembly App
        {
            get
            {
                if (theApp == null)
                {
                    theApp = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => TypesOf(a).Any(t => t.IsDefined(typeof(ApplicationAttribute), false)));
                }
                return theApp;
            }
            set
            {
                theApp = value;
            }
        }

        internal static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            if (assembly.IsDynamic || !assembly.GetReferencedAssemblies().Any(n => n.Name == "Mono.Android"))
            {
                return Enumerable.Empty<Type>();
            }
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        // The app's designer class: the Resource with UpdateIdValues nearest the [Application] class.
        internal static Type AppResource
        {
            get
            {
                if (theResource == null && App != null)
                {
                    Type[] types = TypesOf(App).ToArray();
                    Type application = types.FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false));
                    string space = application == null ? "" : application.Namespace ?? "";
                    theResource = types.Where(t => t.Name == "Resource" && t.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static) != null)
                        .OrderByDescending(t => t.Namespace != null && space.StartsWith(t.Namespace, StringComparison.Ordinal) ? t.Namespace.Length : -1).FirstOrDefault();
                }
                return theResource;
            }
        }

        internal static string PackageName
        {
            get { return AppResource == null ? "app" : AppResource.Namespace; }
        }

        static void Load(string kind)
        {
            if (theIds.ContainsKey(kind))
            {
                return;
            }
            var ids = new Dictionary<string, int>();
            var names = new Dictionary<int, string>();
            Type nested = AppResource == null ? null : AppResource.GetNestedType(kind);
            if (nested != null)
            {
                foreach (FieldInfo field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    int value = (int)field.GetValue(null);
                    ids[field.Name] = value;
                    if (!names.ContainsKey(value))
                    {
                        names[value] = field.Name;
                    }
                }
            }
            theIds[kind] = ids;
            theNames[kind] = names;
        }

        // The number of a resource name ("Id", "Layout", "String", "Menu"); android ids by their
        // Android name. An id the designer lacks gets a new number, so the view can still be named.
        internal static int Id(string kind, string name, bool create = true)
        {
            Load(kind);
            int value;
            if (theIds[kind].TryGetValue(name, out value))
            {
                return value;
            }
            if (name == "android:home")
            {
                return Android.Resource.Id.Home;
            }
            if (name == "android:text1")
            {
                return Android.Resource.Id.Text1;
            }
            if (kind != "Id" || !create)
            {
                return 0;
            }
            Console.Error.WriteLine("resources: no id '{0}' in the designer; numbering it {1}", name, theNextId);
            value = theNextId++;
            theIds[kind][name] = value;
            theNames[kind][value] = name;
            return value;
        }

        internal static string Name(string kind, int value)
        {
            Load(kind);
            string name;
            return theNames[kind].TryGetValue(value, out name) ? name : null;
        }

        internal static string Folder(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, name);
        }

        // A file of Resources/<folder>, by resource name (names differ in case from file names at
        // times, as Windows builds allowed).
        internal static XElement File(string folder, string name)
        {
            string key = folder + "/" + name;
            XElement root;
            if (!theFiles.TryGetValue(key, out root))
            {
                string dir = Path.Combine(Folder("Resources"), folder);
                string path = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.Ordinal)
                    .FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) : null;
                if (path == null)
                {
                    throw new InvalidOperationException(string.Format("Resources/{0}/{1}.xml not found", folder, name));
                }
                root = XDocument.Load(path).Root;
                theFiles[key] = root;
            }
            return root;
        }

        internal static string String(string name)
        {
            if (theStrings == null)
            {
                theStrings = new Dictionary<string, string>();
                string dir = Path.Combine(Folder("Resources"), "values");
                if (Directory.Exists(dir))
                {
                    foreach (string file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                    {
                        foreach (XElement element in XDocument.Load(file).Root.Elements("string"))
                        {
                            theStrings[(string)element.Attribute("name")] = Unescape(element.Value);
                        }
                    }
                }
            }
            string value;
            return theStrings.TryGetValue(name, out value) ? value : null;
        }

        // Android's string resource escapes: \n, \t, \', \", \\ and outer quotes.
        static string Unescape(string text)
        {
            text = text.Trim();
            if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                text = text.Substring(1, text.Length - 2);
            }
            var result = new System.Text.StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    char next = text[++i];
                    result.Append(next == 'n' ? '\n' : next == 't' ? '\t' : next);
                }
                else
                {
                    result.Append(text[i]);
                }
            }
            return result.ToString();
        }

        // An attribute value: "@string/x" gives the string, anything else stays as written.
        internal static string Value(string value)
        {
            if (value != null && value.StartsWith("@string/", StringComparison.Ordinal))
            {
                return String(value.Substring(8)) ?? value;
            }
            return value;
        }

        internal static string GetString(int id)
        {
            string name = Name("String", id);
            string value = name == null ? null : String(name);
            if (value == null)
            {
                throw new InvalidOperationException(string.Format("String resource ID #0x{0:x} not found ({1})", id, name));
            }
            return value;
        }
    }
}
