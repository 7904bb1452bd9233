using System;
using System.Windows.Forms;

namespace ConfigTool
{
    /// <summary>
    /// The adapter that the Receive Trade module hands its trades to.
    /// </summary>
    public partial class ctlRtAdapterSet : ConfigControl
    {
        public ctlRtAdapterSet()
        {
            InitializeComponent();
        }

        private void txtAdapterName_TextChanged(object sender, EventArgs e)
        {
            IsModified = true;
        }
    }
}
