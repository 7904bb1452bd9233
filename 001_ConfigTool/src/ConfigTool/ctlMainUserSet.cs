using System;
using System.Windows.Forms;

namespace ConfigTool
{
    /// <summary>
    /// User settings of the scale key: the decimal places a new scale starts with (FrmScaleInfo
    /// reads them).
    /// </summary>
    public partial class ctlMainUserSet : ConfigControl
    {
        public ctlMainUserSet()
        {
            InitializeComponent();

            // TextChanged also marks the panel modified, since ValueChanged waits until typed
            // text is committed.
            this.numDecimalDigits.TextChanged += new EventHandler(this.numDecimalDigits_ValueChanged);
        }

        private void numDecimalDigits_Enter(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Select(0, (sender as NumericUpDown).Value.ToString().Length);
            }
        }

        private void numDecimalDigits_ValueChanged(object sender, EventArgs e)
        {
            IsModified = true;
        }
    }
}
