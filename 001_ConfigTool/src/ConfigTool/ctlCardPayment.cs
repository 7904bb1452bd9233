/*
 * Top-level card-payment panel holding the Running checkbox. It narrows the base filter to
 * settings directly under its Tag and marks itself modified when the box changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PRIRONOR.Common.Data;

namespace ConfigTool
{
    public partial class ctlCardPayment : ConfigControl
    {
        public ctlCardPayment()
        {
            InitializeComponent();
        }

        public override void FillData(List<Setting> lstSettings)
        {
            if (lstSettings == null)
            {
                this.IsModified = false;
                return;
            }

            // Keeps names with exactly two dot-separated parts. "CardPayment.Running" stays, while
            // "CardPayment.GeneralSettings.UDPPort" is left to the general-settings panel.
            this.m_Settings = lstSettings.Where(o => o.Name.StartsWith(this.Tag.ToString() + ".") && !(o.Name.Split('.').Length > 2)).ToList();
            foreach (Control c in this.Controls)
            {
                this.FillData(c);
            }

            this.IsModified = false;
        }

        private void chkRunning_CheckedChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }
    }
}
