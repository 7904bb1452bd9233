/*
 * Shows the log settings as an editable page: a log level list and two spin boxes for the maximum
 * log file size and the number of rolling days. It reads the settings kept in the inherited
 * m_Settings list, finds each control by matching its Tag against a setting name and writes the
 * value into that control. GetValue turns one control back into a setting, or returns an empty
 * list for a label, an untagged control, or a disabled or read-only control. Changing the level or
 * either number sets IsModified.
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
    public partial class ctlMainLogSet : ConfigControl
    {
        /// <summary>
        /// TextChanged is added after InitializeComponent so that an edit still being typed marks
        /// the page modified, not only a committed value.
        /// </summary>
        public ctlMainLogSet()
        {
            InitializeComponent();
            Init();
            this.numFileSize.TextChanged += new System.EventHandler(this.numFileSize_ValueChanged);
            this.numRollingDays.TextChanged += new System.EventHandler(this.numFileSize_ValueChanged);
        }

        /// <summary>
        /// The seven level names come from resources in the current UI culture; index 2 is the
        /// default until a stored level is matched.
        /// </summary>
        private void Init()
        {

            cboLogLevel.Items.Add(Resources.LogLevel0);
            cboLogLevel.Items.Add(Resources.LogLevel1);
            cboLogLevel.Items.Add(Resources.LogLevel2);
            cboLogLevel.Items.Add(Resources.LogLevel3);
            cboLogLevel.Items.Add(Resources.LogLevel4);
            cboLogLevel.Items.Add(Resources.LogLevel5);
            cboLogLevel.Items.Add(Resources.LogLevel6);
            cboLogLevel.SelectedIndex = 2;
           
        }

        /// <summary>
        /// Recurses into panels, including the table layout panel, and fills each tagged non-label
        /// child from the setting whose name equals its Tag.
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

                var item = m_Settings.FirstOrDefault(o => o.Name == ctrl.Tag.ToString());
                if (item == null)
                    return;
                if (ctrl is TextBox)
                {
                    ctrl.Text = item.Value;
                }
                else
                {
                    decimal v;
                    // Unparsable values are ignored; parsed values are clamped to the control's
                    // range, so a stored 5000 shows as 1000 in numFileSize and a stored 0 shows as
                    // 1 in numRollingDays.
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
                            // Assigning Text raises TextChanged, which sets IsModified through the
                            // handler added in the constructor.
                            ctrl.Text = t.ToString();
                        }
                    }
                    else if (ctrl is CheckBox)
                    {
                        CheckBox chk = ctrl as CheckBox;
                        chk.Checked = item.Value.Trim() == "true";
                    }
                    else if (ctrl is ComboBox)
                    {
                        ComboBox cbo = ctrl as ComboBox;
                        // Stored levels are compared with the English strings LogLevel0 to
                        // LogLevel6, so the index found matches the order in which Init added the
                        // items; an unknown value falls back to index 0.
                        if (cbo.Tag.ToString() == "MTScaleKey.LogSettings.LogLevel")
                        {
                            cbo.SelectedIndex = 0;
                            for (int i = 0; i < 7; i++)
                            {
                                if (Properties.Resources.ResourceManager.GetString("LogLevel" + i.ToString(), CultureInfo.GetCultureInfo("en")) == item.Value)
                                {
                                    cbo.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Other lists take a stored value only when it is already one of their
                            // items.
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
        /// Builds at most one setting, named by the control's Tag, from the control's current
        /// value.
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

                    // The value is clamped again before it is written as text.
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
                    if (cbo.Tag.ToString() == "MTScaleKey.LogSettings.LogLevel")
                    {
                        // The selected index is turned back into the English level string, so a
                        // value saved from a localized list still matches the lookup used when
                        // filling.
                        item.Value = Resources.ResourceManager.GetString("LogLevel" + cbo.SelectedIndex.ToString(), CultureInfo.GetCultureInfo("en"));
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
        /// Selecting the whole number on entry, for example two characters for 30, makes the next
        /// keystroke replace it.
        /// </summary>
        private void numFileSize_Enter(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Select(0, (sender as NumericUpDown).Value.ToString().Length);
            }
        }

        private void cboLogLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }

        /// <summary>
        /// Shared by both spin boxes for ValueChanged and for TextChanged.
        /// </summary>
        private void numFileSize_ValueChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }
    }
}
