/*
 * Picks the start window from the command line and runs it as the application's main form.
 */
using System;
using System.Windows.Forms;

namespace InvoiceOnline
{
    static class Program
    {
        /// <summary>
        /// Starts FrmMain, or the window named by the first argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both calls must run before the first window is created, so they come before
            // CreateForm.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateForm(args.Length > 0 ? args[0] : "FrmMain"));
        }

        public static Form CreateForm(string name)
        {
            // Names are matched exactly and case-sensitively, so "frmmain" throws; an unknown
            // first argument throws out of Main before any window opens.
            switch (name)
            {
                case "FrmMain": return new FrmMain();
                case "FrmManagementInvoice": return new FrmManagementInvoice();
                case "FrmManagementInvoiceExport": return new FrmManagementInvoiceExport();
                case "Form2": return new Form2();
                default: throw new ArgumentException("Unknown form: " + name);
            }
        }
    }
}
