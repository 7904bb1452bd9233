/*
 * Edits the card payment connection limit and the send and receive timeouts. Any value or text
 * change in the three number boxes sets IsModified, and entering a box selects its digits.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PRIRONOR.Common.Data;

namespace ConfigTool
{
    public partial class ctlCPTechnicalSet : ConfigControl
    {
        public ctlCPTechnicalSet()
        {
            InitializeComponent();

            // Flags an edit while the user is still typing, before ValueChanged fires on commit.
            this.numMaxAccessConnections.TextChanged += new EventHandler(this.numMaxAccessConnections_ValueChanged);
            this.numReceiveTimeout.TextChanged += new EventHandler(this.numMaxAccessConnections_ValueChanged);
            this.numSendTimeout.TextChanged += new EventHandler(this.numMaxAccessConnections_ValueChanged);
        }

        /// <summary>
        /// Shared Enter handler for all three number boxes.
        /// </summary>
        private void numMaxAccessConnections_Enter(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Select(0, (sender as NumericUpDown).Value.ToString().Length);
            }
        }

        private void numMaxAccessConnections_ValueChanged(object sender, EventArgs e)
        {
            IsModified = true;
        }
    }
}
