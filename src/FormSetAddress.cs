/*
 * Lets the user type a terminal IP and port, or fill both boxes by selecting one of the addresses
 * that setAddrList listed. Only OK copies the trimmed box texts into strIp and strPort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    /// <summary>
    /// Chooses a terminal's IP and port: typed, or filled by picking a discovered address.
    /// </summary>
    public partial class FormSetAddress : Form
    {
        public String strIp = "";
        public String strPort = "";

        public FormSetAddress()
        {
            InitializeComponent();
        }

        public void setAddrList(List<DeviceInfo> deviceInfoList)
        {
            listBoxAddress.Items.Clear();
            foreach (DeviceInfo deviceInfo in deviceInfoList)
            {
                listBoxAddress.Items.Add(deviceInfo.Address);
            }
        }

        private void ListBoxAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            String address = (String)listBoxAddress.SelectedItem;
            // The split is at the last colon, so "a:b:80" gives IP "a:b" and port "80"; a cleared
            // selection (null) or an entry without a colon leaves both boxes as they are.
            int colon = address == null ? -1 : address.LastIndexOf(':');
            if (colon >= 0)
            {
                textBoxIp.Text = address.Substring(0, colon);
                textBoxPort.Text = address.Substring(colon + 1);
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            strIp = textBoxIp.Text.Trim();
            strPort = textBoxPort.Text.Trim();
        }
    }
}
