using PRIRONOR.Common.Extensions;
namespace ConfigTool
{
    partial class ctlMainScaleSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlMainScaleSet));
            this.lvScales = new CustomListView();
            this.chScaleNo = new System.Windows.Forms.ColumnHeader();
            this.chScaleName = new System.Windows.Forms.ColumnHeader();
            this.chScaleType = new System.Windows.Forms.ColumnHeader();
            this.chConnectType = new System.Windows.Forms.ColumnHeader();
            this.chAddress = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvScales
            // 
            resources.ApplyResources(this.lvScales, "lvScales");
            this.lvScales.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chScaleNo,
            this.chScaleName,
            this.chScaleType,
            this.chConnectType,
            this.chAddress});
            this.lvScales.FullRowSelect = true;
            this.lvScales.HideSelection = false;
            this.lvScales.Name = "lvScales";
            this.lvScales.UseCompatibleStateImageBehavior = false;
            this.lvScales.View = System.Windows.Forms.View.Details;
            // 
            // chScaleNo
            // 
            resources.ApplyResources(this.chScaleNo, "chScaleNo");
            // 
            // chScaleName
            // 
            resources.ApplyResources(this.chScaleName, "chScaleName");
            // 
            // chScaleType
            // 
            resources.ApplyResources(this.chScaleType, "chScaleType");
            // 
            // chConnectType
            // 
            resources.ApplyResources(this.chConnectType, "chConnectType");
            // 
            // chAddress
            // 
            resources.ApplyResources(this.chAddress, "chAddress");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnModify);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Name = "panel1";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnModify
            // 
            resources.ApplyResources(this.btnModify, "btnModify");
            this.btnModify.Name = "btnModify";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ctlMainScaleSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvScales);
            this.Controls.Add(this.panel1);
            this.Name = "ctlMainScaleSet";
            this.Tag = "MTScaleKey.ScaleSettings";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CustomListView lvScales;
        private System.Windows.Forms.ColumnHeader chScaleNo;
        private System.Windows.Forms.ColumnHeader chScaleName;
        private System.Windows.Forms.ColumnHeader chScaleType;
        private System.Windows.Forms.ColumnHeader chConnectType;
        private System.Windows.Forms.ColumnHeader chAddress;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnDelete;
    }
}
