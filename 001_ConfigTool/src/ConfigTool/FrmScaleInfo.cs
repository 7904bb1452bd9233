/*
 * Edits one scale record in a dialog, either a new one or an existing one passed in. The
 * constructor fills the scale-type list from XmlEnum names and the connection-type list from enum
 * names. It also keeps the status, the scale and the list of existing scales. The Load handler
 * then reads a default decimal-places setting from the task server and, in Modify mode, copies the
 * scale's fields into the controls. Save checks the required fields and that no other scale shares
 * the same number, CWAN ID and store ID, then writes the controls into the scale and hands it with
 * the status to OnSaveScaleInfo subscribers before closing with OK.
 */
namespace ConfigTool
{
    using PRIRONOR.Common.Data;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class FrmScaleInfo : Form
    {
        private IContainer components;
        private ComboBox cboCommType;
        private ComboBox cboScaleType;
        private Button btnExit;
        private Button btnSave;
        private Label label6;
        private TextBox txtScaleName;
        private Label label3;
        private TextBox txtIPAddress;
        private Label label4;
        private Label label2;
        private TextBox txtMacAddress;
        private Label lblMacAddress;
        private Label lblDecimalDigits;
        private NumericUpDown numDecimalDigits;
        private Label label1;
        private TextBox txtServerIP;
        private Label label5;
        private NumericUpDown numServerPort;
        private Label label7;
        private Label lblLocalStoreID;
        private Label lblCWANID;
        private TextBox txtCWANID;
        private NumericUpDown txtScaleID;
        private Label lblScalePort;
        private NumericUpDown numScalePort;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox txtStoreID;
        /// <summary>
        /// Scale being edited; null for a new one until Save creates it. In Modify mode Save
        /// changes the caller's object in place.
        /// </summary>
        private Scale _scaleInfo;
        /// <summary>
        /// Compared with "Add" and "Modify" in the Load handler, where any other value leaves the
        /// controls at their designer defaults; passed unchanged to OnSaveScaleInfo.
        /// </summary>
        private string _frmStatus;
        /// <summary>
        /// Existing scales searched by Save for a clash; null or empty skips the check.
        /// </summary>
        private System.Collections.Generic.List<Scale> _scales;
        private int _scaleEnvironment;

        /// <summary>
        /// Raised by btnSave_Click.
        /// </summary>
        public event SaveScaleInfo OnSaveScaleInfo;

        /// <summary>
        /// Fills both lists before the form loads, since the Load handler looks up the stored
        /// scale's values among these items.
        /// </summary>
        public FrmScaleInfo(string status, Scale scaleinfo, System.Collections.Generic.List<Scale> scales, int scaleEnvironment)
        {
            this.InitializeComponent();
            this.cboScaleType.Items.Clear();
            try
            {
                // Fields without an XmlEnumAttribute are skipped, so the list holds only XML
                // names, which Save stores as ScaleType. An exception here keeps the names added
                // so far.
                FieldInfo[] fields = typeof(PRIRONOR.Common.Data.ScaleTypeEnums).GetFields();
                foreach (FieldInfo info in fields)
                {
                    object[] customAttributes = info.GetCustomAttributes(typeof(XmlEnumAttribute), false);
                    if ((customAttributes != null) && (customAttributes.Length > 0))
                    {
                        XmlEnumAttribute attribute = (XmlEnumAttribute) customAttributes[0];
                        this.cboScaleType.Items.Add(attribute.Name);
                    }
                }
            }
            catch (Exception)
            {
            }
            this.cboCommType.Items.Clear();
            // Connection types are listed by their enum names, the same text that Save stores and
            // cboCommType_SelectedIndexChanged compares.
            foreach (string str in Enum.GetNames(typeof(PRIRONOR.Common.Data.ConnectTypeEnums)))
            {
                this.cboCommType.Items.Add(str);
            }
            this._frmStatus = status;
            this._scaleInfo = scaleinfo;
            this._scales = scales;
            this._scaleEnvironment = scaleEnvironment;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both required-field checks and the clash check run before any control is written into
        /// the scale, so a rejected save leaves an existing scale's fields untouched.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtScaleID.Text))
            {
                MessageBox.Show(ConfigTool.Properties.Resources.ScaleInfoInputScaleNoBlank, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtScaleID.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.cboScaleType.Text))
            {
                MessageBox.Show(ConfigTool.Properties.Resources.ScaleInfoInputScaleTypeBlank, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.cboScaleType.Focus();
                return;
            }
            // A new scale gets a fresh GUID before the clash check, so the DeviceID comparison
            // below never skips another scale for it. If the save is rejected, the next try reuses
            // the same GUID.
            if (this._scaleInfo == null)
            {
                this._scaleInfo = new Scale();
                this._scaleInfo.DeviceID = Guid.NewGuid().ToString();
            }
            if ((this._scales != null) && (this._scales.Count > 0))
            {
                bool duplicate = false;
                // The key joins number, CWAN ID and store ID with commas, treating missing IDs as
                // empty. Example: number 5, CWAN ID " A1 " and a blank store give "5,A1,", which
                // matches another scale with ScaleNo 5, CWANID "A1" and a null LocalStoreID.
                string key = this.txtScaleID.Text + "," + this.txtCWANID.Text.Trim() + "," + this.txtStoreID.Text.Trim();
                foreach (Scale scale in this._scales)
                {
                    // Skipping the scale with the same DeviceID lets an edited scale keep its own
                    // key.
                    if (scale.DeviceID != this._scaleInfo.DeviceID)
                    {
                        string otherKey = scale.ScaleNo + "," + (string.IsNullOrEmpty(scale.CWANID) ? "" : scale.CWANID.Trim()) + "," + (string.IsNullOrEmpty(scale.LocalStoreID) ? "" : scale.LocalStoreID.Trim());
                        if (key == otherKey)
                        {
                            duplicate = true;
                            break;
                        }
                    }
                }
                if (duplicate)
                {
                    MessageBox.Show(ConfigTool.Properties.Resources.ScaleInfoInputScaleRepeat, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // The cast cannot overflow because the box's maximum is int.MaxValue.
            this._scaleInfo.ScaleNo = (int) this.txtScaleID.Value;
            this._scaleInfo.ScaleName = this.txtScaleName.Text;
            // Falls back to Network when no connection type is chosen.
            this._scaleInfo.ConnectType = ConnectTypeEnums.Network.ToString();
            if (!string.IsNullOrEmpty(this.cboCommType.Text))
            {
                this._scaleInfo.ConnectType = this.cboCommType.Text;
            }
            this._scaleInfo.ScaleType = this.cboScaleType.Text;
            // Both parameter sets are rebuilt and filled whatever the connection type, so server
            // address and port are saved even while their boxes are disabled.
            this._scaleInfo.ConnectParams = new ScaleConnectParams();
            this._scaleInfo.ConnectParams.NetworkParams = new ScaleConnectParamsNetworkParams();
            this._scaleInfo.ConnectParams.NetworkParams.Address = this.txtIPAddress.Text;
            this._scaleInfo.ConnectParams.NetworkParams.Port = (int) this.numScalePort.Value;
            this._scaleInfo.ConnectParams.InternetParams = new ScaleConnectParamsInternetParams();
            this._scaleInfo.ConnectParams.InternetParams.Address = this.txtServerIP.Text;
            this._scaleInfo.ConnectParams.InternetParams.Port = (int) this.numServerPort.Value;
            this._scaleInfo.DecimalDigits = (int) this.numDecimalDigits.Value;
            this._scaleInfo.MacAddress = this.txtMacAddress.Text;
            this._scaleInfo.LocalStoreID = this.txtStoreID.Text.Trim();
            this._scaleInfo.CWANID = this.txtCWANID.Text.Trim();
            if (this.OnSaveScaleInfo != null)
            {
                this.OnSaveScaleInfo(this._scaleInfo, this._frmStatus);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Server address and port boxes are enabled only for the Internet type. Setting
        /// cboCommType in the Load handler raises this as well, so a loaded scale's type is
        /// applied.
        /// </summary>
        private void cboCommType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboCommType.Text == ConnectTypeEnums.Internet.ToString())
            {
                this.txtServerIP.Enabled = true;
                this.numServerPort.Enabled = true;
            }
            else
            {
                this.txtServerIP.Enabled = false;
                this.numServerPort.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Decimal places default to 2 unless the first setting with this exact name parses as a
        /// decimal. Any exception, such as a decimal-places value outside 0–10, silently ends
        /// loading and leaves the remaining fields as they were.
        /// </summary>
        private void FrmScaleInfo_Load(object sender, EventArgs e)
        {
            try
            {
                decimal decimalDigits = 2;
                TaskServer.TaskServerModule module = new TaskServer.TaskServerModule();
                // Settings are queried before the status is checked, so a failure here also stops
                // a Modify form from being filled.
                System.Collections.Generic.List<Setting> list = module.QuerySettings();
                foreach (Setting setting in list)
                {
                    if (string.Compare(setting.Name, "MTScaleKey.UserSettings.DecimalDigits") == 0)
                    {
                        if (!decimal.TryParse(setting.Value, out decimal parsed))
                        {
                            break;
                        }
                        decimalDigits = parsed;
                        break;
                    }
                }
                // In Add mode only the decimal places change; number, ports 3001 and 8001 and the
                // other fields keep their designer defaults.
                if (this._frmStatus == "Add")
                {
                    this.numDecimalDigits.Value = decimalDigits;
                }
                else if (this._frmStatus == "Modify")
                {
                    if (this._scaleInfo != null)
                    {
                        this.txtScaleID.Value = this._scaleInfo.ScaleNo;
                        this.txtScaleName.Text = this._scaleInfo.ScaleName;
                        // A stored type missing from the list falls back to the first entry, which
                        // Save then writes back.
                        if (this.cboCommType.Items.Contains(this._scaleInfo.ConnectType.ToString()))
                        {
                            this.cboCommType.Text = this._scaleInfo.ConnectType.ToString();
                        }
                        else
                        {
                            this.cboCommType.SelectedIndex = 0;
                        }
                        if (this.cboScaleType.Items.Contains(this._scaleInfo.ScaleType.ToString()))
                        {
                            this.cboScaleType.Text = this._scaleInfo.ScaleType.ToString();
                        }
                        else
                        {
                            this.cboScaleType.SelectedIndex = 0;
                        }
                        if (this._scaleInfo.ConnectParams != null)
                        {
                            if (this._scaleInfo.ConnectParams.NetworkParams != null)
                            {
                                this.txtIPAddress.Text = this._scaleInfo.ConnectParams.NetworkParams.Address;
                                // Ports outside 1–65535, such as an unused 0, are brought into the
                                // box's range.
                                this.numScalePort.Value = Math.Max(this.numScalePort.Minimum, Math.Min(this.numScalePort.Maximum, this._scaleInfo.ConnectParams.NetworkParams.Port));
                            }
                            if (this._scaleInfo.ConnectParams.InternetParams != null)
                            {
                                this.txtServerIP.Text = this._scaleInfo.ConnectParams.InternetParams.Address;
                                // Same clamp for the server port; a stored 70000, for example,
                                // shows as 65535.
                                this.numServerPort.Value = Math.Max(this.numServerPort.Minimum, Math.Min(this.numServerPort.Maximum, this._scaleInfo.ConnectParams.InternetParams.Port));
                            }
                        }
                        // The scale's own decimal places win over the setting; only a scale with
                        // none takes the setting or the default of 2.
                        if (this._scaleInfo.DecimalDigits.HasValue)
                        {
                            this.numDecimalDigits.Value = this._scaleInfo.DecimalDigits.Value;
                        }
                        else
                        {
                            this.numDecimalDigits.Value = decimalDigits;
                        }
                        this.txtMacAddress.Text = this._scaleInfo.MacAddress;
                        // Shown trimmed, matching the trimmed text that Save writes and compares.
                        this.txtStoreID.Text = string.IsNullOrEmpty(this._scaleInfo.LocalStoreID) ? "" : this._scaleInfo.LocalStoreID.Trim();
                        this.txtCWANID.Text = string.IsNullOrEmpty(this._scaleInfo.CWANID) ? "" : this._scaleInfo.CWANID.Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lays out label and input pairs in a four-column table, rows 0 to 5, with Save and Exit
        /// in a nested table at row 7 spanning all columns. Exit carries DialogResult.Cancel, while
        /// Save sets OK itself only after its checks pass.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmScaleInfo));
            this.cboScaleType = new ComboBox();
            this.btnExit = new Button();
            this.btnSave = new Button();
            this.label6 = new Label();
            this.txtScaleName = new TextBox();
            this.label3 = new Label();
            this.txtIPAddress = new TextBox();
            this.label4 = new Label();
            this.label2 = new Label();
            this.txtMacAddress = new TextBox();
            this.lblMacAddress = new Label();
            this.lblDecimalDigits = new Label();
            this.numDecimalDigits = new NumericUpDown();
            this.label1 = new Label();
            this.txtServerIP = new TextBox();
            this.label5 = new Label();
            this.numServerPort = new NumericUpDown();
            this.cboCommType = new ComboBox();
            this.label7 = new Label();
            this.lblLocalStoreID = new Label();
            this.lblCWANID = new Label();
            this.txtCWANID = new TextBox();
            this.txtScaleID = new NumericUpDown();
            this.lblScalePort = new Label();
            this.numScalePort = new NumericUpDown();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.txtStoreID = new System.Windows.Forms.TextBox();
            this.numDecimalDigits.BeginInit();
            this.numServerPort.BeginInit();
            this.txtScaleID.BeginInit();
            this.numScalePort.BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.cboScaleType, "cboScaleType");
            this.cboScaleType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboScaleType.FormattingEnabled = true;
            this.cboScaleType.Name = "cboScaleType";
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.txtScaleName, "txtScaleName");
            this.txtScaleName.Name = "txtScaleName";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.txtMacAddress, "txtMacAddress");
            this.txtMacAddress.Name = "txtMacAddress";
            resources.ApplyResources(this.lblMacAddress, "lblMacAddress");
            this.lblMacAddress.Name = "lblMacAddress";
            resources.ApplyResources(this.lblDecimalDigits, "lblDecimalDigits");
            this.lblDecimalDigits.Name = "lblDecimalDigits";
            resources.ApplyResources(this.numDecimalDigits, "numDecimalDigits");
            this.numDecimalDigits.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numDecimalDigits.Name = "numDecimalDigits";
            this.numDecimalDigits.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numDecimalDigits.Enter += new EventHandler(this.txtScaleID_Enter);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.txtServerIP, "txtServerIP");
            this.txtServerIP.Name = "txtServerIP";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.numServerPort, "numServerPort");
            this.numServerPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numServerPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numServerPort.Name = "numServerPort";
            this.numServerPort.Value = new decimal(new int[] { 8001, 0, 0, 0 });
            this.numServerPort.Enter += new EventHandler(this.txtScaleID_Enter);
            resources.ApplyResources(this.cboCommType, "cboCommType");
            this.cboCommType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCommType.FormattingEnabled = true;
            this.cboCommType.Name = "cboCommType";
            this.cboCommType.SelectedIndexChanged += new EventHandler(this.cboCommType_SelectedIndexChanged);
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.lblLocalStoreID, "lblLocalStoreID");
            this.lblLocalStoreID.Name = "lblLocalStoreID";
            resources.ApplyResources(this.lblCWANID, "lblCWANID");
            this.lblCWANID.Name = "lblCWANID";
            resources.ApplyResources(this.txtCWANID, "txtCWANID");
            this.txtCWANID.Name = "txtCWANID";
            resources.ApplyResources(this.txtScaleID, "txtScaleID");
            this.txtScaleID.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.txtScaleID.Name = "txtScaleID";
            this.txtScaleID.Enter += new EventHandler(this.txtScaleID_Enter);
            resources.ApplyResources(this.lblScalePort, "lblScalePort");
            this.lblScalePort.Name = "lblScalePort";
            resources.ApplyResources(this.numScalePort, "numScalePort");
            this.numScalePort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numScalePort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numScalePort.Name = "numScalePort";
            this.numScalePort.Value = new decimal(new int[] { 3001, 0, 0, 0 });
            this.numScalePort.Enter += new EventHandler(this.txtScaleID_Enter);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCWANID, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCWANID, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.numServerPort, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.numScalePort, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboCommType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.numDecimalDigits, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtMacAddress, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtScaleID, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMacAddress, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblDecimalDigits, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label1, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtServerIP, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label4, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblScalePort, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtScaleName, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboScaleType, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtIPAddress, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblLocalStoreID, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtStoreID, 1, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 4);
            this.tableLayoutPanel2.Controls.Add(this.btnExit, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSave, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            resources.ApplyResources(this.txtStoreID, "txtStoreID");
            this.txtStoreID.Name = "txtStoreID";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmScaleInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.FrmScaleInfo_Load);
            this.numDecimalDigits.EndInit();
            this.numServerPort.EndInit();
            this.txtScaleID.EndInit();
            this.numScalePort.EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shared by the four numeric boxes: selects the whole number on focus so typing replaces
        /// it. For 3001 it selects four characters.
        /// </summary>
        private void txtScaleID_Enter(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Select(0, (sender as NumericUpDown).Value.ToString().Length);
            }
        }

        /// <summary>
        /// Signature of OnSaveScaleInfo: the saved scale and the status string the form was opened
        /// with.
        /// </summary>
        public delegate void SaveScaleInfo(Scale scaleinfo, string status);
    }
}
