using System.Windows.Forms;

namespace InvoiceOnline
{
    /// <summary>
    /// Shows the stored status text of an invoice (InvoiceLastStatus), read only.
    /// </summary>
    public partial class frmProgress : Form
    {
        public frmProgress(string text)
        {
            InitializeComponent();
            txtStatus.Text = text;
        }
    }
}
