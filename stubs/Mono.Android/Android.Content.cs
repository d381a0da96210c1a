// Stand-in for the Android platform API (Mono.Android): Android.Content (contexts, intents,
// broadcasts, shared preferences), Android.Content.PM and Android.Content.Res (resources, assets).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string InputMethodService = "input_method";
        public const string DownloadService = "download";

        public Resources Resources
        {
            get { return Resources.Instance; }
        }

        public AssetManager Assets
        {
            get { return AssetManager.Instance; }
        }

        public string PackageName
        {
            get { return AppRes.PackageName; }
        }

        public Context ApplicationContext
        {
            get { return Host.App; }
        }

        public void StartActivity(Intent intent)
        {
            Host.StartActivity(intent);
        }

        /// <summary>
        /// Records the receiver with its filter and always returns null, whereas Android returns
        /// the latest sticky broadcast that matches the filter, if there is one.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            filter.Owner = this;
            Host.Receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
            return null;
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService:
                    return new Android.Views.LayoutInflater(this);
                case DownloadService:
                    return Android.App.DownloadManager.Instance;
                case InputMethodService:
                    return new Android.Views.InputMethods.InputMethodManager();
            }
            return null;
        }

        /// <summary>
        /// The mode is ignored and the file is found by name alone, whereas Android applies the
        /// mode to the file's permissions.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Get(name);
        }
    }

    public class ContextWrapper : Context
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1,
        GrantWriteUriPermission = 2,
        NoAnimation = 65536,
        NewTask = 268435456,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        internal readonly Type Component;
        internal readonly string Action;
        internal Android.Net.Uri Data;
        internal string MimeType;
        internal ActivityFlags Flags;
        internal readonly Dictionary<string, string> Extras = new Dictionary<string, string>();

        /// <summary>
        /// The context is ignored and only the type is kept, whereas Android takes the package name
        /// from the context.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            MimeType = type;
            return this;
        }

        public string GetStringExtra(string name)
        {
            string value;
            return Extras.TryGetValue(name, out value) ? value : null;
        }

        internal string Describe()
        {
            string text = Action ?? Component.Name;
            if (Data != null)
            {
                text += " " + Data;
            }
            if (MimeType != null)
            {
                text += " (" + MimeType + ")";
            }
            return text;
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly string Action;
        internal Context Owner;

        public IntentFilter(string action)
        {
            Action = action;
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
    }

    public interface IDialogInterface
    {
    }

    public interface IDialogInterfaceOnClickListener
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; private set; }
    }

    public enum FileCreationMode
    {
        Private = 0,
        WorldReadable = 1,
        WorldWriteable = 2,
        Append = 32768,
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    // A preference file as Android keeps it: <data>/shared_prefs/<name>.xml, a <map> of <string>s.
    internal sealed class SharedPreferences : ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> theOpen = new Dictionary<string, SharedPreferences>();
        readonly string myPath;
        readonly Dictionary<string, string> myValues = new Dictionary<string, string>();

        SharedPreferences(string path)
        {
            myPath = path;
            if (File.Exists(path))
            {
                foreach (XElement element in XDocument.Load(path).Root.Elements("string"))
                {
                    myValues[(string)element.Attribute("name")] = element.Value;
                }
            }
        }

        internal static void Forget()
        {
            lock (theOpen)
            {
                theOpen.Clear();
            }
        }

        internal static SharedPreferences Get(string name)
        {
            lock (theOpen)
            {
                string path = Path.Combine(Host.DataDir, "shared_prefs", name + ".xml");
                SharedPreferences preferences;
                if (!theOpen.TryGetValue(path, out preferences))
                {
                    preferences = new SharedPreferences(path);
                    theOpen[path] = preferences;
                }
                return preferences;
            }
        }

        public string GetString(string key, string defValue)
        {
            lock (myValues)
            {
                string value;
                return myValues.TryGetValue(key, out value) ? value : defValue;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        sealed class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences myPreferences;
            readonly Dictionary<string, string> myChanges = new Dictionary<string, string>();

            internal Editor(SharedPreferences preferences)
            {
                myPreferences = preferences;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                myChanges[key] = value;
                return this;
            }

            /// <summary>
            /// Always returns true here, and a failing directory creation or save throws instead,
            /// whereas Android's commit returns false when the write fails.
            /// </summary>
            public bool Commit()
            {
                lock (myPreferences.myValues)
                {
                    foreach (var change in myChanges)
                    {
                        myPreferences.myValues[change.Key] = change.Value;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(myPreferences.myPath));
                    new XDocument(new XElement("map", myPreferences.myValues.OrderBy(v => v.Key, StringComparer.Ordinal)
                        .Select(v => new XElement("string", new XAttribute("name", v.Key), v.Value)))).Save(myPreferences.myPath);
                }
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        Sensor = 4,
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        Resources()
        {
        }

        // A phone held upright: 1080 x 1920 pixels at xxhdpi.
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { Density = 3f, WidthPixels = 1080, HeightPixels = 1920 };

        public string GetString(int id)
        {
            return AppRes.GetString(id);
        }
    }

    public class Configuration : Java.Lang.Object
    {
    }

    // The app's Assets/ folder, laid beside its assemblies.
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        AssetManager()
        {
        }

        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(AppRes.Folder("Assets"), fileName));
        }
    }
}
