/*
 * Handles the invoice form's reset, error-highlight and send actions. Double-clicking an error row
 * marks the matching header control or grid cell. Two identical reset handlers empty the grids and
 * fields, then refill the invoice number, taxpayer id, Persian issue date and the mytimestamp
 * field. The send handlers advance the stored serial setting, ask for confirmation and pass the
 * invoice id and an invoice type to SendInvoice or sendtextforsendinvoice. SendInvoiceReturn
 * instead builds the return invoice from the stored database record, sends it, queries its status
 * and saves the response on that record.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoice : Form
    {
        private void groupBox5_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Maps the code in the first cell of the selected error row to one input and tints it
        /// light yellow. Numeric codes focus and tint a header control; codes "b1" to "b16" tint a
        /// column of the body grid, and "b17" to "b23" tint a column of the payment grid. Cell
        /// codes change only the colour, not the focus. A code with no branch, such as "17",
        /// changes nothing.
        /// </summary>
        private void griderror_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing happens when no error row is selected.
            if (griderror.SelectedRows != null && griderror.SelectedRows.Count > 0)
            {
                // The code is compared as text, so "1" and "b1" are different cases.
                string _id = griderror.SelectedRows[0].Cells[0].Value.ToString();
                if (_id == "1")
                {
                    cmbinty.Focus();
                    cmbinty.BackColor = Color.LightYellow;
                }

                if (_id == "2")
                {
                    cmbinp.Focus();
                    cmbinp.BackColor = Color.LightYellow;
                }

                if (_id == "3")
                {
                    txtinno.Focus();
                    txtinno.BackColor = Color.LightYellow;
                }

                if (_id == "4")
                {
                    txttaxid.Focus();
                    txttaxid.BackColor = Color.LightYellow;
                }

                if (_id == "5")
                {
                    txttins.Focus();
                    txttins.BackColor = Color.LightYellow;
                }

                if (_id == "6")
                {
                    txtft.Focus();
                    txtft.BackColor = Color.LightYellow;
                }

                if (_id == "7")
                {
                    txtscln.Focus();
                    txtscln.BackColor = Color.LightYellow;
                }

                if (_id == "8")
                {
                    txtscc.Focus();
                    txtscc.BackColor = Color.LightYellow;
                }

                if (_id == "9")
                {
                    txtcrn.Focus();
                    txtcrn.BackColor = Color.LightYellow;
                }

                if (_id == "10")
                {
                    txtbillid.Focus();
                    txtbillid.BackColor = Color.LightYellow;
                }

                if (_id == "11")
                {
                    txtsetm.Focus();
                    txtsetm.BackColor = Color.LightYellow;
                }

                if (_id == "12")
                {
                    txttprdis.Focus();
                    txttprdis.BackColor = Color.LightYellow;
                }

                if (_id == "13")
                {
                    txttdis.Focus();
                    txttdis.BackColor = Color.LightYellow;
                }

                if (_id == "14")
                {
                    txttadis.Focus();
                    txttadis.BackColor = Color.LightYellow;
                }

                if (_id == "15")
                {
                    cmbtob.Focus();
                    cmbtob.BackColor = Color.LightYellow;

                }

                if (_id == "16")
                {
                    txttvop.Focus();
                    txttvop.BackColor = Color.LightYellow;
                }

                if (_id == "18")
                {
                    cmbins.Focus();
                    cmbins.BackColor = Color.LightYellow;
                }


                if (_id == "19")
                {
                    txttvam.Focus();
                    txttvam.BackColor = Color.LightYellow;
                }

                if (_id == "20")
                {
                    txttodam.Focus();
                    txttodam.BackColor = Color.LightYellow;
                }

                if (_id == "21")
                {
                    txttinb.Focus();
                    txttinb.BackColor = Color.LightYellow;
                }

                if (_id == "b1")
                {
                    // Only the first body row is tinted, whichever row the error came from.
                    datagridviewBody.Rows[0].Cells["sstid"].Style.BackColor = Color.LightYellow;
                }
                if (_id == "b2")
                {
                    datagridviewBody.Rows[0].Cells["am"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b3")
                {
                    datagridviewBody.Rows[0].Cells["fee"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b4")
                {
                    datagridviewBody.Rows[0].Cells["cfee"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b5")
                {
                    datagridviewBody.Rows[0].Cells["cut"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b6")
                {
                    datagridviewBody.Rows[0].Cells["exr"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b7")
                {
                    datagridviewBody.Rows[0].Cells["prdis"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b8")
                {
                    datagridviewBody.Rows[0].Cells["dis"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b9")
                {
                    datagridviewBody.Rows[0].Cells["adis"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b10")
                {
                    datagridviewBody.Rows[0].Cells["vra"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b11")
                {
                    datagridviewBody.Rows[0].Cells["vam"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b12")
                {
                    datagridviewBody.Rows[0].Cells["consfee"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b13")
                {
                    datagridviewBody.Rows[0].Cells["spro"].Style.BackColor = Color.LightYellow;
                }
                if (_id == "b14")
                {
                    datagridviewBody.Rows[0].Cells["bros"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b15")
                {
                    datagridviewBody.Rows[0].Cells["tcpbs"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b16")
                {
                    datagridviewBody.Rows[0].Cells["tsstam"].Style.BackColor = Color.LightYellow;
                }

                // Payment codes tint the first row of paymentDataGrid, not the body grid.
                if (_id == "b17")
                {
                    paymentDataGrid.Rows[0].Cells["iinn"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b18")
                {
                    paymentDataGrid.Rows[0].Cells["acn"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b19")
                {
                    paymentDataGrid.Rows[0].Cells["trmn"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b20")
                {
                    paymentDataGrid.Rows[0].Cells["trn"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b21")
                {
                    paymentDataGrid.Rows[0].Cells["pcn"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b22")
                {
                    paymentDataGrid.Rows[0].Cells["pdt"].Style.BackColor = Color.LightYellow;
                }

                if (_id == "b23")
                {
                    paymentDataGrid.Rows[0].Cells["pid"].Style.BackColor = Color.LightYellow;
                }

            }
        }

        /// <summary>
        /// Resets the form for a new invoice. Both grids are emptied, the tax id and invoice number
        /// are blanked, and the numeric fields are set to "0". The invoice number is then rebuilt
        /// from the stored serial setting plus 1000, zero-padded to ten digits: a stored serial of
        /// "25" shows "0000001025". Neither reset handler resets the BackColor tints set by the
        /// error grid.
        /// </summary>
        private void پاککردنکنترلهاToolStripMenuItem_Click(object sender, EventArgs e)
        {
            datagridviewBody.Rows.Clear();
            datagridviewBody.Refresh();
            paymentDataGrid.Rows.Clear();
            paymentDataGrid.Refresh();
            txttaxid.Text = "";
            txtinno.Text = "";
            txtft.Text = "0";
            txtbid.Text = "0";
            txtsbc.Text = "0";
            txtcrn.Text = "0";
            txtbpc.Text = "0";
            txtbbc.Text = "0";
            txtscln.Text = "0";
            txtscc.Text = "0";
            txtcrn.Text = "0";
            txtbillid.Text = "0";
            txttprdis.Text = "0";
            txttdis.Text = "0";
            txttadis.Text = "0";
            txttvam.Text = "0";
            txttodam.Text = "0";
            txttbill.Text = "0";
            txtcap.Text = "0";
            txtinsp.Text = "0";
            txttvop.Text = "0";
            txtSalePostalCode.Text = "0";
            txttax17.Text = "0";
            txtbpn.Text = "0";
            //--------------------------- Shomareye Seriyal
            txtinno.Text = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000");
            //--------------------------- Shomareye shenasaee fravanadat
            txttins.Text = StaticVariable.taxpayeid;
            //----------- tarikh espordan
            PersianCalendar MyPersianCal = new PersianCalendar();
            // The Persian year is written as returned, and month and day are padded to two digits,
            // so month 7 and day 3 appear as "07" and "03".
            string persianDate = MyPersianCal.GetYear(DateTime.Now) + "/" + MyPersianCal.GetMonth(DateTime.Now).ToString("00")
                           + "/" + MyPersianCal.GetDayOfMonth(DateTime.Now).ToString("00");
            txtIndatim.Text = persianDate;

            // Records the reset moment in UTC as Unix milliseconds, kept as a string in the form's
            // mytimestamp field and not shown on screen.
            mytimestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
        }

        /// <summary>
        /// The stored serial is advanced after the tax id check, only when the invoice is sent. A
        /// click that stops at the message box consumes no serial number.
        /// </summary>
        private void ارسالصورتحسابToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Trim makes a tax id of only spaces count as empty.
            if (txttaxid.Text.Trim() == "")
            {
                MessageBox.Show("برای صورتحساب فوق شماره مالیاتی صادر نشده است.");
                return;
            }
            else
            {
                // The setting is held as text, so it is parsed, increased and stored back: "41"
                // becomes "42". This runs before sendtextforsendinvoice is called.
                InvoiceOnline.Properties.Settings.Default.SerialNumber = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1).ToString();
                sendtextforsendinvoice();
            }
        }

        private void button12_Click(object sender, EventArgs e)
        {
            // Closes the invoice management form.
            this.Close();
        }

        private void panel6_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txttinb_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Repeats the menu clear handler step for step, so a field added to one reset needs the
        /// same change in the other.
        /// </summary>
        private void btnClearForm_Click(object sender, EventArgs e)
        {
            datagridviewBody.Rows.Clear();
            datagridviewBody.Refresh();
            paymentDataGrid.Rows.Clear();
            paymentDataGrid.Refresh();
            txttaxid.Text = "";
            txtinno.Text = "";
            txtft.Text = "0";
            txtbid.Text = "0";
            txtsbc.Text = "0";
            txtcrn.Text = "0";
            txtbpc.Text = "0";
            txtbbc.Text = "0";
            txtscln.Text = "0";
            txtscc.Text = "0";
            txtcrn.Text = "0";
            txtbillid.Text = "0";
            txttprdis.Text = "0";
            txttdis.Text = "0";
            txttadis.Text = "0";
            txttvam.Text = "0";
            txttodam.Text = "0";
            txttbill.Text = "0";
            txtcap.Text = "0";
            txtinsp.Text = "0";
            txttvop.Text = "0";
            txtSalePostalCode.Text = "0";
            txttax17.Text = "0";
            txtbpn.Text = "0";
            //--------------------------- Shomareye Seriyal
            txtinno.Text = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000");
            //--------------------------- Shomareye shenasaee fravanadat
            txttins.Text = StaticVariable.taxpayeid;
            //----------- tarikh espordan
            PersianCalendar MyPersianCal = new PersianCalendar();
            string persianDate = MyPersianCal.GetYear(DateTime.Now) + "/" + MyPersianCal.GetMonth(DateTime.Now).ToString("00")
                           + "/" + MyPersianCal.GetDayOfMonth(DateTime.Now).ToString("00");
            txtIndatim.Text = persianDate;

            mytimestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
        }

        /// <summary>
        /// Unlike the menu send, this advances the serial counter on every click, even when the
        /// user later answers No.
        /// </summary>
        private void btnSendData_Click(object sender, EventArgs e)
        {
            // The serial setting is parsed as Int32, so text that is not a whole number throws
            // here, before the database is touched.
            InvoiceOnline.Properties.Settings.Default.SerialNumber = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1).ToString();
            
            using PayanehForooshEntities payanehForooshDbContext = new PayanehForooshEntities();
          
            // The fiscal id is compared with Torlalio trimmed and in upper case. A match connects
            // to the first server and credential set; otherwise the second set is used.
            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
            {
                ConnectionTools.ChangeDatabase(payanehForooshDbContext, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                    StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
            }

            else
            {
                ConnectionTools.ChangeDatabase(payanehForooshDbContext, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                    StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
            }

            // The id comes from the InvoicePayaneHeaderId column of the row returned by GetRow on
            // the invoice grid.
            long invoiceid = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);

            // First throws when no header has this id, which ends the click before any prompt.
            InvoicePayaneHeader invoiceheader =
                payanehForooshDbContext.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First();


            using PayanehForooshEntities payanehForooshEntities = new PayanehForooshEntities();

            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
            {
                ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                    StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
            }

            else
            {
                ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                    StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
            }

            long invoiceid2 = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);

            InvoicePayaneHeader invoiceheader2 =
                payanehForooshDbContext.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First();

            List<InvoiceDto> invoices = new List<InvoiceDto>();

            // The search combo's value chooses the invoice type sent to SendInvoice. A null value
            // converts to 0 and falls into the final branch, type 1.
            if (Convert.ToInt32(cmbInsTypeSearch.SelectedValue) == 3)
            {
                // Types 3, 4 and 2 need a value in txtirtaxid. Without one, a warning is shown and
                // the method returns before the search refresh at the end.
                if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                {
                    MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                    return;
                }
                DialogResult dialogresult = MessageBox.Show("آیا از صدور فاکتور ابطالی اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogresult == DialogResult.Yes)
                {
                    // The chosen type is the third argument; this path passes false and null for
                    // the others, while SendInvoiceEbtal and SendInvoiceCorrect pass true.
                    SendInvoice(invoiceid, false, 3, null);
                }
            }
            else if (Convert.ToInt32(cmbInsTypeSearch.SelectedValue) == 4)
            {
                if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                {
                    MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                    return;
                }
                DialogResult dialogresult = MessageBox.Show("آیا از صدور فاکتور یرگشتی اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogresult == DialogResult.Yes)
                {
                    SendInvoice(invoiceid, false, 4, null);
                }

            }
            else if (Convert.ToInt32(cmbInsTypeSearch.SelectedValue) == 2)
            {
                if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                {
                    MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                    return;
                }
                DialogResult dialogresult = MessageBox.Show("آیا از صدور فاکتور اصلاحی اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogresult == DialogResult.Yes)
                {
                    SendInvoice(invoiceid, false, 2, null);
                }
            }
            else
            {
                // Any value other than 2, 3 or 4 is sent as type 1 after a plain confirmation.
                DialogResult dialogresult = MessageBox.Show("آیا از صدور فاکتور اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogresult == DialogResult.Yes)
                {
                    SendInvoice(invoiceid, false, 1, null);
                }
            }

            // The invoice list is searched again after a Yes or a No answer; only the early
            // returns skip it.
            btnSearch_Click(this, EventArgs.Empty);

        }

        /// <summary>
        /// Asks for confirmation, then sends the invoice as type 2 with true and 1 as the other
        /// arguments.
        /// </summary>
        private void SendInvoiceCorrect(long invoiceid)
        {
            DialogResult dialogresult = MessageBox.Show("آیا از صدور فاکتور اصلاحی اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dialogresult == DialogResult.Yes)
            {
                SendInvoice(invoiceid, true, 2, 1);
            }
        }

        /// <summary>
        /// Sends a type 4 invoice built from the stored record rather than through SendInvoice. The
        /// stored tax id is reused when present; otherwise a new one and a new issue time are made.
        /// The response's uid, reference number and inquiry status are saved on the stored header
        /// only when the send returns at least one result.
        /// </summary>
        private void SendInvoiceReturn(long invoiceid)
        {
            DialogResult dialogresult = MessageBox.Show("آیا از صدور فاکتور برگشت از فروش اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dialogresult == DialogResult.Yes)
            {
                using PayanehForooshEntities payanehForooshDbContext = new PayanehForooshEntities();
                // Same server choice as in btnSendData, based on the fiscal id.
                if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                {
                    ConnectionTools.ChangeDatabase(payanehForooshDbContext, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                        StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                }

                else
                {
                    ConnectionTools.ChangeDatabase(payanehForooshDbContext, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                        StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                }

                // Matches on InvoiceId, not InvoicePayaneHeaderId, and takes the last of the
                // matching headers in the order the query returns them. Last throws if none match.
                InvoicePayaneHeader invoiceheaders = payanehForooshDbContext.InvoicePayaneHeaders.Where(i => i.InvoiceId == invoiceid).ToList().Last();


                var r = new Random();
                // Random.Next(999999999) returns a value from 0 to 999999998. It is used only if a
                // new tax id has to be generated.
                long randomSerial = r.Next(999999999);



                // Starts with the stored issue time; it is replaced only when a new tax id is
                // generated.
                long? _lindatim = invoiceheaders.Indatim;

                var _lTaxId = invoiceheaders.Taxid;
                // A stored tax id is kept, with its stored issue time.
                if (string.IsNullOrWhiteSpace(_lTaxId))
                {
                    DateTime? invoiceDate = invoiceheaders.InvoiceDate;
                    DateTime dateTime = invoiceDate.Value;
                    // The current hour, minute and millisecond are added onto a stored invoice
                    // date with no time of day. Seconds are never added, and a time already on
                    // the date is kept as it is.
                    if (dateTime.TimeOfDay.TotalSeconds == 0)
                    {
                        // With a stored date at midnight and a clock reading of 14:37:52.250, the
                        // result is 14:37:00.250 on the invoice date.
                        dateTime = dateTime.AddMinutes(DateTime.Now.Minute);
                        dateTime = dateTime.AddHours(DateTime.Now.Hour);
                        dateTime = dateTime.AddMilliseconds(DateTime.Now.Millisecond);
                    }
                    // The tax system's issue time is held in Unix milliseconds. The offset is
                    // taken from the DateTime's kind, so an unspecified or local kind is read with
                    // the machine's local offset.
                    _lindatim = new DateTimeOffset(dateTime).ToUnixTimeMilliseconds();
                    // The new tax id is built from the fiscal id, the random serial and the same
                    // adjusted time written to Indatim.
                    _lTaxId = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, randomSerial, dateTime);

                }

                // Copies the stored header fields, but Ins is fixed at 4 whatever the record
                // holds. Irtaxid is taken from the stored record, and a null Tvop is sent as 0.
                InvoiceHeaderDto _invoiceHeaderdtonew = new InvoiceHeaderDto()
                {
                    Inno = invoiceheaders.Inno.ToString(),
                    Indatim = (long)_lindatim,
                    Taxid = _lTaxId,
                    Irtaxid = invoiceheaders.Irtaxid,
                    Inty = (int)invoiceheaders.Inty,
                    Inp = (int)invoiceheaders.Inp,
                    Ins = 4,
                    Tob = (int)invoiceheaders.Tob,
                    Tins = invoiceheaders.Tins,
                    Bid = invoiceheaders.Bid,
                    Tinb = invoiceheaders.Tinb,
                    Bpc = invoiceheaders.Bpc,

                    Tprdis = (decimal)invoiceheaders.Tprdis,
                    Tdis = (decimal)invoiceheaders.Tdis,
                    Tadis = (decimal)invoiceheaders.Tadis,
                    Tvam = (decimal)invoiceheaders.Tvam,
                    Tbill = (decimal)invoiceheaders.Tbill,
                    Setm = (int)invoiceheaders.Setm,
                    Cap = (decimal)invoiceheaders.Cap,
                    Tvop = invoiceheaders.Tvop ?? 0,

                };

                List<InvoiceBodyDto> invoiceBody = new List<InvoiceBodyDto>();
                // Adds one body line for each stored detail row, in the order the navigation
                // collection returns them.
                foreach (var invoiceBodyDetailDto in invoiceheaders.InvoicePayaneDetails)
                {
                    // Mu is sent as the text of its numeric value. Vop goes through
                    // Convert.ToDecimal, so a null Vop becomes 0.
                    invoiceBody.Add(new InvoiceBodyDto()
                    {
                        Sstid = invoiceBodyDetailDto.Sstid,
                        Sstt = invoiceBodyDetailDto.Sstt,
                        Am = (decimal)(invoiceBodyDetailDto.Am),
                        Mu = invoiceBodyDetailDto.Mu.Value.ToString(),
                        Fee = (decimal)(invoiceBodyDetailDto.Fee),
                        Prdis = (decimal)(invoiceBodyDetailDto.Prdis),
                        Adis = (decimal)(invoiceBodyDetailDto.Adis),
                        Dis = (decimal)(invoiceBodyDetailDto.Dis),
                        Vra = (decimal)(invoiceBodyDetailDto.Vra),
                        Vam = (decimal)(invoiceBodyDetailDto.Vam),
                        Tsstam = (decimal)(invoiceBodyDetailDto.Tsstam),
                        Cop = (decimal)(invoiceBodyDetailDto.Cop),
                        Vop = Convert.ToDecimal(invoiceBodyDetailDto.Vop)
                    });

                }

                // The single invoice is wrapped in a list because SendInvoices takes a batch.
                InvoiceDto invoiceDto =
                    new InvoiceDto() { Body = invoiceBody, Header = _invoiceHeaderdtonew };
                List<InvoiceDto> _lInvoiceDto = new List<InvoiceDto>();
                _lInvoiceDto.Add(invoiceDto);


                // One invoice per packet. A null response or one with no result skips all database
                // updates, so nothing is saved locally for that attempt.
                HttpResponse<AsyncResponseModel> response = TaxApiService.Instance.TaxApis.SendInvoices(_lInvoiceDto, null);

                // Null-safe at every level, so a failed call with no body falls through without
                // saving.
                if (response?.Body?.Result != null && response.Body.Result.Any())
                {
                    // Only the first result is read, which matches the single invoice sent.
                    var packetResponse = response.Body.Result.First();
                    // Uid and reference number link the stored record to the tax system's answer
                    // and are saved on the header.
                    var _uid = packetResponse.Uid;
                    var referenceNumber = packetResponse.ReferenceNumber;
                    // Writes back the issue time that was sent, which differs from the stored
                    // value when a new tax id was generated.
                    invoiceheaders.Indatim = _invoiceHeaderdtonew.Indatim;
                    // The postal codes are the ones sent, not whatever is on screen at send time.
                    invoiceheaders.CustomerBuyPostalCode = _invoiceHeaderdtonew.Bpc;
                    invoiceheaders.Bpc = _invoiceHeaderdtonew.Bpc;
                    // The sale postal code comes from the shared StaticVariable value, not from
                    // the record or the form.
                    invoiceheaders.CustomerSalePostalCode = StaticVariable.CustomerSalePostalCode;
                    invoiceheaders.RefrenceNumber = referenceNumber;
                    invoiceheaders.UId = _uid;
                    // Asks for the new reference number's status right after the send and before
                    // saving.
                    var inquiryByReferenceIdResult =
                        TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>() { referenceNumber });

                    // The status is saved only when the first result carries Data, as status
                    // followed by the data in brackets: status "A" with data "B" gives "A[B]".
                    if (inquiryByReferenceIdResult != null && inquiryByReferenceIdResult.Count > 0 && inquiryByReferenceIdResult.First().Data != null)

                    {
                        invoiceheaders.InvoiceLastStatus = inquiryByReferenceIdResult.First().Status
                                                           + "[" + inquiryByReferenceIdResult.First().Data.ToString() + "]";
                    }
                    // Saves every change made to the tracked header above in one call. It is
                    // reached only when the send returned a result.
                    payanehForooshDbContext.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then sends the invoice as type 3 with true and null as the other
        /// arguments.
        /// </summary>
        private void SendInvoiceEbtal(long invoiceid)
        {
            DialogResult dialogresult = MessageBox.Show("آیا از صدور فاکتور ابطالی اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dialogresult == DialogResult.Yes)
            {
                SendInvoice(invoiceid, true, 3, null);
            }
        }
    }
}
