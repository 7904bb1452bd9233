namespace ConfigTool
{
    partial class ctlCPCommonSet
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCPCommonSet));
            this.label1 = new System.Windows.Forms.Label();
            this.chkUsed = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.numUDPPort = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numTCPPort = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDPPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTCPPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkUsed
            // 
            resources.ApplyResources(this.chkUsed, "chkUsed");
            this.chkUsed.Name = "chkUsed";
            this.chkUsed.Tag = "CardPayment.GeneralSettings.Used";
            this.chkUsed.UseVisualStyleBackColor = true;
            this.chkUsed.CheckedChanged += new System.EventHandler(this.chkUsed_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkUsed, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.numUDPPort, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numTCPPort, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numUDPPort
            // 
            resources.ApplyResources(this.numUDPPort, "numUDPPort");
            this.numUDPPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUDPPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUDPPort.Name = "numUDPPort";
            this.numUDPPort.Tag = "CardPayment.GeneralSettings.UDPPort";
            this.numUDPPort.Value = new decimal(new int[] {
            2800,
            0,
            0,
            0});
            this.numUDPPort.ValueChanged += new System.EventHandler(this.numTCPPort_ValueChanged);
            this.numUDPPort.Enter += new System.EventHandler(this.numUDPPort_Enter);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numTCPPort
            // 
            resources.ApplyResources(this.numTCPPort, "numTCPPort");
            this.numTCPPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numTCPPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTCPPort.Name = "numTCPPort";
            this.numTCPPort.Tag = "CardPayment.GeneralSettings.TCPPort";
            this.numTCPPort.Value = new decimal(new int[] {
            2800,
            0,
            0,
            0});
            this.numTCPPort.ValueChanged += new System.EventHandler(this.numTCPPort_ValueChanged);
            this.numTCPPort.Enter += new System.EventHandler(this.numUDPPort_Enter);
            // 
            // ctlCPCommonSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ctlCPCommonSet";
            this.Tag = "CardPayment.GeneralSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDPPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTCPPort)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkUsed;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numUDPPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numTCPPort;
    }
}
