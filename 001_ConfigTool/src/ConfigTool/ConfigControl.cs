/*
 * Binds a flat list of named settings to the child controls of a panel by matching each setting's
 * Name to a control's Tag. FillData keeps only the settings under this control's Tag prefix in
 * m_Settings, then walks the children and writes values into text boxes, spinners, check boxes and
 * combo boxes. GetValue reads those controls back into new Setting records. m_Settings is shared
 * by the two FillData overloads, so the list overload must run before the per-control one.
 * IsModified is cleared after each fill and is left for subclasses to set from their change
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PRIRONOR.Common.Data;

namespace ConfigTool
{
    public class ConfigControl : UserControl
    {
        /// <summary>
        /// Settings whose names start with this control's Tag plus a dot; FillData(List) fills it
        /// and each control is looked up in it by exact name.
        /// </summary>
        protected List<Setting> m_Settings;
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }
        protected string m_DisplayName = "";

        public ConfigControl()
            : base()
        {
            this.IsModified = false;
        }

        public virtual bool IsModified { get; set; }

        /// <summary>
        /// Moves this panel's Tag, and every child Tag under it, to another prefix, so one layout
        /// serves several modules. "CardPayment.Running" under "TransferData" becomes
        /// "TransferData.Running"; Tags outside the old prefix stay as they are.
        /// </summary>
        protected void MoveTags(string strNewTag)
        {
            // The trailing dot keeps a sibling such as "CardPaymentX.A" from matching the prefix
            // "CardPayment". Tag must be set before the call.
            string strOldPrefix = this.Tag.ToString() + ".";
            this.Tag = strNewTag;
            // Walks every descendant depth first with an explicit stack, so Tags inside nested
            // layout panels are moved too.
            Stack<Control> stack = new Stack<Control>(this.Controls.Cast<Control>());
            while (stack.Count > 0)
            {
                Control ctrl = stack.Pop();
                if (ctrl.Tag != null && ctrl.Tag.ToString().StartsWith(strOldPrefix))
                {
                    ctrl.Tag = strNewTag + "." + ctrl.Tag.ToString().Substring(strOldPrefix.Length);
                }
                foreach (Control c in ctrl.Controls)
                {
                    stack.Push(c);
                }
            }
        }

        public virtual void FillData(List<PRIRONOR.Common.Data.Setting> lstSettings)
        {
            if (lstSettings == null)
            {
                this.IsModified = false;
                return;
            }
            
            // For Tag "CardPayment.GeneralSettings", a setting named
            // "CardPayment.GeneralSettings.UDPPort" is kept and "CardPayment.Running" is dropped.
            this.m_Settings = lstSettings.Where(o => o.Name.StartsWith(this.Tag.ToString() + ".")).ToList();
            foreach (Control c in this.Controls)
            {
                this.FillData(c);
            }

            // Cleared after writing, because putting values into the child controls fires the
            // change handlers that subclasses use to mark the panel modified.
            this.IsModified = false;
        }

        /// <summary>
        /// Reads only the controls that sit directly inside a top-level Panel, TableLayoutPanel
        /// included. Controls placed straight on this control, or inside a deeper panel, produce
        /// nothing.
        /// </summary>
        public virtual List<Setting> GetValue()
        {
            List<Setting> lstSetting = new List<Setting>();
            foreach (Control c in this.Controls)
            {
                if (c is Panel)
                {
                    foreach (Control cc in c.Controls)
                    {
                        lstSetting.AddRange(this.GetValue(cc));
                    }
                }
            }
            return lstSetting;
        }


        /// <summary>
        /// Panels are descended to any depth. Labels, untagged controls and controls with no
        /// setting named exactly as their Tag keep their current values.
        /// </summary>
        protected virtual void FillData(Control ctrl)
        {
            if (ctrl is Panel)
            {
                foreach (Control cc in ctrl.Controls)
                {
                    this.FillData(cc);
                }
                return;
            }

            if (ctrl is Label) return;
            if (ctrl.Tag == null) return;
            Setting setting = this.m_Settings.FirstOrDefault(o => (o.Name == ctrl.Tag.ToString()));
            if (setting == null) return;

            if (ctrl is TextBox)
            {
                ctrl.Text = setting.Value;
                return;
            }
            else if (ctrl is NumericUpDown)
            {
                decimal value = 0;
                // Text that isn't a decimal leaves the spinner unchanged. A parsed value is
                // clamped, so "70000" with Maximum 65535 is shown as 65535.
                if (decimal.TryParse(setting.Value, out value))
                {
                    NumericUpDown ud = ctrl as NumericUpDown;
                    decimal val = value;

                    if (value > ud.Maximum)
                    {
                        val = ud.Maximum;
                    }

                    if (value < ud.Minimum)
                    {
                        val = ud.Minimum;
                    }

                    ctrl.Text = val.ToString();
                    return;
                }
            }
            else if (ctrl is CheckBox)
            {
                CheckBox chk = ctrl as CheckBox;
                // Only "true" after trimming, compared case-sensitively, checks the box; "True" or
                // "1" leave it unchecked.
                chk.Checked = (setting.Value.Trim() == "true");
                return;
            }
            else if (ctrl is ComboBox)
            {
                ComboBox cbo = ctrl as ComboBox;
                // A value that isn't in the list leaves the current selection as it is.
                if (cbo.Items.Contains(setting.Value))
                {
                    cbo.Text = setting.Value;
                }
            }
        }

        /// <summary>
        /// Returns either an empty list or one Setting named after the control's Tag. Disabled or
        /// read-only boxes and disabled check boxes contribute nothing.
        /// </summary>
        protected virtual List<Setting> GetValue(Control ctrl)
        {
            List<Setting> lstSetting = new List<Setting>();
            if (ctrl is Label) return lstSetting;
            if (ctrl.Tag == null) return lstSetting;

            Setting setting = new Setting();
            setting.Name = ctrl.Tag.ToString();
            if (ctrl is TextBox)
            {
                if (!ctrl.Enabled) return lstSetting;

                TextBox tb = ctrl as TextBox;
                if (tb.ReadOnly) return lstSetting;
                setting.Value = ctrl.Text;
            }
            if (ctrl is NumericUpDown) 
            {
                if (!ctrl.Enabled) return lstSetting;

                NumericUpDown ud = ctrl as NumericUpDown;
                if (ud.ReadOnly) return lstSetting;
                decimal val = ud.Value;

                // The spinner's Value is clamped again to Minimum..Maximum before it is written as
                // text.
                if (val > ud.Maximum)
                {
                    val = ud.Maximum;
                }

                if (val < ud.Minimum)
                {
                    val = ud.Minimum;
                }

                setting.Value = val.ToString();
            }
            else if (ctrl is CheckBox)
            {
                CheckBox chk = ctrl as CheckBox;
                if (!chk.Enabled) return lstSetting;

                // Lower-case words match the check FillData makes when it reads them back.
                setting.Value = chk.Checked ? "true" : "false";
            }
            else if (ctrl is ComboBox)
            {
                ComboBox cbo = ctrl as ComboBox;
                // With nothing selected the box contributes no setting, so the stored value stays.
                if (cbo.SelectedItem == null) return lstSetting;

                setting.Value = cbo.SelectedItem.ToString();
            }

            lstSetting.Add(setting);
            return lstSetting;
        }
    }
}
