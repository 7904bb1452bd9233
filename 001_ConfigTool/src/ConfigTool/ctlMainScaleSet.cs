/*
 * Keeps the panel's scale list in m_Scales and in the list view in step. FillData loads the scales
 * from the setting whose Name equals the panel's Tag. Add and modify go through the FrmScaleInfo
 * dialog, whose save event updates both. Delete removes the selected rows from both. GetValue
 * wraps the current m_Scales in one Setting under the Tag name, so what is saved is what the list
 * shows. IsModified is cleared after a load and set by every add, modify or delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PRIRONOR.Common.Data;

namespace ConfigTool
{
    /// <summary>
    /// The scale list of the scale key. It is read from, and saved as, the one setting named as
    /// the panel's Tag, which carries the scales.
    /// </summary>
    public partial class ctlMainScaleSet : ConfigControl
    {
        /// <summary>
        /// Each list row's Tag is the Scale it shows, and this list holds the same objects.
        /// </summary>
        private List<Scale> m_Scales = new List<Scale>();

        public ctlMainScaleSet()
        {
            InitializeComponent();
        }

        public override void FillData(List<Setting> lstSettings)
        {
            // A null list leaves the current scales and rows untouched and only clears IsModified.
            if (lstSettings == null)
            {
                this.IsModified = false;
                return;
            }
            // Only the first setting with a matching name counts; a missing one, or one without
            // scales, gives an empty list.
            Setting setting = lstSettings.FirstOrDefault(o => o.Name == this.Tag.ToString());
            // ToList makes a new list, so adding or removing scales here never changes the
            // setting's own array.
            m_Scales = (setting == null || setting.Scales == null) ? new List<Scale>() : setting.Scales.ToList();
            // Rows from a previous load are cleared before refilling, so each scale appears once.
            lvScales.Items.Clear();
            foreach (Scale scale in m_Scales)
            {
                lvScales.Items.Add(CreateItem(scale));
            }
            this.IsModified = false;
        }

        public override List<Setting> GetValue()
        {
            return new List<Setting> { new Setting { Name = this.Tag.ToString(), Scales = m_Scales.ToArray() } };
        }

        private ListViewItem CreateItem(Scale scale)
        {
            // The item starts with one empty sub-item per column, so FillItem can index by column
            // Index; with the five columns that is five sub-items.
            ListViewItem item = new ListViewItem(new string[lvScales.Columns.Count]);
            item.Tag = scale;
            FillItem(item);
            return item;
        }

        /// <summary>
        /// The address shown is the one of the scale's connection type.
        /// </summary>
        private void FillItem(ListViewItem item)
        {
            Scale scale = item.Tag as Scale;
            string strAddress = "";
            if (scale.ConnectParams != null)
            {
                // An Internet type uses its Internet params only if they exist. Otherwise, or for
                // any other type, the network params are used. With neither, the address stays
                // empty. For example, Address "host" and Port 8000 show "host:8000".
                if (scale.ConnectType == ConnectTypeEnums.Internet.ToString() && scale.ConnectParams.InternetParams != null)
                {
                    strAddress = scale.ConnectParams.InternetParams.Address + ":" + scale.ConnectParams.InternetParams.Port;
                }
                else if (scale.ConnectParams.NetworkParams != null)
                {
                    strAddress = scale.ConnectParams.NetworkParams.Address + ":" + scale.ConnectParams.NetworkParams.Port;
                }
            }
            item.SubItems[chScaleNo.Index].Text = scale.ScaleNo.ToString();
            item.SubItems[chScaleName.Index].Text = scale.ScaleName;
            item.SubItems[chScaleType.Index].Text = scale.ScaleType;
            item.SubItems[chConnectType.Index].Text = scale.ConnectType;
            item.SubItems[chAddress.Index].Text = strAddress;
        }

        private void ShowScaleInfo(string status, Scale scale)
        {
            FrmScaleInfo frm = new FrmScaleInfo(status, scale, m_Scales, 0);
            frm.OnSaveScaleInfo += new FrmScaleInfo.SaveScaleInfo(frm_OnSaveScaleInfo);
            frm.ShowDialog();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ShowScaleInfo("Add", null);
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            // Without a selection nothing opens; with several, only the first selected row is
            // edited.
            if (lvScales.SelectedItems.Count <= 0)
            {
                return;
            }
            ShowScaleInfo("Modify", lvScales.SelectedItems[0].Tag as Scale);
        }

        /// <summary>
        /// A new scale gets a row; a modified one is the row's own object, so its row is redrawn.
        /// </summary>
        private void frm_OnSaveScaleInfo(Scale scaleinfo, string status)
        {
            // Any status other than "Add" is handled as a modify.
            if (status == "Add")
            {
                m_Scales.Add(scaleinfo);
                lvScales.Items.Add(CreateItem(scaleinfo));
            }
            else
            {
                foreach (ListViewItem item in lvScales.Items)
                {
                    // The match is by reference, so the dialog must hand back the same Scale
                    // object held in the row's Tag, or no row is redrawn.
                    if (item.Tag == scaleinfo)
                    {
                        FillItem(item);
                    }
                }
            }
            this.IsModified = true;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvScales.SelectedItems.Count <= 0)
            {
                return;
            }
            // The selection is copied first because removing rows from lvScales changes
            // SelectedItems during the loop.
            foreach (ListViewItem item in lvScales.SelectedItems.Cast<ListViewItem>().ToList())
            {
                m_Scales.Remove(item.Tag as Scale);
                lvScales.Items.Remove(item);
            }
            this.IsModified = true;
        }
    }
}
