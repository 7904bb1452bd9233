using System;
using System.Windows.Forms;

namespace ConfigTool
{
    /// <summary>
    /// The data types that the Data Sync module retrieves.
    /// </summary>
    public partial class ctlRdDataTypeSet : ConfigControl
    {
        public ctlRdDataTypeSet()
        {
            InitializeComponent();
        }

        private void txtDataTypes_TextChanged(object sender, EventArgs e)
        {
            IsModified = true;
        }
    }
}
