/*
 * Screen tests that drive ConfigTool's forms through their private controls, reached by name with
 * Support.Field. They cover the main settings form and its tree of panels, the fields the
 * interface panel shows for each type, how log level and charset are stored, the checks in the
 * scale dialog, and the server address dialog, which edits MTScaleKey.config in Support.BaseDir
 * and restores it afterwards. The class joins the Service collection, so the service fixture
 * exists while these tests run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ConfigTool;
using PRIRONOR.Common.Data;
using Xunit;

namespace Tests
{
    [Collection("Service")]
    public class ScreenTests
    {
        public ScreenTests(ServiceFixture service)
        {
        }

        /// <summary>
        /// Flattens the tree in pre-order: each node, then all of its children, to any depth.
        /// </summary>
        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(o => new[] { o }.Concat(AllNodes(o.Nodes)));
        }

        [Fact]
        public void EveryTreeNodeShowsItsFilledPanel()
        {
            using (FrmSettings frm = new FrmSettings())
            {
                frm.Show();
                TreeView tv = Support.Field<TreeView>(frm, "tvMain");
                Panel pnl = Support.Field<Panel>(frm, "pnlSettings");
                Assert.True(tv.Enabled);
                // Unnamed nodes are skipped. Exactly 29 named nodes are expected, and each one
                // must show a panel.
                List<TreeNode> named = AllNodes(tv.Nodes).Where(o => o.Name != "").ToList();
                Assert.Equal(29, named.Count);
                foreach (TreeNode node in named)
                {
                    tv.SelectedNode = node;
                    // After each selection the settings panel must hold exactly one control: a
                    // ConfigControl named like the node and unmodified after filling.
                    ConfigControl ctl = Assert.IsAssignableFrom<ConfigControl>(pnl.Controls.Cast<Control>().Single());
                    Assert.Equal(node.Name, ctl.Name);
                    Assert.False(ctl.IsModified);
                }
                tv.SelectedNode = named.First(o => o.Name == "tnMainCommonSet");
                Assert.EndsWith("MTScaleKey.exe", Support.Field<TextBox>(pnl.Controls[0], "txtMTScaleKeyPath").Text);
            }
        }

        [Fact]
        public void InterfacePanelShowsTheFieldsOfItsType()
        {
            using (Form form = new Form())
            {
                ctlCPInterfaceSet ctl = new ctlCPInterfaceSet();
                form.Controls.Add(ctl);
                form.Show();
                ComboBox type = Support.Field<ComboBox>(ctl, "cboInterfaceType");
                string[] fields = { "txtInterfaceFileName", "cboEncryptMethod", "txtCheckInUrl", "txtServerIP", "numServerPort" };
                // One row per interface type, index 0 to 3, and one column per field in the fields
                // array. For example, type 2 shows the encrypt method and check-in URL, while type
                // 3 shows the encrypt method, server IP and port.
                bool[][] expected =
                {
                    new[] { true, false, false, false, false },
                    new[] { true, false, false, false, false },
                    new[] { false, true, true, false, false },
                    new[] { false, true, false, true, true },
                };
                for (int i = 0; i < 4; i++)
                {
                    type.SelectedIndex = i;
                    Assert.Equal(expected[i], fields.Select(o => Support.Field<Control>(ctl, o).Visible).ToArray());
                }
                // The loop ends with index 3 selected, and the type is stored as that index in
                // text form.
                Assert.Equal("3", ctl.GetValue().First(o => o.Name == "CardPayment.InterfaceSettings.InterfaceType").Value);
            }
        }

        [Fact]
        public void LogLevelAndCharsetAreStoredAsTheirEnglishTexts()
        {
            ctlMainLogSet log = new ctlMainLogSet();
            log.FillData(new List<Setting> { new Setting { Name = "MTScaleKey.LogSettings.LogLevel", Value = "WARN" } });
            Assert.Equal("WARN", log.GetValue().First(o => o.Name == "MTScaleKey.LogSettings.LogLevel").Value);
            // A value that is not a known level, such as Verbose, is expected to come back as
            // TRACE.
            log.FillData(new List<Setting> { new Setting { Name = "MTScaleKey.LogSettings.LogLevel", Value = "Verbose" } });
            Assert.Equal("TRACE", log.GetValue().First(o => o.Name == "MTScaleKey.LogSettings.LogLevel").Value);

            ctlMainCommonSet common = new ctlMainCommonSet();
            common.FillData(new List<Setting>
            {
                new Setting { Name = "MTScaleKey.GeneralSettings.SysCharset", Value = "UTF-8" },
                new Setting { Name = "MTScaleKey.Path", Value = "/opt/scalekey/MTScaleKey.exe" },
            });
            Assert.Equal("UTF-8", common.GetValue().First(o => o.Name == "MTScaleKey.GeneralSettings.SysCharset").Value);
            Assert.Equal("/opt/scalekey/MTScaleKey.exe", Support.Field<TextBox>(common, "txtMTScaleKeyPath").Text);
        }

        [Fact]
        public void ScaleDialogRefusesBadInputAndSavesAGoodScale()
        {
            // The existing scale has number 5, CWAN ID C and store ID S. A new scale matching all
            // three must be refused.
            List<Scale> scales = new List<Scale> { new Scale { DeviceID = "other", ScaleNo = 5, CWANID = "C", LocalStoreID = "S" } };
            List<Scale> saved = new List<Scale>();
            using (FrmScaleInfo frm = new FrmScaleInfo("Add", null, scales, 0))
            {
                frm.OnSaveScaleInfo += (scaleinfo, status) => { if (status == "Add") saved.Add(scaleinfo); };
                frm.Show();
                NumericUpDown number = Support.Field<NumericUpDown>(frm, "txtScaleID");
                ComboBox type = Support.Field<ComboBox>(frm, "cboScaleType");
                Button save = Support.Field<Button>(frm, "btnSave");

                // An empty number box must be caught before the type check.
                number.Text = "";
                Assert.Equal(new[] { "Please enter the scale number." }, Support.CloseMessageBoxes(save.PerformClick));
                number.Value = 5;
                Assert.Equal(new[] { "Please choose the scale type." }, Support.CloseMessageBoxes(save.PerformClick));
                Assert.Equal(new[] { "Counter Scale", "Label Printing Scale", "Hanging Scale", "Self Service Scale" }, type.Items.Cast<string>());
                type.SelectedIndex = 2;
                // The spaces around C must not stop the duplicate check, and the saved scale below
                // is expected with CWANID C, without the spaces.
                Support.Field<TextBox>(frm, "txtCWANID").Text = " C ";
                Support.Field<TextBox>(frm, "txtStoreID").Text = "S";
                Assert.Equal(new[] { "A scale with the same number, CWAN ID and store ID already exists." }, Support.CloseMessageBoxes(save.PerformClick));
                Assert.Empty(saved);

                number.Value = 6;
                // Number 6 no longer matches, so saving shows no box and raises OnSaveScaleInfo
                // once.
                Assert.Empty(Support.CloseMessageBoxes(save.PerformClick));

                Scale scale = Assert.Single(saved);
                Assert.Equal(6, scale.ScaleNo);
                Assert.Equal("Hanging Scale", scale.ScaleType);
                // Network and 2 decimal digits were never set in the test, so they are the
                // dialog's defaults.
                Assert.Equal("Network", scale.ConnectType);
                Assert.Equal("C", scale.CWANID);
                Assert.Equal(2, scale.DecimalDigits);
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            // A port of 0 is out of its box's range; the fields after it are still loaded.
            ScaleConnectParams unused = new ScaleConnectParams { InternetParams = new ScaleConnectParamsInternetParams { Port = 0 } };
            using (FrmScaleInfo frm = new FrmScaleInfo("Modify", new Scale { ScaleNo = 12, ScaleType = "Counter Scale", ConnectType = "Network", ConnectParams = unused, MacAddress = "00-11" }, scales, 0))
            {
                frm.OnSaveScaleInfo += (scaleinfo, status) => saved.Add(scaleinfo);
                frm.Show();
                // Saving an existing scale in Modify mode must succeed without a box and keep its
                // number and MAC address.
                Assert.Empty(Support.CloseMessageBoxes(Support.Field<Button>(frm, "btnSave").PerformClick));
                Assert.Equal(12, saved.Last().ScaleNo);
                Assert.Equal("00-11", saved.Last().MacAddress);
            }
        }

        [Fact]
        public void ServerAddressIsWrittenAndRemovedFromTheConfig()
        {
            string path = Path.Combine(Support.BaseDir, "MTScaleKey.config");
            // The file's text is kept so that the finally block can put it back whatever the test
            // changes.
            string original = File.ReadAllText(path);
            try
            {
                using (FrmSetServetIP frm = new FrmSetServetIP())
                {
                    frm.Show();
                    // With the config as shipped, the dialog shows localhost.
                    Assert.Equal("localhost", Support.Field<TextBox>(frm, "textBox1").Text);
                    Support.Field<TextBox>(frm, "textBox1").Text = " scale-server ";
                    Support.Field<Button>(frm, "btnOk").PerformClick();
                }
                // The address typed with spaces is expected to be saved without them.
                Assert.Equal("scale-server", ConfigToolHelper.GetServerIP());

                using (FrmSetServetIP frm = new FrmSetServetIP())
                {
                    frm.Show();
                    // An empty address must remove the ServerIP element while leaving the rest of
                    // GeneralSettings, such as MonitorPort, in place.
                    Support.Field<TextBox>(frm, "textBox1").Text = "";
                    Support.Field<Button>(frm, "btnOk").PerformClick();
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                Assert.NotNull(doc.SelectSingleNode("/root/MTScaleKey/GeneralSettings/MonitorPort"));
                Assert.Null(doc.SelectSingleNode("/root/MTScaleKey/GeneralSettings/ServerIP"));

                // Without a GeneralSettings section the modal dialog shows the failure and stays
                // open until it is closed.
                File.WriteAllText(path, "<root><MTScaleKey/></root>");
                using (FrmSetServetIP frm = new FrmSetServetIP())
                {
                    List<string> texts = null;
                    // The click runs from Shown, so it happens while ShowDialog's modal loop is
                    // running. BeginInvoke queues Close until that handler has returned.
                    frm.Shown += (s, e) =>
                    {
                        texts = Support.CloseMessageBoxes(Support.Field<Button>(frm, "btnOk").PerformClick);
                        frm.BeginInvoke(new System.Action(frm.Close));
                    };
                    // Closing with Close and no OK result gives ShowDialog the result Cancel.
                    Assert.Equal(DialogResult.Cancel, frm.ShowDialog());
                    Assert.Single(texts);
                }
            }
            finally
            {
                File.WriteAllText(path, original);
            }
        }
    }
}
