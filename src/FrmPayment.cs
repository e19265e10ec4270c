using System;
using System.Windows.Forms;

namespace InvoiceOnline
{
    /// <summary>
    /// Entry dialog for one payment line. The boxes go to staticpayment, and paymentstatus tells
    /// the caller whether to add the line and open the dialog again (1), add it and stop (2) or
    /// add nothing (0). The caller may fill txtpid before showing it.
    /// </summary>
    public partial class FrmPayment : Form
    {
        public FrmPayment()
        {
            InitializeComponent();
            // Closing the window without one of the buttons counts as cancel.
            staticpayment.paymentstatus = 0;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            Save(1);
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            Save(2);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            staticpayment.paymentstatus = 0;
            Close();
        }

        /// <summary>
        /// Copies the boxes to staticpayment (an empty box gives null), sets the status and closes.
        /// </summary>
        private void Save(int status)
        {
            staticpayment.iinn = frmBody.Value(txtiinn);
            staticpayment.acn = frmBody.Value(txtacn);
            staticpayment.trmn = frmBody.Value(txttrmn);
            staticpayment.trn = frmBody.Value(txttrn);
            staticpayment.pcn = frmBody.Value(txtpcn);
            staticpayment.pid = frmBody.Value(txtpid);
            staticpayment.pdt = frmBody.Value(txtpdt);
            staticpayment.paymentstatus = status;
            Close();
        }
    }
}
