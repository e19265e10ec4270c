/*
 * Prepares the export form for a run by locking the invoice grid and showing a progress bar sized
 * to its rows.
 */
using System.Windows.Forms;
namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        
        private void DisableInvoiceGrid() => this.dataGridViewInvoice.Enabled = false;
        private void ShowProgressBar() => this.uiProgressBar1.Visible = true;
        private void SetProgressBarMaximum() => this.uiProgressBar1.Maximum = this.dataGridViewInvoice.RowCount;
        /// <summary>
        /// Static, so every instance of this form shares one counter.
        /// </summary>
        private static int serialCounter = 1000;
    }
}
