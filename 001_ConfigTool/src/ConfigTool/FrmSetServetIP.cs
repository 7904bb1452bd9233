/*
 * Lets the user view and change the ServerIP value kept under MTScaleKey/GeneralSettings, beneath
 * the root element of MTScaleKey.config in the application directory. The constructor loads the
 * file and remembers the GeneralSettings and ServerIP nodes. OK edits that same in-memory document
 * and saves it back to the same path.
 */
namespace ConfigTool
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public class FrmSetServetIP : Form
    {
        private XmlNode m_root;
        /// <summary>
        /// Set only when the file loaded and the MTScaleKey/GeneralSettings path exists; while it
        /// is null, OK reports failure without writing.
        /// </summary>
        private XmlNode genNode;
        private XmlNode serverNode;
        protected XmlDocument objXmlDoc = new XmlDocument();
        private string configPath = "";
        private IContainer components;
        private Label lblSetServerIP;
        private TextBox textBox1;
        private Button btnOk;
        private Button btnExit;

        public FrmSetServetIP()
        {
            this.InitializeComponent();
            this.configPath = AppDomain.CurrentDomain.BaseDirectory + @"\MTScaleKey.config";
            try
            {
                // With no resolver, external resources referenced by the file, such as a DTD, are
                // not fetched while loading.
                this.objXmlDoc.XmlResolver = null;
                this.objXmlDoc.Load(this.configPath);
                this.m_root = this.objXmlDoc.DocumentElement;
            }
            catch
            {
            }
            if (this.m_root != null)
            {
                XmlNode node = this.m_root.SelectSingleNode("MTScaleKey");
                if (node != null)
                {
                    this.genNode = node.SelectSingleNode("GeneralSettings");
                    if (this.genNode != null)
                    {
                        this.serverNode = this.genNode.SelectSingleNode("ServerIP");
                        if (this.serverNode != null)
                        {
                            this.textBox1.Text = this.serverNode.InnerText;
                        }
                    }
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.genNode != null)
            {
                if (this.serverNode != null)
                {
                    // The trimmed text is written before the blank check below, so a blank entry
                    // still creates the node only to remove it again.
                    this.serverNode.InnerText = this.textBox1.Text.Trim();
                }
                else
                {
                    XmlElement newChild = this.objXmlDoc.CreateElement("ServerIP");
                    newChild.InnerText = this.textBox1.Text.Trim();
                    this.serverNode = this.genNode.AppendChild(newChild);
                }
                try
                {
                    if (this.textBox1.Text.Trim() == "")
                    {
                        // A blank entry removes ServerIP from the saved file instead of saving an
                        // empty element.
                        this.genNode.RemoveChild(this.serverNode);
                    }
                    this.objXmlDoc.Save(this.configPath);
                    this.Close();
                }
                catch
                {
                    MessageBox.Show(ConfigTool.Properties.Resources.SetServerIPFailed, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Cancels the OK result that the button set, so a modal dialog stays open.
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                // Reached when the file failed to load or lacks GeneralSettings, so there is no
                // node to write under.
                MessageBox.Show(ConfigTool.Properties.Resources.SetServerIPFailed, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK is the accept button and Exit the cancel button, so Enter and Escape trigger them.
        /// OK's preset DialogResult closes a modal dialog unless its click handler resets it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSetServetIP));
            this.lblSetServerIP = new Label();
            this.textBox1 = new TextBox();
            this.btnOk = new Button();
            this.btnExit = new Button();
            this.SuspendLayout();
            resources.ApplyResources(this.lblSetServerIP, "lblSetServerIP");
            this.lblSetServerIP.Name = "lblSetServerIP";
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.btnOk.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lblSetServerIP);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetServetIP";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
