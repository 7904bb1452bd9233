/*
 * Unit tests of the settings panels. Each panel is filled with FillData from a list of Setting and
 * read back with GetValue, here often as a name-to-value dictionary. The tests check that a panel
 * takes only names under its own prefix, clamps and normalizes values, counts user edits but not
 * filling as a change, and writes database connections in a fixed order after a DeleteAll. Tests
 * that select list items show the panel in a Form first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfigTool;
using PRIRONOR.Common.Data;
using Xunit;

namespace Tests
{
    public class PanelTests
    {
        private static Setting S(string name, string value)
        {
            return new Setting { Name = name, Value = value };
        }

        private static Dictionary<string, string> Values(ConfigControl ctl)
        {
            // ToDictionary throws on a duplicate name, so a panel that gives one name twice fails
            // any test that uses this helper.
            return ctl.GetValue().ToDictionary(o => o.Name, o => o.Value);
        }

        [Fact]
        public void CommonSetFillsOnlyItsOwnNamesAndReadsThemBack()
        {
            ctlCPCommonSet ctl = new ctlCPCommonSet();
            // 70000 is above the 65535 the test expects back, so the port box clamps it. TCPPort
            // is not given and is expected at 2800. The ReceiveTrade name belongs to another panel
            // and must change nothing here. Used, given as True, is expected back as false.
            ctl.FillData(new List<Setting>
            {
                S("CardPayment.GeneralSettings.UDPPort", "70000"),
                S("CardPayment.GeneralSettings.Used", "True"),
                S("ReceiveTrade.GeneralSettings.TCPPort", "1234"),
            });

            Dictionary<string, string> values = Values(ctl);
            Assert.Equal("65535", values["CardPayment.GeneralSettings.UDPPort"]);
            Assert.Equal("2800", values["CardPayment.GeneralSettings.TCPPort"]);
            Assert.Equal("false", values["CardPayment.GeneralSettings.Used"]);
            // Filling alone must not mark the panel modified.
            Assert.False(ctl.IsModified);

            // With spaces around it, " true " is expected back as true.
            ctl.FillData(new List<Setting> { S("CardPayment.GeneralSettings.Used", " true ") });
            Assert.Equal("true", Values(ctl)["CardPayment.GeneralSettings.Used"]);

            // Once its control is disabled, a setting is left out of GetValue altogether.
            Support.Field<NumericUpDown>(ctl, "numTCPPort").Enabled = false;
            Assert.False(Values(ctl).ContainsKey("CardPayment.GeneralSettings.TCPPort"));
        }

        [Fact]
        public void MovedPanelUsesItsOwnPrefix()
        {
            ctlRtTechnicalSet ctl = new ctlRtTechnicalSet();
            // The CardPayment ReceiveTimeout has another prefix, so it must be ignored.
            // ReceiveTimeout then reads back as 1 and SendTimeout as the 30 given.
            ctl.FillData(new List<Setting>
            {
                S("ReceiveTrade.TechnicalSettings.SendTimeout", "30"),
                S("CardPayment.TechnicalSettings.ReceiveTimeout", "40"),
            });

            Dictionary<string, string> values = Values(ctl);
            // The panel's Tag holds the prefix that every name it writes starts with.
            Assert.Equal("ReceiveTrade.TechnicalSettings", ctl.Tag);
            Assert.Equal("30", values["ReceiveTrade.TechnicalSettings.SendTimeout"]);
            Assert.Equal("1", values["ReceiveTrade.TechnicalSettings.ReceiveTimeout"]);
            Assert.True(values.Keys.All(o => o.StartsWith("ReceiveTrade.TechnicalSettings.")));
        }

        [Fact]
        public void RunningCheckBoxMarksThePanelModified()
        {
            ctlDataTransfer ctl = new ctlDataTransfer();
            ctl.FillData(new List<Setting> { S("TransferData.Running", "true") });
            Assert.False(ctl.IsModified);

            // Changing the check box in code, with no click, is still expected to mark the panel
            // modified.
            Support.Field<CheckBox>(ctl, "chkRunning").Checked = false;

            Assert.True(ctl.IsModified);
            Assert.Equal("false", Values(ctl)["TransferData.Running"]);
        }

        [Fact]
        public void DatabasePanelWritesDeleteAllThenEveryConnection()
        {
            ctlRtDataBaseSet ctl = new ctlRtDataBaseSet();
            string p = "ReceiveTrade.DatabaseSettings.";
            // Two connections, Main and Log, each with only some fields given. The DeleteAll entry
            // is part of the input as well.
            ctl.FillData(new List<Setting>
            {
                S(p + "Main.DBType", "PostgreSQL"), S(p + "Main.Server", "db"), S(p + "Main.Port", "5432"),
                S(p + "Main.Trusted", "TRUE"),
                S(p + "Log.DBType", "Sqlite"), S(p + "Log.Database", "/tmp/log.sqlite"),
                S(p + "DeleteAll", null),
            });

            List<Setting> values = ctl.GetValue();

            // 15 = 1 DeleteAll + 7 fields × 2 connections, so every field is written even when it
            // was not given.
            Assert.Equal(15, values.Count);
            Assert.Equal(p + "DeleteAll", values[0].Name);
            // DeleteAll comes first, then Main's seven fields in this fixed order.
            Assert.Equal(new[] { "DBType", "Server", "Port", "Database", "User", "Password", "Trusted" },
                values.Skip(1).Take(7).Select(o => o.Name.Substring((p + "Main.").Length)));
            Assert.Equal("5432", values.First(o => o.Name == p + "Main.Port").Value);
            // Trusted, given as TRUE, is expected back as True.
            Assert.Equal("True", values.First(o => o.Name == p + "Main.Trusted").Value);
            Assert.Equal("/tmp/log.sqlite", values.First(o => o.Name == p + "Log.Database").Value);
        }

        [Fact]
        public void ComboBoxWithNothingSelectedWritesNoSetting()
        {
            // A bare ConfigControl holding a combo box inside a Panel. The box has a Tag naming a
            // setting and one item, but nothing is selected, so GetValue must give no setting for
            // it.
            ConfigControl ctl = new ConfigControl();
            Panel panel = new Panel();
            ComboBox cbo = new ComboBox { Tag = "CardPayment.GeneralSettings.Charset" };
            cbo.Items.Add("UTF-8");
            panel.Controls.Add(cbo);
            ctl.Controls.Add(panel);

            Assert.Empty(ctl.GetValue());
        }

        [Fact]
        public void DatabasePanelShowsAndDeletesTheSelectedOfTwoUnnamedConnections()
        {
            using (Form form = new Form())
            {
                ctlRtDataBaseSet ctl = new ctlRtDataBaseSet();
                form.Controls.Add(ctl);
                form.Show();
                ListView list = Support.Field<ListView>(ctl, "lvDBSettings");
                ComboBox type = Support.Field<ComboBox>(ctl, "cboDBType");
                // The panel starts from null settings. The first Add uses the type box as it
                // stands, and the second adds a connection after index 2 is chosen. Neither
                // connection is named.
                ctl.FillData(null);
                Support.Field<Button>(ctl, "btnAdd").PerformClick();
                type.SelectedIndex = 2;
                Support.Field<Button>(ctl, "btnAdd").PerformClick();

                // Selecting and unselecting each item in turn makes the panel show item 0 and then
                // item 1. The type box must then show the second connection's Sqlite and not the
                // first one's type.
                list.Items[1].Selected = false;
                list.Items[0].Selected = true;
                list.Items[0].Selected = false;
                list.Items[1].Selected = true;
                Assert.Equal("Sqlite", type.Text);

                // Deleting the selected second connection must leave only the first, whose type is
                // PostgreSQL.
                Support.Field<Button>(ctl, "btnDelete").PerformClick();
                Assert.Equal("PostgreSQL", ctl.GetValue().Single(o => o.Name.EndsWith(".DBType")).Value);
            }
        }

        [Fact]
        public void LogDatabasePanelKeepsItsConnectionsInStep()
        {
            using (Form form = new Form())
            {
                ctlSlDataBaseSet ctl = new ctlSlDataBaseSet();
                form.Controls.Add(ctl);
                form.Show();
                ListView list = Support.Field<ListView>(ctl, "lvDBSettings");
                ctl.FillData(null);
                Support.Field<Button>(ctl, "btnAdd").PerformClick();
                Support.Field<ComboBox>(ctl, "cboDBType").SelectedIndex = 2;
                Support.Field<Button>(ctl, "btnAdd").PerformClick();
                // Here Delete runs with no selection made in the test, and the PostgreSQL
                // connection is still expected to remain.
                Support.Field<Button>(ctl, "btnDelete").PerformClick();
                Assert.Equal("PostgreSQL", ctl.GetValue().Single(o => o.Name.EndsWith(".DBType")).Value);

                // A Sqlite connection without a file gets the default path, stored as shown; a
                // connection without a type can still be selected.
                string p = "ReceiveSupervisionLog.DatabaseSettings.";
                // Log is Sqlite with an empty file, and Main has a server but no type.
                ctl.FillData(new List<Setting> { S(p + "Log.DBType", "Sqlite"), S(p + "Log.Database", ""), S(p + "Main.Server", "db") });
                string database = Support.Field<TextBox>(ctl, "txtDatabase").Text;
                // The expected suffix is written with '/' as its separator.
                Assert.EndsWith("Database/Trade.sqlite", database);
                list.Items[0].Selected = false;
                list.Items[1].Selected = true;
                Assert.Equal("db", Support.Field<TextBox>(ctl, "txtServer").Text);
                // GetValue must store the default path exactly as the text box shows it.
                Assert.Equal(database, ctl.GetValue().Single(o => o.Name == p + "Log.Database").Value);
            }
        }
    }
}
