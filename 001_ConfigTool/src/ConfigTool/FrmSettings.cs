/*
 * Implements a settings window that lists configuration pages in a tree, shows one editor control
 * per selected page, and saves the edited values through a task server module. At startup the tree
 * is built and the settings are loaded into ConfigToolHelper.Instance.Settings. After that, the
 * chosen page's control is created on first selection and filled from those settings. Each created
 * control is kept in m_lstLoadedCtls, so edits survive switching pages, and Save collects values
 * only from controls flagged as modified. The toolbar also starts and stops a Windows service and
 * an associated process, enabling its buttons to match the service state or disabling them when a
 * remote server IP is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Linq;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Security.Principal;

using PRIRONOR.Common.Data;

namespace ConfigTool {
    public class FrmSettings : Form {
        # region InitializeComponent
        /// <summary>
        /// Owns tmrService, so disposing this container in Dispose also releases the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TreeView tvMain;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tbSave;
        private System.Windows.Forms.ToolStripSeparator ts1;
        private System.Windows.Forms.ToolStripButton tbStart;
        private System.Windows.Forms.ToolStripButton tbStop;
        private System.Windows.Forms.ToolStripSeparator ts2;
        private System.Windows.Forms.ToolStripButton tbExit;
        private System.Windows.Forms.Panel pnlMain;        
        private System.Windows.Forms.Timer tmrService;
        private ToolStripButton tbSetServerIP;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tbRefresh;
        private delegate void VoidDelegate();
        
        /// <summary>
        /// Releases the component container only on an explicit dispose, not during finalization,
        /// before the base Form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, wires the toolbar and tree events, and takes sizes, text and
        /// positions from the form's resource file, so layout changes belong in the resources
        /// rather than here.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSettings));
            this.tvMain = new System.Windows.Forms.TreeView();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tbSave = new System.Windows.Forms.ToolStripButton();
            this.ts1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbStart = new System.Windows.Forms.ToolStripButton();
            this.tbStop = new System.Windows.Forms.ToolStripButton();
            this.ts2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tbSetServerIP = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbExit = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tmrService = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvMain
            // 
            this.tvMain.HideSelection = false;
            resources.ApplyResources( this.tvMain, "tvMain");
            this.tvMain.Name = "tvMain";
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            // 
            // pnlSettings
            // 
            resources.ApplyResources( this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tbSave,
            this.ts1,
            this.tbStart,
            this.tbStop,
            this.ts2,
            this.tbRefresh,
            this.tbSetServerIP,
            this.toolStripSeparator2,
            this.tbExit});
            resources.ApplyResources( this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tbSave
            // 
            this.tbSave.Image = global::ConfigTool.Properties.Resources.SaveSettings;
            resources.ApplyResources( this.tbSave, "tbSave");
            this.tbSave.Name = "tbSave";
            this.tbSave.Click += new System.EventHandler(this.tbSave_Click);
            // 
            // ts1
            // 
            this.ts1.Name = "ts1";
            resources.ApplyResources( this.ts1, "ts1");
            // 
            // tbStart
            // 
            this.tbStart.Image = global::ConfigTool.Properties.Resources.StartService;
            resources.ApplyResources( this.tbStart, "tbStart");
            this.tbStart.Name = "tbStart";
            this.tbStart.Click += new System.EventHandler(this.tbStart_Click);
            // 
            // tbStop
            // 
            this.tbStop.Image = global::ConfigTool.Properties.Resources.StopService;
            resources.ApplyResources( this.tbStop, "tbStop");
            this.tbStop.Name = "tbStop";
            this.tbStop.Click += new System.EventHandler(this.tbStop_Click);
            // 
            // ts2
            // 
            this.ts2.Name = "ts2";
            resources.ApplyResources( this.ts2, "ts2");
            // 
            // tbRefresh
            // 
            this.tbRefresh.Image = global::ConfigTool.Properties.Resources.Setup;
            resources.ApplyResources( this.tbRefresh, "tbRefresh");
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Click += new System.EventHandler(this.tbRefresh_Click);
            // 
            // tbSetServerIP
            // 
            this.tbSetServerIP.Image = global::ConfigTool.Properties.Resources.RegisterService;
            resources.ApplyResources( this.tbSetServerIP, "tbSetServerIP");
            this.tbSetServerIP.Name = "tbSetServerIP";
            this.tbSetServerIP.Click += new System.EventHandler(this.tbSetServerIP_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources( this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tbExit
            // 
            this.tbExit.Image = global::ConfigTool.Properties.Resources.Exit;
            resources.ApplyResources( this.tbExit, "tbExit");
            this.tbExit.Name = "tbExit";
            this.tbExit.Click += new System.EventHandler(this.tbExit_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add( this.pnlSettings);
            this.pnlMain.Controls.Add( this.tvMain);
            resources.ApplyResources( this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // tmrService
            // 
            this.tmrService.Enabled = true;
            // 
            // FrmSettings
            // 
            resources.ApplyResources( this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.pnlMain);
            this.Controls.Add( this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSettings";
            this.ShowInTaskbar = false;
            this.toolStrip1.ResumeLayout( false);
            this.toolStrip1.PerformLayout();
            this.pnlMain.ResumeLayout( false);
            this.ResumeLayout( false);
            this.PerformLayout();

        }
        # endregion

        /// <summary>
        /// Cache of every page control created so far, at most one per tree node name;
        /// RefreshSettingPanel reuses entries by name and tbSave_Click scans all of them, including
        /// pages not currently shown.
        /// </summary>
        private List<ConfigControl> m_lstLoadedCtls = new List<ConfigControl>();

        /// <summary>
        /// Used to send saved settings and to ask the scale key process to stop; created with the
        /// form and shared by tbSave_Click and tbStop_Click.
        /// </summary>
        private TaskServer.TaskServerModule m_TaskServer = new TaskServer.TaskServerModule();

        /// <summary>
        /// The order matters: the tree nodes must exist before anything can be selected, and
        /// settings must be loaded before RefreshSettingPanel fills a control from
        /// ConfigToolHelper.Instance.Settings.
        /// </summary>
        public FrmSettings() {
            InitializeComponent();
            InitTree();

            //read setting from server
            RereshSettings();
            
            // Shows the page for the current selection, if any; when nothing is selected yet it
            // returns at once and leaves the panel empty.
            RefreshSettingPanel(false);
            tvMain.ExpandAll();
        }

        /// <summary>
        /// Updates the toolbar buttons, then reloads the settings; the tree stays disabled if
        /// loading fails, so no page can be opened over missing data.
        /// </summary>
        private void RereshSettings() {
            // SetBtnEnabled runs after this and may switch both service buttons off again when a
            // remote server IP is configured.
            SetServerStatus();
            SetBtnEnabled();

            // Disabled before the load so a failed load leaves it disabled, because the early
            // return skips re-enabling it.
            tvMain.Enabled = false;
            if (!ConfigToolHelper.Instance.GetSettings()) {
                MessageBox.Show(Properties.Resources.SettingsLoadFailed, Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            tvMain.Enabled = true;
        }

        /// <summary>
        /// Closing the form goes through the normal Dispose path, which also stops the timer.
        /// </summary>
        private void tbExit_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Service control is only offered for a local server: a non-empty IP that differs from
        /// both ConfigToolHelper constants, compared in lower case, disables Start and Stop. An
        /// empty IP or a local one falls through to the live service status.
        /// </summary>
        private void SetBtnEnabled() {
            string strIp = ConfigToolHelper.GetServerIP();
            if (!string.IsNullOrEmpty(strIp) && (strIp.ToLower() != ConfigToolHelper.LOCALHOST) && (strIp.ToLower() != ConfigToolHelper.LOCALIPV4)) {
                tbStart.Enabled = false;
                tbStop.Enabled = false;
            } else {
                SetServerStatus();
            }
        }

        /// <summary>
        /// The dialog is disposed as soon as its result is read. Only OK re-evaluates the buttons
        /// for the new address; settings are not reloaded here, so the Refresh button has to be
        /// used for that.
        /// </summary>
        private void tbSetServerIP_Click(object sender, EventArgs e) {
            FrmSetServetIP frm = new FrmSetServetIP();
            DialogResult dlg = frm.ShowDialog();
            frm.Dispose();
            if (dlg == DialogResult.OK) {
                SetBtnEnabled();
            }
        }

        /// <summary>
        /// Stops the service first, then the scale key process, and sets the buttons directly on
        /// success. Any exception along the way hands button state back to SetServerStatus, which
        /// reads the real service status.
        /// </summary>
        private void tbStop_Click(object sender, EventArgs e) {
            
            //check the user's privileges: administrator or not
            if ((Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major >= 6)) {
                // On Windows NT 6 or later the process must hold the Administrator role to control
                // services; other platforms skip the check.
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                bool bAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (!bAdmin) {
                    MessageBox.Show(Properties.Resources.RunAsAdmin, Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }

            //stop service MTAutoMonitor and MTScaleKey
            try {               
                // Stopping is requested only when the service reports Running; any other state
                // goes straight on to stopping the process.
                ServiceController sc = new ServiceController("MTAutoMonitor");
                if (sc.Status.Equals(ServiceControllerStatus.Running)) {
                    sc.Stop();

                    // A new controller is created on each pass because ServiceController caches
                    // Status until Refresh is called, so re-reading the first one would never see
                    // the change. The loop polls every 500 ms until the service reports Stopped.
                    while (!new ServiceController("MTAutoMonitor").Status.Equals(ServiceControllerStatus.Stopped)) {
                        System.Threading.Thread.Sleep(500);
                    }
                }

                // The task server is asked to end the process. The loop below waits up to 10 s
                // until no process with that name is left; the kill loop then forces down the rest.
                m_TaskServer.StopScaleKey();
                DateTime dtEnd = DateTime.Now.AddSeconds(10);
                while (Process.GetProcesses().Where(o => o.ProcessName.ToLower() == "mtscalekey").Count() > 0 && DateTime.Now < dtEnd) {
                    System.Threading.Thread.Sleep(100);
                }
                // ToArray takes a snapshot so killing a process doesn't change the sequence being
                // enumerated; the name match is case-insensitive through ToLower.
                foreach (Process p in Process.GetProcesses().Where(o => o.ProcessName.ToLower() == "mtscalekey").ToArray()) {
                    p.Kill();
                }

                // Set directly rather than through SetServerStatus, since the service was just
                // confirmed stopped (or was never running).
                tbStart.Enabled = true;
                tbStop.Enabled = false;                
            }
            catch {
                SetServerStatus();
            }
        }

        /// <summary>
        /// Mirrors tbStop_Click with the same admin check; Start is disabled first so it can't be
        /// clicked again while the service is starting.
        /// </summary>
        private void tbStart_Click(object sender, EventArgs e) {
            //check the user's privileges: administrator or not
            if ((Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major >= 6)) {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                bool bAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
                if (!bAdmin) {
                    MessageBox.Show(Properties.Resources.RunAsAdmin, Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }

            try {
                tbStart.Enabled = false;

                ServiceController sc = new ServiceController("MTAutoMonitor");
                // Start is called only if the service isn't already Running, which avoids the
                // exception ServiceController.Start throws for a running service.
                if (!sc.Status.Equals(ServiceControllerStatus.Running)) {                    
                    sc.Start();
                }


                // Polls once per second with a fresh controller while the status is StartPending.
                // If the service fails to start it leaves that state, and SetServerStatus then
                // re-enables Start.
                while (new ServiceController("MTAutoMonitor").Status.Equals(ServiceControllerStatus.StartPending)) {
                    System.Threading.Thread.Sleep(1000);
                }

                SetServerStatus();
            }
            catch {
                SetServerStatus();
            }
        }

        /// <summary>
        /// Maps the service state onto the two buttons: Running enables only Stop, and any other
        /// readable state enables only Start. If the status can't be read, for example because the
        /// service doesn't exist, both are disabled.
        /// </summary>
        private void SetServerStatus() {
            try {
                ServiceController sc = new ServiceController("MTAutoMonitor");
                if (sc.Status.Equals(ServiceControllerStatus.Running)) {
                    tbStart.Enabled = false;
                    tbStop.Enabled = true;
                }
                else {
                    tbStart.Enabled = true;
                    tbStop.Enabled = false;
                }
            }
            catch (Exception) {
                tbStart.Enabled = false;
                tbStop.Enabled = false;
            }

        }

        /// <summary>
        /// Gathers values only from cached controls whose IsModified is set and sends them in one
        /// call; when nothing was modified, an empty list is still sent.
        /// </summary>
        private void tbSave_Click(object sender, EventArgs e) {
            List<Setting> lstSaveData = new List<Setting>();
            foreach (ConfigControl ctl in m_lstLoadedCtls) {
                if (ctl.IsModified) {
                    lstSaveData.AddRange(ctl.GetValue());
                }
            }

            // On failure the modified flags are left set, so a later Save resends the same pages.
            if (!m_TaskServer.SetSettings(lstSaveData)) {
                MessageBox.Show(Properties.Resources.SettingsSaveFailed, Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show(Properties.Resources.SettingsSaveOK, Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

            // Reloads the settings after a successful save so later panel refreshes read the
            // stored values; a failed reload locks the tree as in RereshSettings. The controls on
            // screen are not refilled here.
            if (!ConfigToolHelper.Instance.GetSettings()) {
                tvMain.Enabled = false;
            }

            // Cleared only after a successful save, so each change is sent once.
            foreach (ConfigControl ctl in m_lstLoadedCtls) {
                ctl.IsModified = false;
            }
        }

        /// <summary>
        /// Passes false so a page that was already visited keeps its unsaved edits instead of being
        /// refilled.
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e) {
            RefreshSettingPanel(false);
        }

        /// <summary>
        /// Shows the control for the selected node, creating it on first use. The node's Name is
        /// the key: it picks the control class below and becomes the control's own Name, which is
        /// how FindCtlByName finds it later. With bRefresh true, an existing control is refilled
        /// from the current settings; otherwise it is shown as it was left.
        /// </summary>
        private void RefreshSettingPanel(bool bRefresh) {
            if (tvMain.SelectedNode == null) { return; }

            ConfigControl ctl = null;
            ctl = FindCtlByName(tvMain.SelectedNode.Name);
            // Nodes whose Name matches no branch, such as the scale key root node, which has no
            // Name set, leave ctl null, and the panel ends up empty.
            if (ctl == null) {
                //get instance 
                if (tvMain.SelectedNode.Name == "tnMainCommonSet") {
                    ctl = new ctlMainCommonSet();
                }
                else if (tvMain.SelectedNode.Name == "tnMainLogSet") {
                    ctl = new ctlMainLogSet();
                }
                else if (tvMain.SelectedNode.Name == "tnMainUserSet") {
                    ctl = new ctlMainUserSet();
                }
                else if (tvMain.SelectedNode.Name == "tnMainScaleSet") {
                    ctl = new ctlMainScaleSet();
                }
                else if (tvMain.SelectedNode.Name == "tnMainTechnicalSet") {
                    ctl = new ctlMainTechnicalSet();
                }
                //PRIRONOR.DataTransfer
                else if (tvMain.SelectedNode.Name == "tnDataTransfer") {
                    ctl = new ctlDataTransfer();
                }
                //PRIRONOR.ReceiveTrade
                else if (tvMain.SelectedNode.Name == "tnReceiveTrade") {
                    ctl = new ctlReceiveTrade();
                }
                else if (tvMain.SelectedNode.Name == "tnRtCommonSet") {
                    ctl = new ctlRtCommonSet();
                }
                else if (tvMain.SelectedNode.Name == "tnRtDataBaseSet") {
                    ctl = new ctlRtDataBaseSet();
                }
                else if (tvMain.SelectedNode.Name == "tnRtAdapterSet") {
                    ctl = new ctlRtAdapterSet();
                }
                else if (tvMain.SelectedNode.Name == "tnRtTechnicalSet") {
                    ctl = new ctlRtTechnicalSet();
                }
                //PRIRONOR.ScaleLink
                else if (tvMain.SelectedNode.Name == "tnSlCommonSet") {
                    ctl = new ctlSlCommonSet();
                }
                else if (tvMain.SelectedNode.Name == "tnSlDataBaseSet") {
                    ctl = new ctlSlDataBaseSet();
                }
                else if (tvMain.SelectedNode.Name == "tnSlTechnicalSet") {
                    ctl = new ctlSlTechnicalSet();
                }
                //PRIRONOR.OnlineMonitor
                else if (tvMain.SelectedNode.Name == "tnOnlineMonitor") {
                    ctl = new ctlOnlineMonitor();
                }
                else if (tvMain.SelectedNode.Name == "tnOmCommonSet") {
                    ctl = new ctlOmCommonSet();
                }
                else if (tvMain.SelectedNode.Name == "tnOmTechnicalSet") {
                    ctl = new ctlOmTechnicalSet();
                }
                //PRIRONOR.RetrieveData
                else if (tvMain.SelectedNode.Name == "tnRetrieveData") {
                    ctl = new ctlRetrieveData();
                }
                else if (tvMain.SelectedNode.Name == "tnRdCommonSet") {
                    ctl = new ctlRdCommonSet();
                }
                else if (tvMain.SelectedNode.Name == "tnRdDataBaseSet") {
                    ctl = new ctlRdDataBaseSet();
                }
                else if (tvMain.SelectedNode.Name == "tnRdAdapterSet") {
                    ctl = new ctlRdAdapterSet();
                }
                else if (tvMain.SelectedNode.Name == "tnRdDataTypeSet") {
                    ctl = new ctlRdDataTypeSet();
                }
                else if (tvMain.SelectedNode.Name == "tnRdTechnicalSet") {
                    ctl = new ctlRdTechnicalSet();
                }
                //PRIRONOR.DeviceExplore
                else if (tvMain.SelectedNode.Name == "tnDeviceExplore") {
                    ctl = new ctlDeviceExplore();
                }
                else if (tvMain.SelectedNode.Name == "tnDeCommonSet") {
                    ctl = new ctlDeCommonSet();
                }
                //PRIRONOR.CardPayment
                else if (tvMain.SelectedNode.Name == "tnCardPayment") {
                    ctl = new ctlCardPayment();
                }
                else if (tvMain.SelectedNode.Name == "tnCPCommonSet") {
                    ctl = new ctlCPCommonSet();
                }
                else if (tvMain.SelectedNode.Name == "tnCPTechnicalSet") {
                    ctl = new ctlCPTechnicalSet();
                }
                else if (tvMain.SelectedNode.Name == "tnWANService") {
                    ctl = new ctlWANService();
                }
                else if (tvMain.SelectedNode.Name == "tnWsCommonSet") {
                    ctl = new ctlWsCommonSet();
                }
                else if (tvMain.SelectedNode.Name == "tnWsTechnicalSet") {
                    ctl = new ctlWsTechnicalSet();
                }
                else if (tvMain.SelectedNode.Name == "tnCPInterfaceSet") {
                    ctl = new ctlCPInterfaceSet();
                }

                // Naming the control after the node must happen before it is cached, or
                // FindCtlByName would never match it and a duplicate control would be created on
                // the next visit.
                if (ctl != null) {
                    ctl.Dock = DockStyle.Fill;
                    ctl.Name = tvMain.SelectedNode.Name;
                    m_lstLoadedCtls.Add(ctl);
                    ctl.FillData(ConfigToolHelper.Instance.Settings);
                }
            }
            else {
                if (bRefresh) {
                    ctl.FillData(ConfigToolHelper.Instance.Settings);
                }
            }

            // Clear only detaches the previous control; it stays referenced in m_lstLoadedCtls and
            // is shown again with its edits when its node is reselected.
            pnlSettings.Controls.Clear();
            if (ctl == null) {
                return;
            }
            pnlSettings.Controls.Add(ctl);
        }

        /// <summary>
        /// Linear search of the cache by control Name, returning the first match or null; the count
        /// check is only an early exit for an empty cache.
        /// </summary>
        private ConfigControl FindCtlByName(string name) {
            if (m_lstLoadedCtls.Count <= 0) { return null; }

            foreach (ConfigControl ctl in m_lstLoadedCtls) {
                if (ctl.Name == name) {
                    return ctl;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds each module's top-level node and its child pages between BeginUpdate and EndUpdate,
        /// so the tree repaints once. Every Name set here must match a string tested in
        /// RefreshSettingPanel, or selecting that node shows nothing.
        /// </summary>
        private void InitTree() {
            tvMain.BeginUpdate();

            //Scale Key setting
            TreeNode tnSk = new TreeNode(Properties.Resources.ScaleKeySettings);
            // This root node has no Name, so selecting it shows no page; only its children open
            // controls.
            tvMain.Nodes.Add(tnSk);
            
            TreeNode tnMainCommonSet = new TreeNode(Properties.Resources.ScaleKeyGeneralSettings);
            tnMainCommonSet.Name = "tnMainCommonSet";
            tnSk.Nodes.Add(tnMainCommonSet);
            
            TreeNode tnMainLogSet = new TreeNode(Properties.Resources.ScaleKeyLogSettings);
            tnMainLogSet.Name = "tnMainLogSet";
            tnSk.Nodes.Add(tnMainLogSet);
            
            TreeNode tnMainUserSet = new TreeNode(Properties.Resources.ScaleKeyUserSettings);
            tnMainUserSet.Name = "tnMainUserSet";
            tnSk.Nodes.Add(tnMainUserSet);
            
            TreeNode tnMainScaleSet = new TreeNode(Properties.Resources.ScaleKeyScaleListSettings);
            tnMainScaleSet.Name = "tnMainScaleSet";
            tnSk.Nodes.Add(tnMainScaleSet);

            TreeNode tnMainTechnicalSet = new TreeNode(Properties.Resources.TechnicalSettings);
            tnMainTechnicalSet.Name = "tnMainTechnicalSet";
            tnSk.Nodes.Add(tnMainTechnicalSet);

            //Transfer Data module
            TreeNode tnDt = new TreeNode(Properties.Resources.TransferDataSettings);
            tnDt.Name = "tnDataTransfer";
            tvMain.Nodes.Add(tnDt);

            //Receive Trade module
            TreeNode tnRt = new TreeNode(Properties.Resources.ReceiveTradeSettings);
            tnRt.Name = "tnReceiveTrade";
            tvMain.Nodes.Add(tnRt);

            TreeNode tnRtCommonSet = new TreeNode(Properties.Resources.ReceiveTradeGeneralSettings);
            tnRtCommonSet.Name = "tnRtCommonSet";
            tnRt.Nodes.Add(tnRtCommonSet);

            TreeNode tnRtDataBaseSet = new TreeNode(Properties.Resources.ReceiveTradeDatabaseSettings);
            tnRtDataBaseSet.Name = "tnRtDataBaseSet";
            tnRt.Nodes.Add(tnRtDataBaseSet);

            TreeNode tnRtAdapterSet = new TreeNode(Properties.Resources.ReceiveTradeAdapterSettings);
            tnRtAdapterSet.Name = "tnRtAdapterSet";
            tnRt.Nodes.Add(tnRtAdapterSet);

            TreeNode tnRtTechnicalSet = new TreeNode(Properties.Resources.TechnicalSettings);
            tnRtTechnicalSet.Name = "tnRtTechnicalSet";
            tnRt.Nodes.Add(tnRtTechnicalSet);

            //Online monitor module
            TreeNode tnOm = new TreeNode(Properties.Resources.CheckOnlineSettings);
            tnOm.Name = "tnOnlineMonitor";
            tvMain.Nodes.Add(tnOm);

            TreeNode tnOmCommonSet = new TreeNode(Properties.Resources.CheckOnlineGeneralSettings);
            tnOmCommonSet.Name = "tnOmCommonSet";
            tnOm.Nodes.Add(tnOmCommonSet);

            TreeNode tnOmTechnicalSet = new TreeNode(Properties.Resources.TechnicalSettings);
            tnOmTechnicalSet.Name = "tnOmTechnicalSet";
            tnOm.Nodes.Add(tnOmTechnicalSet);

            //Retrieve data module
            TreeNode tnRd = new TreeNode(Properties.Resources.DataSyncSettings);
            tnRd.Name = "tnRetrieveData";
            tvMain.Nodes.Add(tnRd);

            TreeNode tnRdCommonSet = new TreeNode(Properties.Resources.DataSyncGeneralSettings);
            tnRdCommonSet.Name = "tnRdCommonSet";
            tnRd.Nodes.Add(tnRdCommonSet);

            TreeNode tnRdDataBaseSet = new TreeNode(Properties.Resources.DataSyncDatabaseSettings);
            tnRdDataBaseSet.Name = "tnRdDataBaseSet";
            tnRd.Nodes.Add(tnRdDataBaseSet);

            TreeNode tnRdDataTypeSet = new TreeNode(Properties.Resources.DataSyncDataTypeSettings);
            tnRdDataTypeSet.Name = "tnRdDataTypeSet";
            tnRd.Nodes.Add(tnRdDataTypeSet);

            TreeNode tnRdAdapterSet = new TreeNode(Properties.Resources.DataSyncAdapterSettings);
            tnRdAdapterSet.Name = "tnRdAdapterSet";
            tnRd.Nodes.Add(tnRdAdapterSet);

            TreeNode tnRdTechnicalSet = new TreeNode(Properties.Resources.TechnicalSettings);
            tnRdTechnicalSet.Name = "tnRdTechnicalSet";
            tnRd.Nodes.Add(tnRdTechnicalSet);

            //WAN Service module
            TreeNode tnWs = new TreeNode(Properties.Resources.WANServiceSettings);
            tnWs.Name = "tnWANService";
            tvMain.Nodes.Add(tnWs);

            TreeNode tnWsCommonSet = new TreeNode(Properties.Resources.WANServiceGeneralSettings);
            tnWsCommonSet.Name = "tnWsCommonSet";
            tnWs.Nodes.Add(tnWsCommonSet);

            TreeNode tnWsTechnicalSet = new TreeNode(Properties.Resources.TechnicalSettings);
            tnWsTechnicalSet.Name = "tnWsTechnicalSet";
            tnWs.Nodes.Add(tnWsTechnicalSet);            

            //Device auto explore
            TreeNode tnDe = new TreeNode(Properties.Resources.AutoExplorerSettings);
            tnDe.Name = "tnDeviceExplore";
            tvMain.Nodes.Add(tnDe);

            TreeNode tnDeCommonSet = new TreeNode(Properties.Resources.AutoExplorerGeneralSettings);
            tnDeCommonSet.Name = "tnDeCommonSet";
            tnDe.Nodes.Add(tnDeCommonSet);

            //Card payment module
            TreeNode tnCp = new TreeNode(Properties.Resources.CardPaymentSettings);
            tnCp.Name = "tnCardPayment";
            tvMain.Nodes.Add(tnCp);

            TreeNode tnCPCommonSet = new TreeNode(Properties.Resources.CardPaymentGeneralSettings);
            tnCPCommonSet.Name = "tnCPCommonSet";
            tnCp.Nodes.Add(tnCPCommonSet);

            TreeNode tnCPInterfaceSet = new TreeNode(Properties.Resources.CardPaymentInterfaceSettings);
            tnCPInterfaceSet.Name = "tnCPInterfaceSet";
            tnCp.Nodes.Add(tnCPInterfaceSet);

            TreeNode tnCPTechnicalSet = new TreeNode(Properties.Resources.TechnicalSettings);
            tnCPTechnicalSet.Name = "tnCPTechnicalSet";
            tnCp.Nodes.Add(tnCPTechnicalSet);      

            // Ends the batch update started above; without it the tree would stay frozen and not
            // repaint.
            tvMain.EndUpdate();
        }

        /// <summary>
        /// Reloads the settings, then refills only the page now shown; other cached controls keep
        /// the values they were filled with earlier until a later refresh while they are selected.
        /// </summary>
        private void tbRefresh_Click(object sender, EventArgs e) {
            RereshSettings();
            RefreshSettingPanel(true);
        }
    }
}
