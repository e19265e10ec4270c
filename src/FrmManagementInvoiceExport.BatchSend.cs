/*
 * Collects the unsent invoices in the chosen date range from the PayanehForoosh database, turns
 * them into tax API invoice DTOs and sends them all in one batch. Buyer economic codes are checked
 * before the send, and invoices that fail the check are left out. After the response comes back,
 * each sent invoice's tracked database row gets its reference number, UId, buyer details and any
 * inquiry status, and is saved. All of this goes through one entity context, so the same row
 * instances are changed before and after the send.
 */
using AmirCalendar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;
using TaxCollectData.Library.Business;


namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        
        /// <summary>
        /// Each member has an explicit integer value from 1 to 5, matching the header fields Inty,
        /// Ins, Inp, Tob and a status search.
        /// </summary>
        enum GenralType
        {
            Inty = 1,
            Ins = 2,
            Inp = 3,
            Tob = 4,
            stausInvoiceSearch = 5
        }

        /// <summary>
        /// Being async void, it returns to the form at the first await, and an exception thrown
        /// after that surfaces on the UI synchronization context instead of reaching the caller.
        /// </summary>
        private async void SendTotalInvoice()
        {
            // The stored serial is parsed as an integer and written back one higher, so "41"
            // becomes "42"; a non-numeric value makes Convert.ToInt32 throw, and this method does
            // not call Save on the settings.
            Properties.Settings.Default.SerialNumber = (Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1).ToString();
            PayanehForooshEntities _Payaneh = new PayanehForooshEntities();
            // The connection is chosen by comparing fiscalid with Torlalio, trimmed and
            // upper-cased, so case and surrounding spaces do not affect the match.
            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
            {
                ConnectionTools.ChangeDatabase(_Payaneh, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
            }
            else
            {
                ConnectionTools.ChangeDatabase(_Payaneh, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
            }

            // With no command timeout limit, a large date range can block this method for as long
            // as the server takes.
            _Payaneh.Database.CommandTimeout = Int32.MaxValue;
            List<InvoicePayaneHeader> InvoicePayaneHeaders = new List<InvoicePayaneHeader>();
            // Only status value 1 loads rows: headers with no InvoiceLastStatus dated inside the
            // picked range, bounds included. For any other status the list stays empty and an
            // empty batch is passed to SendInvoicesAsync.
            if (Convert.ToInt32(cmbStatusSearch.SelectedValue) == 1)

                InvoicePayaneHeaders = _Payaneh.InvoicePayaneHeaders.Where(a => a.InvoiceLastStatus == null && a.InvoiceDate >= txtStartDay.Value.GregorianSelectedDate && a.InvoiceDate <= txtEndDay.Value.GregorianSelectedDate).ToList();

            // This Ins filter runs in memory on the rows already loaded.
            if (cmbInsTypeSearch.SelectedValue != null)
            {
                InvoicePayaneHeaders = InvoicePayaneHeaders.Where(a => a.Ins == Convert.ToInt32(cmbInsTypeSearch.SelectedValue)).ToList();
            }

            List<InvoiceDto> invoices = new List<InvoiceDto>();

            for (int i = 0; i < InvoicePayaneHeaders.Count; i++)
            {
                long invoiceId = InvoicePayaneHeaders[i].InvoiceId.Value;
                var header = _Payaneh.InvoicePayaneHeaders.Where(a => a.InvoiceId == invoiceId).ToList();
                bool hasInvoiceBody = true;

                var InvoiceHeader = InvoicePayaneHeaders[i];

                string irtaxid = string.Empty;
                string customerBuyTinCode = string.Empty;
                string CustomerBuyPostalCode = InvoiceHeader.Bpc;

                // The invoice's own stored Indatim and tax id are used when it has a tax id. A new
                // tax id is generated only when that value is blank.
                long? indatim = InvoiceHeader.Indatim;
                Random rnd = new Random();
                // Next(999999999) returns a value from 0 to 999,999,998, which is passed to the
                // tax id generator along with the fiscal id and the invoice time.
                long randomInvoiceId = rnd.Next(999999999);

                string taxid = InvoiceHeader.Taxid;

                if (string.IsNullOrWhiteSpace(taxid))
                {
                    // An invoice date with no time of day gets the current hour, minute and
                    // millisecond, but not the current second. For example, an invoice dated at
                    // midnight and sent at 14:35:20.123 gets 14:35:00.123.
                    DateTime date = InvoiceHeader.InvoiceDate.Value;
                    DateTime dateTime = date;
                    if (date.TimeOfDay.TotalSeconds == 0)
                    {
                        date = date.AddMinutes(System.DateTime.Now.Minute);
                        date = date.AddHours(System.DateTime.Now.Hour);
                        dateTime = date.AddMilliseconds(System.DateTime.Now.Millisecond);
                    }

                    // The DateTime is converted using its Kind, and an unspecified kind counts as
                    // local time, so Indatim is the Unix time in milliseconds of that local
                    // moment.
                    indatim = new DateTimeOffset(dateTime).ToUnixTimeMilliseconds();
                    taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, randomInvoiceId, dateTime);
                }

                // For any Ins other than 1, the reference tax id stored on this header (Irtaxid)
                // is sent as the referenced tax id.
                if (InvoiceHeader.Ins != 1)
                {
                    irtaxid = InvoiceHeader.Irtaxid;
                }

                // These assignments change entities tracked by _Payaneh, so they are written by
                // the SaveChanges calls after the send.
                InvoicePayaneHeaders[i].CustomerSalePostalCode = StaticVariable.CustomerSalePostalCode;

                // The buyer's economic code is checked only when Inty is not 2 and Tob is 2 or 3.
                // Other invoices keep an empty Tinb and the header's own Bpc.
                if (InvoiceHeader.Inty != 2 && (InvoiceHeader.Tob == 2 || InvoiceHeader.Tob == 3))
                {
                    var economicCode = TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(InvoiceHeader.Tinb);
                    if(economicCode ==null)
                    {
                        hasInvoiceBody = false;
                    }

                    // A null lookup or any status other than "ENABLED" leaves hasInvoiceBody
                    // false, so the invoice is neither sent nor given a tax id in the database.
                    if (economicCode != null && economicCode.TaxpayerStatus == "ENABLED")
                    {
                        customerBuyTinCode = InvoiceHeader.Tinb;
                        CustomerBuyPostalCode = economicCode.PostalcodeTaxpayer;
                        InvoicePayaneHeaders[i].CustomerName = economicCode.NameTrade;
                        // Bpc on the local header and the DTO both get the taxpayer's postal code.
                        InvoicePayaneHeaders[i].Bpc = CustomerBuyPostalCode;
                    }
                    else
                    {
                        hasInvoiceBody = false;
                    }
                }

                // The taxid and Indatim are set on the tracked row here, before the send; they are
                // saved only when the loop after the send saves the row.
                if (hasInvoiceBody == true)
                {
                    // The row keeps its tax id and Indatim; it is found again by the tax id below.
                    InvoiceHeader.Taxid = taxid;
                    InvoiceHeader.Indatim = indatim;
                    // Each .Value here throws InvalidOperationException if that column is null,
                    // which ends the whole method before anything is sent.
                    InvoiceHeaderDto header2 = new InvoiceHeaderDto()
                    {
                        Inno = InvoiceHeader.Inno.Value.ToString(),
                        Indatim = indatim,
                        Taxid = taxid,
                        Irtaxid = irtaxid,
                        Inty = InvoiceHeader.Inty.Value,
                        Inp = InvoiceHeader.Inp.Value,
                        Ins = InvoiceHeader.Ins.Value,
                        Tob = InvoiceHeader.Tob.Value,
                        Tins = InvoiceHeader.Tins,
                        Bid = InvoiceHeader.Bid,
                        Tinb = customerBuyTinCode,
                        Bpc = CustomerBuyPostalCode,
                        Tprdis = InvoiceHeader.Tprdis.Value,
                        Tdis = InvoiceHeader.Tdis.Value,
                        Tadis = InvoiceHeader.Tadis.Value,
                        Tvam = InvoiceHeader.Tvam.Value,
                        Tbill = InvoiceHeader.Tbill.Value,
                        Setm = InvoiceHeader.Setm.Value,
                        Cap = InvoiceHeader.Cap.Value
                    };

                    List<InvoiceBodyDto> body = new List<InvoiceBodyDto>();

                    // Each detail row becomes one body line, and the same .Value rule applies to
                    // its nullable amounts.
                    foreach (var item in InvoiceHeader.InvoicePayaneDetails)
                    {
                        body.Add(new InvoiceBodyDto()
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
                        });
                    }

                    InvoiceDto invoice = new InvoiceDto()
                    {
                        Body = body,
                        Header = header2,
                    };

                    // Kept in the field; the copy that is sent is built from it below.
                    _InvoiceDto = invoice;

                    var invoic = _Payaneh.InvoicePayaneHeaders.First(i => i.InvoiceId == invoiceId);

                    // The copy that is actually sent carries the reference tax id and Tvop over
                    // from the DTO.
                    var header_ = new InvoiceHeaderDto()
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

                    var body_ = _InvoiceDto.Body;

                    var invoiceToSend = new InvoiceDto()
                    {
                        Body = body_,
                        Header = header_,
                    };

                    invoices.Add(invoiceToSend);
                }
            }
            // A single call sends every invoice that passed the checks; skipped invoices get no
            // further handling below.
            var response = await TaxApiService.Instance.TaxApis.SendInvoicesAsync(invoices);
            var resp = response;
            var result = resp.Body;

            // The loop runs over the invoices sent, in send order, so i is also the position of
            // each one's packet in the response.
            for (int i = 0; i < invoices.Count; i++)
            {
                string taxid = invoices[i].Header.Taxid;
                // Responses are matched back to the loaded rows by the tax id written to them above.
                var header = _Payaneh.InvoicePayaneHeaders.Local.First(i => i.Taxid == taxid);

                // The loaded list is searched by the same tax id, so two invoices sharing a tax id
                // would both take the first match.
                var header1 = InvoicePayaneHeaders.First(a => a.Taxid == invoices[i].Header.Taxid);
                // When the response has no Result, the row is still saved with its new tax id and
                // buyer fields, but InvoiceLastStatus stays null, so the next run with status 1
                // loads it again and reuses that stored tax id.
                if (response.Body.Result  != null)
                {
                    List<PacketResponse> packetResponses = response.Body.Result.ToList();
                    // The response holds one packet per invoice sent, in the order sent; this
                    // header takes its own.
                    foreach (var packetResponse in packetResponses.Skip(i).Take(1))
                    {
                        string uId = packetResponse.Uid;
                        string referenceNumber = packetResponse.ReferenceNumber;
                        header.CustomerBuyPostalCode = header1.CustomerBuyPostalCode;
                        header.Bpc = header1.Bpc;
                        header.CustomerSalePostalCode = header1.CustomerSalePostalCode;
                        header.CustomerName = header1.CustomerName;
                        header.RefrenceNumber = referenceNumber;
                        header.UId = uId;

                        // One inquiry is made per invoice, using only that invoice's reference
                        // number.
                        var inquiry = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>() { referenceNumber });
                        if (inquiry != null && inquiry.Count > 0 && inquiry.First().Data != null)
                        {
                            // The status is stored as Status followed by Data in brackets. If the
                            // inquiry returns nothing or no Data, InvoiceLastStatus stays null and
                            // the row qualifies for the next batch again.
                            header.InvoiceLastStatus = inquiry.First().Status + "[" + inquiry.First().Data.ToString() + "]";
                        }
                        // Saving inside the loop commits each invoice's row separately, so rows
                        // handled before any later exception stay saved.
                        _Payaneh.SaveChanges();
                    }
                }
                else
                {
                    // The reference number and UId are not set on this path, only the buyer and
                    // seller details.
                    header.CustomerBuyPostalCode = header1.CustomerBuyPostalCode;
                    header.Bpc = header1.Bpc;
                    header.CustomerSalePostalCode = header1.CustomerSalePostalCode;
                    header.CustomerName = header1.CustomerName;
                    _Payaneh.SaveChanges();
                }
              
            }
        }
    }
}
