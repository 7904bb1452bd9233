/*
 * Shows one check box for the online-monitor setting under the control's Tag "CheckOnline".
 * FillData keeps the settings whose names fall directly under that prefix and passes each
 * top-level child control to the inherited FillData(Control) overload. It then clears IsModified,
 * so loading never counts as an edit. Toggling the box marks the control modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using Common = PRIRONOR.Common;
using PRIRONOR.Common.Data;

namespace ConfigTool
{
    public class ctlOnlineMonitor : ConfigControl
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private CheckBox chkRunning;

        public ctlOnlineMonitor()
        {
            InitializeComponent();
        }

        public override void FillData(List<Setting> lstSettings)
        {
            // A null list leaves the check box as it was and only clears the modified flag.
            if (lstSettings == null)
            {
                this.IsModified = false;
                return;
            }
            // Keeps names of at most two dot parts: "CheckOnline.Running" passes, while
            // "CheckOnline.A.B" is dropped.
            m_Settings = lstSettings.Where(o =>
                o.Name.StartsWith(this.Tag + ".") &&
                o.Name.Split('.').Length <= 2).ToList();
            foreach (Control ctl in this.Controls)
                this.FillData(ctl);

            this.IsModified = false;
        }

        private void chkRunning_CheckedChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlOnlineMonitor));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.chkRunning = new CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkRunning, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkRunning
            // 
            resources.ApplyResources(this.chkRunning, "chkRunning");
            this.chkRunning.Name = "chkRunning";
            this.chkRunning.Tag = "CheckOnline.Running";
            this.chkRunning.UseVisualStyleBackColor = true;
            this.chkRunning.CheckedChanged += new EventHandler(this.chkRunning_CheckedChanged);
            // 
            // ctlOnlineMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ctlOnlineMonitor";
            this.Tag = "CheckOnline";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
