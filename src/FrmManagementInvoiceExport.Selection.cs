/*
 * Loads the invoice picked in the Janus grid into the form's header fields and line-item grid. On
 * a selection change, dataGridViewInvoice_SelectionChanged points a PayanehForooshEntities context
 * at one of two server settings. It then reads the header and its details by id and, for Tob 2 or
 * 3, checks the buyer's economic code with TaxApiService. Next it builds an InvoiceDto, stores it
 * in _InvoiceDto and passes it to syncDataToControl. syncDataToControl fills the controls, then
 * runs showsum and InvoiceValidation. Small helpers map description strings to integer codes, and
 * other handlers rerun the search or open a progress dialog.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;

using System.Security.Cryptography;
using System.Data.Entity;
using Stimulsoft.Controls.Win.DotNetBar.Controls;

using CheckBox = System.Windows.Forms.CheckBox;
using TextBox = System.Windows.Forms.TextBox;
using System.Data.SqlClient;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        /// <summary>
        /// Rebuilds the detail view for the selected header row. The body grid is emptied up front,
        /// so it ends up empty whenever no header is loaded. The text boxes and combos are only
        /// rewritten when a header is found, so otherwise they keep the previous invoice's values.
        /// </summary>
        private void dataGridViewInvoice_SelectionChanged(object sender, EventArgs e)
        {
           
            // Clearing here is required by syncDataToControl, which adds a row and then writes to
            // Rows[i]. This only lines up when the grid starts with zero rows.
            datagridviewBody.Rows.Clear();
            // Nothing loads unless the grid has rows and its Row position differs from RowCount.
            if (dataGridViewInvoice.RowCount > 0)
                if (dataGridViewInvoice.Row != dataGridViewInvoice.RowCount)
                {
                    using PayanehForooshEntities db = new PayanehForooshEntities();
                    // Picks the server and credentials by comparing the fiscal id with Torlalio,
                    // ignoring case and surrounding spaces. A match uses the first server set;
                    // anything else uses the second.
                    if(StaticVariable.fiscalid.Trim().ToUpper()== StaticVariable.Torlalio.Trim().ToUpper())
                        ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                            StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                    else
                        ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                            StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");


                    // Convert.ToInt64 turns a null cell into 0 and throws on text that is not a
                    // number.
                    var invoiceId = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);
                    // The header is reloaded by id alone, so a search type changed after searching
                    // still shows the selected row.
                    var res = db.InvoicePayaneHeaders.Where(a => a.InvoicePayaneHeaderId == invoiceId).ToList();

                    var success = true;

                    // With no matching header, myItem is null and everything below is skipped.
                    var myItem = res.FirstOrDefault();
                    if (myItem != null)
                    {
                        // The four combos are set from the entity here, and syncDataToControl sets
                        // them again from the DTO with the same values.
                        cmbtob.SelectedValue = myItem.Tob;
                        cmbinty.SelectedValue = myItem.Inty;
                        cmbinp.SelectedValue = myItem.Inp;
                        cmbins.SelectedValue = myItem.Ins;

                        // Setm is read with .Value, so a null column throws
                        // InvalidOperationException and the handler stops before any DTO is built.
                        // The same holds for every other .Value read below.
                        txtsetm.Text = myItem.Setm.Value.ToString();

                        // These locals start as the stored buyer values. The registry lookup below
                        // may replace Bpc and the address, and header.Tinb and header.Bpc are
                        // taken from them rather than from the entity.
                        string Tinb = "", Bpc = "", CustomerBuyAddress = "";

                        Bpc = myItem.Bpc;
                        CustomerBuyAddress = myItem.CustomerBuyAddress;
                        Tinb = myItem.Tinb;
                        // The sale postal code comes from the shared StaticVariable setting, not
                        // from the invoice record.
                        txtSalePostalCode.Text = StaticVariable.CustomerSalePostalCode;
                        // Only Tob values 2 and 3 trigger the remote lookup. Any other Tob keeps
                        // the stored Bpc and address unchecked.
                        if (myItem.Tob == 2 || myItem.Tob == 3)
                        {
                            var economicCode = TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(myItem.Tinb);
                            // The error row takes its cell layout from griderror and is only added
                            // to it when the lookup fails or the status check rejects the code.
                            var row = new DataGridViewRow();
                            row.CreateCells(griderror);
                            if (economicCode==null)
                            {
                                toolTip1.SetToolTip(cmbinty, "کد اقتصادی خریدار در سامانه موجود نیست");
                                cmbinty.BackColor = System.Drawing.Color.LightPink;
                                row.Cells[0].Value = "1";
                                row.Cells[1].Value = "*کد اقتصادی خریدار در سامانه موجود نیست";
                                row.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                griderror.Rows.Add(row);
                            }
                            else
                            {
                             

                                // The comparison is exact and case-sensitive, so any other status
                                // text, including null, goes to the else branch. That branch flags
                                // the code the same way as a missing one.
                                if (economicCode.TaxpayerStatus == "ENABLED")
                                {
                                    Tinb = myItem.Tinb;
                                    // For an enabled taxpayer, the registry's postal code replaces
                                    // the stored one, and that value is what reaches header.Bpc.
                                    Bpc = economicCode.PostalcodeTaxpayer;
                                    CustomerBuyAddress = economicCode.AddressTaxpayer;

                                }
                                else
                                {
                                    toolTip1.SetToolTip(cmbinty, "کد اقتصادی خریدار در سامانه موجود نیست");
                                    cmbinty.BackColor = System.Drawing.Color.LightPink;
                                    row.Cells[0].Value = "1";
                                    row.Cells[1].Value = "*کد اقتصادی خریدار در سامانه موجود نیست";
                                    row.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                    griderror.Rows.Add(row);
                                }

                            }

                        }

                        if (success)
                        {
                            // The header mixes entity columns with the possibly adjusted Tinb and
                            // Bpc locals.
                            InvoiceHeaderDto header = new InvoiceHeaderDto();

                            header.Inno = myItem.Inno.Value.ToString();
                            // A null Indatim, Insp or Torv becomes 0 instead of throwing, unlike
                            // the fields read with .Value.
                            header.Indatim = myItem.Indatim == null ? 0 : myItem.Indatim.Value;
                            header.Taxid = myItem.Taxid;
                            header.Irtaxid = myItem.Irtaxid;
                            header.Inty = myItem.Inty.Value;
                            header.Inp = myItem.Inp.Value;
                            header.Ins = myItem.Ins.Value;
                            header.Tob = myItem.Tob.Value;
                            header.Tins = myItem.Tins;
                            header.Bid = myItem.Bid;
                            header.Tinb = Tinb;
                            header.Bpc = Bpc;
                            header.Tprdis = myItem.Tprdis.Value;
                            header.Tdis = myItem.Tdis.Value;
                            header.Tadis = myItem.Tadis.Value;
                            header.Tvam = myItem.Tvam.Value;
                            header.Tbill = myItem.Tbill.Value;
                            header.Setm = myItem.Setm.Value;
                            header.Cap = myItem.Cap.Value;
                            header.Bbc = myItem.Bbc;
                            header.Insp = myItem.Insp==null?0:myItem.Insp.Value;
                            // A null Cdcd becomes 0, which still has a value in the DTO.
                            // syncDataToControl then shows the date for day 0, the Unix epoch,
                            // instead of leaving the box alone.
                            header.Cdcd = myItem.Cdcd == null ? 0 : Convert.ToInt32(myItem.Cdcd.Value);
                            header.Cdcn = myItem.Cdcn;
                            header.Scc = myItem.Scc;
                            header.Scln = myItem.Scln;
                            header.Tonw = myItem.Tonw;
                            header.Torv = myItem.Torv == null ? 0 : myItem.Torv.Value;


                            List<InvoiceBodyDto> body = new List<InvoiceBodyDto>();

                            // Lines come from the InvoicePayaneDetails navigation property, read
                            // while the using context is still open.
                            foreach (var item in myItem.InvoicePayaneDetails)
                            {
                                // Exr that is blank or whitespace becomes 0. Otherwise
                                // Convert.ToDecimal parses it and throws FormatException on text
                                // that is not numeric. Mu is a number turned into text.
                                body.Add(
                                    new InvoiceBodyDto
                                    {
                                        Sstid = item.Sstid,
                                        Sstt = item.Sstt,
                                        Am = Convert.ToDecimal(item.Am.Value),
                                        Mu = item.Mu.Value.ToString(),
                                        Fee = item.Fee.Value,
                                        Prdis = item.Prdis.Value,
                                        Adis = item.Adis.Value,
                                        Dis = item.Dis.Value,
                                        Vra = item.Vra.Value,
                                        Vam = item.Vam.Value,
                                        Tsstam = item.Tsstam.Value,
                                        Cop = item.Cop.Value,
                                        Vop = Convert.ToDecimal(item.Vop),
                                        Exr = string.IsNullOrWhiteSpace(item.Exr) ? 0 : Convert.ToDecimal(item.Exr),
                                        Cfee = item.Cfee,
                                        Sscv = item.Sscv,
                                        Nw = item.Nw,
                                        Cut = item.Cut,
                                        Ssrv = item.Ssrv
                                    });
                            }


                            InvoiceDto invoice = new InvoiceDto();
                            invoice.Body = body;
                            invoice.Header = header;

                            // The DTO is stored before the controls are filled, so _InvoiceDto and
                            // the displayed values describe the same invoice.
                            _InvoiceDto = invoice;
                            syncDataToControl(invoice);

                        }
                    }
                }
        }

        /// <summary>
        /// Copies the DTO's header into the text boxes and combos and its lines into
        /// datagridviewBody. Totals and validation run last because they need the filled controls.
        /// The caller must have emptied datagridviewBody, because row i is addressed right after
        /// its Add.
        /// </summary>
        private void syncDataToControl(InvoiceDto invoiceDto)
        {
             

            // Cleared first so that a null Taxid leaves the box empty rather than holding the
            // previous invoice's id.
            txttaxid.Text = string.Empty;
            if (invoiceDto.Header.Taxid != null)
                txttaxid.Text = invoiceDto.Header.Taxid.ToString();
            txtbbc.Text = invoiceDto.Header.Bbc;
            txtbid.Text = (invoiceDto.Header.Bid is null) ? string.Empty : invoiceDto.Header.Bid.ToString();
            // Billid, Bpn and Sbc are only written when non-null. A null leaves the text box
            // unchanged, so a value from the previously shown invoice can stay on screen.
            if (invoiceDto.Header.Billid != null)
                txtbillid.Text = invoiceDto.Header.Billid.ToString();
            txtbpc.Text = (invoiceDto.Header.Bpc is null) ? string.Empty : invoiceDto.Header.Bpc.ToString();
            if (invoiceDto.Header.Bpn != null)
                txtbpn.Text = invoiceDto.Header.Bpn.ToString();
            txtcap.Text = invoiceDto.Header.Cap.ToString();
            txtcrn.Text = (invoiceDto.Header.Crn is null) ? string.Empty : invoiceDto.Header.Crn.ToString();
            txtft.Text = invoiceDto.Header.Ft.ToString();
            txtinno.Text = invoiceDto.Header.Inno.ToString();
            cmbinp.SelectedValue = invoiceDto.Header.Inp;
           
            cmbins.SelectedValue = invoiceDto.Header.Ins;
            cmbinty.SelectedValue = invoiceDto.Header.Inty;
            txtinsp.Text = invoiceDto.Header.Insp.ToString();
            txtirtaxid.Text = (invoiceDto.Header.Irtaxid is null) ? string.Empty : invoiceDto.Header.Irtaxid.ToString();
            if (invoiceDto.Header.Sbc != null)
                txtsbc.Text = invoiceDto.Header.Sbc.ToString();
            if (invoiceDto.Header.Scc != null)
                txtscc.Text = invoiceDto.Header.Scc.ToString();
            txtscln.Text = (invoiceDto.Header.Scln is null) ? string.Empty : invoiceDto.Header.Scln.ToString();
            txtsetm.Text = invoiceDto.Header.Setm.ToString();
            txttadis.Text = invoiceDto.Header.Tadis.ToString();
            txttax17.Text = invoiceDto.Header.Tax17.ToString();
            if (invoiceDto.Header.Taxid != null)
                txttaxid.Text = invoiceDto.Header.Taxid.ToString();
            txttbill.Text = invoiceDto.Header.Tbill.ToString();
            txttdis.Text = invoiceDto.Header.Tdis.ToString();
            txttinb.Text = (invoiceDto.Header.Tinb is null) ? string.Empty : invoiceDto.Header.Tinb.ToString();
            txttins.Text = invoiceDto.Header.Tins.ToString();
            cmbtob.SelectedValue = invoiceDto.Header.Tob;
            txttodam.Text = invoiceDto.Header.Todam.ToString();
            txttprdis.Text = invoiceDto.Header.Tprdis.ToString();
            txttvam.Text = invoiceDto.Header.Tvam.ToString();
            txttvop.Text = invoiceDto.Header.Tvop.ToString();
            // Cdcd holds a day count. It is multiplied by 86400 seconds per day to get a Unix
            // timestamp, so 19000 becomes 1,641,600,000, and the resulting date is then converted
            // for display.
            if (invoiceDto.Header.Cdcd.HasValue)
            {
                var cdcdDate = UnixTimeStampToDateTime(invoiceDto.Header.Cdcd.Value * 86400);
                txtcdcd.Text=ConvertEnglishToPersian(cdcdDate);
            }

            txtcdcn.Text = (invoiceDto.Header.Cdcn is null) ? string.Empty : invoiceDto.Header.Cdcn.ToString();
            txttonw.Text = invoiceDto.Header.Tonw.ToString();
            txttorv.Text = invoiceDto.Header.Torv.ToString();
            // This overwrites the guarded assignment above unconditionally. Setting a WinForms
            // TextBox.Text to null shows an empty box.
            txtscc.Text = invoiceDto.Header.Scc;
            // Each pass appends one row and fills it by column name. An unknown column name
            // throws, so the names must match the grid's designer columns.
            for (int i = 0; i < invoiceDto.Body.Count; i++)

            {
                datagridviewBody.Rows.Add();
                datagridviewBody.Rows[i].Cells["sstid"].Value = invoiceDto.Body[i].Sstid;
               datagridviewBody.Rows[i].Cells["Sstt"].Value = invoiceDto.Body[i].Sstt;
                datagridviewBody.Rows[i].Cells["mu"].Value = invoiceDto.Body[i].Mu;
                datagridviewBody.Rows[i].Cells["am"].Value = invoiceDto.Body[i].Am;
                datagridviewBody.Rows[i].Cells["fee"].Value = invoiceDto.Body[i].Fee;
                datagridviewBody.Rows[i].Cells["cfee"].Value = invoiceDto.Body[i].Cfee;
                datagridviewBody.Rows[i].Cells["cut"].Value = invoiceDto.Body[i].Cut;
                datagridviewBody.Rows[i].Cells["prdis"].Value = invoiceDto.Body[i].Prdis;
                datagridviewBody.Rows[i].Cells["dis"].Value = invoiceDto.Body[i].Dis;
                datagridviewBody.Rows[i].Cells["adis"].Value = invoiceDto.Body[i].Adis;
                datagridviewBody.Rows[i].Cells["vra"].Value = invoiceDto.Body[i].Vra;
                datagridviewBody.Rows[i].Cells["vam"].Value = invoiceDto.Body[i].Vam;
                datagridviewBody.Rows[i].Cells["odt"].Value = invoiceDto.Body[i].Odt;
                datagridviewBody.Rows[i].Cells["odr"].Value = invoiceDto.Body[i].Odr;
                datagridviewBody.Rows[i].Cells["odam"].Value = invoiceDto.Body[i].Odam;
                datagridviewBody.Rows[i].Cells["olt"].Value = invoiceDto.Body[i].Olt;
                datagridviewBody.Rows[i].Cells["olr"].Value = invoiceDto.Body[i].Olr;
                datagridviewBody.Rows[i].Cells["olam"].Value = invoiceDto.Body[i].Olam;
                datagridviewBody.Rows[i].Cells["consfee"].Value = invoiceDto.Body[i].Consfee;
                datagridviewBody.Rows[i].Cells["spro"].Value = invoiceDto.Body[i].Spro;
                datagridviewBody.Rows[i].Cells["bros"].Value = invoiceDto.Body[i].Bros;
                datagridviewBody.Rows[i].Cells["tcpbs"].Value = invoiceDto.Body[i].Tcpbs;
                datagridviewBody.Rows[i].Cells["cop"].Value = invoiceDto.Body[i].Cop;
                datagridviewBody.Rows[i].Cells["vop"].Value = invoiceDto.Body[i].Vop;
                datagridviewBody.Rows[i].Cells["tsstam"].Value = invoiceDto.Body[i].Tsstam;
                datagridviewBody.Rows[i].Cells["nw"].Value = invoiceDto.Body[i].Nw;
                datagridviewBody.Rows[i].Cells["sscv"].Value = invoiceDto.Body[i].Sscv;
                datagridviewBody.Rows[i].Cells["cfee"].Value = invoiceDto.Body[i].Cfee;
                datagridviewBody.Rows[i].Cells["cut"].Value = invoiceDto.Body[i].Cut;
                datagridviewBody.Rows[i].Cells["ssrv"].Value = invoiceDto.Body[i].Ssrv;
                datagridviewBody.Rows[i].Cells["exr"].Value = invoiceDto.Body[i].Exr;
            }

            // Sums are computed only after every line is in the grid, and validation runs after
            // the sums.
            showsum();
            InvoiceValidation();
        }



        /// <summary>
        /// Maps an inty description to a code. The first listed string gives 1 and the second gives
        /// 2. Any other input, including null or an empty string, gives 3, so the initial value of
        /// 1 never survives.
        /// </summary>
        private int GetInty(string intyDesc)
        {
            var inty = 1;
            if (intyDesc == "نوع اول")
            {
                inty = 1;
            }
            else if (intyDesc == "نوع دوم")
            {
                inty = 2;
            }
            else
                inty = 3;

            return inty;
        }

        /// <summary>
        /// Maps an ins description to a code from 1 to 3 for the three listed strings. Anything
        /// else falls through to 4.
        /// </summary>
        private int GetIns(string insDesc)
        {
            var ins = 1;
            if (insDesc == "اصلی")
            {
                ins = 1;
            }
            else if (insDesc == "اصلاحی")
            {
                ins = 2;
            }
            else if (insDesc == "ابطالی")
            {
                ins = 3;
            }
            else
                ins = 4;

            return ins;
        }

        /// <summary>
        /// Maps an inp description to a code from 1 to 6 for the six listed strings. Any other
        /// text, including null, gives 7.
        /// </summary>
        private int GetInp(string inpDesc)
        {
            var inp = 1;
            if (inpDesc == "فروش کالا")
            {
                inp = 1;
            }
            else if (inpDesc == "فروش ارزی")
            {
                inp = 2;
            }
            else if (inpDesc == "صورتحساب طلا و جواهر")
            {
                inp = 3;
            }
            else if (inpDesc == "قرارداد پیمانکاری")
            {
                inp = 4;
            }
            else if (inpDesc == "قبوض خدماتی")
            {
                inp = 5;
            }
            else if (inpDesc == "صورتحساب پرواز")
            {
                inp = 6;
            }
            else
                inp = 7;

            return inp;
        }

        /// <summary>
        /// Unlike the other mappers, this one has no final else. An unmatched description keeps the
        /// initial value, so both the first listed string and unknown text give 1. The four listed
        /// strings give 1 to 4.
        /// </summary>
        private int GetTob(string tobDesc)
        {
            var tob = 1;
            if (tobDesc == "حقیقی")
            {
                tob = 1;
            }
            else if (tobDesc == "حقوقی")
            {
                tob = 2;
            }
            else if (tobDesc == "مشارکت مدنی")
            {
                tob = 3;
            }
            else if (tobDesc == "اتباع غیر ایرانی")
            {
                tob = 4;
            }
            return tob;
        }

        private void cmbInvoiceStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the status filter reruns the same search as the search button, with the
            // combo as sender.
            btnSearch_Click(sender, e);
        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnSendData_Click_1(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Reloads the clicked row first, so the detail fields match it. If the clicked column is
        /// InvoiceLastStatus and its cell is non-null, that status text opens frmProgress as a
        /// modal dialog, which blocks until it is closed.
        /// </summary>
        private void dataGridViewInvoice_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            dataGridViewInvoice_SelectionChanged(sender, e);
            if (dataGridViewInvoice.CurrentColumn.Key == "InvoiceLastStatus")
            {
                if (dataGridViewInvoice.CurrentRow.Cells["InvoiceLastStatus"].Value != null)
                {
                    frmProgress m = new frmProgress(dataGridViewInvoice.CurrentRow.Cells["InvoiceLastStatus"].Value
                        .ToString());
                    m.ShowDialog();
                }
            }
        }
    }
}
