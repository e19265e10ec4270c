using System;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Xunit;

namespace InvoiceOnline.Tests
{
    public class FrmManagementInvoiceExportTests : IClassFixture<TaxApiServerFixture>
    {
        private static Form Open()
        {
            Form form = null;
            Ui.Answering(DialogResult.OK, () =>
            {
                form = (Form)Activator.CreateInstance(typeof(Program).Assembly.GetType("InvoiceOnline.FrmManagementInvoiceExport"));
                form.Show();
                Application.DoEvents();
            });
            return form;
        }

        [Fact]
        public void Scratch()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                form.WindowState = FormWindowState.Normal;
                form.Size = new System.Drawing.Size(1400, 950);
                Application.DoEvents();
                System.Threading.Thread.Sleep(500);
                Application.DoEvents();
                System.Diagnostics.Process.Start("import", "-window root /tmp/fie/shot.png").WaitForExit();
                foreach (var n in new[] { "panel1", "panel9", "groupBox4", "griderror", "groupBox2", "tableLayoutPanel2", "panel2", "panel3", "panel4", "panel5" })
                {
                    var c = Ui.Get<Control>(form, n);
                    Console.WriteLine(n + " " + c.Bounds + " parent=" + c.Parent?.Name + " dock=" + c.Dock + " visible=" + c.Visible);
                }
            });
        }
    }
}
