namespace ConfigTool
{
    partial class ctlMainUserSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlMainUserSet));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.numDecimalDigits = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimalDigits)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numDecimalDigits, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numDecimalDigits
            // 
            resources.ApplyResources(this.numDecimalDigits, "numDecimalDigits");
            this.numDecimalDigits.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numDecimalDigits.Name = "numDecimalDigits";
            this.numDecimalDigits.Tag = "MTScaleKey.UserSettings.DecimalDigits";
            this.numDecimalDigits.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numDecimalDigits.ValueChanged += new System.EventHandler(this.numDecimalDigits_ValueChanged);
            this.numDecimalDigits.Enter += new System.EventHandler(this.numDecimalDigits_Enter);
            // 
            // ctlMainUserSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ctlMainUserSet";
            this.Tag = "MTScaleKey.UserSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimalDigits)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numDecimalDigits;
    }
}
