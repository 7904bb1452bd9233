/*
 * Drives the running service through TaskServerModule, the config panels and MonitorLogs. Every
 * test shares one ServiceFixture through the "Service" collection, so settings saved by one test
 * stay in the store for the next. The tests that stop the process, change MTSCALEKEY_PORT or
 * rewrite the config file bring them back before they end. The monitor tests place a real ListView
 * on a shown Form and pump Application.DoEvents while polling, so updates to the list get handled
 * on the test thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ConfigTool;
using Landavio.Store.TaskServer.Executable;
using PRIRONOR.Common.Data;
using TaskServer;
using Xunit;

namespace Tests
{
    [Collection("Service")]
    public class ServiceTests
    {
        /// <summary>
        /// Shared with every class in the "Service" collection, so stopping or starting it here
        /// changes the process that later tests talk to.
        /// </summary>
        private readonly ServiceFixture m_Service;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own module.
        /// </summary>
        private readonly TaskServerModule m_Module = new TaskServerModule();

        public ServiceTests(ServiceFixture service)
        {
            m_Service = service;
        }

        /// <summary>
        /// Runs a fresh QuerySettings call and returns the first setting with that exact name, or
        /// null when no setting has that name.
        /// </summary>
        private string Value(string name)
        {
            Setting setting = m_Module.QuerySettings().FirstOrDefault(o => o.Name == name);
            return setting == null ? null : setting.Value;
        }

        [Fact]
        public void SavedSettingsComeBackAndSurviveARestart()
        {
            // The value "12" is read back before and after a restart. Start reuses the same Store
            // path, so seeing it after the restart shows it was written to the store file and not
            // only held in memory.
            Assert.True(m_Module.SetSettings(new List<Setting> { new Setting { Name = "MTScaleKey.LogSettings.RollingDays", Value = "12" } }));
            Assert.Equal("12", Value("MTScaleKey.LogSettings.RollingDays"));

            // Kills the process and relaunches it with the same ports and store; Start waits for
            // the API port, so the next query reaches the new process.
            m_Service.Stop();
            m_Service.Start();

            Assert.Equal("12", Value("MTScaleKey.LogSettings.RollingDays"));
        }

        [Fact]
        public void DatabasePanelReplacesTheStoredConnections()
        {
            // An "Old" connection is saved first so the later save from the panel can be shown to
            // remove entries it does not list.
            string p = "ReceiveTrade.DatabaseSettings.";
            Assert.True(m_Module.SetSettings(new List<Setting>
            {
                new Setting { Name = p + "Old.DBType", Value = "Sqlite" },
                new Setting { Name = p + "Old.Database", Value = "/tmp/old.sqlite" },
            }));
            ctlRtDataBaseSet ctl = new ctlRtDataBaseSet();
            // The panel is given a single field, New.DBType, yet seven New.* names must be stored,
            // so GetValue emits more fields for the connection than it was given.
            ctl.FillData(new List<Setting> { new Setting { Name = p + "New.DBType", Value = "MySql" } });

            Assert.True(m_Module.SetSettings(ctl.GetValue()));

            List<string> names = m_Module.QuerySettings().Select(o => o.Name).Where(o => o.StartsWith(p)).ToList();
            // Old.DBType is gone after the save, so saving the panel's output replaces the whole
            // ReceiveTrade.DatabaseSettings group rather than merging into it.
            Assert.DoesNotContain(p + "Old.DBType", names);
            Assert.Equal(7, names.Count(o => o.StartsWith(p + "New.")));
            Assert.Equal("MySql", Value(p + "New.DBType"));
        }

        [Fact]
        public void ScaleListIsSyncedAndReadBack()
        {
            ctlMainScaleSet ctl = new ctlMainScaleSet();
            // Both scales are nested inside one MTScaleKey.ScaleSettings setting: D1 as scale 1
            // and D2 as scale 2.
            ctl.FillData(new List<Setting> { new Setting { Name = "MTScaleKey.ScaleSettings", Scales = new[]
            {
                new Scale { DeviceID = "D1", ScaleNo = 1, ScaleType = "Counter Scale" },
                new Scale { DeviceID = "D2", ScaleNo = 2, ScaleType = "Hanging Scale" },
            } } });

            Assert.True(m_Module.SetSettings(ctl.GetValue()));

            Setting scales = m_Module.QuerySettings().First(o => o.Name == "MTScaleKey.ScaleSettings");
            Assert.Equal(new[] { "D1", "D2" }, scales.Scales.Select(o => o.DeviceID));
            // SetScaleKeyConfig is a second reader of the saved list; getting scale numbers 1 and
            // 2 in that order shows it sees the same data as QuerySettings.
            Assert.Equal(new[] { 1, 2 }, new SetScaleKeyConfig().ReadAllScales().Select(o => o.ScaleNo));
        }

        [Fact]
        public void SettingsFailWhenTheServiceIsDown()
        {
            // Points the API at a port that had no listener a moment ago, so both the read and the
            // save must report failure.
            Environment.SetEnvironmentVariable("MTSCALEKEY_PORT", Support.FreePort().ToString());
            try
            {
                Assert.False(ConfigToolHelper.Instance.GetSettings());
                Assert.False(m_Module.SetSettings(new List<Setting> { new Setting { Name = "A.B", Value = "1" } }));
            }
            finally
            {
                // Restored in finally so later tests still reach the fixture's service even when
                // an assert above fails.
                Environment.SetEnvironmentVariable("MTSCALEKEY_PORT", m_Service.ApiPort.ToString());
            }
            // With the port restored the helper must succeed again, and the ScaleKeyPath it fills
            // must end with a slash.
            Assert.True(ConfigToolHelper.Instance.GetSettings());
            Assert.EndsWith("/", ConfigToolHelper.Instance.ScaleKeyPath);
        }

        [Fact]
        public void MonitorListsTheTaskThatASaveRan()
        {
            using (Form form = new Form())
            {
                ListView list = new ListView();
                form.Controls.Add(list);
                form.Show();
                MonitorLogs.Instance.MonitorList = list;
                MonitorLogs.Instance.Start();
                // Takes the private listener thread by reflection before Stop, so the test can
                // check that the thread really ends within five seconds, not just that a flag
                // changed.
                Thread listener = Support.Field<Thread>(MonitorLogs.Instance, "m_Thread");
                MonitorLogs.Instance.Stop();
                Assert.True(listener.Join(5000), "the listener ends after Stop");
                // Started again so the rest of the test also covers a Start that follows a Stop.
                MonitorLogs.Instance.Start();
                try
                {
                    Assert.True(MonitorLogs.Instance.IsRunning);
                    // The timer must reconnect once the service comes back.
                    m_Service.Stop();
                    m_Service.Start();
                    // Polls for up to 60 seconds. Each pass saves a setting on the service and
                    // then pumps messages for about half a second (10 × 50 ms). The loop ends once
                    // a row whose sender column reads MTScaleKey appears.
                    DateTime end = DateTime.Now.AddSeconds(60);
                    while (DateTime.Now < end && !list.Items.Cast<ListViewItem>().Any(o => o.SubItems[1].Text == "MTScaleKey"))
                    {
                        m_Module.SetSettings(new List<Setting> { new Setting { Name = "CheckOnline.Running", Value = "true" } });
                        for (int i = 0; i < 10; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(50);
                        }
                    }
                    ListViewItem row = list.Items.Cast<ListViewItem>().First(o => o.SubItems[1].Text == "MTScaleKey");
                    // Column 1 holds the sender, column 2 the task ID and column 3 the status; the
                    // ID is checked only for its 36-character length.
                    Assert.Equal("Complete", row.SubItems[3].Text);
                    Assert.Equal(36, row.SubItems[2].Text.Length);
                }
                finally
                {
                    MonitorLogs.Instance.Stop();
                }
            }
        }

        [Fact]
        public void MonitorListsASenderWithoutADot()
        {
            // Points MonitorLogs at a listener this test owns by rewriting MonitorPort in the
            // config file. The "<MonitorPort>N<" text is matched exactly so only that element
            // changes, and the original is written back in finally.
            string path = Path.Combine(Support.BaseDir, "MTScaleKey.config");
            string original = File.ReadAllText(path);
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            File.WriteAllText(path, original.Replace("<MonitorPort>" + m_Service.MonitorPort + "<", "<MonitorPort>" + ((IPEndPoint)server.LocalEndpoint).Port + "<"));
            using (Form form = new Form())
            {
                ListView list = new ListView();
                form.Controls.Add(list);
                form.Show();
                MonitorLogs.Instance.MonitorList = list;
                try
                {
                    MonitorLogs.Instance.Start();
                    // Blocks until MonitorLogs connects to this listener, then sends one Notify
                    // whose Sender has no dot.
                    using (TcpClient client = server.AcceptTcpClient())
                    {
                        byte[] message = Encoding.UTF8.GetBytes("<MonitorMessage><Notify><Sender>Scale</Sender><TaskID>T1</TaskID></Notify></MonitorMessage>");
                        client.GetStream().Write(message, 0, message.Length);
                        // Waits up to five seconds (100 × 50 ms) for a second row; the assert
                        // reads row 1, so the notify must be the second item in the list.
                        for (int i = 0; i < 100 && list.Items.Count < 2; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(50);
                        }
                    }
                    Assert.Equal(new[] { "Scale", "T1" }, new[] { list.Items[1].SubItems[1].Text, list.Items[1].SubItems[2].Text });
                }
                finally
                {
                    MonitorLogs.Instance.Stop();
                    File.WriteAllText(path, original);
                    server.Stop();
                }
            }
        }
    }
}
