using System;
using System.Linq;
using System.Windows.Forms;

namespace InvoiceOnline
{
    /// <summary>
    /// Lets the user pick the tax id of an earlier staged invoice, as the reference (irtaxid) of a
    /// corrective, cancelling or return invoice. taxId stays null when the dialog is cancelled.
    /// </summary>
    public partial class FrmSearch : Form
    {
        public string taxId;

        public FrmSearch()
        {
            InitializeComponent();
        }

        private void FrmSearch_Load(object sender, EventArgs e)
        {
            btnSearch_Click(sender, e);
        }

        /// <summary>
        /// Lists the staged invoices that have a tax id and whose number or customer name contains
        /// the search text, newest first.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            PayanehForooshEntities db = new PayanehForooshEntities();
            if ((StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper()))
            {
                ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false);
            }
            else
            {
                ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false);
            }
            string text = txtSearch.Text.Trim();
            gridInvoices.DataSource = db.InvoicePayaneHeaders
                .Where(a => a.Taxid != null && (a.InvoiceNo.Contains(text) || a.CustomerName.Contains(text)))
                .ToList()
                .OrderByDescending(a => a.InvoiceDate)
                .Select(a => new { a.InvoiceNo, a.CustomerName, a.Taxid, a.InvoiceDate })
                .ToList();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (gridInvoices.CurrentRow == null)
            {
                return;
            }
            taxId = gridInvoices.CurrentRow.Cells["Taxid"].Value.ToString();
            DialogResult = DialogResult.OK;
        }

        private void gridInvoices_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnSelect_Click(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
