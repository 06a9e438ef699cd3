/*
 * Lets the user pick or type a terminal SN, then choose one of its service ids. Each change of the
 * SN text rebuilds the service list from terminalServiceList. It keeps services with exactly that
 * SN and, when setServiceType gave a non-empty type, only that type. OK copies the trimmed texts
 * into strSN and strServiceId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    /// <summary>
    /// Chooses a terminal SN (from the list given, or typed) and one of its service ids.
    /// </summary>
    public partial class FormSetSNServiceId : Form
    {
        /// <summary>
        /// Assign this before the SN is chosen, because the service ids are rebuilt only when the
        /// SN text changes.
        /// </summary>
        public List<TerminalService> terminalServiceList = new List<TerminalService>();
        public String strSN = "";
        public String strServiceId = "";
        private String serviceType = "";

        public FormSetSNServiceId()
        {
            InitializeComponent();
        }

        public void setSNList(List<String> snList)
        {
            comboBoxSN.Items.Clear();
            comboBoxSN.Items.AddRange(snList.ToArray());
        }

        /// <summary>
        /// Only services of this type are offered.
        /// </summary>
        public void setServiceType(String type)
        {
            serviceType = type;
        }

        private void ComboBoxSN_TextChanged(object sender, EventArgs e)
        {
            comboBoxServiceId.Items.Clear();
            foreach (TerminalService service in terminalServiceList)
            {
                // The match uses the raw combo text and is exact and case-sensitive, while OK
                // trims it. An empty serviceType turns off the type filter.
                if (service.SN == comboBoxSN.Text && (serviceType == "" || service.ServiceType == serviceType))
                {
                    comboBoxServiceId.Items.Add(service.ServiceId);
                }
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            strSN = comboBoxSN.Text.Trim();
            strServiceId = comboBoxServiceId.Text.Trim();
        }
    }
}
