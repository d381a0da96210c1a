// Stand-in for the app's data web server (the hosts the Common managers download from, such as
// appdata.example): an HTTP proxy on 127.0.0.1 that answers a GET for any host with the file that the
// URL's path names below /Data/ in its folder (stubs/server/Data unless set), and 404 for anything
// else. The app's URLs stay as written; http_proxy leads this process's web requests here.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Server
{
    public static class DataServer
    {
        static readonly object theLock = new object();
        static TcpListener theListener;
        static int thePort;

        // stubs/server/Data of the source tree.
        public static string DefaultFolder
        {
            get { return typeof(DataServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "DataFolder").Value; }
        }

        // The folder the files come from; read at every request.
        public static string Folder { get; set; } = DefaultFolder;

        // Chosen once a process (free when chosen) and kept through stops and starts, because
        // .NET reads http_proxy once: it is pointed here when the port is chosen.
        public static int Port
        {
            get
            {
                lock (theLock)
                {
                    if (thePort == 0)
                    {
                        var probe = new TcpListener(IPAddress.Loopback, 0);
                        probe.Start();
                        thePort = ((IPEndPoint)probe.LocalEndpoint).Port;
                        probe.Stop();
                        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + thePort);
                    }
                    return thePort;
                }
            }
        }

        public static void Start()
        {
            lock (theLock)
            {
                if (theListener != null)
                {
                    return;
                }
                var listener = new TcpListener(IPAddress.Loopback, Port);
                listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Start();
                theListener = listener;
                new Thread(() => Accept(listener)) { IsBackground = true, Name = "data server" }.Start();
            }
        }

        // Connections are refused from now on.
        public static void Stop()
        {
            lock (theLock)
            {
                // Choosing the port points http_proxy here even if the server never ran, so the
                // requests are refused as with the real server down.
                if (Port > 0 && theListener != null)
                {
                    theListener.Stop();
                    theListener = null;
                }
            }
        }

        static void Accept(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Answer(client));
                }
            }
            catch (SocketException)
            {
                // Stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        // One request a connection: "GET http://host/Data/x HTTP/1.1" (or the path alone).
        static void Answer(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.ReceiveTimeout = 10000;
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    string line;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    {
                    }
                    string file = request.Length == 3 && request[0] == "GET" ? FileFor(new Uri(new Uri("http://localhost/"), request[1]).AbsolutePath) : null;
                    byte[] body = file == null ? new byte[0] : File.ReadAllBytes(file);
                    string head = string.Format("HTTP/1.1 {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", file == null ? "404 Not Found" : "200 OK", body.Length);
                    stream.Write(Encoding.ASCII.GetBytes(head));
                    stream.Write(body);
                }
                catch (Exception e) when (e is IOException || e is UriFormatException)
                {
                }
            }
        }

        // The file inside Folder, or null.
        static string FileFor(string path)
        {
            const string prefix = "/Data/";
            if (!path.StartsWith(prefix, StringComparison.Ordinal))
            {
                return null;
            }
            string root = Path.GetFullPath(Folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path.Substring(prefix.Length))));
            return file.StartsWith(root, StringComparison.Ordinal) && File.Exists(file) ? file : null;
        }
    }
}
