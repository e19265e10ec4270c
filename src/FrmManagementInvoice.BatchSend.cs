/*
 * Sends a batch of unsent sales invoices from the PayanehForoosh database to the tax system and
 * stores what comes back on each row. A click handler picks the database connection, loads headers
 * that have no last status inside the chosen date range, and can narrow them by Ins. It turns each
 * sendable header and its detail rows into an InvoiceDto and sends them all in one
 * SendInvoicesAsync call. Each sent invoice is then found again by tax id and given its packet's
 * Uid, reference number and inquiry status. One PayanehForooshEntities context holds the rows from
 * loading to SaveChanges, so edits made while building are saved along with the results.
 */
using AmirCalendar;
using Janus.Windows.GridEX;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoice : Form
    {
        /// <summary>
        /// Numbers the invoice field groups Inty, Ins, Inp and Tob as 1 to 4, and
        /// stausInvoiceSearch as 5.
        /// </summary>
        private enum GenralType
        {
            Inty = 1,
            Ins = 2,
            Inp = 3,
            Tob = 4,
            stausInvoiceSearch = 5
        }


        /// <summary>
        /// As an async void event handler, it returns no task, so an exception thrown here,
        /// including one from the .Value reads below, is not passed back to any caller.
        /// </summary>
        private async void btnSend_Click(object sender, EventArgs e)
        {
            // Parses the stored serial number, adds one and writes it back as text, so "41"
            // becomes "42". A value that is not a number makes Convert.ToInt32 throw before
            // anything is sent.
            Properties.Settings.Default.SerialNumber = (Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1).ToString();
            // معطوف به مالیات
            PayanehForooshEntities source = new PayanehForooshEntities();


            // The comparison ignores surrounding spaces and letter case, so " abc" and "ABC" match
            // and pick the first set of server credentials. Any other fiscal id uses the second
            // set.
            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
            {
                InvoiceOnline.ConnectionTools.ChangeDatabase(source, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password);
            }
            else
            {
                InvoiceOnline.ConnectionTools.ChangeDatabase(source, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2);
            }
            // Sets the command timeout to int.MaxValue seconds so the date-range load and the
            // later saves are not cut off by the default limit.
            source.Database.CommandTimeout = int.MaxValue;



            var persianCalendar = new System.Globalization.PersianCalendar();

            #region ارسال و ثبت در سامانه مودیان

            List<InvoicePayaneHeader> invoices = new List<InvoicePayaneHeader>();

            // Only status choice 1 loads anything: rows never given a last status whose
            // InvoiceDate falls inside the two picked dates, with both ends included. With any
            // other choice the list stays empty and an empty batch is sent.
            if (Convert.ToInt32(cmbStatusSearch.SelectedValue) == 1)
                invoices = source.InvoicePayaneHeaders.Where(a => a.InvoiceLastStatus == null && a.InvoiceDate >= txtStartDay.Value.GregorianSelectedDate && a.InvoiceDate <= txtEndDay.Value.GregorianSelectedDate).ToList();

            if (cmbInsTypeSearch.SelectedValue != null)
            {
                // Narrows the loaded rows in memory to the selected Ins, converting the selection
                // again for each row.
                invoices = invoices.Where(x => x.Ins == Convert.ToInt32(cmbInsTypeSearch.SelectedValue)).ToList();
            }

            var invoicesList = new List<InvoiceDto>();
            for (int i = 0; i < invoices.Count; i++)
            {
                var invoiceId = invoices[i].InvoiceId;
                var allItems = source.InvoicePayaneHeaders.Where(a => a.InvoiceId == invoiceId).ToList();
                var canSend = true;
                var invoiceData = invoices[i];
                var irtaxid = string.Empty;
                var customerTin = string.Empty;
                var postalCode = invoiceData.Bpc;
                // The invoice's own stored Indatim and tax id are used when it has a tax id.
                var indatim = invoiceData.Indatim ?? 0;
                Random rnd = new Random();
                // Random.Next(999999999) yields a number from 0 to 999999998, which the tax id
                // generator combines with the fiscal id and the date.
                long newCounter = rnd.Next(999999999);
                var taxId = invoiceData.Taxid;
                // A tax id is only generated when the invoice has none yet.
                if (string.IsNullOrWhiteSpace(taxId))
                {
                    var dt = (DateTime)invoiceData.InvoiceDate;
                    // Adds the current hour, minute and millisecond to an invoice date with no time
                    // of day; with a midnight date, 14:05 and 300 ms give that date at 14:05:00.300.
                    if (dt.TimeOfDay.TotalSeconds == 0)
                    {
                        dt = dt.AddMinutes(DateTime.Now.Minute);
                        dt = dt.AddHours(DateTime.Now.Hour); ;
                        dt = dt.AddMilliseconds(DateTime.Now.Millisecond); ;
                    }

                    // Indatim is the adjusted date in Unix milliseconds. DateTimeOffset takes the
                    // offset from the date's Kind, so a local or unspecified date is converted
                    // using the machine's time zone.
                    indatim = new DateTimeOffset(dt).ToUnixTimeMilliseconds();
                    taxId = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, newCounter, dt);
                }

                // For any Ins other than 1 the reference tax id stored on the row (Irtaxid) goes
                // in as the reference tax id.
                if (invoiceData.Ins != 1)
                {
                    irtaxid = invoiceData.Irtaxid;
                }

                // Edits here go onto the tracked entity itself, so any later SaveChanges on this
                // context writes them, even for an invoice that is not sent.
                invoices[i].CustomerSalePostalCode = StaticVariable.CustomerSalePostalCode;

                // An invoice with Inty other than 2 and Tob 2 or 3 needs a registered buyer. The
                // buyer's economic code is looked up, and only an ENABLED taxpayer lets the
                // invoice be sent, supplying the buyer TIN, postal code and trade name. In every
                // other case Tinb goes out empty and the row's own Bpc is used.
                if (invoiceData.Inty != 2 && (invoiceData.Tob == 2 || invoiceData.Tob == 3))
                {
                    var economicCodeModel = TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(invoiceData.Tinb);
                    if (economicCodeModel == null)
                    {
                        canSend = false;
                    }

                    if (economicCodeModel != null && economicCodeModel.TaxpayerStatus == "ENABLED")
                    {
                        customerTin = invoiceData.Tinb;
                        postalCode = economicCodeModel.PostalcodeTaxpayer;
                        invoices[i].CustomerName = economicCodeModel.NameTrade;
                        invoices[i].Bpc = postalCode;
                    }
                    else
                    {
                        canSend = false;
                    }
                }

                if (canSend)
                {
                    // The row keeps its tax id and Indatim; it is found again by the tax id below.
                    invoiceData.Taxid = taxId;
                    invoiceData.Indatim = indatim;
                    // Each nullable field read here with .Value must be set on the row. A null one
                    // throws InvalidOperationException and stops the whole batch.
                    var invoiceHeaderDto = new InvoiceHeaderDto
                    {
                        Inno = invoiceData.Inno.Value.ToString(),
                        Indatim = indatim,
                        Taxid = taxId,
                        Irtaxid = irtaxid,
                        Inty = invoiceData.Inty.Value,
                        Inp = invoiceData.Inp.Value,
                        Ins = invoiceData.Ins.Value,
                        Tob = invoiceData.Tob.Value,
                        Tins = invoiceData.Tins,
                        Bid = invoiceData.Bid,
                        Tinb = customerTin,
                        Bpc = postalCode,
                        Tprdis = invoiceData.Tprdis.Value,
                        Tdis = invoiceData.Tdis.Value,
                        Tadis = invoiceData.Tadis.Value,
                        Tvam = invoiceData.Tvam.Value,
                        Tbill = invoiceData.Tbill.Value,
                        Setm = invoiceData.Setm.Value,
                        Cap = invoiceData.Cap.Value,
                    };
                    var invoiceDetailsDto = new List<InvoiceBodyDto>();
                    // Each detail row becomes one body item. Am and Vop are converted to decimal,
                    // with a null Vop going in as 0 through Convert.ToDecimal, and Mu is turned
                    // into text.
                    foreach (var detail in invoiceData.InvoicePayaneDetails)
                    {
                        invoiceDetailsDto.Add(new InvoiceBodyDto
                        {
                            Sstid = detail.Sstid,
                            Sstt = detail.Sstt,
                            Am = Convert.ToDecimal(detail.Am.Value),
                            Mu = detail.Mu.Value.ToString(),
                            Fee = detail.Fee.Value,
                            Prdis = detail.Prdis.Value,
                            Adis = detail.Adis.Value,
                            Dis = detail.Dis.Value,
                            Vra = detail.Vra.Value,
                            Vam = detail.Vam.Value,
                            Tsstam = detail.Tsstam.Value,
                            Cop = detail.Cop.Value,
                            Vop = Convert.ToDecimal(detail.Vop),
                        });
                    }
                    // _InvoiceDto is form-level state that is overwritten for each invoice, so
                    // after the loop it holds the last invoice built.
                    _InvoiceDto = new InvoiceDto
                    {
                        Body = invoiceDetailsDto,
                        Header = invoiceHeaderDto
                    };

                    // The header actually sent carries the reference tax id and takes Tvop from the
                    // stored header.
                    var sendHeaderDto = new InvoiceHeaderDto
                    {
                        Inno = _InvoiceDto.Header.Inno,
                        Indatim = _InvoiceDto.Header.Indatim,
                        Taxid = _InvoiceDto.Header.Taxid,
                        Irtaxid = _InvoiceDto.Header.Irtaxid,
                        Inty = _InvoiceDto.Header.Inty,
                        Inp = _InvoiceDto.Header.Inp,
                        Ins = _InvoiceDto.Header.Ins,
                        Tob = _InvoiceDto.Header.Tob,
                        Tins = _InvoiceDto.Header.Tins,
                        Bid = _InvoiceDto.Header.Bid,
                        Tinb = _InvoiceDto.Header.Tinb,
                        Bpc = _InvoiceDto.Header.Bpc,
                        Tprdis = _InvoiceDto.Header.Tprdis,
                        Tdis = _InvoiceDto.Header.Tdis,
                        Tadis = _InvoiceDto.Header.Tadis,
                        Tvam = _InvoiceDto.Header.Tvam,
                        Tbill = _InvoiceDto.Header.Tbill,
                        Setm = _InvoiceDto.Header.Setm,
                        Cap = _InvoiceDto.Header.Cap,
                        Tvop = _InvoiceDto.Header.Tvop,
                    };
                    var invoiceBodyDto = _InvoiceDto.Body;
                    var invoiceItemsDto = new InvoiceDto
                    {
                        Body = invoiceBodyDto,
                        Header = sendHeaderDto
                    };
                    // Only invoices that pass the buyer check are added, so an index in
                    // invoicesList can point to a different invoice than the same index in
                    // invoices.
                    invoicesList.Add(invoiceItemsDto);
                }
            }



            // All collected invoices go out in one request, with null passed as the second
            // argument.
            var result = await TaxApiService.Instance.TaxApis.SendInvoicesAsync(invoicesList, null);
            var data = result.Body;

            for (int i = 0; i < invoicesList.Count; i++)
            {
                var taxId = invoicesList[i].Header.Taxid;
                // The row is found again among the loaded rows by the tax id written to it above.
                var invoice = source.InvoicePayaneHeaders.Local.First(a => a.Taxid == taxId);
                var loadedInvoice = invoices.Where(d => d.InvoiceId == invoice.InvoiceId).First();

                // When the response has no packet list, only the buyer and seller fields are
                // copied back. SaveChanges still writes every pending change in the context,
                // including the Taxid and Indatim set before sending.
                if (result.Body.Result != null)
                {
                    List<PacketResponse> packets = data.Result.ToList<PacketResponse>();
                    // The response holds one packet per invoice sent, in the order sent; this
                    // invoice takes its own.
                    foreach (PacketResponse packet in packets.Skip(i).Take(1))
                    {
                        var uid = packet.Uid;
                        var referenceNumber = packet.ReferenceNumber;
                        invoice.CustomerBuyPostalCode = loadedInvoice.CustomerBuyPostalCode;
                        invoice.Bpc = loadedInvoice.Bpc;
                        invoice.CustomerSalePostalCode = loadedInvoice.CustomerSalePostalCode;
                        invoice.CustomerName = loadedInvoice.CustomerName;
                        invoice.RefrenceNumber = referenceNumber;
                        invoice.UId = uid;
                        // Each reference number is checked with its own blocking inquiry call.
                        // With Status S and Data D, the row's last status becomes "S[D]". If no
                        // data comes back, the status stays null, so the row still matches the
                        // unsent search the next time.
                        var inquiry = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>() { referenceNumber });
                        if (inquiry != null && inquiry.Count > 0 && inquiry.First().Data != null)
                        {
                            invoice.InvoiceLastStatus = inquiry.First().Status + "[" + inquiry.First().Data + "]";
                        }
                        // Saving inside the loop commits each invoice as soon as its packet is
                        // handled, together with any other change pending in the context.
                        source.SaveChanges();
                    }
                }
                else
                {
                    invoice.CustomerBuyPostalCode = loadedInvoice.CustomerBuyPostalCode;
                    invoice.Bpc = loadedInvoice.Bpc;
                    invoice.CustomerSalePostalCode = loadedInvoice.CustomerSalePostalCode;
                    invoice.CustomerName = loadedInvoice.CustomerName;
                    source.SaveChanges();
                }
            }


            #endregion
        }
    }
}
