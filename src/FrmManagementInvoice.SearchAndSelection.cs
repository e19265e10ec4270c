/*
 * Fills the invoice form's lookup combos, searches stored invoice headers by date window, sending
 * status and optional subtype, and shows a selected invoice in the form. A search binds matching
 * headers to the invoice grid. Each selection change reloads that header and its detail rows from
 * the database and may check the buyer's economic code with the tax API. It then builds an
 * InvoiceDto, keeps it in _InvoiceDto and copies it into the header controls and the body grid.
 * Each database method opens its own context and picks the server by the same fiscal id
 * comparison, and helpers truncate numbers and map Persian descriptions to numeric codes.
 */
using Janus.Windows.GridEX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoice : Form
    {
        /// <summary>
        /// Binds six lookup combos from one read of GeneralTables, filtered in memory by
        /// GeneralType. cmbins and cmbInsTypeSearch get separate lists with the same rows, because
        /// WinForms controls bound to one list instance share a position and would move each
        /// other's selection.
        /// </summary>
        private void fillCombos()
        {
            PayanehForooshEntities payanehForooshEntitiesreport = new PayanehForooshEntities();
            // The connection target depends on whether the configured fiscal id equals Torlalio,
            // compared case-insensitively after trimming. Each branch uses its own server
            // credentials. The same choice is repeated in every method that opens a context, so
            // the branches must be kept in step.
            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
            {
                ConnectionTools.ChangeDatabase(payanehForooshEntitiesreport, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
            }
            else
            {
                ConnectionTools.ChangeDatabase(payanehForooshEntitiesreport, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
            }

            // All GeneralTables rows are loaded once, so the six filters below run in memory
            // instead of as six queries.
            List<GeneralTable> generalTablesAll = payanehForooshEntitiesreport.GeneralTables.ToList();

            cmbinty.DataSource = generalTablesAll.Where(a => a.GeneralType == (int)GenralType.Inty).ToList();
            cmbInsTypeSearch.DataSource = generalTablesAll.Where(a => a.GeneralType == (int)GenralType.Ins).ToList();
            cmbins.DataSource = generalTablesAll.Where(a => a.GeneralType == (int)GenralType.Ins).ToList();
            cmbinp.DataSource = generalTablesAll.Where(a => a.GeneralType == (int)GenralType.Inp).ToList();
            cmbtob.DataSource = generalTablesAll.Where(a => a.GeneralType == (int)GenralType.Tob).ToList();
            // The value chosen here drives the success filter in SearchMethod, where value 1
            // selects the invoices not yet marked successful.
            cmbStatusSearch.DataSource = generalTablesAll.Where(a => a.GeneralType == (int)GenralType.stausInvoiceSearch).ToList();

        }
        /// <summary>
        /// Sets the thread's UI culture to fa-IR with a dot as decimal separator, then runs the
        /// search; SearchMethod binds the grid itself, so the list it returns needs no further
        /// handling here.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fa-IR");
            // A new NumberFormatInfo starts with invariant settings, so only the decimal separator
            // is set explicitly.
            NumberFormatInfo NumberFormat = new NumberFormatInfo();
            NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentUICulture.NumberFormat = NumberFormat;

            List<InvoicePayaneHeader> InvoicePayaneHeaders = SearchMethod();
        }

        /// <summary>
        /// Queries headers by date window and sending status, narrows them by invoice subtype in
        /// memory, binds a numbered projection to dataGridViewInvoice and returns the narrowed
        /// list.
        /// </summary>
        private List<InvoicePayaneHeader> SearchMethod()
        {
            PersianCalendar persianCalendar = new PersianCalendar();
            PayanehForooshEntities payanehForooshEntitiesreport = new PayanehForooshEntities();
            // A CommandTimeout of int.MaxValue seconds means the query effectively never times
            // out.
            payanehForooshEntitiesreport.Database.CommandTimeout = int.MaxValue;

            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
            {
                ConnectionTools.ChangeDatabase(payanehForooshEntitiesreport, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
            }
            else
            {
                ConnectionTools.ChangeDatabase(payanehForooshEntitiesreport, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
            }

            List<InvoicePayaneHeader> InvoicePayaneHeaders;
            // Both bounds are shifted by a day and compared strictly: for a start of the 10th and
            // an end of the 12th, rows match when InvoiceDate is after the 9th at 00:00 and before
            // the 13th at 00:00, so the whole end day is included.
            DateTime dateTimeStart = this.txtStartDay.Value.GregorianSelectedDate.Date.AddDays(-1);
            DateTime dateTimeEnd = this.txtEndDay.Value.GregorianSelectedDate.Date.AddDays(1);
            // Status value 1 selects headers whose last status is null or lacks the text
            // "success":true; any other value, including a null selection, which converts to 0,
            // selects those containing it. Both filters run in the database together with the date
            // window.
            if (Convert.ToInt32(cmbStatusSearch.SelectedValue) == 1)
                InvoicePayaneHeaders = payanehForooshEntitiesreport.InvoicePayaneHeaders.Where(a => (a.InvoiceLastStatus == null || !a.InvoiceLastStatus.Contains("\"success\":true")) && a.InvoiceDate > dateTimeStart && a.InvoiceDate < dateTimeEnd).ToList();
            else
                InvoicePayaneHeaders = payanehForooshEntitiesreport.InvoicePayaneHeaders.Where(a => a.InvoiceLastStatus.Contains("\"success\":true") && a.InvoiceDate > dateTimeStart && a.InvoiceDate < dateTimeEnd).ToList();


            if (InvoicePayaneHeaders != null)
            {
                // On an empty result the grid keeps its previous rows and only a message box
                // appears; if the subtype filter below empties a non-empty result, the grid is
                // bound to an empty list with no message.
                if (InvoicePayaneHeaders.Count > 0)
                {
                    if (cmbInsTypeSearch.SelectedValue != null)
                    {
                        // This filter runs in memory on the loaded list, and a header with a null
                        // Ins never matches a selected value.
                        InvoicePayaneHeaders = InvoicePayaneHeaders.Where(a => a.Ins == Convert.ToInt32(cmbInsTypeSearch.SelectedValue)).ToList();
                    }

                    // RowNo counts from 1 in the filtered order, and PersianDate has no zero
                    // padding, so year 1402, month 7, day 5 shows as 1402/7/5. InvoiceDate.Value
                    // throws InvalidOperationException for a null date, and long.Parse throws when
                    // InvoiceNo is null or not an integer; as a long the column sorts numerically.
                    dataGridViewInvoice.DataSource = InvoicePayaneHeaders.AsEnumerable().Select((x, index) => new
                    {
                        RowNo = index + 1,
                        x.InvoiceId,
                        PersianDate = persianCalendar.GetYear(x.InvoiceDate.Value) + "/" + persianCalendar.GetMonth(x.InvoiceDate.Value) + "/" + persianCalendar.GetDayOfMonth(x.InvoiceDate.Value),
                        InvoiceNo = long.Parse(x.InvoiceNo),
                        x.InvoiceDate,
                        x.InvoicePayaneHeaderId,
                        x.CustomerName,
                        x.RefrenceNumber,
                        x.UId,
                        x.InvoiceLastStatus,
                        x.Tbill,
                        x.Tdis,
                        x.Tvam,
                        x.Inty
                    }).ToList();
                }
                else
                {
                    MessageBox.Show("اطلاعات در بازه مورد نظر یافت نشد");
                }
            }
            else
            {
                MessageBox.Show("اطلاعات در بازه مورد نظر یافت نشد");
            }

            return InvoicePayaneHeaders;
        }

        /// <summary>
        /// Truncates toward zero instead of rounding: 12.3456 with 2 digits becomes 1234.56, then
        /// 1234, then 12.34, and -12.3456 gives -12.34. A negative digit count truncates to tens
        /// and above, so 1234 with -1 gives 123.4, then 123, then 1230.
        /// </summary>
        public double WithDoubleDigitsOf(double d, int numberOfDigits = 0)
        {
            double multiplier = Math.Pow(10, numberOfDigits);
            d = d * multiplier;
            d = Math.Truncate(d);
            d = d / multiplier;
            return d;
        }
        /// <summary>
        /// Same truncation done in decimal arithmetic and converted to double only at the end; the
        /// decimal multiplication throws OverflowException when d times the multiplier exceeds the
        /// decimal range.
        /// </summary>
        public double WithDoubleDigitsOf(decimal d, int numberOfDigits = 0)
        {
            // Math.Pow returns a double that is converted to decimal, so 2 digits give a
            // multiplier of exactly 100.
            decimal multiplier = Convert.ToDecimal(Math.Pow(10, numberOfDigits));
            d = d * multiplier;
            d = Math.Truncate(d);
            d = d / multiplier;
            return Convert.ToDouble(d);
        }
        /// <summary>
        /// Truncates in double arithmetic and converts only the result, which Convert.ToDecimal
        /// rounds to at most 15 significant digits.
        /// </summary>
        public decimal WithDecimalDigitsOf(double d, int numberOfDigits = 0)
        {
            double multiplier = Math.Pow(10, numberOfDigits);
            d = d * multiplier;
            d = Math.Truncate(d);
            d = d / multiplier;
            return Convert.ToDecimal(d);
        }
        /// <summary>
        /// Decimal in and out, with the same truncation and the same overflow rule as the
        /// decimal-to-double overload.
        /// </summary>
        public decimal WithDecimalDigitsOf(decimal d, int numberOfDigits = 0)
        {
            decimal multiplier = Convert.ToDecimal(Math.Pow(10, numberOfDigits));
            d = d * multiplier;
            d = Math.Truncate(d);
            d = d / multiplier;
            return d;
        }

        /// <summary>
        /// Clears the body grid first, which syncDataToControl depends on because it adds rows and
        /// then addresses them by index from zero.
        /// </summary>
        private void dataGridViewInvoice_SelectionChanged(object sender, EventArgs e)
        {
            datagridviewBody.Rows.Clear();
            if (dataGridViewInvoice.RowCount > 0)
            {
                // Nothing is loaded when the grid's Row value equals its RowCount.
                if (dataGridViewInvoice.Row != dataGridViewInvoice.RowCount)
                {
                    // The header is reloaded by id alone, so a search type changed after searching
                    // still shows the selected row.
                    using PayanehForooshEntities payanehForooshEntitiesreport = new PayanehForooshEntities();
                    if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntitiesreport, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                    }
                    else
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntitiesreport, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                    }
                    // Reads the id from the InvoicePayaneHeaderId cell of the current row; a null
                    // cell converts to 0 and a non-numeric one makes Convert.ToInt64 throw.
                    long invoiceId = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);
                    List<InvoicePayaneHeader> invoicePayaneHeaders = payanehForooshEntitiesreport.InvoicePayaneHeaders.Where(a => a.InvoicePayaneHeaderId == invoiceId).ToList();

                    bool selectKala = true;

                    // If no header has this id, nothing else changes and the body grid stays
                    // empty.
                    InvoicePayaneHeader invoicePayaneHeader = invoicePayaneHeaders.FirstOrDefault();
                    if (invoicePayaneHeader != null)
                    {
                        // Print keeps its state when the last status is null; otherwise it is
                        // enabled only if the status contains Success with a capital S, since
                        // Contains compares ordinally and case-sensitively.
                        if (invoicePayaneHeader.InvoiceLastStatus != null)
                        {
                            if (invoicePayaneHeader.InvoiceLastStatus.Contains("Success"))
                            {
                                dataGridViewInvoice.CurrentRow.Cells["Print"].Enabled = true;
                            }
                            else
                                dataGridViewInvoice.CurrentRow.Cells["Print"].Enabled = false;

                        }
                        cmbtob.SelectedValue = invoicePayaneHeader.Tob;
                        cmbinty.SelectedValue = invoicePayaneHeader.Inty;
                        cmbinp.SelectedValue = invoicePayaneHeader.Inp;
                        cmbins.SelectedValue = invoicePayaneHeader.Ins;
                        txtsetm.Text = invoicePayaneHeader.Setm.ToString();


                        // These start as the stored values and are replaced below only by an
                        // enabled registry lookup; bpc and tinBuyer feed the DTO's Bpc and Tinb.
                        string bpc = invoicePayaneHeader.Bpc;
                        string CustomerBuyAddress = invoicePayaneHeader.CustomerBuyAddress;
                        string tinBuyer = invoicePayaneHeader.Tinb;
                        // The seller postal code comes from static configuration, not from the
                        // invoice.
                        txtSalePostalCode.Text = StaticVariable.CustomerSalePostalCode;
                        // The buyer's economic code is checked only for Tob 2 and 3, the codes
                        // GetTob gives to its second and third descriptions.
                        if (invoicePayaneHeader.Tob == 2 || invoicePayaneHeader.Tob == 3)
                        {
                            // This tax API call runs synchronously in the selection handler, once
                            // per selection of such an invoice.
                            EconomicCodeModel economicCodeModel = TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(invoicePayaneHeader.Tinb);

                            DataGridViewRow dataGridViewRow = new DataGridViewRow();
                            dataGridViewRow.CreateCells(griderror);
                            // A missing or not-enabled registration marks cmbinty pink, sets a
                            // tooltip and appends a numbered row to griderror, while the stored
                            // buyer values are kept and the DTO is still built.
                            if (economicCodeModel == null)
                            {
                                toolTip1.SetToolTip(cmbinty, "کد اقتصادی خریدار در سامانه موجود نیست");
                                cmbinty.BackColor = Color.LightPink;
                                dataGridViewRow.Cells[0].Value = "1";
                                dataGridViewRow.Cells[1].Value = "*کد اقتصادی خریدار در سامانه موجود نیست";
                                dataGridViewRow.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(dataGridViewRow);
                            }
                            else
                            {
                                // Only the exact text ENABLED counts; then the registry's postal
                                // code replaces the stored one.
                                if (economicCodeModel.TaxpayerStatus == "ENABLED")
                                {
                                    tinBuyer = invoicePayaneHeader.Tinb;
                                    bpc = economicCodeModel.PostalcodeTaxpayer;
                                    CustomerBuyAddress = economicCodeModel.AddressTaxpayer;
                                }
                                else
                                {
                                    toolTip1.SetToolTip(cmbinty, "کد اقتصادی خریدار در سامانه موجود نیست");
                                    cmbinty.BackColor = Color.LightPink;
                                    dataGridViewRow.Cells[0].Value = "1";
                                    dataGridViewRow.Cells[1].Value = "*کد اقتصادی خریدار در سامانه موجود نیست";
                                    dataGridViewRow.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(dataGridViewRow);
                                }
                            }
                        }
                        if (selectKala)
                        {
                            // Nullable header fields fall back to 0 so the non-nullable DTO
                            // properties can be filled, while Tinb and Bpc take the values chosen
                            // above.
                            InvoiceHeaderDto invoiceHeaderDto = new InvoiceHeaderDto
                            {
                                Inno = invoicePayaneHeader.Inno.ToString(),
                                Indatim = invoicePayaneHeader.Indatim ?? 0,
                                Taxid = invoicePayaneHeader.Taxid,
                                Irtaxid = invoicePayaneHeader.Irtaxid,
                                Inty = invoicePayaneHeader.Inty ?? 0,
                                Inp = invoicePayaneHeader.Inp ?? 0,
                                Ins = invoicePayaneHeader.Ins ?? 0,
                                Tob = invoicePayaneHeader.Tob ?? 0,
                                Tins = invoicePayaneHeader.Tins,
                                Bid = invoicePayaneHeader.Bid,
                                Tinb = tinBuyer,
                                Bpc = bpc,
                                Tprdis = invoicePayaneHeader.Tprdis ?? 0,
                                Tdis = invoicePayaneHeader.Tdis ?? 0,
                                Tadis = invoicePayaneHeader.Tadis ?? 0,
                                Tvam = invoicePayaneHeader.Tvam ?? 0,
                                Tbill = invoicePayaneHeader.Tbill ?? 0,
                                Setm = invoicePayaneHeader.Setm ?? 0,
                                Cap = invoicePayaneHeader.Cap ?? 0,
                                Bbc = invoicePayaneHeader.Bbc,
                                Insp = invoicePayaneHeader.Insp ?? 0,
                            };

                            List<InvoiceBodyDto> invoiceBodyDtos = new List<InvoiceBodyDto>();

                            // The details are read through the header's navigation property while
                            // the context from the using declaration is still open, since it lives
                            // until the method returns.
                            foreach (InvoicePayaneDetail invoiceDetail in invoicePayaneHeader.InvoicePayaneDetails)
                            {
                                // A null Am becomes 0 and is converted to decimal, and Mu is
                                // turned into text. Vop is parsed with Convert.ToDecimal under the
                                // current culture, so a null Vop becomes 0 and a non-numeric one
                                // throws FormatException.
                                invoiceBodyDtos.Add(new InvoiceBodyDto()
                                {
                                    Sstid = invoiceDetail.Sstid,
                                    Sstt = invoiceDetail.Sstt,
                                    Am = Convert.ToDecimal(invoiceDetail.Am ?? 0),
                                    Mu = (invoiceDetail.Mu ?? 0).ToString(),
                                    Fee = invoiceDetail.Fee ?? 0,
                                    Prdis = invoiceDetail.Prdis ?? 0,
                                    Adis = invoiceDetail.Adis ?? 0,
                                    Dis = invoiceDetail.Dis ?? 0,
                                    Vra = invoiceDetail.Vra ?? 0,
                                    Vam = invoiceDetail.Vam ?? 0,
                                    Tsstam = invoiceDetail.Tsstam ?? 0,
                                    Cop = invoiceDetail.Cop ?? 0,
                                    Vop = Convert.ToDecimal(invoiceDetail.Vop ?? "0"),
                                });
                            }
                            InvoiceDto invoiceDto = new InvoiceDto()
                            {
                                Body = invoiceBodyDtos,
                                Header = invoiceHeaderDto
                            };
                            // _InvoiceDto holds the most recently selected invoice and is set
                            // before the controls are filled.
                            _InvoiceDto = invoiceDto;
                            syncDataToControl(invoiceDto);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies header fields to text boxes and combos, then appends one body row per DTO item,
        /// and finally recalculates sums and validates.
        /// </summary>
        private void syncDataToControl(InvoiceDto invoiceDto)
        {
            // Taxid is cleared first so a null value does not leave the previous invoice's text,
            // whereas Billid, Bpn, Irtaxid, Sbc and Scc have no reset and keep their old text when
            // null.
            txttaxid.Text = string.Empty;
            if (invoiceDto.Header.Taxid != null)
                txttaxid.Text = invoiceDto.Header.Taxid;
            txtbbc.Text = invoiceDto.Header.Bbc;

            // Fields that may be null are written as empty text instead of calling ToString on
            // null.
            txtbid.Text = invoiceDto.Header.Bid == null ? string.Empty : invoiceDto.Header.Bid.ToString();
            if (invoiceDto.Header.Billid != null)
                txtbillid.Text = invoiceDto.Header.Billid;
            txtbpc.Text = invoiceDto.Header.Bpc == null ? string.Empty : invoiceDto.Header.Bpc.ToString();
            if (invoiceDto.Header.Bpn != null)
                txtbpn.Text = invoiceDto.Header.Bpn;
            txtcap.Text = invoiceDto.Header.Cap.ToString();
            txtcrn.Text = invoiceDto.Header.Crn == null ? string.Empty : invoiceDto.Header.Crn.ToString();
            txtft.Text = invoiceDto.Header.Ft.ToString();
            txtinno.Text = invoiceDto.Header.Inno;
            cmbinp.SelectedValue = invoiceDto.Header.Inp;
            cmbins.SelectedValue = invoiceDto.Header.Ins;
            cmbinty.SelectedValue = invoiceDto.Header.Inty;
            txtinsp.Text = invoiceDto.Header.Insp.ToString();
            if (invoiceDto.Header.Irtaxid != null)
                txtirtaxid.Text = invoiceDto.Header.Irtaxid;
            if (invoiceDto.Header.Sbc != null)
                txtsbc.Text = invoiceDto.Header.Sbc;
            if (invoiceDto.Header.Scc != null)
                txtscc.Text = invoiceDto.Header.Scc;
            txtscln.Text = invoiceDto.Header.Scln == null ? string.Empty : invoiceDto.Header.Scln.ToString();
            txtsetm.Text = invoiceDto.Header.Setm.ToString();
            txttadis.Text = invoiceDto.Header.Tadis.ToString();
            txttax17.Text = invoiceDto.Header.Tax17.ToString();
            if (invoiceDto.Header.Taxid != null)
                txttaxid.Text = invoiceDto.Header.Taxid;
            txttbill.Text = invoiceDto.Header.Tbill.ToString();
            txttdis.Text = invoiceDto.Header.Tdis.ToString();
            txttinb.Text = invoiceDto.Header.Tinb != null ? invoiceDto.Header.Tinb : string.Empty;
            txttins.Text = invoiceDto.Header.Tins.ToString();
            cmbtob.SelectedValue = invoiceDto.Header.Tob;
            txttodam.Text = invoiceDto.Header.Todam.ToString();
            txttprdis.Text = invoiceDto.Header.Tprdis.ToString();
            txttvam.Text = invoiceDto.Header.Tvam.ToString();
            txttvop.Text = invoiceDto.Header.Tvop.ToString();

            // Each row is added and then addressed by i, which matches the new row only because
            // the grid was cleared before this call.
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
            }
            // Sums and validation run only after every body row has been added.
            showsum();
            InvoiceValidation();
        }

        /// <summary>
        /// Maps an invoice type description to its code: the first literal gives 1, the second
        /// gives 2, and any other text, null included, gives 3.
        /// </summary>
        private int GetInty(string intyDesc)
        {
            int inty = 1;

            if (intyDesc == "نوع اول")
            {
                inty = 1;
            }
            else if (intyDesc == "نوع دوم")
            {
                inty = 2;
            }
            else
            {
                inty = 3;
            }
            return inty;
        }
        /// <summary>
        /// Three known descriptions map to 1, 2 and 3 in order; any other text, null included, maps
        /// to 4.
        /// </summary>
        private int GetIns(string insDesc)
        {
            int ins = 1;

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
            {
                ins = 4;
            }
            return ins;
        }
        /// <summary>
        /// Six known descriptions map to 1 through 6 in order; any other text maps to 7.
        /// </summary>
        private int GetInp(string inpDesc)
        {
            int inp = 1;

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
            {
                inp = 7;
            }
            return inp;
        }
        /// <summary>
        /// Unlike the other mappers there is no final else: four descriptions map to 1 through 4,
        /// and unmatched text keeps the initial 1.
        /// </summary>
        private int GetTob(string tobDesc)
        {
            int tob = 1;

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

        /// <summary>
        /// Changing the status combo reruns the whole search, including the culture setup in
        /// btnSearch_Click.
        /// </summary>
        private void cmbInvoiceStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnSearch_Click(sender, e);
        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnSendData_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the row's invoice as a selection change would. If the double-clicked column is
        /// InvoiceLastStatus and its value is not null, the status text is shown in a frmProgress
        /// dialog, which blocks until it is closed.
        /// </summary>
        private void dataGridViewInvoice_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            dataGridViewInvoice_SelectionChanged(sender, e);

            if (dataGridViewInvoice.CurrentColumn.Key == "InvoiceLastStatus")
            {
                if (dataGridViewInvoice.CurrentRow.Cells["InvoiceLastStatus"].Value != null)
                {
                    frmProgress frm = new frmProgress(dataGridViewInvoice.CurrentRow.Cells["InvoiceLastStatus"].Value.ToString());
                    frm.ShowDialog();
                }
            }
        }
    }
}
