// Stand-in for the Android platform API (Mono.Android): Java.Lang, Java.IO, Java.Util and Java.Net,
// the Java side of the binding that the app touches.
using System;
using System.Diagnostics;
using System.Linq;
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence
    {
    }

    public class Object : IDisposable
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new JavaString(value);
        }

        public static explicit operator string(Object value)
        {
            return value == null ? null : value.ToString();
        }
    }

    // A .NET value handed to Java: a string (View.Tag, Html) or any item of an adapter.
    internal class JavaString : Object, Android.Text.ISpanned
    {
        internal readonly object Value;

        internal JavaString(object value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value == null ? null : Value.ToString();
        }
    }

    public class Runtime : Object
    {
        static readonly Runtime TheRuntime = new Runtime();

        public static Runtime GetRuntime()
        {
            return TheRuntime;
        }

        // Runs the program as Java does: the command split at white space, no shell.
        public Process Exec(string command)
        {
            string[] parts = command.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            var info = new ProcessStartInfo(parts[0]) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true };
            foreach (string arg in parts.Skip(1))
            {
                info.ArgumentList.Add(arg);
            }
            // The phone's network: while the device serves host names (NSS_WRAPPER_HOSTS names its
            // hosts file), the program resolves them through nss_wrapper.
            if (!string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("NSS_WRAPPER_HOSTS")))
            {
                info.Environment["LD_PRELOAD"] = "libnss_wrapper.so";
            }
            try
            {
                var process = System.Diagnostics.Process.Start(info);
                process.OutputDataReceived += delegate { };
                process.ErrorDataReceived += delegate { };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                return new Process(process);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                throw new System.IO.IOException(string.Format("Cannot run program \"{0}\": error={1}, {2}", parts[0], e.NativeErrorCode, e.Message), e);
            }
        }
    }

    public class Process : Object
    {
        readonly System.Diagnostics.Process myProcess;

        internal Process(System.Diagnostics.Process process)
        {
            myProcess = process;
        }

        public int WaitFor()
        {
            myProcess.WaitForExit();
            return myProcess.ExitCode;
        }
    }
}

namespace Java.IO
{
    public interface ISerializable
    {
    }

    public class File : Java.Lang.Object
    {
        internal readonly string Path;

        public File(string pathname)
        {
            Path = pathname;
        }

        public File AbsoluteFile
        {
            get { return new File(System.IO.Path.GetFullPath(Path)); }
        }

        public override string ToString()
        {
            return Path;
        }
    }
}

namespace Java.Util
{
    // The app imports the namespace and uses nothing from it.
    internal static class Placeholder
    {
    }
}

namespace Java.Net
{
    // The app imports the namespace and uses nothing from it.
    internal static class Placeholder
    {
    }
}
