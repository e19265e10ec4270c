/*
 * Handles the invoice export form's error-grid navigation, form resets and send actions. A
 * double-click on the error grid maps a code to a header control or a first-row grid cell and
 * tints it. Both clear handlers reset the header fields, then rebuild the invoice number from the
 * SerialNumber setting plus 1000, a Persian-calendar date and a UTC millisecond timestamp. The
 * send handlers raise that setting in memory, choose a server from the fiscal id, ask the user to
 * confirm and hand off to SendInvoice. SendInvoiceReturn instead builds the request from stored
 * rows, sends it and saves the reference number, uid and inquiry status.
 */
using Stimulsoft.Controls.Win.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using TaxCollectData.Library;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        private void groupBox5_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reads the error code from the first cell of the first selected row, not from the clicked
        /// cell in e. Numeric codes focus and tint a header control. Codes "b1" through "b16" tint
        /// a named cell in row 0 of datagridviewBody, and "b17" through "b23" tint one in row 0 of
        /// paymentDataGrid. Any other code does nothing. This method never clears a tint, so
        /// earlier highlights stay visible.
        /// </summary>
        private void griderror_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {


            if (this.griderror.SelectedRows != null)
            {
                // The cell must hold a value, since ToString is called on it directly. Codes are
                // matched as exact text, so "01" or " 1" matches no branch.
                string name = this.griderror.SelectedRows[0].Cells[0].Value.ToString();
                if (name == "1")
                {
                    cmbinty.Focus();
                    cmbinty.BackColor = Color.LightYellow;


                }
                else if (name == "2")
                {
                    cmbinp.Focus();
                    cmbinp.BackColor = Color.LightYellow;
                }
                else if (name == "3")
                {
                    txtinno.Focus();
                    txtinno.BackColor = Color.LightYellow;
                }
                else if (name == "4")
                {
                    txttaxid.Focus();
                    txttaxid.BackColor = Color.LightYellow;
                }
                else if (name == "5")
                {
                    txttins.Focus();
                    txttins.BackColor = Color.LightYellow;
                }
                else if (name == "6")
                {
                    txtft.Focus();
                    txtft.BackColor = Color.LightYellow;
                }
                else if (name == "7")
                {
                    txtscln.Focus();
                    txtscln.BackColor = Color.LightYellow;
                }
                else if (name == "8")
                {
                    txtscc.Focus();
                    txtscc.BackColor = Color.LightYellow;
                }
                else if (name == "9")
                {
                    txtcrn.Focus();
                    txtcrn.BackColor = Color.LightYellow;
                }
                else if (name == "10")
                {
                    txtbillid.Focus();
                    txtbillid.BackColor = Color.LightYellow;
                }
                else if (name == "11")
                {
                    txtsetm.Focus();
                    txtsetm.BackColor = Color.LightYellow;
                }
                else if (name == "12")
                {
                    txttprdis.Focus();
                    txttprdis.BackColor = Color.LightYellow;
                }
                else if (name == "13")
                {
                    txttdis.Focus();
                    txttdis.BackColor = Color.LightYellow;
                }
                else if (name == "14")
                {
                    txttadis.Focus();
                    txttadis.BackColor = Color.LightYellow;
                }
                else if (name == "15")
                {
                    cmbtob.Focus();
                    cmbtob.BackColor = Color.LightYellow;
                }
                else if (name == "16")
                {
                    txttvop.Focus();
                    txttvop.BackColor = Color.LightYellow;
                }
                else if (name == "18")
                {
                    cmbins.Focus();
                    cmbins.BackColor = Color.LightYellow;
                }
                else if (name == "19")
                {
                    txttvam.Focus();
                    txttvam.BackColor = Color.LightYellow;
                }
                else if (name == "20")
                {
                    txttodam.Focus();
                    txttodam.BackColor = Color.LightYellow;
                }
                else if (name == "21")
                {
                    txttinb.Focus();
                    txttinb.BackColor = Color.LightYellow;
                }
                else if (name == "b1")
                {
                    // Body codes address only the first item row. The grid needs at least one row,
                    // or the Rows[0] indexer throws ArgumentOutOfRangeException.
                    this.datagridviewBody.Rows[0].Cells["sstid"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b2")
                {
                    this.datagridviewBody.Rows[0].Cells["am"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b3")
                {
                    this.datagridviewBody.Rows[0].Cells["fee"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b4")
                {
                    this.datagridviewBody.Rows[0].Cells["cfee"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b5")
                {

                    this.datagridviewBody.Rows[0].Cells["cut"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b6")
                {
                    this.datagridviewBody.Rows[0].Cells["exr"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b7")
                {
                    this.datagridviewBody.Rows[0].Cells["prdis"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b8")
                {
                    this.datagridviewBody.Rows[0].Cells["dis"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b9")
                {
                    this.datagridviewBody.Rows[0].Cells["adis"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b10")
                {
                    this.datagridviewBody.Rows[0].Cells["vra"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b11")
                {
                    this.datagridviewBody.Rows[0].Cells["vam"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b12")
                {
                    this.datagridviewBody.Rows[0].Cells["consfee"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b13")
                {
                    this.datagridviewBody.Rows[0].Cells["spro"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b14")
                {
                    this.datagridviewBody.Rows[0].Cells["bros"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b15")
                {
                    this.datagridviewBody.Rows[0].Cells["tcpbs"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b16")
                {
                    this.datagridviewBody.Rows[0].Cells["tsstam"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b17")
                {
                    // From "b17" on, the codes address the first row of the payment grid, by
                    // payment column name, instead of the item grid.
                    this.paymentDataGrid.Rows[0].Cells["iinn"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b18")
                {
                    this.paymentDataGrid.Rows[0].Cells["acn"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b19")
                {
                    this.paymentDataGrid.Rows[0].Cells["trmn"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b20")
                {
                    this.paymentDataGrid.Rows[0].Cells["trn"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b21")
                {
                    this.paymentDataGrid.Rows[0].Cells["pcn"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b22")
                {
                    this.paymentDataGrid.Rows[0].Cells["pdt"].Style.BackColor = Color.LightYellow;
                }
                else if (name == "b23")
                {
                    this.paymentDataGrid.Rows[0].Cells["pid"].Style.BackColor = Color.LightYellow;
                }
            }
        }

        /// <summary>
        /// Empties the item and payment grids, blanks the tax id and sets the other listed fields
        /// to "0". It then fills in a new invoice number, the taxpayer id, today's date and a
        /// timestamp. btnClearForm_Click repeats these steps line for line, so a change to one
        /// reset must also be made in the other.
        /// </summary>
        private void پاککردنکنترلهاToolStripMenuItem_Click(object sender, EventArgs e)
        {
            datagridviewBody.Rows.Clear();
            datagridviewBody.Refresh();
            paymentDataGrid.Rows.Clear();
            paymentDataGrid.Refresh();
            this.txttaxid.Text = "";
            this.txtinno.Text = "";
            this.txtft.Text = "0";
            this.txtbid.Text = "0";
            this.txtsbc.Text = "0";
            this.txtcrn.Text = "0";
            this.txtbpc.Text = "0";
            this.txtbbc.Text = "0";
            this.txtscln.Text = "0";
            this.txtscc.Text = "0";
            this.txtcrn.Text = "0";
            this.txtbillid.Text = "0";
            this.txttprdis.Text = "0";
            this.txttdis.Text = "0";
            this.txttadis.Text = "0";
            this.txttvam.Text = "0";
            this.txttodam.Text = "0";
            this.txttbill.Text = "0";
            this.txtcap.Text = "0";
            this.txtinsp.Text = "0";
            this.txttvop.Text = "0";
            this.txtSalePostalCode.Text = "0";
            this.txttax17.Text = "0";
            this.txtbpn.Text = "0";

            // The stored serial is only read here, never raised, so clearing twice gives the same
            // number. For SerialNumber "25": 25 + 1000 = 1025, formatted to ten digits as
            // "0000001025". A setting that is not integer text makes Convert.ToInt32 throw.
            txtinno.Text = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000");

            // The seller tax id is restored from the shared StaticVariable.taxpayeid rather than
            // being set to "0" like the other fields.
            this.txttins.Text = StaticVariable.taxpayeid;
            PersianCalendar pc = new PersianCalendar();

            // Builds the Persian-calendar date as year/month/day. Month and day are padded to two
            // digits, while the year keeps its natural width.
            string mydat = pc.GetYear(DateTime.Now) + "/" + pc.GetMonth(DateTime.Now).ToString("00") + "/" + pc.GetDayOfMonth(DateTime.Now).ToString("00");
            this.txtIndatim.Text = mydat;
            // A DateTime with Kind Utc gives a zero-offset DateTimeOffset, so mytimestamp holds
            // the current UTC instant in Unix milliseconds, as text.
            mytimestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();

        }
        private void ارسالصورتحسابToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The serial number is raised after the tax id check, so a refused send consumes
            // none. The change is only made in memory and is not saved to the settings file here.
            if (txttaxid.Text.Trim() == "")
            {
                // Because of Trim, a whitespace-only tax id counts as blank: the message is shown
                // and nothing is sent.
                System.Windows.Forms.MessageBox.Show("برای صورتحساب فوق شماره مالیاتی صادر نشده است.");
                return;
            }
            // Parses and raises the serial by one, so "41" becomes "42", before
            // sendtextforsendinvoice runs. A later clear then shows 1000 plus the new value.
            InvoiceOnline.Properties.Settings.Default.SerialNumber = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1).ToString();
            sendtextforsendinvoice();
        }
        private void button12_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void panel6_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txttinb_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Runs the same reset sequence as the menu clear handler above. Grids are emptied and
        /// fields set to "" or "0", then the invoice number, taxpayer id, Persian date and
        /// mytimestamp are regenerated.
        /// </summary>
        private void btnClearForm_Click(object sender, EventArgs e)
        {
            datagridviewBody.Rows.Clear();
            datagridviewBody.Refresh();
            paymentDataGrid.Rows.Clear();
            paymentDataGrid.Refresh();
            this.txttaxid.Text = "";
            this.txtinno.Text = "";
            this.txtft.Text = "0";
            this.txtbid.Text = "0";
            this.txtsbc.Text = "0";
            this.txtcrn.Text = "0";
            this.txtbpc.Text = "0";
            this.txtbbc.Text = "0";
            this.txtscln.Text = "0";
            this.txtscc.Text = "0";
            this.txtcrn.Text = "0";
            this.txtbillid.Text = "0";
            this.txttprdis.Text = "0";
            this.txttdis.Text = "0";
            this.txttadis.Text = "0";
            this.txttvam.Text = "0";
            this.txttodam.Text = "0";
            this.txttbill.Text = "0";
            this.txtcap.Text = "0";
            this.txtinsp.Text = "0";
            this.txttvop.Text = "0";
            this.txtSalePostalCode.Text = "0";
            this.txttax17.Text = "0";
            this.txtbpn.Text = "0";
            // Uses the same serial-plus-1000, ten-digit format as the menu reset, so both reset
            // paths show the same number for the same setting.
            txtinno.Text = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000");
            this.txttins.Text = StaticVariable.taxpayeid;
            PersianCalendar pc = new PersianCalendar();

            string mydat = pc.GetYear(DateTime.Now) + "/" + pc.GetMonth(DateTime.Now).ToString("00") + "/" + pc.GetDayOfMonth(DateTime.Now).ToString("00");
            this.txtIndatim.Text = mydat;
            mytimestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();

        }
        /// <summary>
        /// Raises the serial before any lookup, confirmation or reference check. A refused
        /// confirmation or a missing reference tax id therefore still consumes a number in memory.
        /// The menu send, by contrast, raises it only after its tax id check.
        /// </summary>
        private void btnSendData_Click(object sender, EventArgs e)
        {
            InvoiceOnline.Properties.Settings.Default.SerialNumber = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1).ToString();

            PayanehForooshEntities context = new PayanehForooshEntities();

            // Trim and ToUpper make the fiscal id comparison ignore case and surrounding spaces. A
            // match selects ServerName, UserName and Password; any other value selects the set
            // ending in 2. The database name is the same either way.
            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Yekta.Trim().ToUpper())
            {
                context.ChangeDatabase(
                 StaticVariable.PaynehForooshDatabaseName,
                StaticVariable.ServerName,
                StaticVariable.UserName,
                StaticVariable.Password,
                false,
                "PayanehForooshEntities"
             );
            }
            else
            {
                context.ChangeDatabase(
                StaticVariable.PaynehForooshDatabaseName,
                StaticVariable.ServerName2,
                StaticVariable.UserName2,
                StaticVariable.Password2,
                false,
                "PayanehForooshEntities"
            );
            }
            // GetRow supplies the row whose InvoicePayaneHeaderId is read. Convert.ToInt64 turns a
            // null value into 0, which matches no header.
            long invoiceid = Convert.ToInt64(this.dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);
            // First throws InvalidOperationException when no header has that id, which ends the
            // handler before any confirmation is shown.
            var invoicepayaneHeader = context.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First();



            PayanehForooshEntities context1 = new PayanehForooshEntities();
            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Yekta.Trim().ToUpper())
            {
                context1.ChangeDatabase(
                 StaticVariable.PaynehForooshDatabaseName,
                StaticVariable.ServerName,
                StaticVariable.UserName,
                StaticVariable.Password,
                false,
                "PayanehForooshEntities"
             );
            }
            else
            {
                context1.ChangeDatabase(
                StaticVariable.PaynehForooshDatabaseName,
                StaticVariable.ServerName2,
                StaticVariable.UserName2,
                StaticVariable.Password2,
                false,
                "PayanehForooshEntities"
            );
            }
            long invoiceid1 = Convert.ToInt64(this.dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);


            var invoicepayaneHeader1 = context.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First(); ;

            List<TaxCollectData.Library.Dto.Content.InvoiceDto> invoices = new List<TaxCollectData.Library.Dto.Content.InvoiceDto>();
            // The value in cmbInsTypeSearch chooses the subject passed to SendInvoice. Subjects 3,
            // 4 and 2 need a reference tax id in txtirtaxid and have their own confirmation text;
            // anything else is sent as 1. With no selection, SelectedValue is null,
            // Convert.ToInt32 yields 0 and the plain branch is taken. Every branch here passes
            // false as the second argument, where SendInvoiceCorrect and SendInvoiceEbtal pass
            // true.
            if (Convert.ToInt32(cmbInsTypeSearch.SelectedValue) == 3)
            {
                // A blank reference tax id returns at once, skipping both the confirmation and the
                // search refresh at the end.
                if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                {
                    System.Windows.Forms.MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                    return;
                }
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("آیا از صدور فاکتور ابطالی اطمینان دارید ؟", "هشدار", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    SendInvoice(invoiceid, false, 3);
                }
            }
            else if (Convert.ToInt32(cmbInsTypeSearch.SelectedValue) == 4)
            {
                if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                {
                    System.Windows.Forms.MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                    return;
                }
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("آیا از صدور فاکتور یرگشتی اطمینان دارید ؟", "هشدار", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    SendInvoice(invoiceid, false, 4);
                }

            }
            else if (Convert.ToInt32(cmbInsTypeSearch.SelectedValue) == 2)
            {
                if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                {
                    System.Windows.Forms.MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                    return;
                }
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("آیا از صدور فاکتور اصلاحی اطمینان دارید ؟", "هشدار", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    SendInvoice(invoiceid, false, 2);
                }
            }
            else
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("آیا از صدور فاکتور اطمینان دارید ؟", "هشدار", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    SendInvoice(invoiceid, false, 1);
                }
            }
            // Runs after every branch that did not return early, whether the user answered Yes or
            // No. The invoice list is therefore reloaded even when nothing was sent.
            btnSearch_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks for confirmation and, on Yes, calls SendInvoice with true, subject 2 and an extra
        /// argument of 1. On No nothing happens.
        /// </summary>
        private void SendInvoiceCorrect(long invoiceid)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("آیا از صدور فاکتور اصلاحی اطمینان دارید ؟", "هشدار", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                SendInvoice(invoiceid, true, 2, 1);
            }
        }
        /// <summary>
        /// Unlike the other send paths, builds the return invoice here from the stored header and
        /// its detail rows instead of going through SendInvoice. Nothing after the confirmation
        /// runs unless the answer is Yes.
        /// </summary>
        private void SendInvoiceReturn(long invoiceid)
        {

            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("آیا از صدور فاکتور برگشت از فروش اطمینان دارید ؟", "هشدار", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                PayanehForooshEntities context = new PayanehForooshEntities();
                if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Yekta.Trim().ToUpper())
                {
                    context.ChangeDatabase(
                     StaticVariable.PaynehForooshDatabaseName,
                    StaticVariable.ServerName,
                    StaticVariable.UserName,
                    StaticVariable.Password,
                    false,
                    "PayanehForooshEntities"
                 );
                }
                else
                {
                    context.ChangeDatabase(
                    StaticVariable.PaynehForooshDatabaseName,
                    StaticVariable.ServerName2,
                    StaticVariable.UserName2,
                    StaticVariable.Password2,
                    false,
                    "PayanehForooshEntities"
                );
                }

                // Matches on InvoiceId, not InvoicePayaneHeaderId. Last takes the final match in
                // whatever order the query returns, and throws InvalidOperationException when
                // there is none.
                var invoicepayaneHeaderUpdatekar = context.InvoicePayaneHeaders.Where(i => i.InvoiceId == invoiceid).ToList().Last();
                Random r = new Random();
                // r.Next(999999999) gives a value from 0 up to 999999998, used as the serial part
                // of a newly generated tax id.
                long rn = r.Next(999999999);
                // When the header already has a tax id, the stored Indatim and Taxid are reused
                // unchanged. Only a blank tax id causes a new time and tax id to be made.
                long indatim = Convert.ToInt64(invoicepayaneHeaderUpdatekar.Indatim);
                var taxidtemp = invoicepayaneHeaderUpdatekar.Taxid;
                if (string.IsNullOrWhiteSpace(taxidtemp))
                {
                    // Adds the current hour, minute and millisecond to a stored invoice date with
                    // no time of day, but not the seconds. For example, a stored date of midnight
                    // sent at 14:25:37.250 becomes 14:25:00.250 on that date.
                    DateTime invoiceDateTime = (DateTime)invoicepayaneHeaderUpdatekar.InvoiceDate;
                    if (invoiceDateTime.TimeOfDay.TotalSeconds == 0)
                        invoiceDateTime = invoiceDateTime.AddMinutes(DateTime.Now.Minute).AddHours(DateTime.Now.Hour).AddMilliseconds(DateTime.Now.Millisecond);
                    // DateTimeOffset applies the local offset to a DateTime whose Kind is Local or
                    // Unspecified, so the value is treated as local time when converted to Unix
                    // milliseconds.
                    indatim = new DateTimeOffset(invoiceDateTime).ToUnixTimeMilliseconds();
                    //گرفتن شماره یکتا حافظه مالیاتی
                    taxidtemp = TaxCollectData.Library.Business.TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, rn, invoiceDateTime);
                }

                // Ins is fixed to 4 whatever the stored header holds; the other fields are copied
                // from it. Tprdis, Tdis, Tadis, Tbill and Cap use .Value and throw
                // InvalidOperationException when null, while a null Tvop is sent as 0.
                var headerKartazh = new InvoiceHeaderDto
                {
                    Inno = invoicepayaneHeaderUpdatekar.Inno.ToString(),
                    Indatim = indatim,
                    Taxid = taxidtemp,
                    Irtaxid = invoicepayaneHeaderUpdatekar.Irtaxid,
                    Inty = Convert.ToInt32(invoicepayaneHeaderUpdatekar.Inty),
                    Inp = Convert.ToInt32(invoicepayaneHeaderUpdatekar.Inp),
                    Ins = 4,
                    Tob = Convert.ToInt32(invoicepayaneHeaderUpdatekar.Tob),
                    Tins = invoicepayaneHeaderUpdatekar.Tins,
                    Bid = invoicepayaneHeaderUpdatekar.Bid,
                    Tinb = invoicepayaneHeaderUpdatekar.Tinb,
                    Bpc = invoicepayaneHeaderUpdatekar.Bpc,
                    Tprdis = invoicepayaneHeaderUpdatekar.Tprdis.Value,
                    Tdis = invoicepayaneHeaderUpdatekar.Tdis.Value,
                    Tadis = invoicepayaneHeaderUpdatekar.Tadis.Value,
                    Tvam = invoicepayaneHeaderUpdatekar.Tvam,
                    Tbill = invoicepayaneHeaderUpdatekar.Tbill.Value,
                    Setm = Convert.ToInt32(invoicepayaneHeaderUpdatekar.Setm),
                    Cap = invoicepayaneHeaderUpdatekar.Cap.Value,
                    Tvop = invoicepayaneHeaderUpdatekar.Tvop == null ? 0 : invoicepayaneHeaderUpdatekar.Tvop,
                };

                var invoiceBodykartaz = new List<InvoiceBodyDto>();
                // Adds one body item per stored detail row, in the collection's order. Am and Vop
                // go through Convert.ToDecimal, which gives 0 for a null, while the other numeric
                // fields use .Value and throw on null. Mu is sent as the text of its number.
                foreach (var item in invoicepayaneHeaderUpdatekar.InvoicePayaneDetails)
                {
                    invoiceBodykartaz.Add(new InvoiceBodyDto
                    {
                        Sstid = item.Sstid,
                        Sstt = item.Sstt,
                        Am = Convert.ToDecimal(item.Am),
                        Mu = item.Mu.Value.ToString(),
                        Fee = item.Fee.Value,
                        Prdis = item.Prdis.Value,
                        Adis = item.Adis.Value,
                        Dis = item.Dis.Value,
                        Vra = item.Vra.Value,
                        Vam = item.Vam.Value,
                        Tsstam = item.Tsstam.Value,
                        Cop = item.Cop.Value,
                        Vop = Convert.ToDecimal(item.Vop)

                    }) ;

                }

                var invoiceKartaz = new TaxCollectData.Library.Dto.Content.InvoiceDto()
                {
                    Header = headerKartazh,
                    Body = invoiceBodykartaz,
                };

                List<TaxCollectData.Library.Dto.Content.InvoiceDto> invoicesKartaz = new List<TaxCollectData.Library.Dto.Content.InvoiceDto>();
                invoicesKartaz.Add(invoiceKartaz);
                // The list holds exactly one invoice, so only the first result packet is read
                // below.
                var resultCorrect = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.SendInvoices(invoicesKartaz);

                // Nothing is written to the database when the send returns null or no result.
                if (resultCorrect?.Body?.Result != null && resultCorrect.Body.Result.Any())
                {
                    var responsePacketKartaz = resultCorrect.Body.Result.First();
                    string uidKartaz = responsePacketKartaz.Uid;
                    string referenceKartaz = responsePacketKartaz.ReferenceNumber;

                    // Writes back the Indatim that was sent, so a later resend of this header
                    // reuses the same time.
                    invoicepayaneHeaderUpdatekar.Indatim = invoiceKartaz.Header.Indatim;
                    // The postal codes are the ones sent, not whatever is on screen at send time.
                    invoicepayaneHeaderUpdatekar.CustomerBuyPostalCode = invoiceKartaz.Header.Bpc;
                    invoicepayaneHeaderUpdatekar.Bpc = invoiceKartaz.Header.Bpc;
                    // The sent header carries no sale postal code; this one is copied from
                    // StaticVariable.CustomerSalePostalCode.
                    invoicepayaneHeaderUpdatekar.CustomerSalePostalCode = StaticVariable.CustomerSalePostalCode;
                    invoicepayaneHeaderUpdatekar.RefrenceNumber = referenceKartaz;
                    invoicepayaneHeaderUpdatekar.UId = uidKartaz;
                    List<string> listUid = new List<string>();
                    // The inquiry list carries the reference number, which InquiryByReferenceId
                    // uses to look the invoice up.
                    listUid.Add(referenceKartaz);
                    var inquiryByUidResult = TaxCollectData.Library.Business.TaxApiService.Instance.TaxApis.InquiryByReferenceId(listUid);

                    if (inquiryByUidResult != null && inquiryByUidResult.Count > 0 && inquiryByUidResult.First().Data != null)
                    {
                        // Stores the status followed by the data in brackets: a status S with data
                        // D gives "S[D]".
                        invoicepayaneHeaderUpdatekar.InvoiceLastStatus = inquiryByUidResult.First().Status + "[" + inquiryByUidResult.First().Data.ToString() + "]";
                    }
                    // Saves whenever the send produced a result, even when the inquiry returned
                    // nothing and the last status stayed unchanged.
                    context.SaveChanges();

                }
            }
        }
        /// <summary>
        /// Asks for confirmation and, on Yes, calls SendInvoice with true and subject 3. Unlike
        /// btnSendData_Click, this path does not check for a reference tax id.
        /// </summary>
        private void SendInvoiceEbtal(long invoiceid)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("آیا از صدور فاکتور ابطالی اطمینان دارید ؟",
        "هشدار", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                SendInvoice(invoiceid, true, 3);
            }
        }
    }
}
