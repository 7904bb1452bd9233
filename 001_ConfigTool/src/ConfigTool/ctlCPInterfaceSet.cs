/*
 * Loads card payment interface settings into the child controls and reads them back out, and the
 * chosen interface type decides which fields are shown. FillData walks the controls and copies
 * each matching Setting from m_Settings, matching the control's Tag to the setting name. GetValue
 * turns one tagged control back into a Setting named by that Tag. Every change handler sets
 * IsModified, so values written during loading also mark the control as modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PRIRONOR.Common.Data;

namespace ConfigTool
{
    public partial class ctlCPInterfaceSet : ConfigControl
    {
        public ctlCPInterfaceSet()
        {
            InitializeComponent();
            Init();
            // ValueChanged fires only once the typed text is committed, so TextChanged is also
            // hooked to flag an edit as soon as the user types into the port box.
            this.numServerPort.TextChanged += new EventHandler(this.numServerPort_ValueChanged);
        }

        private void Init()
        {
            // Moving both combos from no selection to index 0 raises SelectedIndexChanged, and the
            // interface-type change lays out the fields for type 0, showing only the file name
            // field.
            this.cboEncryptMethod.SelectedIndex = 0;
            this.cboInterfaceType.SelectedIndex = 0;
        }


        #region 基类

        /// <summary>
        /// Loads saved values into the controls, starting from a container and recursing through
        /// its children.
        /// </summary>
        protected override void FillData(Control ctrl)
        {
            // TableLayoutPanel derives from Panel, so this branch is what reaches the tagged
            // controls inside the layout table.
            if (ctrl is Panel)
            {
                foreach (Control c in ctrl.Controls)
                {
                    FillData(c);
                }
                return;
            }
            if (ctrl is Label)
                return;
            if (null == ctrl.Tag)
                return;

            // Looks up the setting whose name equals the control's Tag. If names repeat, only the
            // first match is used.
            Setting oSetting = m_Settings.FirstOrDefault(o => o.Name == ctrl.Tag.ToString());
            //Settings中没找到
            if (null == oSetting)
                return;

            if (ctrl is TextBox)
            {
                ctrl.Text = oSetting.Value;
            }
            else if (ctrl is NumericUpDown)
            {
                decimal p;
                // Values that do not parse leave the control unchanged. Parsed values are clamped
                // to the control's range, so "70000" shows as 65535 on the port box and "0" shows
                // as 1.
                if (decimal.TryParse(oSetting.Value, out p))
                {
                    NumericUpDown n = ctrl as NumericUpDown;
                    decimal val = p;
                    if (p > n.Maximum)
                    {
                        val = n.Maximum;
                    }

                    if (p < n.Minimum)
                    {
                        val = n.Minimum;
                    }

                    ctrl.Text = val.ToString();
                }
            }
            else if (ctrl is CheckBox)
            {
                CheckBox check = ctrl as CheckBox;
                // Only the exact trimmed text "true" checks the box. "True" or "1" leaves it
                // unchecked.
                check.Checked = oSetting.Value.Trim() == "true";
            }
            else if (ctrl is ComboBox)
            {
                ComboBox comb = ctrl as ComboBox;
                // These two combos store the selected index, not the item text, which matches the
                // index that GetValue writes.
                if (comb.Tag.ToString() == "CardPayment.InterfaceSettings.InterfaceType" ||
                    comb.Tag.ToString() == "CardPayment.InterfaceSettings.EncryptMethod")
                {
                    try
                    {
                        int i = 0;
                        // Text that fails to parse leaves i at 0, so "abc" selects the first item.
                        int.TryParse(oSetting.Value, out i);
                        // An index past the end is ignored, so "5" with four items keeps the
                        // current selection. -1 clears the selection. Anything below -1 makes the
                        // setter throw, and the catch then selects index 0.
                        if (comb.Items.Count > i)
                        {
                            comb.SelectedIndex = i;
                        }
                    }
                    catch (Exception)
                    {
                        comb.SelectedIndex = 0;
                        return;
                    }


                }
                else
                {
                    // For any other combo, the stored text is applied only if it matches one of
                    // the items.
                    if (comb.Items.Contains(oSetting.Value))
                    {
                        comb.Text = oSetting.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns either one Setting for a tagged, editable control or an empty list. The setting
        /// name is always the control's Tag.
        /// </summary>
        protected override List<Setting> GetValue(Control ctrl)
        {
            List<Setting> list = new List<Setting>();
            if (ctrl is Label)
            {
                return list;
            }
            if (ctrl.Tag == null)
                return list;

            Setting oSet = new Setting();
            oSet.Name = ctrl.Tag.ToString();

            // Disabled or read-only text and number boxes are left out of the list. Visibility is
            // not checked, so fields hidden by the interface type still report their values.
            if (ctrl is TextBox)
            {
                if (!ctrl.Enabled)
                    return list;

                TextBox txt = ctrl as TextBox;
                if (txt.ReadOnly)
                    return list;
                oSet.Value = ctrl.Text;
            }
            if (ctrl is NumericUpDown)
            {
                if (!ctrl.Enabled)
                    return list;
                NumericUpDown numct = ctrl as NumericUpDown;
                if (numct.ReadOnly)
                    return list;
                // Clamps the value to the same Minimum and Maximum range that FillData uses.
                decimal val = numct.Value;
                if (val > numct.Maximum)
                {
                    val = numct.Maximum;
                }

                if (val < numct.Minimum)
                {
                    val = numct.Minimum;
                }
                oSet.Value = val.ToString();
            }
            else if (ctrl is CheckBox)
            {
                CheckBox chectbox = ctrl as CheckBox;
                if (!chectbox.Enabled)
                    return list;
                oSet.Value = chectbox.Checked ? "true" : "false";
            }
            else if (ctrl is ComboBox)
            {
                ComboBox combctrl = ctrl as ComboBox;
                if (combctrl.Tag.ToString() == "CardPayment.InterfaceSettings.InterfaceType" ||
                    combctrl.Tag.ToString() == "CardPayment.InterfaceSettings.EncryptMethod")
                {
                    // Stored as an index string such as "2", which FillData parses back.
                    oSet.Value = combctrl.SelectedIndex.ToString();
                }
                else
                {
                    // Other combos store the text of the selected item.
                    oSet.Value = combctrl.SelectedItem.ToString();//获取设定的值
                }
            }

            list.Add(oSet);

            return list;
        }

        #endregion

        /// <summary>
        /// Also wired to the encryption-method combo, but for that sender it only sets IsModified.
        /// </summary>
        private void cboInterfaceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsModified = true;
            if (sender == cboInterfaceType)
            {
                // Type 0 or 1 shows only the file name. Type 2 shows the encryption method and the
                // six URL fields. Any other index shows the encryption method with the server IP
                // and port. Each label is toggled together with its field.
                if (cboInterfaceType.SelectedIndex == 0 || cboInterfaceType.SelectedIndex == 1)
                {
                    this.txtInterfaceFileName.Visible = true;
                    this.label2.Visible = true;

                    this.cboEncryptMethod.Visible = false;
                    this.label3.Visible = false;

                    this.txtCheckInUrl.Visible = false;
                    this.label4.Visible = false;

                    this.txtQueryUrl.Visible = false;
                    this.label5.Visible = false;

                    this.txtPaymentUrl.Visible = false;
                    this.label6.Visible = false;

                    this.txtReversingUrl.Visible = false;
                    this.label7.Visible = false;

                    this.txtTopUpUrl.Visible = false;
                    this.label8.Visible = false;

                    this.txtReversingTopUpUrl.Visible = false;
                    this.label9.Visible = false;

                    this.txtServerIP.Visible = false;
                    this.label10.Visible = false;

                    this.numServerPort.Visible = false;
                    this.label11.Visible = false;

                }
                else if (cboInterfaceType.SelectedIndex == 2)
                {
                    this.txtInterfaceFileName.Visible = false;
                    this.label2.Visible = false;

                    this.cboEncryptMethod.Visible = true;
                    this.label3.Visible = true;

                    this.txtCheckInUrl.Visible = true;
                    this.label4.Visible = true;

                    this.txtQueryUrl.Visible = true;
                    this.label5.Visible = true;

                    this.txtPaymentUrl.Visible = true;
                    this.label6.Visible = true;

                    this.txtReversingUrl.Visible = true;
                    this.label7.Visible = true;

                    this.txtTopUpUrl.Visible = true;
                    this.label8.Visible = true;

                    this.txtReversingTopUpUrl.Visible = true;
                    this.label9.Visible = true;

                    this.txtServerIP.Visible = false;
                    this.label10.Visible = false;

                    this.numServerPort.Visible = false;
                    this.label11.Visible = false;
                }
                else
                {
                    this.txtInterfaceFileName.Visible = false;
                    this.label2.Visible = false;

                    this.cboEncryptMethod.Visible = true;
                    this.label3.Visible = true;

                    this.txtCheckInUrl.Visible = false;
                    this.label4.Visible = false;

                    this.txtQueryUrl.Visible = false;
                    this.label5.Visible = false;

                    this.txtPaymentUrl.Visible = false;
                    this.label6.Visible = false;

                    this.txtReversingUrl.Visible = false;
                    this.label7.Visible = false;

                    this.txtTopUpUrl.Visible = false;
                    this.label8.Visible = false;

                    this.txtReversingTopUpUrl.Visible = false;
                    this.label9.Visible = false;

                    this.txtServerIP.Visible = true;
                    this.label10.Visible = true;

                    this.numServerPort.Visible = true;
                    this.label11.Visible = true;
                }
            }
        }

        private void cboInterfaceType_TextChanged(object sender, EventArgs e)
        {
            IsModified = true;
        }

        private void numServerPort_ValueChanged(object sender, EventArgs e)
        {
            IsModified = true;
        }

        /// <summary>
        /// On entering the port box, selects its digits so that typing replaces the current value.
        /// </summary>
        private void numServerPort_Enter(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Select(0, (sender as NumericUpDown).Value.ToString().Length);
            }
        }
    }
}
