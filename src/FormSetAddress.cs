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
            if (address != null && address.LastIndexOf(':') >= 0)
            {
                textBoxIp.Text = address.Substring(0, address.LastIndexOf(':'));
                textBoxPort.Text = address.Substring(address.LastIndexOf(':') + 1);
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            strIp = textBoxIp.Text.Trim();
            strPort = textBoxPort.Text.Trim();
        }
    }
}
