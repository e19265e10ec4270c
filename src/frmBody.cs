using System;
using System.Windows.Forms;

namespace InvoiceOnline
{
    /// <summary>
    /// Entry dialog for one goods/service line. The boxes go to staticBody, and bstatus tells the
    /// caller whether to add the line and open the dialog again (1), add it and stop (2) or add
    /// nothing (0).
    /// </summary>
    public partial class frmBody : Form
    {
        public frmBody()
        {
            InitializeComponent();
            // Closing the window without one of the buttons counts as cancel.
            staticBody.bstatus = 0;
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
            staticBody.bstatus = 0;
            Close();
        }

        /// <summary>
        /// Copies the boxes to staticBody, sets the status and closes. An empty box gives null,
        /// which the caller's totals read as 0 and its checks as a missing value.
        /// </summary>
        private void Save(int status)
        {
            staticBody.sstid = Value(txtsstid);
            staticBody.sstt = Value(txtsstt);
            staticBody.mu = Value(txtmu);
            staticBody.am = Value(txtam);
            staticBody.fee = Value(txtfee);
            staticBody.cfee = Value(txtcfee);
            staticBody.cut = Value(txtcut);
            staticBody.exr = Value(txtexr);
            staticBody.prdis = Value(txtprdis);
            staticBody.dis = Value(txtdis);
            staticBody.adis = Value(txtadis);
            staticBody.vra = Value(txtvra);
            staticBody.vam = Value(txtvam);
            staticBody.odt = Value(txtodt);
            staticBody.odr = Value(txtodr);
            staticBody.odam = Value(txtodam);
            staticBody.olt = Value(txtolt);
            staticBody.olr = Value(txtolr);
            staticBody.olam = Value(txtolam);
            staticBody.consfee = Value(txtconsfee);
            staticBody.spro = Value(txtspro);
            staticBody.bros = Value(txtbros);
            staticBody.tcpbs = Value(txttcpbs);
            staticBody.cop = Value(txtcop);
            staticBody.vop = Value(txtvop);
            staticBody.tsstam = Value(txttsstam);
            staticBody.bstatus = status;
            Close();
        }

        internal static string Value(TextBox box)
        {
            return box.Text.Trim() == "" ? null : box.Text.Trim();
        }
    }
}
