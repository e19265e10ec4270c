/*
 * Sends a stored sales-terminal invoice to the tax service as a type 2 invoice, lists stored
 * invoices by date range and send status, fills the form's lookup combo boxes, and truncates
 * numbers to a set count of decimal places. Each database method builds its own
 * PayanehForooshEntities context. It points that context at the first or second server by
 * comparing StaticVariable.fiscalid with StaticVariable.Torlalio, ignoring case and outer spaces.
 * SendInvoiceTypeTwo writes the service's inquiry status into InvoiceLastStatus, and SearchMethod
 * later splits rows by whether that text contains "success":true. The GeneralCode values that
 * initCombos and fillCombos bind are what SearchMethod reads as filters.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Stimulsoft.Report;
using System.Collections.Generic;
using System.Globalization;
using System.Data.Entity.Validation;
using Janus.Windows.GridEX;
using System.Threading;
using TaxCollectData.Library.Dto.Transfer;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Business;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        /// <summary>
        /// Reads the header row with the given InvoiceId and its detail rows, builds one
        /// InvoiceDto, sends it and saves the outcome on that same tracked row. First throws if no
        /// row has that id, and the .Value reads on Inno and InvoiceDate throw if those columns are
        /// null, so in those cases nothing is sent or saved.
        /// </summary>
        private void SendInvoiceTypeTwo(long invoiceId)
        {
            #region Preper Inovice

            var invoice = new List<InvoiceDto>();

            PayanehForooshEntities db = new PayanehForooshEntities();
            // When the ids match, ignoring case and surrounding spaces, the first server's
            // credentials are used; otherwise the second set is used.
            if ((StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper()))
            {
                ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false);
            }
            else
            {
                ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false);
            }

            var invoiceData = db.InvoicePayaneHeaders.Where(i => i.InvoiceId == invoiceId).First();
            long? indatim = _InvoiceDto.Header.Indatim;
            string generatedTaxId = string.Empty;
            if (string.IsNullOrWhiteSpace(generatedTaxId))
            {
                // The tax id is made from the serial sent as Inno.
                var number = invoiceData.Inno.Value;
                // Indatim is the stored invoice date plus, when it holds no time of day, the
                // current hour, minute and millisecond, taken as local time and turned into UTC
                // milliseconds since 1970. Seconds are not added. For example, an invoice dated at
                // 00:00 and sent at 14:05:30.123 gets 14:05:00.123 local time on that date.
                DateTime issued = invoiceData.InvoiceDate.Value;
                if (issued.TimeOfDay.TotalSeconds == 0)
                    issued = issued.AddMinutes(DateTime.Now.Minute).AddHours(DateTime.Now.Hour).AddMilliseconds(DateTime.Now.Millisecond);
                // Subtracting the 1970 DateTime from the UTC value gives milliseconds since the
                // Unix epoch; Convert.ToInt64 rounds any fractional millisecond to the nearest
                // whole number.
                indatim = Convert.ToInt64(issued
                    .ToUniversalTime().Subtract(new DateTime(1970, 1, 1))
                    .TotalMilliseconds);
                // The tax id is built from the fiscal id, the Inno serial and the same shifted
                // time used for Indatim. Both values are saved back to the
                // invoice row, so the tax id and Indatim stay paired.
                generatedTaxId = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid
                   , number, issued);
            }
            // Inty is fixed at 2 and Irtaxid is left empty. Each nullable amount falls back to
            // zero, and Setm and Cdcd fall back to 0, so these numeric fields are never null. Text
            // fields such as Tins, Bid and Scc pass through as stored, null included.
            var header = new InvoiceHeaderDto
            {
                Inno = invoiceData.Inno.ToString(),
                Indatim = indatim,
                Taxid = generatedTaxId,
                Irtaxid = string.Empty,
                Inty = 2,
                Inp = Convert.ToInt32(invoiceData.Inp),
                Ins = Convert.ToInt32(invoiceData.Ins),
                Tob = Convert.ToInt32(invoiceData.Tob),
                Tins = invoiceData.Tins,
                Bid = invoiceData.Bid,
                Tinb = invoiceData.Tinb,
                Bpc = invoiceData.Bpc,
                Tprdis = invoiceData.Tprdis ?? decimal.Zero,
                Tdis = invoiceData.Tdis ?? decimal.Zero,
                Tadis = invoiceData.Tadis ?? decimal.Zero,
                Tvam = invoiceData.Tvam ?? decimal.Zero,
                Tbill = invoiceData.Tbill ?? decimal.Zero,
                Setm = invoiceData.Setm ?? 0,
                Cap = invoiceData.Cap ?? decimal.Zero,
                Tvop = invoiceData.Tvop ?? decimal.Zero,
                Cdcd = invoiceData.Cdcd == null ? 0 : Convert.ToInt32(invoiceData.Cdcd),
                Cdcn = invoiceData.Cdcn,
                Tocv = invoiceData.Tocv ?? decimal.Zero,
                Tonw = invoiceData.Tonw ?? decimal.Zero,
                Torv = invoiceData.Torv ?? decimal.Zero,
                Scc = invoiceData.Scc,
                Scln = invoiceData.Scln
            };

            var bodyData = new List<InvoiceBodyDto>();

            // One body item is made per detail row, in the order the navigation collection yields
            // them. Exr and Vop are stored as text and parsed with decimal.Parse under the current
            // culture. Blank text gives zero, but any other non-numeric text throws
            // FormatException before anything is sent. A null Mu becomes an empty string.
            invoiceData.InvoicePayaneDetails.ToList().ForEach(x =>
            {
                bodyData.Add(new InvoiceBodyDto
                {
                    Adis = x.Adis ?? decimal.Zero,
                    Am = x.Am ?? decimal.Zero,
                    Bros = x.Bros ?? decimal.Zero,
                    Bsrn = x.Bsrn,
                    Cfee = x.Cfee ?? decimal.Zero,
                    Consfee = x.Consfee ?? decimal.Zero,
                    Cop = x.Cop ?? decimal.Zero,
                    Cut = x.Cut,
                    Dis = x.Dis ?? decimal.Zero,
                    Exr = string.IsNullOrWhiteSpace(x.Exr) ? decimal.Zero : decimal.Parse(x.Exr),
                    Fee = x.Fee ?? decimal.Zero,
                    Mu = x.Mu == null ? "" : x.Mu.Value.ToString(),
                    Odam = x.Odam ?? decimal.Zero,
                    Odr = x.Odr ?? decimal.Zero,
                    Odt = x.Odt,
                    Olam = x.Olam ?? decimal.Zero,
                    Olr = x.Olr ?? decimal.Zero,
                    Olt = x.Olt,
                    Prdis = x.Prdis ?? decimal.Zero,
                    Spro = x.Spro ?? decimal.Zero,
                    Sstid = x.Sstid,
                    Sstt = x.Sstt,
                    Tcpbs = x.Tcpbs ?? decimal.Zero,
                    Tsstam = x.Tsstam ?? decimal.Zero,
                    Vam = x.Vam ?? decimal.Zero,
                    Vop = string.IsNullOrWhiteSpace(x.Vop) ? decimal.Zero : decimal.Parse(x.Vop),
                    Vra = x.Vra ?? decimal.Zero
                });
            });
            var item = new InvoiceDto
            {
                Body = bodyData,
                Header = header
            };

            invoice.Add(item);

            #endregion


            // The list holds only this one invoice, so only the first result is read below.
            var values = TaxApiService.Instance.TaxApis.SendInvoices(invoice);
            if (values?.Body?.Result != null && values.Body.Result.Any())
            {
                var result = values.Body.Result.First();
                //insert a invoice header information 
                string uId = result.Uid;
                string referencenumber = result.ReferenceNumber;
                invoiceData.Taxid = header.Taxid;
                invoiceData.Indatim = header.Indatim;
                // The postal code is taken from the form's text box at send time, not from the
                // stored row, so whatever the box holds then is written to this invoice.
                invoiceData.CustomerSalePostalCode = txtSalePostalCode.Text;
                invoiceData.RefrenceNumber = referencenumber;
                invoiceData.UId = uId;
                // The status is asked for right after sending, using the reference number just
                // returned. The stored InvoiceLastStatus is the service's status followed by its
                // data text in brackets: status S with data D gives "S[D]". If the inquiry returns
                // nothing or no data, the previous status is kept.
                var inquiryResult = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>() { referencenumber });
                if (inquiryResult != null && inquiryResult.Count > 0 && inquiryResult.First().Data != null)
                {
                    invoiceData.InvoiceLastStatus = inquiryResult.First().Status + "[" + inquiryResult.First().Data.ToString() + "]";
                }
                // One SaveChanges writes every change to the tracked row, including the Taxid and
                // Indatim that match what was sent.
                db.SaveChanges();
            }
            else
            {
                // With no response or no result, the tax id, Indatim and postal code are still
                // saved, but no reference number or UId is saved.
                invoiceData.Taxid = header.Taxid;
                invoiceData.Indatim = header.Indatim;
                invoiceData.CustomerSalePostalCode = txtSalePostalCode.Text;
                db.SaveChanges();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sets every lookup combo to show GeneralName and return GeneralCode as SelectedValue.
        /// These names must match GeneralTable properties for the lists that fillCombos assigns.
        /// </summary>
        private void initCombos()
        {

            cmbStatusSearch.DisplayMember = cmbInsTypeSearch.DisplayMember = cmbins.DisplayMember = cmbinp.DisplayMember = cmbtob.DisplayMember = cmbinty.DisplayMember = "GeneralName";
            cmbStatusSearch.ValueMember = cmbInsTypeSearch.ValueMember = cmbins.ValueMember = cmbinp.ValueMember = cmbtob.ValueMember = cmbinty.ValueMember = "GeneralCode";


        }

        private void fillCombos()
        {
            PayanehForooshEntities Pedb = new PayanehForooshEntities();
            if ((StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper()))
            {
                ConnectionTools.ChangeDatabase(Pedb, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false);
            }
            else
            {
                ConnectionTools.ChangeDatabase(Pedb, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false);
            }
            
            // Loads the whole GeneralTables table once and splits it in memory by GeneralType.
            // cmbins and cmbInsTypeSearch get separate lists of the same Ins rows, so selecting in
            // one does not move the other.
            List<GeneralTable> AllGeneralTables = Pedb.GeneralTables.ToList();
            cmbinty.DataSource = AllGeneralTables.Where(a => a.GeneralType == (int)GenralType.Inty).ToList();
            cmbInsTypeSearch.DataSource = AllGeneralTables.Where(a => a.GeneralType == (int)GenralType.Ins).ToList();
            cmbins.DataSource = AllGeneralTables.Where(a => a.GeneralType == (int)GenralType.Ins).ToList();
            cmbinp.DataSource = AllGeneralTables.Where(a => a.GeneralType == (int)GenralType.Inp).ToList();
            cmbtob.DataSource = AllGeneralTables.Where(a => a.GeneralType == (int)GenralType.Tob).ToList();
            cmbStatusSearch.DataSource = AllGeneralTables.Where(a => a.GeneralType == (int)GenralType.stausInvoiceSearch).ToList();


        }
        private void btnSearch_Click(object sender, EventArgs e)
        {

            #region SetConvertSetting

            // Switches this thread's UI culture to fa-IR and then replaces its number format with
            // a new NumberFormatInfo. That object starts from invariant defaults, with the decimal
            // separator set explicitly to a dot.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fa-IR");
            NumberFormatInfo info = new NumberFormatInfo();
            info.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentUICulture.NumberFormat = info;

            #endregion

            SearchMethod();
        }

        /// <summary>
        /// Queries headers by date range and send status, filters further by the selected Ins type,
        /// binds a numbered summary to dataGridViewInvoice and returns the filtered list.
        /// </summary>
        private List<InvoicePayaneHeader> SearchMethod()
        {

            PersianCalendar PC = new PersianCalendar();

            PayanehForooshEntities Pedb = new PayanehForooshEntities();
            // int.MaxValue seconds lets the query run with no practical time limit.
            Pedb.Database.CommandTimeout = int.MaxValue;
            if ((StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper()))
            {
                ConnectionTools.ChangeDatabase(Pedb, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false);
            }
            else
            {
                ConnectionTools.ChangeDatabase(Pedb, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false);
            }
            
            List<InvoicePayaneHeader> ResultL;
            // Both bounds are widened by a day and compared strictly. For start day S and end day
            // E, rows after midnight of the day before S and before midnight following E match. So
            // all of E is included, and so is any row on the day before S unless it is stamped
            // exactly at midnight.
            var dateTimeStart = txtStartDay.Value.GregorianSelectedDate.Date.AddDays(-1);
            var dateTimeEnd = txtEndDay.Value.GregorianSelectedDate.Date.AddDays(1);
            // Status value 1 lists rows never sent or whose saved status lacks "success":true; any
            // other value lists only rows whose status contains it. In the second query a null
            // status does not match, so unsent rows are left out.
            if (Convert.ToInt32(cmbStatusSearch.SelectedValue) == 1)
            {
                ResultL = Pedb.InvoicePayaneHeaders.Where(a => (a.InvoiceLastStatus == null || !a.InvoiceLastStatus.Contains("\"success\":true")) && a.InvoiceDate > dateTimeStart && a.InvoiceDate < dateTimeEnd).ToList();
            }
            else
            {
                ResultL = Pedb.InvoicePayaneHeaders.Where(a => a.InvoiceLastStatus.Contains("\"success\":true") && a.InvoiceDate > dateTimeStart && a.InvoiceDate < dateTimeEnd).ToList();
            }

            if (ResultL != null)
            {
                if (ResultL.Count > 0)
                {
                    // This filter runs in memory on the loaded rows, keeping only rows with the
                    // selected Ins and with Inp equal to 7. It can leave the grid empty without
                    // the not-found message below.
                    if (cmbInsTypeSearch.SelectedValue != null)
                    {
                        ResultL = ResultL.Where(a => a.Ins == Convert.ToInt32(cmbInsTypeSearch.SelectedValue) && a.Inp == 7).ToList();
                    }

                    // RowNo counts from 1 in list order. PersianDate is year/month/day in the
                    // Persian calendar, with single-digit months and days left unpadded. The cast
                    // throws for a null InvoiceDate, and long.Parse throws for an InvoiceNo that
                    // is not a whole number.
                    dataGridViewInvoice.DataSource = ResultL.AsEnumerable()
                                .Select(( x,index) => new
                                {
                                   RowNo= index+1,
                                    x.InvoiceId,
                                    PersianDate=  PC.GetYear((DateTime)x.InvoiceDate) + "/" + PC.GetMonth((DateTime)x.InvoiceDate) + "/" + PC.GetDayOfMonth((DateTime)x.InvoiceDate),
                                    InvoiceNo= long.Parse(x.InvoiceNo),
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
                    dataGridViewInvoice.DataSource = null;
                    MessageBox.Show("اطلاعات در بازه مورد نظر یافت نشد");
                }

            }
            else
            {
                MessageBox.Show("اطلاعات در بازه مورد نظر یافت نشد");
            }
            return ResultL;
        }


        /// <summary>
        /// Truncates toward zero to numberOfDigits decimal places: it scales by a power of ten,
        /// drops the fraction and scales back. For example, 3.14159 with 2 gives 314.159, then 314,
        /// then 3.14, and -2.567 with 1 gives -2.5. Because double is binary, 0.29 with 2 scales to
        /// 28.999999999999996 and comes back as 0.28.
        /// </summary>
        public double WithDoubleDigitsOf(double d, int numberOfDigits = 0)
        {
            var pow = Math.Pow(10, numberOfDigits);
            d *= pow;
            d = Math.Truncate(d);
            d /= pow;
            return d;
        }
        /// <summary>
        /// Does the same truncation in decimal, so 0.29 with 2 stays 0.29 before the final
        /// conversion to double. A negative numberOfDigits truncates to tens or more: 1234 with -1
        /// gives 123.4, then 123, then 1230. Scaling past decimal's range throws OverflowException.
        /// </summary>
        public double WithDoubleDigitsOf(decimal d, int numberOfDigits = 0)
        {
            decimal pow = (decimal)(Math.Pow(10, numberOfDigits));
            d *= pow;
            d = Math.Truncate(d);
            d /= pow;
            return (double)d;
        }

        /// <summary>
        /// Truncates in double and then converts, so it shares the double overload's scaling error.
        /// The final cast throws OverflowException for NaN, infinity or values beyond decimal's
        /// range.
        /// </summary>
        public decimal WithDecimalDigitsOf(double d, int numberOfDigits = 0)
        {
            var pow = Math.Pow(10, numberOfDigits);
            d *= pow;
            d = Math.Truncate(d);
            d /= pow;
            return (decimal)d;
        }

        /// <summary>
        /// Works in decimal throughout. With the default of 0 digits it returns the integer part,
        /// so 7.9 gives 7 and -7.9 gives -7.
        /// </summary>
        public decimal WithDecimalDigitsOf(decimal d, int numberOfDigits = 0)
        {
            var pow = (decimal)(Math.Pow(10, numberOfDigits));
            d *= pow;
            d = Math.Truncate(d);
            d /= pow;
            return d;
        }




    }
}
