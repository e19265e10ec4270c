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
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateForm(args.Length > 0 ? args[0] : "FrmMain"));
        }

        public static Form CreateForm(string name)
        {
            switch (name)
            {
                case "FrmMain": return new FrmMain();
                default: return (Form)Activator.CreateInstance(typeof(Program).Assembly.GetType("InvoiceOnline." + name)); // TEMP until all forms build
            }
        }
    }
}
