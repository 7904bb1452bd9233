namespace ConfigTool
{
    partial class ctlMainCommonSet
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlMainCommonSet));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMTScaleKeyPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMTScaleKeyVersion = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCommonLibVersion = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numResultCount = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numSaveTaskTime = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.cboCharset = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCommonDataVersion = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numSaveBackupTime = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numResultCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSaveTaskTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSaveBackupTime)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtMTScaleKeyPath, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMTScaleKeyVersion, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCommonLibVersion, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.numResultCount, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.numSaveTaskTime, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.cboCharset, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCommonDataVersion, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.numSaveBackupTime, 1, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtMTScaleKeyPath
            // 
            resources.ApplyResources(this.txtMTScaleKeyPath, "txtMTScaleKeyPath");
            this.txtMTScaleKeyPath.Name = "txtMTScaleKeyPath";
            this.txtMTScaleKeyPath.ReadOnly = true;
            this.txtMTScaleKeyPath.Tag = "MTScaleKey.Path";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMTScaleKeyVersion
            // 
            resources.ApplyResources(this.txtMTScaleKeyVersion, "txtMTScaleKeyVersion");
            this.txtMTScaleKeyVersion.Name = "txtMTScaleKeyVersion";
            this.txtMTScaleKeyVersion.ReadOnly = true;
            this.txtMTScaleKeyVersion.Tag = "MTScaleKey.Version";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtCommonLibVersion
            // 
            resources.ApplyResources(this.txtCommonLibVersion, "txtCommonLibVersion");
            this.txtCommonLibVersion.Name = "txtCommonLibVersion";
            this.txtCommonLibVersion.ReadOnly = true;
            this.txtCommonLibVersion.Tag = "CommonLib.Version";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numResultCount
            // 
            resources.ApplyResources(this.numResultCount, "numResultCount");
            this.numResultCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numResultCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numResultCount.Name = "numResultCount";
            this.numResultCount.Tag = "MTScaleKey.GeneralSettings.SaveTaskResultCount";
            this.numResultCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numResultCount.ValueChanged += new System.EventHandler(this.numSaveTaskTime_ValueChanged);
            this.numResultCount.Enter += new System.EventHandler(this.numResultCount_Enter);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numSaveTaskTime
            // 
            resources.ApplyResources(this.numSaveTaskTime, "numSaveTaskTime");
            this.numSaveTaskTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSaveTaskTime.Name = "numSaveTaskTime";
            this.numSaveTaskTime.Tag = "MTScaleKey.GeneralSettings.SaveTaskTime";
            this.numSaveTaskTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSaveTaskTime.ValueChanged += new System.EventHandler(this.numSaveTaskTime_ValueChanged);
            this.numSaveTaskTime.Enter += new System.EventHandler(this.numResultCount_Enter);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cboCharset
            // 
            resources.ApplyResources(this.cboCharset, "cboCharset");
            this.cboCharset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCharset.FormattingEnabled = true;
            this.cboCharset.Items.AddRange(new object[] {
            resources.GetString("cboCharset.Items"),
            resources.GetString("cboCharset.Items1"),
            resources.GetString("cboCharset.Items2"),
            resources.GetString("cboCharset.Items3"),
            resources.GetString("cboCharset.Items4"),
            resources.GetString("cboCharset.Items5")});
            this.cboCharset.Name = "cboCharset";
            this.cboCharset.Tag = "MTScaleKey.GeneralSettings.SysCharset";
            this.cboCharset.SelectedIndexChanged += new System.EventHandler(this.cboCharset_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtCommonDataVersion
            // 
            resources.ApplyResources(this.txtCommonDataVersion, "txtCommonDataVersion");
            this.txtCommonDataVersion.Name = "txtCommonDataVersion";
            this.txtCommonDataVersion.ReadOnly = true;
            this.txtCommonDataVersion.Tag = "CommonData.Version";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numSaveBackupTime
            // 
            resources.ApplyResources(this.numSaveBackupTime, "numSaveBackupTime");
            this.numSaveBackupTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSaveBackupTime.Name = "numSaveBackupTime";
            this.numSaveBackupTime.Tag = "MTScaleKey.GeneralSettings.SaveBackupTime";
            this.numSaveBackupTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSaveBackupTime.ValueChanged += new System.EventHandler(this.numSaveTaskTime_ValueChanged);
            this.numSaveBackupTime.Enter += new System.EventHandler(this.numResultCount_Enter);
            // 
            // ctlMainCommonSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ctlMainCommonSet";
            this.Tag = "MTScaleKey.GeneralSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numResultCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSaveTaskTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSaveBackupTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMTScaleKeyPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMTScaleKeyVersion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCommonLibVersion;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numResultCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numSaveTaskTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboCharset;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtCommonDataVersion;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numSaveBackupTime;
    }
}
