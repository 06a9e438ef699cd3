using System;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    /// <summary>
    /// Chooses whether the SDK remembers the last terminal used: RememberLast or NoRemember.
    /// </summary>
    public partial class FormChooseRememberStrategy : Form
    {
        public String strRememberStrategy = "";

        public FormChooseRememberStrategy()
        {
            InitializeComponent();
            comboBoxStrategy.SelectedIndex = 0;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            strRememberStrategy = comboBoxStrategy.Text;
        }
    }
}
