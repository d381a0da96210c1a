// Stand-in for the Android platform API (Mono.Android): Android.OS (bundles, build version, external
// storage), Android.Util (log, display metrics), Android.Net (Uri) and Android.Database (cursor).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> myValues = new Dictionary<string, object>();

        T Get<T>(string key)
        {
            object value;
            return myValues.TryGetValue(key, out value) && value is T ? (T)value : default(T);
        }

        public bool GetBoolean(string key)
        {
            return Get<bool>(key);
        }

        public double GetDouble(string key)
        {
            return Get<double>(key);
        }

        public int GetInt(string key)
        {
            return Get<int>(key);
        }

        public string GetString(string key)
        {
            return Get<string>(key);
        }

        public Java.IO.ISerializable GetSerializable(string key)
        {
            return Get<Java.IO.ISerializable>(key);
        }

        public void PutBoolean(string key, bool value)
        {
            myValues[key] = value;
        }

        public void PutDouble(string key, double value)
        {
            myValues[key] = value;
        }

        public void PutInt(string key, int value)
        {
            myValues[key] = value;
        }

        public void PutString(string key, string value)
        {
            myValues[key] = value;
        }

        public void PutSerializable(string key, Java.IO.ISerializable value)
        {
            myValues[key] = value;
        }
    }

    public enum BuildVersionCodes
    {
        Kitkat = 19,
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
    }

    public static class Build
    {
        // The phone runs Android 5.1.
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt
            {
                get { return BuildVersionCodes.LollipopMr1; }
            }
        }
    }

    public static class Environment
    {
        // The phone's shared storage: a folder in its data folder.
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                string path = Path.Combine(Host.DataDir, "sdcard");
                Directory.CreateDirectory(path);
                return new Java.IO.File(path);
            }
        }
    }

    public interface IParcelable
    {
    }

    public interface IBinder
    {
    }

    internal sealed class Binder : Java.Lang.Object, IBinder
    {
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Writes to the console and always returns 0, whereas Android returns the number of bytes
        /// written to the log.
        /// </summary>
        public static int Debug(string tag, string msg)
        {
            Console.WriteLine("D/{0}: {1}", tag, msg);
            return 0;
        }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
    }

    public interface IAttributeSet
    {
    }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString)
        {
            return new StringUri(uriString);
        }

        public static Uri FromFile(Java.IO.File file)
        {
            // The path goes in as it stands, not percent-encoded as Android does it, so a space or
            // '%' in the path stays raw in the text.
            return new StringUri("file://" + file.Path);
        }

        // The file path of a file: uri.
        internal string LocalPath
        {
            get
            {
                string text = ToString();
                return text.StartsWith("file://", StringComparison.Ordinal) ? System.Uri.UnescapeDataString(text.Substring(7)) : text;
            }
        }
    }

    internal sealed class StringUri : Uri
    {
        readonly string myText;

        internal StringUri(string text)
        {
            myText = text;
        }

        public override string ToString()
        {
            return myText;
        }
    }
}

namespace Android.Database
{
    public interface ICursor
    {
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        int GetInt(int columnIndex);
        void Close();
    }

    internal sealed class Cursor : Java.Lang.Object, ICursor
    {
        readonly string[] myColumns;
        readonly List<long[]> myRows;
        int myPosition = -1;

        internal Cursor(string[] columns, List<long[]> rows)
        {
            myColumns = columns;
            myRows = rows;
        }

        public bool MoveToFirst()
        {
            myPosition = 0;
            return myRows.Count > 0;
        }

        public int GetColumnIndex(string columnName)
        {
            return Array.IndexOf(myColumns, columnName);
        }

        public int GetInt(int columnIndex)
        {
            if (myPosition < 0 || myPosition >= myRows.Count)
            {
                throw new IndexOutOfRangeException(string.Format("Index {0} requested, with a size of {1}", myPosition, myRows.Count));
            }
            return (int)myRows[myPosition][columnIndex];
        }

        /// <summary>
        /// Does nothing, so the cursor can still be read afterwards, whereas a closed cursor on
        /// Android throws when it is read.
        /// </summary>
        public void Close()
        {
        }
    }
}
