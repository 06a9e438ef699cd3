using System;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    static class Program
    {
        /// <summary>
        /// The start: runs the cashier window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
