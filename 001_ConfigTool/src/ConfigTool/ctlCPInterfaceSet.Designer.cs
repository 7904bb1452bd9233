namespace ConfigTool
{
    partial class ctlCPInterfaceSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCPInterfaceSet));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cboEncryptMethod = new System.Windows.Forms.ComboBox();
            this.txtInterfaceFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtQueryUrl = new System.Windows.Forms.TextBox();
            this.txtCheckInUrl = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cboInterfaceType = new System.Windows.Forms.ComboBox();
            this.txtPaymentUrl = new System.Windows.Forms.TextBox();
            this.txtReversingUrl = new System.Windows.Forms.TextBox();
            this.txtTopUpUrl = new System.Windows.Forms.TextBox();
            this.txtReversingTopUpUrl = new System.Windows.Forms.TextBox();
            this.numServerPort = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.txtServerIP = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numServerPort)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cboEncryptMethod, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtInterfaceFileName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtQueryUrl, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtCheckInUrl, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.cboInterfaceType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPaymentUrl, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtReversingUrl, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtTopUpUrl, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtReversingTopUpUrl, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.numServerPort, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtServerIP, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cboEncryptMethod
            // 
            resources.ApplyResources(this.cboEncryptMethod, "cboEncryptMethod");
            this.cboEncryptMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEncryptMethod.FormattingEnabled = true;
            this.cboEncryptMethod.Items.AddRange(new object[] {
            resources.GetString("cboEncryptMethod.Items"),
            resources.GetString("cboEncryptMethod.Items1")});
            this.cboEncryptMethod.Name = "cboEncryptMethod";
            this.cboEncryptMethod.Tag = "CardPayment.InterfaceSettings.EncryptMethod";
            this.cboEncryptMethod.SelectedIndexChanged += new System.EventHandler(this.cboInterfaceType_SelectedIndexChanged);
            this.cboEncryptMethod.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
            // 
            // txtInterfaceFileName
            // 
            resources.ApplyResources(this.txtInterfaceFileName, "txtInterfaceFileName");
            this.txtInterfaceFileName.Name = "txtInterfaceFileName";
            this.txtInterfaceFileName.Tag = "CardPayment.InterfaceSettings.InterfaceFileName";
            this.txtInterfaceFileName.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtQueryUrl
            // 
            resources.ApplyResources(this.txtQueryUrl, "txtQueryUrl");
            this.txtQueryUrl.Name = "txtQueryUrl";
            this.txtQueryUrl.Tag = "CardPayment.InterfaceSettings.QueryUrl";
            this.txtQueryUrl.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
            // 
            // txtCheckInUrl
            // 
            resources.ApplyResources(this.txtCheckInUrl, "txtCheckInUrl");
            this.txtCheckInUrl.Name = "txtCheckInUrl";
            this.txtCheckInUrl.Tag = "CardPayment.InterfaceSettings.CheckInUrl";
            this.txtCheckInUrl.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cboInterfaceType
            // 
            resources.ApplyResources(this.cboInterfaceType, "cboInterfaceType");
            this.cboInterfaceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInterfaceType.FormattingEnabled = true;
            this.cboInterfaceType.Items.AddRange(new object[] {
            resources.GetString("cboInterfaceType.Items"),
            resources.GetString("cboInterfaceType.Items1"),
            resources.GetString("cboInterfaceType.Items2"),
            resources.GetString("cboInterfaceType.Items3")});
            this.cboInterfaceType.Name = "cboInterfaceType";
            this.cboInterfaceType.Tag = "CardPayment.InterfaceSettings.InterfaceType";
            this.cboInterfaceType.SelectedIndexChanged += new System.EventHandler(this.cboInterfaceType_SelectedIndexChanged);
            this.cboInterfaceType.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
            // 
            // txtPaymentUrl
            // 
            resources.ApplyResources(this.txtPaymentUrl, "txtPaymentUrl");
            this.txtPaymentUrl.Name = "txtPaymentUrl";
            this.txtPaymentUrl.Tag = "CardPayment.InterfaceSettings.PaymentUrl";
            this.txtPaymentUrl.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
            // 
            // txtReversingUrl
            // 
            resources.ApplyResources(this.txtReversingUrl, "txtReversingUrl");
            this.txtReversingUrl.Name = "txtReversingUrl";
            this.txtReversingUrl.Tag = "CardPayment.InterfaceSettings.ReversingUrl";
            this.txtReversingUrl.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
            // 
            // txtTopUpUrl
            // 
            resources.ApplyResources(this.txtTopUpUrl, "txtTopUpUrl");
            this.txtTopUpUrl.Name = "txtTopUpUrl";
            this.txtTopUpUrl.Tag = "CardPayment.InterfaceSettings.TopUpUrl";
            this.txtTopUpUrl.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
            // 
            // txtReversingTopUpUrl
            // 
            resources.ApplyResources(this.txtReversingTopUpUrl, "txtReversingTopUpUrl");
            this.txtReversingTopUpUrl.Name = "txtReversingTopUpUrl";
            this.txtReversingTopUpUrl.Tag = "CardPayment.InterfaceSettings.ReversingTopUpUrl";
            this.txtReversingTopUpUrl.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
            // 
            // numServerPort
            // 
            resources.ApplyResources(this.numServerPort, "numServerPort");
            this.numServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numServerPort.Name = "numServerPort";
            this.numServerPort.Tag = "CardPayment.InterfaceSettings.ServerPort";
            this.numServerPort.Value = new decimal(new int[] {
            8081,
            0,
            0,
            0});
            this.numServerPort.ValueChanged += new System.EventHandler(this.numServerPort_ValueChanged);
            this.numServerPort.Enter += new System.EventHandler(this.numServerPort_Enter);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtServerIP
            // 
            resources.ApplyResources(this.txtServerIP, "txtServerIP");
            this.txtServerIP.Name = "txtServerIP";
            this.txtServerIP.Tag = "CardPayment.InterfaceSettings.ServerIP";
            this.txtServerIP.TextChanged += new System.EventHandler(this.cboInterfaceType_TextChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // ctlCPInterfaceSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ctlCPInterfaceSet";
            this.Tag = "CardPayment.InterfaceSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numServerPort)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cboEncryptMethod;
        private System.Windows.Forms.TextBox txtInterfaceFileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtQueryUrl;
        private System.Windows.Forms.TextBox txtCheckInUrl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboInterfaceType;
        private System.Windows.Forms.TextBox txtPaymentUrl;
        private System.Windows.Forms.TextBox txtReversingUrl;
        private System.Windows.Forms.TextBox txtTopUpUrl;
        private System.Windows.Forms.TextBox txtReversingTopUpUrl;
        private System.Windows.Forms.NumericUpDown numServerPort;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtServerIP;
        private System.Windows.Forms.Label label10;
    }
}
