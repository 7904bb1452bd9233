/*
 * Helpers shared by the tests, plus the fixture that runs MTScaleKey.exe under mono on free ports
 * with a throwaway store. The assembly attribute turns off parallel test runs, because tests share
 * environment variables, the config file in the base directory and the fixture's process.
 * ServiceFixture writes that config and sets MTSCALEKEY_PORT before its first Start, and the
 * "Service" collection hands one fixture to every class that joins it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Support
    {
        public static string BaseDir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        /// <summary>
        /// Walks up the base-type chain because GetField does not return private fields declared on
        /// a base class. It throws MissingFieldException naming the runtime type when no type in
        /// the chain has the field.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static int FreePort()
        {
            // Port 0 makes the OS pick a free loopback port, which is read and then released for
            // the caller to use.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static void WaitForPort(int port, int seconds)
        {
            // Tries to connect every 200 ms and returns on the first success. A SocketException
            // before the deadline is swallowed and one after it is rethrown, so a timeout surfaces
            // as the last connection error.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); ; Thread.Sleep(200))
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException)
                {
                    if (DateTime.Now > end) throw;
                }
            }
        }

        /// <summary>
        /// Runs the action on this thread; every MessageBox it opens is closed, and its text kept.
        /// </summary>
        public static List<string> CloseMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks through this thread's message loop, which a modal MessageBox
            // keeps running, so a tick can close the box and let action carry on.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Dialogs are found by the type name MessageBoxForm and their private
                    // msgbox_text field. ToList copies the matches first, because closing a form
                    // changes OpenForms while it is being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add(Field<string>(f, "msgbox_text"));
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public static Process Start(string file, string args, string workDir)
        {
            // Output and error are redirected and read asynchronously with empty handlers, so the
            // child's output is drained rather than left to fill the pipes.
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, WorkingDirectory = workDir, RedirectStandardOutput = true, RedirectStandardError = true };
            Process p = Process.Start(psi);
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }
    }

    /// <summary>
    /// The scale-key service stand-in on free ports with a fresh store; the native API stand-in
    /// finds it through MTSCALEKEY_PORT, MonitorLogs through MTScaleKey.config.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        /// <summary>
        /// Both ports are chosen once per fixture, so each restart reuses them and the config
        /// written in the constructor stays correct.
        /// </summary>
        public int ApiPort = Support.FreePort();
        public int MonitorPort = Support.FreePort();
        /// <summary>
        /// A new store path for each fixture; Dispose deletes it after the last Stop.
        /// </summary>
        public string Store = Path.Combine(Path.GetTempPath(), "mtscalekey-test-" + Guid.NewGuid() + ".xml");
        private Process m_Process;

        public ServiceFixture()
        {
            Environment.SetEnvironmentVariable("MTSCALEKEY_PORT", ApiPort.ToString());
            // Written into the base directory before the first Start; MonitorLogs reads its port
            // from this file.
            File.WriteAllText(Path.Combine(Support.BaseDir, "MTScaleKey.config"),
                "<root><MTScaleKey><GeneralSettings><ServerIP>localhost</ServerIP><MonitorPort>" + MonitorPort + "</MonitorPort></GeneralSettings></MTScaleKey></root>");
            Start();
        }

        public void Start()
        {
            m_Process = Support.Start("mono", "MTScaleKey.exe " + ApiPort + " " + MonitorPort + " " + Store, Support.BaseDir);
            Support.WaitForPort(ApiPort, 30);
        }

        public void Stop()
        {
            // Kills the process only if it is still running, then waits for it to exit before a
            // later Start binds the same ports.
            if (!m_Process.HasExited) m_Process.Kill();
            m_Process.WaitForExit();
        }

        public void Dispose()
        {
            Stop();
            File.Delete(Store);
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
