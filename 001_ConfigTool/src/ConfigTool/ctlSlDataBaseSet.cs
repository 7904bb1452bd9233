/*
 * Edits a list of named database connections kept as flat settings named
 * "<Tag>.<connection>.<field>". FillData parses the incoming settings into m_DBSettings and adds
 * one list row per entry. Selecting a row copies its entry into the edit controls, and the change
 * handlers write control values back into the entry at the selected index. While m_IsLoading is
 * set, those handlers return early, so controls filled by code are neither marked modified nor
 * written back. The list rows and m_DBSettings must stay in the same order, because each handler
 * uses the selected row index as the index into m_DBSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PRIRONOR.Common.Data;
using TaskServer;

namespace ConfigTool
{
    public partial class ctlSlDataBaseSet : ConfigControl
    {
        /// <summary>
        /// Set while code fills the controls (construction, loading, add, delete, selection) so the
        /// change handlers ignore those updates.
        /// </summary>
        private bool m_IsLoading;
        /// <summary>
        /// One entry per list row, in row order; handlers change entries in place through this
        /// list.
        /// </summary>
        private List<DBSetting> m_DBSettings = new List<DBSetting>();

        public ctlSlDataBaseSet()
        {
            this.m_IsLoading = true;

            InitializeComponent();

            this.Init();
            SetEnable();

            // The port handler also runs when the text in the box changes, not only when its value
            // changes.
            numPort.TextChanged += new EventHandler(numPort_ValueChanged);

            this.m_IsLoading = false;
        }

        /// <summary>
        /// Enables every edit control only if the list has at least one row. The final block then
        /// sets port, server, user, password and trusted from the type alone, leaving name, type
        /// and database to the first block.
        /// </summary>
        private void SetEnable()
        {
            this.cboDBType.Enabled = lvDBSettings.Items.Count > 0;
            this.numPort.Enabled = lvDBSettings.Items.Count > 0;
            this.txtServer.Enabled = lvDBSettings.Items.Count > 0;            
            this.txtDatabase.Enabled = lvDBSettings.Items.Count > 0;
            this.txtUser.Enabled = lvDBSettings.Items.Count > 0;
            this.txtPassword.Enabled = lvDBSettings.Items.Count > 0;
            this.chkTrusted.Enabled = lvDBSettings.Items.Count > 0;
            this.txtName.Enabled = lvDBSettings.Items.Count > 0;
            this.btnTest.Enabled = lvDBSettings.Items.Count > 0;

            if (this.cboDBType.SelectedItem?.ToString() == "Sqlite" && this.txtDatabase.Text == "")
            {
                // The base path and the relative part are joined by plain concatenation, so no
                // separator is added between them.
                this.txtDatabase.Text = ConfigToolHelper.Instance.ScaleKeyPath + "Database/Trade.sqlite";
                // Stored here too, as the change handler is off while an entry is loaded.
                if (lvDBSettings.SelectedItems.Count > 0)
                {
                    this.m_DBSettings[lvDBSettings.SelectedIndices[0]].Database = this.txtDatabase.Text;
                }
            }

            // These checks compare against the combo item text, which comes from the resources; a
            // different item text would change which controls are enabled.
            this.numPort.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
            this.txtServer.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
            this.txtUser.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
            this.txtPassword.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
            this.chkTrusted.Enabled = this.cboDBType.SelectedItem?.ToString() != "Sqlite";
        }

        private void Init()
        {
            // Runs while m_IsLoading is still true from the constructor, so the type handler
            // returns early.
            this.cboDBType.SelectedIndex = 0;
        }

        public override void FillData(List<Setting> lstSettings)
        {
            // With null input, the current entries and rows are left as they are.
            if (lstSettings == null)
            {
                this.IsModified = false;
                return;
            }

            this.m_IsLoading = true;

            this.lvDBSettings.Items.Clear();
            this.m_DBSettings = new List<DBSetting>();

            // With the Tag "ReceiveSupervisionLog.DatabaseSettings",
            // "ReceiveSupervisionLog.DatabaseSettings.Main.Server" splits into 4 parts and is
            // kept. "ReceiveSupervisionLog.DatabaseSettings.DeleteAll" has only 3 parts, so it is
            // dropped.
            this.m_Settings = lstSettings.Where(o => o.Name.StartsWith(this.Tag.ToString() + ".") && o.Name.Split('.').Length > 3).ToList();

            // Part [2] is the connection name, so "Main" collects every field of that connection
            // into one group.
            var dictGroup = this.m_Settings.GroupBy(o => o.Name.Split('.')[2]).ToDictionary(g => g.Key, g => g.ToList());
            foreach (var key in dictGroup.Keys)
            {
                var setting = new DBSetting();
                setting.Name = key;

                foreach (var item in dictGroup[key])
                {
                    // Fields are matched by their full name. A name with extra parts, such as
                    // "...Main.Server.X", lands in the "Main" group but matches no field and is
                    // ignored. Missing fields stay null, 0 or false.
                    if (item.Name == this.Tag.ToString() + "." + key + ".DBType")
                    {
                        setting.DBType = item.Value;
                    }
                    else if (item.Name == this.Tag.ToString() + "." + key + ".Database")
                    {
                        setting.Database = item.Value;
                    }
                    else if (item.Name == this.Tag.ToString() + "." + key + ".Password")
                    {
                        setting.Password = item.Value;
                    }
                    else if (item.Name == this.Tag.ToString() + "." + key + ".Port")
                    {
                        int port;
                        // If the text does not parse, port is left at 0.
                        int.TryParse(item.Value, out port);
                        setting.Port = port;
                    }
                    else if (item.Name == this.Tag.ToString() + "." + key + ".Server")
                    {
                        setting.Server = item.Value;
                    }
                    else if (item.Name == this.Tag.ToString() + "." + key + ".Trusted")
                    {
                        // Only "true" in any case, with surrounding spaces allowed, gives true.
                        // This also reads back the "True" and "False" that GetValue writes.
                        setting.Trusted = string.Equals(item.Value.Trim(), "true", StringComparison.OrdinalIgnoreCase);
                    }
                    else if (item.Name == this.Tag.ToString() + "." + key + ".User")
                    {
                        setting.User = item.Value;
                    }
                }

                this.m_DBSettings.Add(setting);

                // リストビューに表示
                string[] items = new string[lvDBSettings.Columns.Count];
                // Texts are placed at each column's DisplayIndex, the same index the handlers use
                // when they update sub-items.
                items[chConnectionName.DisplayIndex] = setting.Name;
                items[chDBType.DisplayIndex] = setting.DBType;

                var item1 = new ListViewItem(items);
                // The row Tag keeps the name as loaded; a later rename updates only the sub-item
                // text.
                item1.Tag = setting.Name;
                this.lvDBSettings.Items.Add(item1);
            }

            if (lvDBSettings.Items.Count > 0)
            {
                // Selecting the first row lets the selection handler fill the edit controls.
                this.lvDBSettings.Items[0].Selected = true;
            }

            this.m_IsLoading = false;

            // Cleared last, so the page starts unmodified after loading.
            this.IsModified = false;
        }

        public override List<Setting> GetValue()
        {
            var listSetting = new List<Setting>();

            // A marker with no value goes first, followed by seven fields per entry. Two entries
            // give 15 settings.
            listSetting.Add(new Setting { Name = this.Tag.ToString() + ".DeleteAll" });

            for (int i = 0; i < this.m_DBSettings.Count; i++)
            {
                // An empty connection name gives "<Tag>..DBType". That splits into 4 parts with an
                // empty third part, so FillData reads it back under the key "".
                listSetting.Add(new Setting { Name = this.Tag.ToString() + "." + this.m_DBSettings[i].Name + ".DBType", Value = this.m_DBSettings[i].DBType });
                listSetting.Add(new Setting { Name = this.Tag.ToString() + "." + this.m_DBSettings[i].Name + ".Server", Value = this.m_DBSettings[i].Server });
                listSetting.Add(new Setting { Name = this.Tag.ToString() + "." + this.m_DBSettings[i].Name + ".Port", Value = this.m_DBSettings[i].Port.ToString() });
                listSetting.Add(new Setting { Name = this.Tag.ToString() + "." + this.m_DBSettings[i].Name + ".Database", Value = this.m_DBSettings[i].Database });
                listSetting.Add(new Setting { Name = this.Tag.ToString() + "." + this.m_DBSettings[i].Name + ".User", Value = this.m_DBSettings[i].User });
                listSetting.Add(new Setting { Name = this.Tag.ToString() + "." + this.m_DBSettings[i].Name + ".Password", Value = this.m_DBSettings[i].Password });
                listSetting.Add(new Setting { Name = this.Tag.ToString() + "." + this.m_DBSettings[i].Name + ".Trusted", Value = this.m_DBSettings[i].Trusted.ToString() });
            }

            return listSetting;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Tests the values currently in the controls, not the stored entry; the test shows
            // its own message.
            SqlConnectionTest.TestSqlConnection(this.cboDBType.Text, this.txtServer.Text, (int)this.numPort.Value,
                this.txtDatabase.Text, this.txtUser.Text, this.txtPassword.Text, this.chkTrusted.Checked);
        }

        /// <summary>
        /// Selects the digits of the current value so that typing replaces them.
        /// </summary>
        private void numPort_Enter(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Select(0, (sender as NumericUpDown).Value.ToString().Length);
            }
        }

        private void cboDBType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
            {
                return;
            }

            this.IsModified = true;
            // Runs before the type is stored. It reads the combo directly, and for Sqlite it may
            // also fill in and store the default database path.
            SetEnable();

            if (lvDBSettings.SelectedItems.Count > 0)
            {
                var item = lvDBSettings.SelectedItems[0];
                // Keeps the list's type column in step with the stored entry.
                item.SubItems[this.chDBType.DisplayIndex].Text = this.cboDBType.SelectedItem.ToString();

                var setting = this.m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.DBType = this.cboDBType.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Shared by the server, database, user and password boxes. Whichever box changed, all four
        /// are copied into the selected entry.
        /// </summary>
        private void txtServer_TextChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
            {
                return;
            }

            this.IsModified = true;

            if (lvDBSettings.SelectedItems.Count > 0)
            {
                var setting = this.m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.Server = this.txtServer.Text;
                setting.Database = this.txtDatabase.Text;
                setting.Password = this.txtPassword.Text;
                setting.User = this.txtUser.Text;
            }
        }

        private void chkTrusted_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
            {
                return;
            }

            this.IsModified = true;

            if (lvDBSettings.SelectedItems.Count > 0)
            {
                var setting = this.m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.Trusted = this.chkTrusted.Checked;
            }
        }

        private void numPort_ValueChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
            {
                return;
            }

            this.IsModified = true;

            if (lvDBSettings.SelectedItems.Count > 0)
            {
                var setting = this.m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.Port = (int)this.numPort.Value;
            }
        }

        /// <summary>
        /// A new entry starts as Sqlite with empty strings, port 0 and trusted off.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.IsModified = true;

            var dbSetting = new DBSetting() { Name = "", DBType = "Sqlite", 
                Server = "", Database = "", User = "", Password = "", Trusted = false, Port = 0 };

            this.m_DBSettings.Add(dbSetting);

            // Set so that filling the controls below does not run the change handlers.
            this.m_IsLoading = true;

            // リストビューに表示
            string[] items = new string[lvDBSettings.Columns.Count];
            items[chConnectionName.DisplayIndex] = dbSetting.Name;
            items[chDBType.DisplayIndex] = dbSetting.DBType;

            var item = new ListViewItem(items);
            item.Tag = dbSetting.Name;
            this.lvDBSettings.Items.Add(item);

            // Leaves only the new last row selected, so SelectedIndices[0] points at the new
            // entry.
            for (int i = 0; i < lvDBSettings.Items.Count - 1; i++)
            {
                this.lvDBSettings.Items[i].Selected = false;
            }
            lvDBSettings.Items[lvDBSettings.Items.Count - 1].Selected = true;

            this.txtName.Text = dbSetting.Name;
            this.cboDBType.Text = dbSetting.DBType;
            this.txtServer.Text = dbSetting.Server;
            this.txtDatabase.Text = dbSetting.Database;
            this.txtUser.Text = dbSetting.User;
            this.txtPassword.Text = dbSetting.Password;
            this.chkTrusted.Checked = dbSetting.Trusted;
            this.numPort.Value = dbSetting.Port;
            // With the type Sqlite and an empty database, this fills in the default path and
            // stores it in the new entry.
            SetEnable();

            this.m_IsLoading = false;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lvDBSettings.SelectedItems.Count <= 0)
            {
                return;
            }

            // Index one past the first selected row, lowered once for each removed row. With rows
            // 0 to 4 and row 2 deleted, it ends at 2, which is the old row 3. Deleting row 4 gives
            // 4, which is out of range with 4 rows left, so the last row is selected instead.
            int currentIndex = this.lvDBSettings.SelectedIndices[0] + 1;

            // Removes from the highest selected index down, so the indices still to be removed are
            // not shifted.
            for (int i = lvDBSettings.SelectedItems.Count - 1; i >= 0; i--)
            {
                // Removed by index, as both lists keep the same order; names may repeat.
                this.m_DBSettings.RemoveAt(this.lvDBSettings.SelectedIndices[i]);
                this.lvDBSettings.Items.Remove(this.lvDBSettings.SelectedItems[i]);

                currentIndex--;
            }

            // Selecting rows 0 and 1 gives 1 - 2 = -1, which is raised to 0.
            if (currentIndex < 0)
            {
                currentIndex = 0;
            }

            if (this.lvDBSettings.Items.Count > currentIndex)
            {
                this.lvDBSettings.Items[currentIndex].Selected = true;
            }
            else if (this.lvDBSettings.Items.Count > 0)
            {
                this.lvDBSettings.Items[this.lvDBSettings.Items.Count - 1].Selected = true;
            }

            this.IsModified = true;

            // Set after the new selection, so the field handlers ignore the controls refilled
            // below.
            this.m_IsLoading = true;

            if (lvDBSettings.SelectedItems.Count > 0)
            {
                var setting = this.m_DBSettings[lvDBSettings.SelectedIndices[0]];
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

            // With no rows left, the controls are reset to empty values and the first type.
            if (lvDBSettings.Items.Count <= 0)
            {
                // 全件削除した場合はクリアする
                this.txtName.Text = "";
                this.cboDBType.SelectedIndex = 0;
                this.txtServer.Text = "";
                this.txtDatabase.Text = "";
                this.txtUser.Text = "";
                this.txtPassword.Text = "";
                this.chkTrusted.Checked = false;
                this.numPort.Value = 0;
            }

            SetEnable();

            this.m_IsLoading = false;
        }

        /// <summary>
        /// Sets and clears m_IsLoading itself. It clears the flag unconditionally at the end, even
        /// when the selection changes inside a method that had set it.
        /// </summary>
        private void lvDBSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_IsLoading = true;

            if (lvDBSettings.SelectedItems.Count > 0)
            {
                // Looks the setting up by index, so with duplicate names the selected one is shown.
                var setting = this.m_DBSettings[lvDBSettings.SelectedIndices[0]];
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

            // Still runs when nothing is selected; the controls then keep their previous values.
            SetEnable();

            this.m_IsLoading = false;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (this.m_IsLoading)
            {
                return;
            }

            this.IsModified = true;

            if (lvDBSettings.SelectedItems.Count > 0)
            {
                var item = lvDBSettings.SelectedItems[0];
                // Updates the visible name column; the row Tag is not changed.
                item.SubItems[this.chConnectionName.DisplayIndex].Text = this.txtName.Text;

                var setting = this.m_DBSettings[lvDBSettings.SelectedIndices[0]];
                setting.Name = this.txtName.Text;
            }
        }

        /// <summary>
        /// Dots are stripped because the name becomes one dot-separated part of each setting name.
        /// "a.b" would be read back under the key "a", so it becomes "ab". Setting Text raises
        /// TextChanged, which stores the stripped name.
        /// </summary>
        private void txtName_Leave(object sender, EventArgs e)
        {
            if (this.txtName.Text.Contains("."))
            {
                this.txtName.Text = this.txtName.Text.Replace(".", "");
            }
        }

        /// <summary>
        /// A mutable holder for one connection; handlers change its fields through the reference
        /// held in m_DBSettings.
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
    }
}
