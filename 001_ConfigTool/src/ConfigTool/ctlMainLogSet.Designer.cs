namespace ConfigTool
{
    partial class ctlMainLogSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlMainLogSet));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cboLogLevel = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numFileSize = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numRollingDays = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRollingDays)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboLogLevel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.numFileSize, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numRollingDays, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboLogLevel
            // 
            resources.ApplyResources(this.cboLogLevel, "cboLogLevel");
            this.cboLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLogLevel.FormattingEnabled = true;
            this.cboLogLevel.Name = "cboLogLevel";
            this.cboLogLevel.Tag = "MTScaleKey.LogSettings.LogLevel";
            this.cboLogLevel.SelectedIndexChanged += new System.EventHandler(this.cboLogLevel_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numFileSize
            // 
            resources.ApplyResources(this.numFileSize, "numFileSize");
            this.numFileSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numFileSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFileSize.Name = "numFileSize";
            this.numFileSize.Tag = "MTScaleKey.LogSettings.MaxLogFileSize";
            this.numFileSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFileSize.ValueChanged += new System.EventHandler(this.numFileSize_ValueChanged);
            this.numFileSize.Enter += new System.EventHandler(this.numFileSize_Enter);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numRollingDays
            // 
            resources.ApplyResources(this.numRollingDays, "numRollingDays");
            this.numRollingDays.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numRollingDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRollingDays.Name = "numRollingDays";
            this.numRollingDays.Tag = "MTScaleKey.LogSettings.RollingDays";
            this.numRollingDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRollingDays.ValueChanged += new System.EventHandler(this.numFileSize_ValueChanged);
            this.numRollingDays.Enter += new System.EventHandler(this.numFileSize_Enter);
            // 
            // ctlMainLogSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ctlMainLogSet";
            this.Tag = "MTScaleKey.LogSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRollingDays)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboLogLevel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numFileSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numRollingDays;
        }
    }
