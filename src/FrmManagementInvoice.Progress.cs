/*
 * Readies the invoice form for progress tracking by locking the grid, showing the progress bar and
 * sizing it to the grid's rows.
 */
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoice : Form
    {
        /// <summary>
        /// Static, so every instance of the form shares this one counter.
        /// </summary>
        private static int serialCounter = 1000;

        #region InitForm

        private void DisableInvoiceGrid() => dataGridViewInvoice.Enabled = false;

        private void ShowProgressBar() => uiProgressBar1.Visible = true;

        /// <summary>
        /// Reads RowCount when called, so it must run after the grid is filled; an empty grid gives
        /// a maximum of zero.
        /// </summary>
        private void SetProgressBarMaximum() => uiProgressBar1.Maximum = dataGridViewInvoice.RowCount;
        #endregion
    }
}
