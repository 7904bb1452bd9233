/*
 * Builds the main window and forwards its toolbar clicks to the shared MonitorLogs instance, which
 * writes rows into this form's list view once FrmMain_Load has handed that list over. Start and
 * stop are passed on without checks here. Closing the window, including through the Exit button,
 * stops the monitor only if it reports running.
 */
using System;
using System.Windows.Forms;

namespace ConfigTool {
    /// <summary>
    /// Main window: a live list of what the scale-key service reports on its monitor port, and a
    /// toolbar that opens the settings and starts or stops the monitor.
    /// </summary>
    public class FrmMain : Form {
        # region InitializeComponent
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tbSettings;
        private System.Windows.Forms.ToolStripSeparator ts1;
        private System.Windows.Forms.ToolStripButton tbStartMonitor;
        private System.Windows.Forms.ToolStripButton tbStopMonitor;
        private System.Windows.Forms.ToolStripSeparator ts2;
        private System.Windows.Forms.ToolStripButton tbExit;
        private System.Windows.Forms.ListView lvMonitor;
        private System.Windows.Forms.ColumnHeader chTime;
        private System.Windows.Forms.ColumnHeader chSender;
        private System.Windows.Forms.ColumnHeader chTaskID;
        private System.Windows.Forms.ColumnHeader chTaskStatus;
        private System.Windows.Forms.ColumnHeader chReturnCode;
        private System.Windows.Forms.ColumnHeader chMessage;

        protected override void Dispose(bool disposing) {
            // components is never assigned in InitializeComponent, so the null check lets disposal
            // go on to the base form.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tbSettings = new System.Windows.Forms.ToolStripButton();
            this.ts1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbStartMonitor = new System.Windows.Forms.ToolStripButton();
            this.tbStopMonitor = new System.Windows.Forms.ToolStripButton();
            this.ts2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbExit = new System.Windows.Forms.ToolStripButton();
            this.lvMonitor = new System.Windows.Forms.ListView();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chSender = new System.Windows.Forms.ColumnHeader();
            this.chTaskID = new System.Windows.Forms.ColumnHeader();
            this.chTaskStatus = new System.Windows.Forms.ColumnHeader();
            this.chReturnCode = new System.Windows.Forms.ColumnHeader();
            this.chMessage = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tbSettings,
            this.ts1,
            this.tbStartMonitor,
            this.tbStopMonitor,
            this.ts2,
            this.tbExit});
            resources.ApplyResources( this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tbSettings
            // 
            this.tbSettings.Image = global::ConfigTool.Properties.Resources.Setup;
            resources.ApplyResources( this.tbSettings, "tbSettings");
            this.tbSettings.Name = "tbSettings";
            this.tbSettings.Click += new System.EventHandler(this.tbSettings_Click);
            // 
            // ts1
            // 
            this.ts1.Name = "ts1";
            // 
            // tbStartMonitor
            // 
            this.tbStartMonitor.Image = global::ConfigTool.Properties.Resources.StartService;
            resources.ApplyResources( this.tbStartMonitor, "tbStartMonitor");
            this.tbStartMonitor.Name = "tbStartMonitor";
            this.tbStartMonitor.Click += new System.EventHandler(this.tbStartMonitor_Click);
            // 
            // tbStopMonitor
            // 
            this.tbStopMonitor.Image = global::ConfigTool.Properties.Resources.StopService;
            resources.ApplyResources( this.tbStopMonitor, "tbStopMonitor");
            this.tbStopMonitor.Name = "tbStopMonitor";
            this.tbStopMonitor.Click += new System.EventHandler(this.tbStopMonitor_Click);
            // 
            // ts2
            // 
            this.ts2.Name = "ts2";
            // 
            // tbExit
            // 
            this.tbExit.Image = global::ConfigTool.Properties.Resources.Exit;
            resources.ApplyResources( this.tbExit, "tbExit");
            this.tbExit.Name = "tbExit";
            this.tbExit.Click += new System.EventHandler(this.tbExit_Click);
            // 
            // lvMonitor
            // 
            this.lvMonitor.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.chTime,
            this.chSender,
            this.chTaskID,
            this.chTaskStatus,
            this.chReturnCode,
            this.chMessage});
            resources.ApplyResources( this.lvMonitor, "lvMonitor");
            this.lvMonitor.FullRowSelect = true;
            this.lvMonitor.Name = "lvMonitor";
            this.lvMonitor.UseCompatibleStateImageBehavior = false;
            this.lvMonitor.View = System.Windows.Forms.View.Details;
            // 
            // chTime .. chMessage
            // 
            resources.ApplyResources( this.chTime, "chTime");
            resources.ApplyResources( this.chSender, "chSender");
            resources.ApplyResources( this.chTaskID, "chTaskID");
            resources.ApplyResources( this.chTaskStatus, "chTaskStatus");
            resources.ApplyResources( this.chReturnCode, "chReturnCode");
            resources.ApplyResources( this.chMessage, "chMessage");
            // 
            // FrmMain
            // 
            resources.ApplyResources( this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.lvMonitor);
            this.Controls.Add( this.toolStrip1);
            this.Name = "FrmMain";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.toolStrip1.ResumeLayout( false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout( false);
            this.PerformLayout();

        }
        # endregion

        public FrmMain() {
            InitializeComponent();
        }

        /// <summary>
        /// MonitorLogs adds its rows to this list, so it is handed over before the monitor can
        /// start.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e) {
            MonitorLogs.Instance.MonitorList = lvMonitor;
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e) {
            // Stop is called only while running, so closing after a manual stop makes no second
            // Stop call.
            if (MonitorLogs.Instance.IsRunning) {
                MonitorLogs.Instance.Stop();
            }
        }

        private void tbSettings_Click(object sender, EventArgs e) {
            FrmSettings frm = new FrmSettings();
            // ShowDialog blocks this window until the settings form is closed.
            frm.ShowDialog();
        }

        private void tbStartMonitor_Click(object sender, EventArgs e) {
            MonitorLogs.Instance.Start();
        }

        private void tbStopMonitor_Click(object sender, EventArgs e) {
            MonitorLogs.Instance.Stop();
        }

        private void tbExit_Click(object sender, EventArgs e) {
            // Close raises FormClosing, so leaving this way also stops a running monitor.
            Close();
        }
    }
}
