/*
 * Fills the drop-down with the names of the ConnectionMethod enum, selecting the first, and on OK
 * converts the chosen name back to its integer value, stored as a string.
 */
using PayExplorerConnect_CS;
using System;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    /// <summary>
    /// Chooses one of the SDK's connection methods; strConnectionMethod is its number.
    /// </summary>
    public partial class FormChooseConnectionMethod : Form
    {
        public String strConnectionMethod = "";

        public FormChooseConnectionMethod()
        {
            InitializeComponent();
            comboBoxMethod.Items.AddRange(Enum.GetNames(typeof(ConnectionMethod)));
            comboBoxMethod.SelectedIndex = 0;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Cancel does not run this handler, so after a cancelled dialog strConnectionMethod
            // keeps its earlier value, empty on a new form; an enum member whose value is 2 gives
            // "2".
            strConnectionMethod = ((int)Enum.Parse(typeof(ConnectionMethod), comboBoxMethod.Text)).ToString();
        }
    }
}
