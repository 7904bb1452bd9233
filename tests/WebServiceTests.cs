/*
 * Starts the SOAP web service with its start.sh and stop.sh scripts and calls it with hand-built
 * envelopes. WebHost is a class fixture started once for WebServiceTests, while the "Service"
 * collection keeps MTScaleKey running behind it. Results are checked from the replies, from result
 * files and from the settings TaskServerModule then reports. One test builds a separate copy of
 * the application with a broken native library to check that failures are logged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using PRIRONOR.Common.Data;
using PRIRONOR.Common.Serialization.XmlSerialize;
using TaskServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The web service in its host (002_ScaleWebService/start.sh: fastcgi-mono-server4 behind
    /// nginx), called over SOAP.
    /// </summary>
    public class WebHost : IDisposable
    {
        /// <summary>
        /// Four levels above the test output directory, the folder that holds 002_ScaleWebService.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(Support.BaseDir, "..", "..", "..", ".."));
        public readonly int Port = Support.FreePort();
        private readonly string m_App;

        public WebHost() : this(Path.Combine(Root, "002_ScaleWebService", "src"))
        {
        }

        /// <summary>
        /// Waits on both Port and Port + 1, so start.sh opens two listeners from its single port
        /// argument; Call only talks to Port.
        /// </summary>
        internal WebHost(string app)
        {
            m_App = app;
            Script("start.sh");
            Support.WaitForPort(Port, 30);
            Support.WaitForPort(Port + 1, 30);
        }

        private void Script(string name)
        {
            // Runs the named script with the port as its only argument and the app folder in
            // SCALEWEB_APP, then waits for the script itself to exit.
            ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(Root, "002_ScaleWebService", name), Port.ToString()) { UseShellExecute = false };
            psi.EnvironmentVariables["SCALEWEB_APP"] = m_App;
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
            }
        }

        public string Call(string method, params object[] args)
        {
            // Parameter names depend on the method: the *InFile methods take an input path, an
            // output path and Synch, and the rest take one strInput; arguments are matched to them
            // by position.
            string[] names = method.EndsWith("InFile") ? new[] { "strInputFile", "strOutputFile", "Synch" } : new[] { "strInput" };
            StringBuilder body = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>");
            body.Append("<" + method + " xmlns=\"http://localhost/ScaleWebService\">");
            for (int i = 0; i < args.Length; i++)
            {
                // Booleans are lowered because bool.ToString gives "True". Every value is escaped,
                // so task XML passed as a string argument arrives as element text.
                body.Append("<" + names[i] + ">" + SecurityElement.Escape(args[i] is bool ? args[i].ToString().ToLower() : args[i].ToString()) + "</" + names[i] + ">");
            }
            body.Append("</" + method + "></soap:Body></soap:Envelope>");
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"http://localhost/ScaleWebService/" + method + "\"";
                client.Encoding = Encoding.UTF8;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(client.UploadString("http://localhost:" + Port + "/WebService.asmx", body.ToString()));
                // Returns the text of the first element named after the method plus "Result", such
                // as ExecuteInStringResult, which holds the result XML for the string methods.
                return doc.GetElementsByTagName(method + "Result")[0].InnerText;
            }
        }

        public void Dispose()
        {
            Script("stop.sh");
        }
    }

    [Collection("Service")]
    public class WebServiceTests : IClassFixture<WebHost>
    {
        private readonly WebHost m_Host;

        /// <summary>
        /// The ServiceFixture is requested only so the service process is up; it is not kept.
        /// </summary>
        public WebServiceTests(ServiceFixture service, WebHost host)
        {
            m_Host = host;
        }

        private static string Task(int type, string name, string value)
        {
            // Builds a one-setting task with ID W1; passing null leaves the setting without a
            // value.
            return MTXmlSerializer.SerializeToString(new MTTask { TaskID = "W1", TaskType = type, Settings = new[] { new Setting { Name = name, Value = value } } });
        }

        [Fact]
        public void StringMethodsReturnTheServiceResult()
        {
            MTTaskResult read = MTXmlSerializer.DeserializeFromString<MTTaskResult>(m_Host.Call("ExecuteInString", Task(95, "MTScaleKey.ScaleSettings.ReadAll", null)));
            Assert.Equal(TaskStatusEnmus.Complete, read.TaskStatus);
            Assert.Equal("MTScaleKey.ScaleSettings", read.SettingResults.Single().Name);

            MTTaskResult set = MTXmlSerializer.DeserializeFromString<MTTaskResult>(m_Host.Call("SetParamsInString", Task(99, "WANService.Running", "true")));
            Assert.Equal(TaskStatusEnmus.Complete, set.TaskStatus);
            // The setting is read back through a separate module, showing that SetParamsInString
            // reached the same MTScaleKey process.
            Assert.Equal("true", new TaskServerModule().QuerySettings().First(o => o.Name == "WANService.Running").Value);

            // Task type 3 must come back rejected, with status Failed and return code Error.
            MTTaskResult rejected = MTXmlSerializer.DeserializeFromString<MTTaskResult>(m_Host.Call("ExecuteInString", Task(3, "Scale.Download", "1")));
            Assert.Equal(TaskStatusEnmus.Failed, rejected.TaskStatus);
            Assert.Equal(ReturnCodeEnums.Error, rejected.ReturnCode);
        }

        [Fact]
        public void FileMethodsWriteTheResultFile()
        {
            // Names are taken inside the application's App_Data folder.
            string name = "webservice-test-" + Guid.NewGuid();
            // Files go in a new folder under App_Data and are passed as names relative to it, such
            // as "webservice-test-<guid>/in.xml".
            string dir = Path.Combine(WebHost.Root, "002_ScaleWebService", "src", "App_Data", name);
            string outside = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(outside);
            try
            {
                string input = Path.Combine(dir, "in.xml"), output = Path.Combine(dir, "out.xml");
                File.WriteAllText(input, Task(99, "WANService.GeneralSettings.TCPPort", "2900"));
                // Synch is true here and false on the read below; both calls return "true", and
                // the output file is read straight after each one.
                Assert.Equal("true", m_Host.Call("SetParamsInFile", name + "/in.xml", name + "/out.xml", true));
                Assert.Equal(TaskStatusEnmus.Complete, MTXmlSerializer.DeserializeFromFile<MTTaskResult>(output).TaskStatus);

                File.WriteAllText(input, Task(95, "MTScaleKey.ScaleSettings.ReadAll", null));
                Assert.Equal("true", m_Host.Call("ExecuteInFile", name + "/in.xml", name + "/out.xml", false));
                Assert.Equal("MTScaleKey.ScaleSettings", MTXmlSerializer.DeserializeFromFile<MTTaskResult>(output).SettingResults.Single().Name);

                // A missing input file gives "false".
                Assert.Equal("false", m_Host.Call("ExecuteInFile", name + "/missing.xml", name + "/out.xml", true));

                // Paths outside that folder are neither read nor written.
                File.Copy(input, Path.Combine(outside, "in.xml"));
                // An absolute input path outside App_Data is refused, and so is an input inside it
                // paired with an output outside; no out.xml appears in the outside folder.
                Assert.Equal("false", m_Host.Call("ExecuteInFile", Path.Combine(outside, "in.xml"), Path.Combine(outside, "out.xml"), true));
                Assert.Equal("false", m_Host.Call("SetParamsInFile", name + "/in.xml", Path.Combine(outside, "out.xml"), true));
                Assert.False(File.Exists(Path.Combine(outside, "out.xml")));
            }
            finally
            {
                // Both folders are removed even when an assert above fails.
                Directory.Delete(dir, true);
                Directory.Delete(outside, true);
            }
        }

        [Fact]
        public void AFailedNativeCallIsLogged()
        {
            string app = Path.Combine(Path.GetTempPath(), "webservice-broken-" + Guid.NewGuid());
            string src = Path.Combine(WebHost.Root, "002_ScaleWebService", "src");
            Directory.CreateDirectory(Path.Combine(app, "bin", "Native"));
            // Only the listed files are copied, so the copy has the page, its config, the service
            // assembly and the native logger.
            foreach (string file in new[] { "WebService.asmx", "Web.config", "bin/ScaleWebService.dll", "bin/Native/MTLogger.dll", "bin/Native/libkernel32.so" })
            {
                File.Copy(Path.Combine(src, file), Path.Combine(app, file));
            }
            // A library without the API's functions stands where MTCommonScaleAPI.dll should be.
            File.Copy(Path.Combine(src, "bin/Native/MTLogger.dll"), Path.Combine(app, "bin/Native/MTCommonScaleAPI.dll"));
            try
            {
                using (WebHost host = new WebHost(app))
                {
                    // The string method answers "SERVICE ERROR" and the file method "false";
                    // in.xml does not exist in the copy.
                    Assert.Equal("SERVICE ERROR", host.Call("ExecuteInString", Task(95, "MTScaleKey.ScaleSettings.ReadAll", null)));
                    Assert.Equal("false", host.Call("SetParamsInFile", "in.xml", "out.xml", true));
                }
                // The log is read after the host is disposed, from bin/Native/Log inside the
                // copied app, and must hold an entry for each failed method.
                string log = File.ReadAllText(Path.Combine(app, "bin", "Native", "Log", "ScaleWebService.log"));
                Assert.Contains("ScaleWebService.ExecuteTask: ExecuteInString Error = ", log);
                Assert.Contains("SetParamsInFile Error = ", log);
            }
            finally
            {
                Directory.Delete(app, true);
            }
        }
    }
}
