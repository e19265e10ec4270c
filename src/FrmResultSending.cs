using System;
using System.Net;
using System.Windows.Forms;

namespace InvoiceOnline
{
    /// <summary>
    /// Shows the reference number and uid the tax API gave a hand-built send, and asks the API
    /// about that invoice on request. It may also be opened empty.
    /// </summary>
    public partial class FrmResultSending : Form
    {
        /// <summary>
        /// Bearer token of the send; the inquiry uses it.
        /// </summary>
        public string Atoken;

        public FrmResultSending()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inquires by uid or, without one, by reference number, and shows the reply. The request
        /// is signed with the TSP key, like the send it follows up.
        /// </summary>
        private void btnInquiry_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtuid.Text.Trim() != "")
                    txtResult.Text = new InqueryByUid().GetInqueryUid(StaticVariable.tspprivatekey, Atoken, txtuid.Text.Trim());
                else
                    txtResult.Text = new InqueryRefrenceNumber().GetInqueryRefrenceNumber(StaticVariable.tspprivatekey, Atoken, txtrefrenceid.Text.Trim());
            }
            catch (WebException ex)
            {
                // The inquiry by reference number lets a refused request through as an exception.
                txtResult.Text = ex.Message;
            }
        }
    }
}
