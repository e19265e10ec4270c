/*
 * Handles the invoice form's user actions: resetting the inputs for a new invoice, sending it,
 * pointing at fields named in the error grid, and loading an InvoiceDto into the controls. The
 * reset path builds the next invoice number from the stored SerialNumber setting, writes today's
 * Persian-calendar date and stores a Unix-millisecond timestamp in mytimestamp. The send path
 * requires a tax id, then raises SerialNumber by one before calling sendtextforsendinvoice. Menu
 * items and buttons run duplicated bodies, so a change to one path must be copied to its twin. The
 * Get* helpers turn description strings into numeric codes, each with its own fallback for
 * unmatched text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TaxCollectData.Library.Dto.Content;


namespace InvoiceOnline
{
    public partial class Form2 : Form
    {
        private void groupBox5_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the code from the first cell of the first selected row of griderror, not from
        /// e.RowIndex, so the outcome depends on the selection when the double-click lands. Plain
        /// numeric codes move focus to a header text box and tint it; "b" codes only tint a grid
        /// cell and leave focus where it is.
        /// </summary>
        private void griderror_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Both checks are needed: with no selection SelectedRows[0] would throw, and a null
            // cell value would fail on ToString.
            if (griderror.SelectedRows.Count > 0 && griderror.SelectedRows[0].Cells[0].Value != null)
            {
                string Code = griderror.SelectedRows[0].Cells[0].Value.ToString();
                // Matching is exact and case-sensitive on the string, so " 1" or "B1" match
                // nothing. Codes without a branch, such as "17" or anything past "b23", fall
                // through and change nothing. Nothing in this file resets the yellow tint, so it
                // stays after the field is corrected.
                if (Code == "1")
                {
                    txtinty.Focus();
                    txtinty.BackColor = Color.LightYellow;
                }
                else if (Code == "2")
                {
                    txtinp.Focus();
                    txtinp.BackColor = Color.LightYellow;
                }
                else if (Code == "3")
                {
                    txtinno.Focus();
                    txtinno.BackColor = Color.LightYellow;
                }
                else if (Code == "4")
                {
                    txttaxid.Focus();
                    txttaxid.BackColor = Color.LightYellow;
                }
                else if (Code == "5")
                {
                    txttins.Focus();
                    txttins.BackColor = Color.LightYellow;
                }
                else if (Code == "6")
                {
                    txtft.Focus();
                    txtft.BackColor = Color.LightYellow;
                }
                else if (Code == "7")
                {
                    txtscln.Focus();
                    txtscln.BackColor = Color.LightYellow;
                }
                else if (Code == "8")
                {
                    txtscc.Focus();
                    txtscc.BackColor = Color.LightYellow;
                }
                else if (Code == "9")
                {
                    txtcrn.Focus();
                    txtcrn.BackColor = Color.LightYellow;
                }
                else if (Code == "10")
                {
                    txtbillid.Focus();
                    txtbillid.BackColor = Color.LightYellow;
                }
                else if (Code == "11")
                {
                    txtsetm.Focus();
                    txtsetm.BackColor = Color.LightYellow;
                }
                else if (Code == "12")
                {
                    txttprdis.Focus();
                    txttprdis.BackColor = Color.LightYellow;
                }
                else if (Code == "13")
                {
                    txttdis.Focus();
                    txttdis.BackColor = Color.LightYellow;
                }
                else if (Code == "14")
                {
                    txttadis.Focus();
                    txttadis.BackColor = Color.LightYellow;
                }
                else if (Code == "15")
                {
                    txttob.Focus();
                    txttob.BackColor = Color.LightYellow;
                }
                else if (Code == "16")
                {
                    txttvop.Focus();
                    txttvop.BackColor = Color.LightYellow;
                }
                else if (Code == "18")
                {
                    txtins.Focus();
                    txtins.BackColor = Color.LightYellow;
                }
                else if (Code == "19")
                {
                    txttvam.Focus();
                    txttvam.BackColor = Color.LightYellow;
                }
                else if (Code == "20")
                {
                    txttodam.Focus();
                    txttodam.BackColor = Color.LightYellow;
                }
                else if (Code == "21")
                {
                    txttinb.Focus();
                    txttinb.BackColor = Color.LightYellow;
                }
                else if (Code == "b1")
                {
                    // Every body code tints a cell in row 0 only, whatever line the error
                    // concerns, and expects datagridviewBody to hold at least one row; the string
                    // is the column name looked up in that row.
                    datagridviewBody.Rows[0].Cells["sstid"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b2")
                {
                    datagridviewBody.Rows[0].Cells["am"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b3")
                {
                    datagridviewBody.Rows[0].Cells["fee"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b4")
                {
                    datagridviewBody.Rows[0].Cells["cfee"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b5")
                {
                    datagridviewBody.Rows[0].Cells["cut"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b6")
                {
                    datagridviewBody.Rows[0].Cells["exr"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b7")
                {
                    datagridviewBody.Rows[0].Cells["prdis"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b8")
                {
                    datagridviewBody.Rows[0].Cells["dis"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b9")
                {
                    datagridviewBody.Rows[0].Cells["adis"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b10")
                {
                    datagridviewBody.Rows[0].Cells["vra"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b11")
                {
                    datagridviewBody.Rows[0].Cells["vam"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b12")
                {
                    datagridviewBody.Rows[0].Cells["consfee"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b13")
                {
                    datagridviewBody.Rows[0].Cells["spro"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b14")
                {
                    datagridviewBody.Rows[0].Cells["bros"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b15")
                {
                    datagridviewBody.Rows[0].Cells["tcpbs"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b16")
                {
                    datagridviewBody.Rows[0].Cells["tsstam"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b17")
                {
                    // Codes b17 to b23 switch to paymentDataGrid and likewise tint row 0, so that
                    // grid must hold a row for these branches to work.
                    paymentDataGrid.Rows[0].Cells["iinn"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b18")
                {
                    paymentDataGrid.Rows[0].Cells["acn"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b19")
                {
                    paymentDataGrid.Rows[0].Cells["trmn"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b20")
                {
                    paymentDataGrid.Rows[0].Cells["trn"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b21")
                {
                    paymentDataGrid.Rows[0].Cells["pcn"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b22")
                {
                    paymentDataGrid.Rows[0].Cells["pdt"].Style.BackColor = Color.LightYellow;
                }
                else if (Code == "b23")
                {
                    paymentDataGrid.Rows[0].Cells["pid"].Style.BackColor = Color.LightYellow;
                }
            }
        }
        private void پاککردنکنترلهاToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Empties all three grids and resets the header boxes to a blank tax id and invoice
            // number and "0" for the numeric fields, ready for a new invoice. txtcrn is set twice
            // with the same value, so the order between those lines has no effect.
            datagridviewBody.Rows.Clear();
            datagridviewBody.Refresh();
            paymentDataGrid.Rows.Clear();
            paymentDataGrid.Refresh();
            extdatagrid.Rows.Clear();
            extdatagrid.Refresh();
            txttaxid.Text = "";
            txtinno.Text = "";
            txtirtaxid.Text = null;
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
            txttax17.Text = "0";
            // Replaces the blank set a few lines above. The stored serial is parsed, offset by
            // 1000 and zero-padded to ten digits: a SerialNumber of "41" gives "0000001041".
            // Convert.ToInt32 throws FormatException if the setting is not a whole number.
            txtinno.Text = (System.Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000");
            // The taxpayer id comes from static state shared across the program, not from this
            // form, so it survives every reset.
            txttins.Text = StaticVariable.taxpayeid;
            txtbpn.Text = "0";
            System.Globalization.PersianCalendar pCalendar2 = new System.Globalization.PersianCalendar();
            // Year is written unpadded and month and day padded to two digits, joined by slashes;
            // a third month and seventh day come out as "/03/07". DateTime.Now is read separately
            // for each part, and the date uses local time.
            string PersianDate = pCalendar2.GetYear(System.DateTime.Now).ToString() + "/" + pCalendar2.GetMonth(System.DateTime.Now).ToString("00") + "/" + pCalendar2.GetDayOfMonth(System.DateTime.Now).ToString("00");
            txtIndatim.Text = PersianDate;
            // Unlike the displayed date, the timestamp uses UTC and counts milliseconds since the
            // Unix epoch, kept as a string in the form's mytimestamp field for later use.
            mytimestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
        }

        private void ارسالصورتحسابToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A tax id of only whitespace counts as empty and stops the send. The serial advances
            // only when the invoice goes out, so a refused click leaves no gap in the numbers.
            if (txttaxid.Text.Trim() == "")
            {
                MessageBox.Show("برای صورتحساب فوق شماره مالیاتی صادر نشده است.");
                return;
            }
            else
            {
                // The counter lives as a string setting, so it is parsed, incremented and written
                // back: "41" becomes "42". The new value is already in the setting while
                // sendtextforsendinvoice runs, and the next reset shows "0000001042".
                Properties.Settings.Default.SerialNumber = (System.Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1).ToString();
                sendtextforsendinvoice();
            }
        }

        private void button12_Click(object sender, EventArgs e)
        {
            // Closing the form runs its normal close sequence, which ends in the Dispose override
            // below.
            Close();
        }

        private void panel6_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txttinb_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnClearForm_Click(object sender, EventArgs e)
        {
            // Same body as the menu reset handler above; the two must be kept in step by hand,
            // including the invoice-number formula and the date format.
            datagridviewBody.Rows.Clear();
            datagridviewBody.Refresh();
            paymentDataGrid.Rows.Clear();
            paymentDataGrid.Refresh();
            extdatagrid.Rows.Clear();
            extdatagrid.Refresh();
            txttaxid.Text = "";
            txtinno.Text = "";
            txtirtaxid.Text = null;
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
            txttax17.Text = "0";
            // Uses the current serial without incrementing it, so pressing reset twice shows the
            // same number; only a send moves the counter on.
            txtinno.Text = (System.Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000");

            txttins.Text = StaticVariable.taxpayeid;
            txtbpn.Text = "0";
            System.Globalization.PersianCalendar pCalendar2 = new System.Globalization.PersianCalendar();
            string PersianDate = pCalendar2.GetYear(System.DateTime.Now).ToString() + "/" + pCalendar2.GetMonth(System.DateTime.Now).ToString("00") + "/" + pCalendar2.GetDayOfMonth(System.DateTime.Now).ToString("00");
            txtIndatim.Text = PersianDate;
            mytimestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
        }

        private void btnSendData_Click(object sender, EventArgs e)
        {
            // A tax id of only whitespace counts as empty and stops the send. The serial advances
            // only when the invoice goes out, so a refused click leaves no gap in the numbers.
            if (txttaxid.Text.Trim() == "")
            {
                MessageBox.Show("برای صورتحساب فوق شماره مالیاتی صادر نشده است.");
                return;
            }
            else
            {
                // Mirrors the menu send handler: the whitespace check, the increment and the call
                // to sendtextforsendinvoice happen in the same order.
                Properties.Settings.Default.SerialNumber = (System.Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1).ToString();
                sendtextforsendinvoice();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
        }

        private void dataGridViewInvoice_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This fills the header controls and body grid from an invoice, then recalculates totals
        /// and re-runs validation. Body rows are appended below the rows already in the grid, which
        /// is not cleared first.
        /// </summary>
        private void syncDataToControl(InvoiceDto invoiceDto)
        {
            // Each header value is copied to its box as text; values assigned without a null check
            // are written whatever they hold, so the box takes the DTO's value even if it is
            // empty.
            txtbbc.Text = invoiceDto.Header.Bbc;
            txtbid.Text = invoiceDto.Header.Bid.ToString();
            // Where a null check guards the copy, a null value leaves the box with whatever it
            // showed before, so loading after a reset keeps the reset's "0" for fields such as
            // Billid, Bpn, Sbc and Scc.
            if (invoiceDto.Header.Billid != null)
                txtbillid.Text = invoiceDto.Header.Billid.ToString();
            txtbpc.Text = invoiceDto.Header.Bpc.ToString();
            if (invoiceDto.Header.Bpn != null)
                txtbpn.Text = invoiceDto.Header.Bpn.ToString();
            txtcap.Text = invoiceDto.Header.Cap.ToString();
            txtcrn.Text = invoiceDto.Header.Crn.ToString();
            txtft.Text = invoiceDto.Header.Ft.ToString();
            txtinno.Text = invoiceDto.Header.Inno.ToString();
            txtinsp.Text = invoiceDto.Header.Insp.ToString();
            if (invoiceDto.Header.Irtaxid != null)
                txtirtaxid.Text = invoiceDto.Header.Irtaxid.ToString();
            if (invoiceDto.Header.Sbc != null)
                txtsbc.Text = invoiceDto.Header.Sbc.ToString();
            if (invoiceDto.Header.Scc != null)
                txtscc.Text = invoiceDto.Header.Scc.ToString();
            txtscln.Text = invoiceDto.Header.Scln.ToString();
            txtsetm.Text = invoiceDto.Header.Setm.ToString();
            txttadis.Text = invoiceDto.Header.Tadis.ToString();
            txttax17.Text = invoiceDto.Header.Tax17.ToString();
            if (invoiceDto.Header.Taxid != null)
                txttaxid.Text = invoiceDto.Header.Taxid.ToString();
            txttbill.Text = invoiceDto.Header.Tbill.ToString();
            txttdis.Text = invoiceDto.Header.Tdis.ToString();
            txttinb.Text = invoiceDto.Header.Tinb.ToString();
            txttins.Text = invoiceDto.Header.Tins.ToString();
            txttob.Text = invoiceDto.Header.Tob.ToString();
            txttodam.Text = invoiceDto.Header.Todam.ToString();
            txttprdis.Text = invoiceDto.Header.Tprdis.ToString();
            txttvam.Text = invoiceDto.Header.Tvam.ToString();
            txttvop.Text = invoiceDto.Header.Tvop.ToString();

            // One grid row is added per body item, in list order; an empty Body adds nothing but
            // still reaches the totals and validation calls below.
            for (int i = 0; i < invoiceDto.Body.Count; i++)
            {
                int row = datagridviewBody.Rows.Add();
                // The strings are column names in datagridviewBody and must match the designer's
                // column names, "Sstt" included, or the lookup throws.
                datagridviewBody.Rows[row].Cells["sstid"].Value = invoiceDto.Body[i].Sstid;
                datagridviewBody.Rows[row].Cells["Sstt"].Value = invoiceDto.Body[i].Sstt;
                datagridviewBody.Rows[row].Cells["mu"].Value = invoiceDto.Body[i].Mu;
                datagridviewBody.Rows[row].Cells["am"].Value = invoiceDto.Body[i].Am;
                datagridviewBody.Rows[row].Cells["fee"].Value = invoiceDto.Body[i].Fee;
                datagridviewBody.Rows[row].Cells["cfee"].Value = invoiceDto.Body[i].Cfee;
                datagridviewBody.Rows[row].Cells["cut"].Value = invoiceDto.Body[i].Cut;
                datagridviewBody.Rows[row].Cells["prdis"].Value = invoiceDto.Body[i].Prdis;
                datagridviewBody.Rows[row].Cells["dis"].Value = invoiceDto.Body[i].Dis;
                datagridviewBody.Rows[row].Cells["adis"].Value = invoiceDto.Body[i].Adis;
                datagridviewBody.Rows[row].Cells["vra"].Value = invoiceDto.Body[i].Vra;
                datagridviewBody.Rows[row].Cells["vam"].Value = invoiceDto.Body[i].Vam;
                datagridviewBody.Rows[row].Cells["odt"].Value = invoiceDto.Body[i].Odt;
                datagridviewBody.Rows[row].Cells["odr"].Value = invoiceDto.Body[i].Odr;
                datagridviewBody.Rows[row].Cells["odam"].Value = invoiceDto.Body[i].Odam;
                datagridviewBody.Rows[row].Cells["olt"].Value = invoiceDto.Body[i].Olt;
                datagridviewBody.Rows[row].Cells["olr"].Value = invoiceDto.Body[i].Olr;
                datagridviewBody.Rows[row].Cells["olam"].Value = invoiceDto.Body[i].Olam;
                datagridviewBody.Rows[row].Cells["consfee"].Value = invoiceDto.Body[i].Consfee;
                datagridviewBody.Rows[row].Cells["spro"].Value = invoiceDto.Body[i].Spro;
                datagridviewBody.Rows[row].Cells["bros"].Value = invoiceDto.Body[i].Bros;
                datagridviewBody.Rows[row].Cells["tcpbs"].Value = invoiceDto.Body[i].Tcpbs;
                datagridviewBody.Rows[row].Cells["cop"].Value = invoiceDto.Body[i].Cop;
                datagridviewBody.Rows[row].Cells["vop"].Value = invoiceDto.Body[i].Vop;
                datagridviewBody.Rows[row].Cells["tsstam"].Value = invoiceDto.Body[i].Tsstam;
            }
            // Called once after all rows are in place, so the totals cover both the rows just
            // added and any already in the grid.
            showsum();
            InvoiceValidation();
        }

        private int GetInty(string intyDesc)
        {
            // The starting value is overwritten on every path. Only the two exact strings map to 1
            // and 2; anything else, including null or an empty string, gives 3.
            int intyType = 1;
            if (intyDesc == "نوع اول")
            {
                intyType = 1;
            }
            else if (intyDesc == "نوع دوم")
            {
                intyType = 2;
            }
            else
            {
                intyType = 3;
            }
            return intyType;
        }

        private int GetIns(string insDesc)
        {
            // Three exact strings map to 1, 2 and 3; any other input, null or empty included,
            // falls to 4.
            int insType = 1;
            if (insDesc == "اصلی")
            {
                insType = 1;
            }
            else if (insDesc == "اصلاحی")
            {
                insType = 2;
            }
            else if (insDesc == "ابطالی")
            {
                insType = 3;
            }
            else
            {
                insType = 4;
            }
            return insType;
        }

        private int GetInp(string inpDesc)
        {
            // Six exact strings map to 1 through 6 in the order tested; any other text gives 7.
            int inpType = 1;
            if (inpDesc == "فروش کالا")
            {
                inpType = 1;
            }
            else if (inpDesc == "فروش ارزی")
            {
                inpType = 2;
            }
            else if (inpDesc == "صورتحساب طلا و جواهر")
            {
                inpType = 3;
            }
            else if (inpDesc == "قرارداد پیمانکاری")
            {
                inpType = 4;
            }
            else if (inpDesc == "قبوض خدماتی")
            {
                inpType = 5;
            }
            else if (inpDesc == "صورتحساب پرواز")
            {
                inpType = 6;
            }
            else
            {
                inpType = 7;
            }
            return inpType;
        }

        private int GetTob(string tobDesc)
        {
            // Four exact strings map to 1 through 4. Unlike the other helpers there is no else
            // branch, so unmatched, null or empty input keeps the starting value and returns 1.
            int tobType = 1;
            if (tobDesc == "حقیقی")
            {
                tobType = 1;
            }
            else if (tobDesc == "حقوقی")
            {
                tobType = 2;
            }
            else if (tobDesc == "مشارکت مدنی")
            {
                tobType = 3;
            }
            else if (tobDesc == "اتباع غیر ایرانی")
            {
                tobType = 4;
            }
            // Because of that default, an unmatched description and the first listed one both
            // return 1, and the caller cannot tell them apart.
            return tobType;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only during an explicit dispose, then
            // always lets the base Form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
