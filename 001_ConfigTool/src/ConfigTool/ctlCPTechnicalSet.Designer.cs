namespace ConfigTool
{
    partial class ctlCPTechnicalSet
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCPTechnicalSet));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.numMaxAccessConnections = new System.Windows.Forms.NumericUpDown();
            this.numReceiveTimeout = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numSendTimeout = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxAccessConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReceiveTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSendTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numMaxAccessConnections, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numReceiveTimeout, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numSendTimeout, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numMaxAccessConnections
            // 
            resources.ApplyResources(this.numMaxAccessConnections, "numMaxAccessConnections");
            this.numMaxAccessConnections.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numMaxAccessConnections.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxAccessConnections.Name = "numMaxAccessConnections";
            this.numMaxAccessConnections.Tag = "CardPayment.TechnicalSettings.MaxAccessConnections";
            this.numMaxAccessConnections.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxAccessConnections.ValueChanged += new System.EventHandler(this.numMaxAccessConnections_ValueChanged);
            this.numMaxAccessConnections.Enter += new System.EventHandler(this.numMaxAccessConnections_Enter);
            // 
            // numReceiveTimeout
            // 
            resources.ApplyResources(this.numReceiveTimeout, "numReceiveTimeout");
            this.numReceiveTimeout.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numReceiveTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numReceiveTimeout.Name = "numReceiveTimeout";
            this.numReceiveTimeout.Tag = "CardPayment.TechnicalSettings.ReceiveTimeout";
            this.numReceiveTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numReceiveTimeout.ValueChanged += new System.EventHandler(this.numMaxAccessConnections_ValueChanged);
            this.numReceiveTimeout.Enter += new System.EventHandler(this.numMaxAccessConnections_Enter);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numSendTimeout
            // 
            resources.ApplyResources(this.numSendTimeout, "numSendTimeout");
            this.numSendTimeout.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numSendTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSendTimeout.Name = "numSendTimeout";
            this.numSendTimeout.Tag = "CardPayment.TechnicalSettings.SendTimeout";
            this.numSendTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSendTimeout.ValueChanged += new System.EventHandler(this.numMaxAccessConnections_ValueChanged);
            this.numSendTimeout.Enter += new System.EventHandler(this.numMaxAccessConnections_Enter);
            // 
            // ctlCPTechnicalSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ctlCPTechnicalSet";
            this.Tag = "CardPayment.TechnicalSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxAccessConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReceiveTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSendTimeout)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numMaxAccessConnections;
        private System.Windows.Forms.NumericUpDown numReceiveTimeout;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numSendTimeout;
    }
}
