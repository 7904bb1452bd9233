// Stand-in for the scale-key service behind MTScaleAPI.dll and MTCommonScaleAPI.dll, which can't
// be had: it keeps the settings and the scale list in one XML file and answers the native
// stand-ins in stubs/native on its API port, and notifies monitor clients on its monitor port.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MTScaleKey
{
    /// <summary>
    /// Usage: mono MTScaleKey.exe [apiPort [monitorPort [storeFile]]]; without arguments the
    /// environment variables MTSCALEKEY_PORT, MTSCALEKEY_MONITOR_PORT and MTSCALEKEY_STORE are
    /// read, then the defaults 9898, 9899 and MTScaleKey.store.xml beside the program.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            int apiPort = int.Parse(Setting(args, 0, "MTSCALEKEY_PORT", "9898"));
            int monitorPort = int.Parse(Setting(args, 1, "MTSCALEKEY_MONITOR_PORT", "9899"));
            string storeFile = Setting(args, 2, "MTSCALEKEY_STORE", Path.Combine(baseDir, "MTScaleKey.store.xml"));

            // The Sqlite default path of the database panels points here.
            Directory.CreateDirectory(Path.Combine(baseDir, "Database"));

            MonitorServer monitor = new MonitorServer(monitorPort);
            ScaleKeyService service = new ScaleKeyService(storeFile, monitor);
            TcpListener listener = new TcpListener(IPAddress.Loopback, apiPort);
            listener.Start();
            monitor.Start();
            Console.WriteLine("MTScaleKey stand-in: API port {0}, monitor port {1}, store {2}", apiPort, monitorPort, storeFile);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(o => Serve(service, client));
            }
        }

        private static string Setting(string[] args, int index, string envName, string defaultValue)
        {
            if (args.Length > index) return args[index];
            string value = Environment.GetEnvironmentVariable(envName);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>
        /// One request per connection: the first line names the call, the rest is the XML. The
        /// client closes its side when it has sent it; the answer follows and the connection ends.
        /// </summary>
        private static void Serve(ScaleKeyService service, TcpClient client)
        {
            bool exit = false;
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    MemoryStream request = new MemoryStream();
                    stream.CopyTo(request);
                    string text = Encoding.UTF8.GetString(request.ToArray());
                    int newline = text.IndexOf('\n');
                    string call = (newline < 0 ? text : text.Substring(0, newline)).Trim();
                    string xml = newline < 0 ? "" : text.Substring(newline + 1);
                    string answer = service.Handle(call, xml, out exit);
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException)
                {
                }
            }
            if (exit)
            {
                Environment.Exit(0);
            }
        }
    }
}
