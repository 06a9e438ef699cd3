/*
 * Edits a copy of the terminal access list. setWhiteList keeps the list it is given and shows a
 * copy. Add appends a trimmed, non-empty SN that is not yet in the list, and Remove drops the
 * selected entry. delWhiteSnList tracks which entries of the given list have been removed. Both
 * public lists change as the user edits, before OK or Cancel is pressed.
 */
using PayExplorerConnect_CS;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    /// <summary>
    /// Edits the access list: an SN (from the list given, or typed) is added, a selected entry
    /// removed.
    /// </summary>
    public partial class FormWhiteList : Form
    {
        /// <summary>
        /// The access list after the edits.
        /// </summary>
        public List<WhiteDeviceInfo> WhiteList = new List<WhiteDeviceInfo>();
        /// <summary>
        /// The entries removed from the list that setWhiteList gave.
        /// </summary>
        public List<WhiteDeviceInfo> delWhiteSnList = new List<WhiteDeviceInfo>();
        private List<WhiteDeviceInfo> givenWhiteList = new List<WhiteDeviceInfo>();

        public FormWhiteList()
        {
            InitializeComponent();
        }

        public void setSNList(List<String> snList)
        {
            comboBoxSN.Items.Clear();
            comboBoxSN.Items.AddRange(snList.ToArray());
        }

        public void setWhiteList(List<WhiteDeviceInfo> whiteList)
        {
            givenWhiteList = whiteList;
            // A new list over the same entries, so adding and removing here leave the caller's
            // list, kept in givenWhiteList, unchanged.
            WhiteList = new List<WhiteDeviceInfo>(whiteList);
            ShowWhiteList();
        }

        private void ShowWhiteList()
        {
            listBoxWhiteList.Items.Clear();
            foreach (WhiteDeviceInfo whiteDeviceInfo in WhiteList)
            {
                listBoxWhiteList.Items.Add(whiteDeviceInfo.sn);
            }
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            String sn = comboBoxSN.Text.Trim();
            // The duplicate check is exact, so SNs that differ only in case are both added.
            if (sn.Length > 0 && !WhiteList.Exists(d => d.sn == sn))
            {
                WhiteList.Add(new WhiteDeviceInfo { sn = sn });
                // Re-adding an SN that was removed earlier takes it off the removed list again.
                delWhiteSnList.RemoveAll(d => d.sn == sn);
                ShowWhiteList();
            }
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            // The list box shows WhiteList in the same order, so its selected index is also the
            // index into WhiteList.
            int index = listBoxWhiteList.SelectedIndex;
            if (index >= 0)
            {
                WhiteDeviceInfo removed = WhiteList[index];
                WhiteList.RemoveAt(index);
                // Only entries from the list setWhiteList gave are recorded as removed. An SN
                // added and then removed in the same session is simply dropped.
                if (givenWhiteList.Exists(d => d.sn == removed.sn))
                {
                    delWhiteSnList.Add(removed);
                }
                ShowWhiteList();
            }
        }
    }
}
