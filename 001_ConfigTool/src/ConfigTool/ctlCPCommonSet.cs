/*
 * Panel for the general card-payment settings: a checkbox and two port spinners limited to
 * 1..65535, bound to settings through their Tags. Any edit marks the panel modified, and entering
 * a spinner selects its digits so they can be typed over.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PRIRONOR.Common.Data;

namespace ConfigTool
{
    public partial class ctlCPCommonSet : ConfigControl
    {
        public ctlCPCommonSet()
        {
            InitializeComponent();

            // ValueChanged fires only once a typed number is committed, so TextChanged is also
            // hooked to mark the panel modified while the user is still typing.
            this.numTCPPort.TextChanged += new EventHandler(numTCPPort_ValueChanged);
            this.numUDPPort.TextChanged += new EventHandler(numTCPPort_ValueChanged);
        }

        private void numUDPPort_Enter(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Select(0, (sender as NumericUpDown).Value.ToString().Length);
            }
        }

        private void numTCPPort_ValueChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }

        private void chkUsed_CheckedChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }
    }
}
