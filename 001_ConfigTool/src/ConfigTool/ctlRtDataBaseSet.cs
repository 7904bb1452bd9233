/*
 * Edits a list of named database connections stored under the "ReceiveTrade.DatabaseSettings"
 * prefix. FillData groups the flat settings by connection name into DBSetting objects held in
 * m_DBSettings, one per list row and in the same order, and GetValue flattens them back. Selecting
 * a row copies its setting into the edit boxes, and the change handlers write edits back into the
 * setting at the selected row's index. m_IsLoading must be set around any code that fills the
 * boxes, or the handlers would take those writes for user edits. SetEnable then matches which
 * boxes are usable to the row count and the chosen type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using Common = PRIRONOR.Common;
using PRIRONOR.Common.Extensions;
using PRIRONOR.Common.Data;
using TaskServer;

namespace ConfigTool
{
    public class ctlRtDataBaseSet : ConfigControl
    {
        /// <summary>
        /// True while code itself writes the boxes; the change handlers return at once while it is
        /// set, so those writes neither mark the control modified nor reach a setting.
        /// </summary>
        private bool m_IsLoading;
        /// <summary>
        /// One entry per list row, in the same order. Handlers find a row's setting by the row's
        /// index, so both lists must be added to and removed from together.
        /// </summary>
        private List<DBSetting> m_DBSettings = new List<DBSetting>();

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private ComboBox cboDBType;
        private Label label2;
        private TextBox txtServer;
        private Label label3;
        private Label label4;
        private TextBox txtDatabase;
        private Label label5;
        private TextBox txtUser;
        private Label label6;
        private TextBox txtPassword;
        private Button btnTest;
        private NumericUpDown numPort;
        private Label label7;
        private CheckBox chkTrusted;
        private TextBox txtName;
        private Label label8;
        private Panel panel2;
        private Button btnDelete;
        private Button btnAdd;
        private CustomListView lvDBSettings;
        private ColumnHeader chConnectionName;
        private ColumnHeader chDBType;

        public ctlRtDataBaseSet()
        {
            // Set before InitializeComponent so that the first type selection made in Init is not
            // taken as an edit.
            m_IsLoading = true;
            InitializeComponent();
            Init();
            this.SetEnable();
            // Routes the port box's text changes to the same handler as its ValueChanged event,
            // which InitializeComponent wires.
            this.numPort.TextChanged += new EventHandler(numPort_ValueChanged);
            m_IsLoading = false;
        }

        /// <summary>
        /// Enables the edit boxes only when the list has rows. Then, for the Sqlite type, it puts a
        /// default file path into an empty database box and turns off the boxes a file database
        /// does not use.
        /// </summary>
        private void SetEnable()
        {
            this.cboDBType.Enabled = this.lvDBSettings.Items.Count > 0;
            this.numPort.Enabled = this.lvDBSettings.Items.Count > 0;
            this.txtServer.Enabled = this.lvDBSettings.Items.Count > 0;
            this.txtDatabase.Enabled = this.lvDBSettings.Items.Count > 0;
            this.txtUser.Enabled = this.lvDBSettings.Items.Count > 0;
            this.txtPassword.Enabled = this.lvDBSettings.Items.Count > 0;
            this.chkTrusted.Enabled = this.lvDBSettings.Items.Count > 0;
            this.txtName.Enabled = this.lvDBSettings.Items.Count > 0;
            this.btnTest.Enabled = this.lvDBSettings.Items.Count > 0;
            // Only an empty box is filled, so a path already entered is kept.
            if (this.cboDBType.SelectedItem?.ToString() == "Sqlite" &&
                this.txtDatabase.Text == "")
            {
                this.txtDatabase.Text = ConfigToolHelper.Instance.ScaleKeyPath + "Database/Trade.sqlite";
                // Stored here too, as the change handler is off while a connection is loaded.
                if (this.lvDBSettings.SelectedItems.Count > 0)
                    m_DBSettings[lvDBSettings.SelectedIndices[0]].Database = this.txtDatabase.Text;
            }
            // These five lines replace the row-count result above, so for these boxes only the
            // chosen type decides.
            this.numPort.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
            this.txtServer.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
            this.txtUser.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
            this.txtPassword.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
            this.chkTrusted.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Selects the first type in the list; the constructor has m_IsLoading set at this
            // point, so no edit is recorded.
            this.cboDBType.SelectedIndex = 0;
        }

        /// <summary>
        /// One connection's values as edited in memory. GetValue turns each field into a setting
        /// named from the control's Tag and the connection's Name.
        /// </summary>
        private class DBSetting
        {
            public string Name;
            public string DBType;
            public string Server;
            public string User;
            public string Password;
            public string Database;
            public int Port;
            public bool Trusted;
        }

        public override void FillData(List<Setting> lstSettings)
        {
            if (lstSettings == null)
            {
                this.IsModified = false;
                return;
            }
            // Loading is flagged so that the row selection below fills the boxes without counting
            // as edits.
            this.m_IsLoading = true;
            this.lvDBSettings.Items.Clear();
            m_DBSettings = new List<DBSetting>();
            // Keeps names of at least four dot parts, since the Tag itself holds one dot. For
            // example, "ReceiveTrade.DatabaseSettings.Main.Port" splits into four parts, and part
            // 2, "Main", is the connection name used for grouping.
            m_Settings = lstSettings.Where(o => 
                o.Name.StartsWith(this.Tag + ".") && 
                o.Name.Split('.').Length > 3).ToList() ;
            // Dictionary keys are unique, so all settings sharing a connection name merge into one
            // connection.
            Dictionary<string, List<Setting>> settingGroup = m_Settings.GroupBy(o => o.Name.Split('.')[2])
                .ToDictionary(g => g.Key, g => g.ToList()) ;
            foreach (string name in settingGroup.Keys)
            {
                DBSetting setting = new DBSetting { Name = name };
                foreach (Setting s in settingGroup[name])
                {
                    // Field names not matched below are ignored and leave that DBSetting field at
                    // its default.
                    if (s.Name == this.Tag + "." + name + ".DBType")
                        setting.DBType = s.Value;
                    else if (s.Name == this.Tag + "." + name + ".Database")
                        setting.Database = s.Value;
                    else if (s.Name == this.Tag + "." + name + ".Password")
                        setting.Password = s.Value;
                    else if (s.Name == this.Tag + "." + name + ".Port")
                    {
                        int nPort;
                        // A value that does not parse leaves the port at 0.
                        int.TryParse(s.Value, out nPort);
                        setting.Port = nPort;
                    }
                    else if (s.Name == this.Tag + "." + name + ".Server")
                        setting.Server = s.Value;
                    else if (s.Name == this.Tag + "." + name + ".Trusted")
                        setting.Trusted = string.Equals(s.Value.Trim(), "true", StringComparison.OrdinalIgnoreCase);
                    else if (s.Name == this.Tag + "." + name + ".User")
                        setting.User = s.Value;
                }
                // Added in the same order as the list rows below, which keeps the two aligned by
                // index.
                this.m_DBSettings.Add(setting);
                // Uses each column's DisplayIndex as its slot in the row's text array; the
                // handlers use the same index to update a cell.
                string[] arrString = new string[this.lvDBSettings.Columns.Count];
                arrString[chConnectionName.DisplayIndex] = setting.Name;
                arrString[chDBType.DisplayIndex] = setting.DBType;

                ListViewItem lvItem = new ListViewItem(arrString);
                lvItem.Tag = setting.Name;
                this.lvDBSettings.Items.Add(lvItem);
            }
            if (this.lvDBSettings.Items.Count > 0)
            {
                // Selecting the first row raises lvDBSettings_SelectedIndexChanged, which copies
                // that connection into the boxes.
                this.lvDBSettings.Items[0].Selected = true;
            }
            this.m_IsLoading = false;
            // Cleared last, since filling the boxes does not count as a change.
            this.IsModified = false;
        }

        /// <summary>
        /// Starts with a value-less "DeleteAll" entry under the Tag, then adds seven entries per
        /// connection. One connection named "Main" gives eight settings, from
        /// "ReceiveTrade.DatabaseSettings.DeleteAll" to
        /// "ReceiveTrade.DatabaseSettings.Main.Trusted". Port is written as a decimal number and
        /// Trusted as "True" or "False".
        /// </summary>
        public override List<Setting> GetValue()
        {
            var settings = new List<Setting>();
            settings.Add(new Setting { Name = this.Tag + ".DeleteAll" });
            for (int i = 0; i < this.m_DBSettings.Count; i++)
            {
                settings.Add(new Setting { Name = this.Tag + "." + m_DBSettings[i].Name + ".DBType", Value = m_DBSettings[i].DBType });
                settings.Add(new Setting { Name = this.Tag + "." + m_DBSettings[i].Name + ".Server", Value = m_DBSettings[i].Server });
                settings.Add(new Setting { Name = this.Tag + "." + m_DBSettings[i].Name + ".Port", Value = m_DBSettings[i].Port.ToString() });
                settings.Add(new Setting { Name = this.Tag + "." + m_DBSettings[i].Name + ".Database", Value = m_DBSettings[i].Database });
                settings.Add(new Setting { Name = this.Tag + "." + m_DBSettings[i].Name + ".User", Value = m_DBSettings[i].User });
                settings.Add(new Setting { Name = this.Tag + "." + m_DBSettings[i].Name + ".Password", Value = m_DBSettings[i].Password });
                settings.Add(new Setting { Name = this.Tag + "." + m_DBSettings[i].Name + ".Trusted", Value = m_DBSettings[i].Trusted.ToString() });
            }
            return settings;
        }

        void btnTest_Click(object sender, EventArgs e)
        {
            // Tests the values currently in the boxes, not the stored setting; the test shows
            // its own message.
            SqlConnectionTest.TestSqlConnection(this.cboDBType.Text, this.txtServer.Text, (int)this.numPort.Value,
                this.txtDatabase.Text, this.txtUser.Text, this.txtPassword.Text, this.chkTrusted.Checked);
        }

        /// <summary>
        /// Selects as many characters as the value's text has, e.g. 4 for 1433, so typing replaces
        /// the port rather than adding to it.
        /// </summary>
        void numPort_Enter(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Select(0, (sender as NumericUpDown).Value.ToString().Length);
            }
        }

        /// <summary>
        /// SetEnable runs before the write-back, so switching to Sqlite can put the default path
        /// into an empty database box. Both the row's type cell and the setting's DBType then take
        /// the new type.
        /// </summary>
        void cboDBType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
                return;

            this.IsModified = true;
            this.SetEnable();

            if (lvDBSettings.SelectedItems.Count > 0)
            {
                ListViewItem lvItem = lvDBSettings.SelectedItems[0];
                lvItem.SubItems[chDBType.DisplayIndex].Text = cboDBType.SelectedItem.ToString();
                DBSetting setting = m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.DBType = cboDBType.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Shared by the server, database, user and password boxes. Each call copies all four, so
        /// the selected setting matches the boxes whichever one changed.
        /// </summary>
        void txtServer_TextChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
                return;
            this.IsModified = true;

            if (this.lvDBSettings.SelectedItems.Count > 0)
            {
                DBSetting setting = m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.Server = this.txtServer.Text;
                setting.Database = this.txtDatabase.Text;
                setting.Password = this.txtPassword.Text;
                setting.User = this.txtUser.Text;
            }
        }

        /// <summary>
        /// Stores the check state in the selected row's setting; with no row selected, only the
        /// modified flag changes.
        /// </summary>
        void chkTrusted_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
                return;

            this.IsModified = true;

            if (this.lvDBSettings.SelectedItems.Count > 0)
            {
                DBSetting setting = m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.Trusted = this.chkTrusted.Checked;
            }
        }

        /// <summary>
        /// Also wired to the box's TextChanged in the constructor. It stores the current Value into
        /// the selected setting.
        /// </summary>
        void numPort_ValueChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
                return;

            this.IsModified = true;

            if (this.lvDBSettings.SelectedItems.Count > 0)
            {
                DBSetting setting = m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.Port = (int)this.numPort.Value;
            }
        }

        /// <summary>
        /// Adds an unnamed Sqlite connection at the end of both lists, so their indices stay
        /// matched, and selects only the new row.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            this.IsModified = true;
            DBSetting setting = new DBSetting
            {
                Name = "",
                DBType = "Sqlite",
                Server = "",
                Database = "",
                User = "",
                Password = "",
                Trusted = false,
                Port = 0
            };
            m_DBSettings.Add(setting);
            // The boxes are filled below with m_IsLoading set, so their handlers do not write
            // back.
            m_IsLoading = true;
            string[] arrString = new string[this.lvDBSettings.Columns.Count];
            arrString[chConnectionName.DisplayIndex] = setting.Name;
            arrString[chDBType.DisplayIndex] = setting.DBType;
            ListViewItem lvItem = new ListViewItem(arrString);
            lvItem.Tag = setting.Name;
            this.lvDBSettings.Items.Add(lvItem);
            // Deselects every earlier row, so the new row becomes the first selected index the
            // handlers use.
            for (int i = 0; i < this.lvDBSettings.Items.Count - 1; i++)
            {
                this.lvDBSettings.Items[i].Selected = false;
            }
            this.lvDBSettings.Items[this.lvDBSettings.Items.Count - 1].Selected = true;
            this.txtName.Text = setting.Name;
            this.cboDBType.Text = setting.DBType;
            this.txtServer.Text = setting.Server;
            this.txtDatabase.Text = setting.Database;
            this.txtUser.Text = setting.User;
            this.txtPassword.Text = setting.Password;
            this.chkTrusted.Checked = setting.Trusted;
            this.numPort.Value = setting.Port;
            // With an empty database and the Sqlite type, SetEnable puts the default path into the
            // new connection too.
            this.SetEnable();
            m_IsLoading = false;
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvDBSettings.SelectedItems.Count <= 0)
            {
                return;
            }
            // Starts one past the first selected index and drops by one per removed row, giving
            // the row to select next. Deleting only index 2 gives 3 - 1 = 2, the row that followed
            // it; deleting indices 0 and 1 gives 1 - 2 = -1, raised to 0 below.
            int nMaxSeletedIndex = lvDBSettings.SelectedIndices[0] + 1;
            // Walks the selection from the last index down, so removing a row never shifts the
            // index of a row still to be removed.
            for (int i = lvDBSettings.SelectedItems.Count - 1; i >= 0; i--)
            {
                // Removed by index, as both lists keep the same order; names may repeat.
                m_DBSettings.RemoveAt(lvDBSettings.SelectedIndices[i]);
                lvDBSettings.Items.Remove(lvDBSettings.SelectedItems[i]);
                nMaxSeletedIndex--;
            }
            if (nMaxSeletedIndex < 0) { nMaxSeletedIndex = 0; }
            // If the computed index is past the end, the new last row is selected instead; nothing
            // is selected when the list is empty.
            if (lvDBSettings.Items.Count > nMaxSeletedIndex)
            {
                lvDBSettings.Items[nMaxSeletedIndex].Selected = true;
            }
            else if (lvDBSettings.Items.Count > 0)
            {
                lvDBSettings.Items[lvDBSettings.Items.Count - 1].Selected = true;
            }
            this.IsModified = true;
            // Set so the boxes can be refilled below without counting as edits.
            this.m_IsLoading = true;
            if (lvDBSettings.SelectedItems.Count > 0)
            {
                DBSetting setting = m_DBSettings[lvDBSettings.SelectedIndices[0]];
                if (setting != null)
                {
                    this.txtName.Text = setting.Name;
                    this.cboDBType.Text = setting.DBType;
                    this.txtServer.Text = setting.Server;
                    this.txtDatabase.Text = setting.Database;
                    this.txtUser.Text = setting.User;
                    this.txtPassword.Text = setting.Password;
                    this.chkTrusted.Checked = setting.Trusted;
                    this.numPort.Value = setting.Port;
                }
            }
            // With no rows left, the boxes go back to blank values and the first type before
            // SetEnable updates which ones are usable.
            if (lvDBSettings.Items.Count <= 0)
            {
                txtName.Text = "";
                cboDBType.SelectedIndex = 0;
                this.txtServer.Text = "";
                this.txtDatabase.Text = "";
                this.txtUser.Text = "";
                this.txtPassword.Text = "";
                this.chkTrusted.Checked = false;
                this.numPort.Value = 0;
            }
            this.SetEnable();
            this.m_IsLoading = false;
        }

        /// <summary>
        /// Looks up by the row's index, which m_DBSettings shares. When nothing is selected, the
        /// boxes keep their last values.
        /// </summary>
        void lvDBSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filling the boxes would otherwise fire their change handlers, which would write the
            // same values back and mark the control modified.
            m_IsLoading = true;
            if (lvDBSettings.SelectedItems.Count > 0)
            {
                DBSetting setting = m_DBSettings[lvDBSettings.SelectedIndices[0]];
                if (setting != null)
                {
                    this.txtName.Text = setting.Name;
                    this.cboDBType.Text = setting.DBType;
                    this.txtServer.Text = setting.Server;
                    this.txtDatabase.Text = setting.Database;
                    this.txtUser.Text = setting.User;
                    this.txtPassword.Text = setting.Password;
                    this.chkTrusted.Checked = setting.Trusted;
                    this.numPort.Value = setting.Port;
                }
            }
            this.SetEnable();
            m_IsLoading = false;
        }

        void txtName_TextChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
                return;
            this.IsModified = true;

            if (this.lvDBSettings.SelectedItems.Count > 0)
            {
                ListViewItem lvItem = lvDBSettings.SelectedItems[0];
                // Renames both the row and the setting, so the list shows the stored name.
                lvItem.SubItems[chConnectionName.DisplayIndex].Text = txtName.Text;
                DBSetting setting = m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.Name = txtName.Text;
            }
        }

        /// <summary>
        /// A dot would break FillData's grouping. A name "A.B" would be saved as
        /// "ReceiveTrade.DatabaseSettings.A.B.Port", which splits into five parts with "A" as the
        /// name. Replacing the text fires txtName_TextChanged, which stores the cleaned name.
        /// </summary>
        void txtName_Leave(object sender, EventArgs e)
        {
            //连接名不能含"."
            if (this.txtName.Text.Contains("."))
            {
                this.txtName.Text = this.txtName.Text.Replace(".", "");
            }
        }

        /// <summary>
        /// Releases the designer's component container, if one was made, before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the edit boxes in a two-column table beside the add/delete buttons and the
        /// list. The control's Tag, "ReceiveTrade.DatabaseSettings", is the prefix FillData and
        /// GetValue use. The port box allows 0 to 65535, and the database, user and password boxes
        /// share the server box's change handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlRtDataBaseSet));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtName = new TextBox();
            this.label8 = new Label();
            this.label1 = new Label();
            this.cboDBType = new ComboBox();
            this.label2 = new Label();
            this.txtServer = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txtDatabase = new TextBox();
            this.label5 = new Label();
            this.txtUser = new TextBox();
            this.label6 = new Label();
            this.txtPassword = new TextBox();
            this.btnTest = new Button();
            this.numPort = new NumericUpDown();
            this.label7 = new Label();
            this.chkTrusted = new CheckBox();
            this.panel2 = new Panel();
            this.btnDelete = new Button();
            this.btnAdd = new Button();
            this.lvDBSettings = new CustomListView();
            this.chConnectionName = new ColumnHeader();
            this.chDBType = new ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.numPort)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboDBType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtServer, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtDatabase, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtUser, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnTest, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.numPort, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.chkTrusted, 1, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Tag = "Name";
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            this.txtName.Leave += new EventHandler(this.txtName_Leave);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboDBType
            // 
            resources.ApplyResources(this.cboDBType, "cboDBType");
            this.cboDBType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDBType.FormattingEnabled = true;
            this.cboDBType.Items.AddRange(new object[] {
                resources.GetString("cboDBType.Items"),
                resources.GetString("cboDBType.Items1"),
                resources.GetString("cboDBType.Items2"),
                resources.GetString("cboDBType.Items3"),
                resources.GetString("cboDBType.Items4")});
            this.cboDBType.Name = "cboDBType";
            this.cboDBType.Tag = "DBType";
            this.cboDBType.SelectedIndexChanged += new EventHandler(this.cboDBType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtServer
            // 
            resources.ApplyResources(this.txtServer, "txtServer");
            this.txtServer.Name = "txtServer";
            this.txtServer.Tag = "Server";
            this.txtServer.TextChanged += new EventHandler(this.txtServer_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtDatabase
            // 
            resources.ApplyResources(this.txtDatabase, "txtDatabase");
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Tag = "Database";
            this.txtDatabase.TextChanged += new EventHandler(this.txtServer_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtUser
            // 
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.Name = "txtUser";
            this.txtUser.Tag = "User";
            this.txtUser.TextChanged += new EventHandler(this.txtServer_TextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Tag = "Password";
            this.txtPassword.TextChanged += new EventHandler(this.txtServer_TextChanged);
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // numPort
            // 
            resources.ApplyResources(this.numPort, "numPort");
            this.numPort.Maximum = new decimal(new int[] {
                65535,
                0,
                0,
                0});
            this.numPort.Name = "numPort";
            this.numPort.Tag = "Port";
            this.numPort.ValueChanged += new EventHandler(this.numPort_ValueChanged);
            this.numPort.Enter += new EventHandler(this.numPort_Enter);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // chkTrusted
            // 
            resources.ApplyResources(this.chkTrusted, "chkTrusted");
            this.chkTrusted.Name = "chkTrusted";
            this.chkTrusted.Tag = "Trusted";
            this.chkTrusted.UseVisualStyleBackColor = true;
            this.chkTrusted.CheckedChanged += new EventHandler(this.chkTrusted_CheckedChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.btnAdd);
            this.panel2.Name = "panel2";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // lvDBSettings
            // 
            resources.ApplyResources(this.lvDBSettings, "lvDBSettings");
            this.lvDBSettings.BackColor = System.Drawing.Color.White;
            this.lvDBSettings.Columns.AddRange(new ColumnHeader[] {
                this.chConnectionName,
                this.chDBType});
            this.lvDBSettings.FullRowSelect = true;
            this.lvDBSettings.HideSelection = false;
            this.lvDBSettings.Name = "lvDBSettings";
            this.lvDBSettings.Tag = "";
            this.lvDBSettings.UseCompatibleStateImageBehavior = false;
            this.lvDBSettings.View = View.Details;
            this.lvDBSettings.SelectedIndexChanged += new EventHandler(this.lvDBSettings_SelectedIndexChanged);
            // 
            // chConnectionName
            // 
            resources.ApplyResources(this.chConnectionName, "chConnectionName");
            // 
            // chDBType
            // 
            resources.ApplyResources(this.chDBType, "chDBType");
            // 
            // ctlRtDataBaseSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lvDBSettings);
            this.Name = "ctlRtDataBaseSet";
            this.Tag = "ReceiveTrade.DatabaseSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.numPort)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
