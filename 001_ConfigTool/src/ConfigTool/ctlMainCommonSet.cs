/*
 * Shows the general settings as an editable page and converts between the page's controls and a
 * list of named settings. Each control's Tag holds the name of the setting it shows. Loading keeps
 * the matching settings in m_Settings, walks the control tree and writes each value into the
 * control whose Tag equals the setting name. GetValue works in the other direction, one control at
 * a time, returning an empty list for anything that should not be written back. Event handlers set
 * IsModified whenever an editable value changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ConfigTool.Properties;
using System.Globalization;

namespace ConfigTool
{
    public partial class ctlMainCommonSet : ConfigControl
    {
        /// <summary>
        /// Init runs after InitializeComponent, so the designer's SelectedIndexChanged handler
        /// already fires when Init selects the first charset, and IsModified becomes true before
        /// any data is loaded.
        /// </summary>
        public ctlMainCommonSet()
        {
            InitializeComponent();
            Init();

            // ValueChanged fires only once a value is committed, so TextChanged is added as well
            // to catch text still being typed into the spin boxes.
            this.numResultCount.TextChanged += new System.EventHandler(this.numSaveTaskTime_ValueChanged);
            this.numSaveTaskTime.TextChanged += new System.EventHandler(this.numSaveTaskTime_ValueChanged);
            this.numSaveBackupTime.TextChanged += new System.EventHandler(this.numSaveTaskTime_ValueChanged);
        }

        /// <summary>
        /// Gives the charset list a selection even before any setting is loaded.
        /// </summary>
        private void Init()
        {
            this.cboCharset.SelectedIndex = 0;
           
        }

        /// <summary>
        /// A null list leaves m_Settings as it was and only clears the modified flag.
        /// </summary>
        public override void FillData(List<PRIRONOR.Common.Data.Setting> lstSettings)
        {
            if (lstSettings == null)
            {
                this.IsModified = false;
                return;
            }
            
            // && binds tighter than ||, so a setting is kept if it lies under this page's Tag, or
            // is an MTScaleKey name with at most two dot parts (for example MTScaleKey.Path), or
            // starts with CommonLib. or CommonData.; the scale settings group is excluded in every
            // case.
            m_Settings = lstSettings.Where(o => (o.Name.StartsWith(this.Tag.ToString() + ".") || 
                (o.Name.StartsWith("MTScaleKey.") && o.Name.Split(new char[] { '.' }).Length <= 2 || (o.Name.StartsWith("CommonLib.") || o.Name.StartsWith("CommonData."))))
                && o.Name != "MTScaleKey.ScaleSettings").ToList();

            foreach (Control cItem in this.Controls)
            {
                this.FillData(cItem);
            }
            // Filling sets control Text, which raises the TextChanged handlers wired in the
            // constructor, so the flag is cleared only after every control is filled.
            this.IsModified = false;
        }

        /// <summary>
        /// TableLayoutPanel derives from Panel, so the layout panel is walked recursively and its
        /// children filled one by one.
        /// </summary>
        protected override void FillData(Control ctrl)
        {
            if (ctrl is Panel)
            {
                foreach (Control cItem in ctrl.Controls)
                {
                    this.FillData(cItem);
                }
                return;
            }
            if (ctrl is Label)
            {
            }
            else
            {
                if (ctrl.Tag == null)
                    return;

                // Looks up the first setting whose name equals the Tag; a control with no matching
                // setting keeps its current value.
                var item = m_Settings.FirstOrDefault(o => o.Name == ctrl.Tag.ToString());
                if(item == null)
                    return;

                if (ctrl is TextBox)
                {
                    ctrl.Text = item.Value;
                }
                else
                {
                    decimal v;
                    // A value that fails to parse leaves the control unchanged; a parsed value is
                    // clamped first, so with numResultCount's range of 1 to 10000 a stored 20000
                    // shows as 10000 and a stored 0 shows as 1.
                    if (ctrl is NumericUpDown)
                    {
                        v = 0;
                        if (decimal.TryParse(item.Value, out v))
                        {
                            NumericUpDown num = ctrl as NumericUpDown;
                            var t = v;
                            if (v > num.Maximum)
                            {
                                t = num.Maximum;
                            }
                            if (v < num.Minimum)
                            {
                                t = num.Minimum;
                            }
                            ctrl.Text = t.ToString();
                        }
                    }
                    else if (ctrl is CheckBox)
                    {
                        CheckBox chk = ctrl as CheckBox;
                        // Only the exact text true after trimming checks the box, so True or 1
                        // leaves it unchecked.
                        chk.Checked = item.Value.Trim()=="true";
                    }
                    else if (ctrl is ComboBox)
                    {
                        ComboBox cbo = ctrl as ComboBox;
                        // The stored charset is matched against the English resource strings
                        // SysCharset0 to SysCharset5, whose indexes line up with the six list
                        // items; if none matches, the first item stays selected.
                        if (ctrl.Tag.ToString() == "MTScaleKey.GeneralSettings.SysCharset")
                        {
                            cbo.SelectedIndex = 0;
                            for (int i = 0; i < 6; i++)
                            {
                                if (Properties.Resources.ResourceManager.GetString("SysCharset" + i.ToString(), CultureInfo.GetCultureInfo("en")) == item.Value)
                                {
                                    cbo.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (cbo.Items.Contains(item.Value))
                            {
                                cbo.Text = item.Value;
                            }
                        }
                    }
                }            
            }
        }

        /// <summary>
        /// Returns a list with one setting for a writable tagged control, or an empty list
        /// otherwise.
        /// </summary>
        protected override List<PRIRONOR.Common.Data.Setting> GetValue(Control ctrl)
        {
            var lst = new List<PRIRONOR.Common.Data.Setting>();

            if (ctrl is Label)
            {
            }
            else
            {
                if (ctrl.Tag == null)
                    return lst;

                var item = new PRIRONOR.Common.Data.Setting();
                item.Name = ctrl.Tag.ToString();
                
                if (ctrl is TextBox)
                {
                    if (!ctrl.Enabled)
                        return lst;
                    TextBox txt = ctrl as TextBox;
                    // Every text box on this page is read-only, so none of them is written back.
                    if (txt.ReadOnly)
                        return lst;

                    item.Value = ctrl.Text;
                }

                if (ctrl is NumericUpDown)
                {
                    if (!ctrl.Enabled)
                        return lst;
                    NumericUpDown num = ctrl as NumericUpDown;
                    if (num.ReadOnly)
                        return lst;

                    // Clamps again so the returned value stays within the control's range.
                    var v = num.Value;
                    if (v > num.Maximum)
                    {
                        v = num.Maximum;
                    }
                    if (v < num.Minimum)
                    {
                        v = num.Minimum;
                    }
                    item.Value = v.ToString();
                }
                else if (ctrl is CheckBox)
                {
                    CheckBox chk = ctrl as CheckBox;
                    if (!chk.Enabled)
                        return lst; 

                    item.Value = chk.Checked ? "true" : "false";
                }
                else if (ctrl is ComboBox)
                {
                    ComboBox cbo = ctrl as ComboBox;
                    if (ctrl.Tag.ToString() == "MTScaleKey.GeneralSettings.SysCharset")
                    {
                        // Writes the English resource string for the selected index, so the stored
                        // value does not depend on the display language of the list items.
                        item.Value = Resources.ResourceManager.GetString("SysCharset" + cbo.SelectedIndex.ToString(), CultureInfo.GetCultureInfo("en"));
                    }
                    else
                    {
                        item.Value = cbo.SelectedItem.ToString();
                    }
                }

                lst.Add(item);
            }
            return lst;
        }

        /// <summary>
        /// Selects as many characters as the current value has, for example three for 250, so
        /// typing replaces the number instead of adding to it.
        /// </summary>
        private void numResultCount_Enter(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Select(0, (sender as NumericUpDown).Value.ToString().Length);
            }
        }

        /// <summary>
        /// Shared by the ValueChanged and TextChanged events of all three spin boxes.
        /// </summary>
        private void numSaveTaskTime_ValueChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }

        private void cboCharset_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }
    }
}
