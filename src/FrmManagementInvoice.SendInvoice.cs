/*
 * Builds one tax invoice from a stored header and its detail rows, sends it through the
 * TaxApiService singleton, and writes the tax ID, issue time, reference number and status back to
 * that row. Both send methods point a new PayanehForooshEntities context at one of two server and
 * credential sets and load the header. They then work out a Unix-millisecond issue time and a tax
 * ID from the fiscal ID, the serial and a date, and map each detail row into an InvoiceBodyDto.
 * SendInvoice follows the caller's insType and inty and the form's irtaxid box. SendInvoiceTypeTwo
 * always sends Inty 2 and checks status by reference number whenever a result comes back. Entity
 * changes reach the database only through the SaveChanges call near the end of each method.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using TaxCollectData.Library;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;
using AmirCalendar;
using System.ServiceModel;
using TaxCollectData.Library.Enums;
namespace InvoiceOnline
{
    public partial class FrmManagementInvoice : Form
    {        
        /// <summary>
        /// Sends the header whose InvoicePayaneHeaderId is invoiceId. newDate forces a fresh tax ID
        /// stamped with the current time. insType becomes Ins and decides how Irtaxid is filled. A
        /// non-null inty replaces the stored Inty, and inty 2 also clears some buyer fields.
        /// </summary>
        private void SendInvoice(long invoiceId , bool newDate ,int insType, int? inty)
        {            
            var detailsData = new List<InvoiceDto>();
            using PayanehForooshEntities _db = new PayanehForooshEntities();
            // If fiscalid matches Torlalio after trimming and upper-casing, the first server and
            // credential set is used. Any other fiscal ID uses the second set. Both sets keep the
            // same database name.
            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
            {
                _db.ChangeDatabase(StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false,
       "PayanehForooshEntities");
            }
            else
            {
                _db.ChangeDatabase(StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false,
    "PayanehForooshEntities");
            }
            // First throws InvalidOperationException when no header has this id, so nothing is
            // sent or saved.
            var header = _db.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceId).First();
            var indatim = header.Indatim;
            // Inno.Value throws when the stored serial is null.
            var inno = header.Inno.Value;
            var taxid = header.Taxid;
            // There are three cases. With newDate, both values come from the current time. With a
            // blank stored Taxid, they come from InvoiceDate. Otherwise the stored Indatim and
            // Taxid are sent unchanged.
            if (newDate)
            {
                var now = DateTime.Now;
                indatim = new DateTimeOffset(now).ToUnixTimeMilliseconds();
                taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, inno, now);
            }
            else if (string.IsNullOrWhiteSpace(taxid))
            {
                var invoiceDate = header.InvoiceDate.Value;
                var generateDate = header.InvoiceDate.Value;
                // If InvoiceDate is stored at midnight and the clock reads 14:05:30.250,
                // generateDate becomes that day at 14:05:30.250. A stored time such as 09:00 is
                // used as it stands.
                if (invoiceDate.TimeOfDay.TotalSeconds == 0)
                {
                    generateDate = invoiceDate.Add(new TimeSpan(0, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond));
                }
                indatim = new DateTimeOffset(generateDate).ToUnixTimeMilliseconds();
                taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, inno, generateDate);
            }
            
            // This lookup runs for every Tob value, even when Tinb is empty. Only the Tob 2 branch
            // reads its result.
            EconomicCodeModel economicCodeModel = TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(header.Tinb);
            string tinb = string.Empty;
            string bpc = header.Bpc;
            string _address = header.CustomerBuyAddress;
            // For Tob 2, an ACTIVE registry entry replaces the postal code and address, but only
            // with values that are non-empty. Tob 3 always sends the stored Tinb.
            if (header.Tob == 2)
            {
                tinb = header.Tinb;
                if (economicCodeModel != null && economicCodeModel.TaxpayerStatus == "ACTIVE")
                {
                    if (!string.IsNullOrEmpty(economicCodeModel.PostalcodeTaxpayer))
                        bpc = economicCodeModel.PostalcodeTaxpayer;

                    if (!string.IsNullOrEmpty(economicCodeModel.AddressTaxpayer))
                        _address = economicCodeModel.AddressTaxpayer;
                }
            }
            else if (header.Tob == 3)
            {
                tinb = header.Tinb;
            }
            else
            {
                // Any other Tob sends Tinb only when it is longer than 9 characters. A
                // 10-character value is sent, while a 9-character value goes out as null.
                if (!string.IsNullOrEmpty(header.Tinb))
                    if (header.Tinb.Length > 9)
                    {
                        tinb = header.Tinb;
                    }
            }
            if (inty!=null && inty==2)
            {
                // This clears the fields on the tracked entity. The locals tinb and bpc were
                // already copied, so the DTO still carries them, and only Bid goes out as null.
                // The emptied Tinb and Bid are saved later, while Bpc is overwritten again.
                header.Bpc = header.Tinb = header.Bid = string.Empty;
            }
 

            var bodyData = new List<InvoiceBodyDto>();
            if (insType == 4)
            {
                // Text in the irtaxid box takes priority over the header's stored Irtaxid.
                var irTax = string.IsNullOrWhiteSpace(txtirtaxid.Text) ? header.Irtaxid : txtirtaxid.Text;

                // If no stored header has this taxid, insType 4 stops with a message before
                // anything is sent.
                var originalHeaderFromIrtaxid = _db.InvoicePayaneHeaders.Where(i => i.Taxid == irTax).FirstOrDefault();
                if (originalHeaderFromIrtaxid == null)
                {
                    MessageBox.Show("صورتحسابی با این شماره مالیاتی مرجع یافت نشد.");
                    return;
                }
            

                // Each detail row becomes one body item, with null numbers sent as 0.
                // decimal.Parse reads Exr and Vop using the current culture, and it throws
                // FormatException on text that is not a number. This branch maps rows exactly as
                // the other branch does.
                header.InvoicePayaneDetails.ToList().ForEach(x =>
                {

                    bodyData.Add(new InvoiceBodyDto()
                    {
                       
                       

                        Adis = x.Adis ?? 0,
                        Am = x.Am ?? 0,                        
                        Bros = x.Bros ?? 0,
                        Bsrn = x.Bsrn,
                        Cfee = x.Cfee ?? 0,
                        Consfee = x.Consfee ?? 0,
                        Cop = x.Cop ?? 0,
                        Cut = x.Cut,
                        Dis = x.Dis ?? 0,
                        Exr = string.IsNullOrWhiteSpace(x.Exr) ? 0 : decimal.Parse(x.Exr),
                        Fee = x.Fee ?? 0,
                        Mu = x.Mu == null ? "" : x.Mu.Value.ToString(),
                        Odam = x.Odam ?? 0,
                        Odr = x.Odr ?? 0,
                        Odt = x.Odt,
                        Olam = x.Olam ?? 0,
                        Olr = x.Olr ?? 0,
                        Olt = x.Olt,
                        Prdis = x.Prdis ?? 0,
                        Spro = x.Spro ?? 0,
                        Sstid = x.Sstid,
                        Sstt = x.Sstt,
                        Tcpbs = x.Tcpbs ?? 0,
                        Tsstam = x.Tsstam ?? 0,
                        Vam = x.Vam ?? 0,
                        Vop = string.IsNullOrWhiteSpace(x.Vop) ? 0 : decimal.Parse(x.Vop),
                        Vra = x.Vra ?? 0,
                    });
                });
            }
            else
            {
                // Same mapping as the insType 4 branch. Only the reference check above differs.
                header.InvoicePayaneDetails.ToList().ForEach(x =>
                {

                    bodyData.Add(new InvoiceBodyDto()
                    {
                       

                        Adis = x.Adis ?? 0,
                        Am = x.Am ?? 0,                       
                        Bros = x.Bros ?? 0,
                        Bsrn = x.Bsrn,
                        Cfee = x.Cfee ?? 0,
                        Consfee = x.Consfee ?? 0,
                        Cop = x.Cop ?? 0,
                        Cut = x.Cut,
                        Dis = x.Dis ?? 0,
                        Exr = string.IsNullOrWhiteSpace(x.Exr) ? 0 : decimal.Parse(x.Exr),
                        Fee = x.Fee ?? 0,
                        Mu = x.Mu == null ? "" : x.Mu.Value.ToString(),
                        Odam = x.Odam ?? 0,
                        Odr = x.Odr ?? 0,
                        Odt = x.Odt,
                        Olam = x.Olam ?? 0,
                        Olr = x.Olr ?? 0,
                        Olt = x.Olt,
                        Prdis = x.Prdis ?? 0,
                        Spro = x.Spro ?? 0,
                        Sstid = x.Sstid,
                        Sstt = x.Sstt,
                        Tcpbs = x.Tcpbs ?? 0,
                        Tsstam = x.Tsstam ?? 0,
                        Vam = x.Vam ?? 0,
                        Vop = string.IsNullOrWhiteSpace(x.Vop) ? 0 : decimal.Parse(x.Vop),
                        Vra = x.Vra ?? 0,
                    });
                });
            }



            // Irtaxid is null for insType 1, and otherwise it is taken from the box or the header.
            // The .Value reads on Inty, Inp and Tob throw if the header holds null. Todam is the
            // sum of the mapped Odam values, so an invoice with no detail rows sends 0.
            var invoiceHeader = new InvoiceHeaderDto()
            {
                Inno = header.Inno.ToString(),
                Indatim = indatim,
                Taxid = taxid,
                Irtaxid = insType == 1 ? null : string.IsNullOrWhiteSpace(txtirtaxid.Text) ? header.Irtaxid : txtirtaxid.Text,
                Inty = inty == null ? header.Inty.Value : inty.Value,
                Inp = header.Inp.Value,
                Ins = insType,
                Tob = header.Tob.Value,
                Tins = header.Tins,
                Bid = string.IsNullOrWhiteSpace(header.Bid) ? null : header.Bid,
                Tinb = string.IsNullOrWhiteSpace(tinb) ? null : tinb,
                Bpc = string.IsNullOrWhiteSpace(bpc) ? null : bpc,
                Bbc = string.IsNullOrWhiteSpace(header.Bbc) ? null : header.Bbc,
                Tprdis = header.Tprdis ?? 0,
                Tdis = header.Tdis ?? 0,
                Tadis = header.Tadis ?? 0,
                Tvam = header.Tvam ?? 0,
                Tbill = header.Tbill ?? 0,
                Setm = header.Setm ?? 0,
                Cap = header.Cap ?? 0,
                Insp = header.Insp ?? 0,
                Tvop = header.Tvop ?? 0,
                Todam = bodyData.Sum(o => o.Odam),
            };
         
            var invoiceData = new InvoiceDto()
            {
                Body = bodyData,
                Header = invoiceHeader,
            };

            detailsData.Add(invoiceData);

            // The list always holds this single invoice. The response may be null.
            var response = TaxApiService.Instance.TaxApis.SendInvoices(detailsData);
            // These fields are set before the response is checked, so SaveChanges stores them even
            // when the send returned nothing.
            header.Taxid = invoiceHeader.Taxid;
            header.Irtaxid = invoiceHeader.Irtaxid;
            header.Indatim = invoiceHeader.Indatim;
            header.CustomerBuyPostalCode = bpc;
            header.CustomerBuyAddress = _address;
            header.Bpc = bpc;
            header.CustomerSalePostalCode = txtSalePostalCode.Text;
           
            if (response != null)
            {
                if (response?.Body?.Result != null && response.Body.Result.Any())
                {
                    // Only the first result is read, because one invoice was sent.
                    var result = response.Body.Result.First();
                    string uid = result.Uid;
                    string referenceNumber = result.ReferenceNumber;
                    header.Taxid = invoiceHeader.Taxid;
                    header.Indatim = invoiceHeader.Indatim;
                    header.CustomerBuyPostalCode = bpc;
                    header.CustomerBuyAddress = _address;
                    header.Bpc = bpc;
                    if (inty.HasValue)
                    {
                        header.Inty = inty.Value;
                    }
                    header.CustomerSalePostalCode = txtSalePostalCode.Text; 
           
                    header.RefrenceNumber = referenceNumber;
                    header.UId = uid;
                    if (result != null)
                        header.InvoiceLastStatus = result.ToString();
                    // Success is found by searching the result's ToString text for the JSON
                    // fragment "success":true. When the fragment is missing, the status is queried
                    // by reference number. That stored status is replaced only if the query
                    // returns data.
                    if (!result.ToString().Contains("\"success\":true"))       
                    {
                        var respStatus = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>() { referenceNumber });
                        if (respStatus != null) if (respStatus.Count > 0) if (respStatus.First().Data != null)
                                {
                                    header.InvoiceLastStatus = respStatus.First().Status + "[" + respStatus.First().Data.ToString() + "]";
                                }
                    }
                    else
                    {
                        // For a successful result, the status is written as "success":true. If an
                        // error code is also present, the code and detail are stored instead,
                        // joined by five dollar signs.
                        if (string.IsNullOrWhiteSpace(result.ErrorCode))
                        {
                            header.InvoiceLastStatus = "\"success\":true";
                        }
                        else
                        {
                            header.InvoiceLastStatus = result.ErrorCode + "$$$$$" + result.ErrorDetail;
                        }
                    }
                }
            }

            // This runs on every path except the early return for insType 4. The using declaration
            // disposes the context when the method exits.
            _db.SaveChanges();
           
        }
        private void SendInvoiceTypeTwo(long invoiceId)
        {

            var detailsData = new List<InvoiceDto>();
            PayanehForooshEntities _db = new PayanehForooshEntities();
            if (StaticVariable.fiscalid.Trim().ToUpper()==StaticVariable.Torlalio.Trim().ToUpper())
            {
                _db.ChangeDatabase(StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false,
"PayanehForooshEntities");
            }
            else
            {
                _db.ChangeDatabase(StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false,
    "PayanehForooshEntities");
            }
            // This looks the header up by InvoiceId, not by InvoicePayaneHeaderId as SendInvoice
            // does. First throws if there is no match.
            var header = _db.InvoicePayaneHeaders.Where(i => i.InvoiceId == invoiceId).First();
            // taxid starts empty, so the block below always runs. That block replaces this
            // starting indatim with one built from InvoiceDate.
            var indatim = _InvoiceDto.Header.Indatim;
            // The tax ID is generated from header.Inno, the same serial sent as Inno.
            var inno = header.Inno.Value;
            var taxid = string.Empty;
            if (string.IsNullOrWhiteSpace(taxid))
            { 
             
                var generateDate = header.InvoiceDate.Value;

                // Only a stored InvoiceDate with no time of day gets the current hour, minute and
                // millisecond added, not the seconds.
                if (generateDate.TimeOfDay.TotalSeconds == 0)
                {
                    // With a midnight InvoiceDate and a clock reading 14:05:30.250, the result is
                    // 14:05:00.250.
                    generateDate = generateDate.AddMinutes(DateTime.Now.Minute);
                    generateDate = generateDate.AddHours(DateTime.Now.Hour);

                    generateDate = generateDate.AddMilliseconds(DateTime.Now.Millisecond);
                }

                indatim = new DateTimeOffset(generateDate).ToUnixTimeMilliseconds();
                taxid =
                    TaxApiService.Instance.TaxIdGenerator.GenerateTaxId( StaticVariable.fiscalid, inno, generateDate);
            }

            // Inty is fixed at 2, Irtaxid is an empty string and Ins comes from the stored header.
            // Bid, Tinb and Bpc are sent exactly as stored, unlike SendInvoice, which turns blanks
            // into null. Bbc, Insp and Todam are left unset.
            var invoiceHeader = new InvoiceHeaderDto()
            {

                Inno = header.Inno.ToString(),
                Indatim = indatim,
                Taxid = taxid,
                Irtaxid = string.Empty,
                Inty = 2,
                Inp = header.Inp.Value,
                Ins = header.Ins.Value,
                Tob = header.Tob.Value,
                Tins = header.Tins,
                Bid = header.Bid, 
                Tinb = header.Tinb,
                Bpc = header.Bpc,
                Tprdis = header.Tprdis ?? 0,
                Tdis = header.Tdis ?? 0,
                Tadis = header.Tadis ?? 0,
                Tvam = header.Tvam ?? 0,
                Tbill = header.Tbill ?? 0,
                Setm = header.Setm ?? 0,
                Cap = header.Cap ?? 0,
                Tvop = header.Tvop ?? 0,
            };

            var bodyData = new List<InvoiceBodyDto>();
            header.InvoicePayaneDetails.ToList().ForEach(x =>
            {
                bodyData.Add(new InvoiceBodyDto()
                {
                    Adis = x.Adis ?? 0,
                    Am = x.Am ?? 0,
                    Bros = x.Bros ?? 0,
                    Bsrn = x.Bsrn,
                    Cfee = x.Cfee ?? 0,
                    Consfee = x.Consfee ?? 0,
                    Cop = x.Cop ?? 0,
                    Cut = x.Cut,
                    Dis = x.Dis ?? 0,
                    Exr = string.IsNullOrWhiteSpace(x.Exr) ? 0 : decimal.Parse(x.Exr),
                    Fee = x.Fee ?? 0,
                    Mu = x.Mu == null ? "" : x.Mu.Value.ToString(),
                    Odam = x.Odam ?? 0,
                    Odr = x.Odr ?? 0,
                    Odt = x.Odt,
                    Olam = x.Olam ?? 0,
                    Olr = x.Olr ?? 0,
                    Olt = x.Olt,
                    Prdis = x.Prdis ?? 0,
                    Spro = x.Spro ?? 0,
                    Sstid = x.Sstid,
                    Sstt = x.Sstt,
                    Tcpbs = x.Tcpbs ?? 0,
                    Tsstam = x.Tsstam ?? 0,
                    Vam = x.Vam ?? 0,
                    Vop = string.IsNullOrWhiteSpace(x.Vop) ? 0 : decimal.Parse(x.Vop),
                    Vra = x.Vra ?? 0,
                });
            });

            var invoiceData = new InvoiceDto()
            {
                Body = bodyData,
                Header = invoiceHeader,
            };



            detailsData.Add(invoiceData);

            var response = TaxApiService.Instance.TaxApis.SendInvoices(detailsData);


            if (response?.Body?.Result != null && response.Body.Result.Any())
            {
                var result = response.Body.Result.First();
                string uid = result.Uid;
                string referenceNumber = result.ReferenceNumber;
                header.Taxid = invoiceHeader.Taxid;
                header.Indatim = invoiceHeader.Indatim;
                header.CustomerSalePostalCode = txtSalePostalCode.Text;
          
                header.RefrenceNumber = referenceNumber;
                header.UId = uid;

                // The status query runs right after a result arrives. The stored status changes
                // only when the query returns data.
                var resp = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>() { referenceNumber });
            

                if(resp != null && resp.Count > 0 && resp.First().Data!=null)
                {
                    header.InvoiceLastStatus = resp.First().Status + "[" + resp.First().Data.ToString() + "]";
                }
                _db.SaveChanges();
            }
            else
            {
                // With no response or no result, the generated taxid and indatim are still saved,
                // without any reference number or status.
                header.Taxid = invoiceHeader.Taxid;
                header.Indatim = invoiceHeader.Indatim;
                header.CustomerSalePostalCode = txtSalePostalCode.Text;
                _db.SaveChanges();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Sets six combo boxes to show GeneralName and return GeneralCode. Any data source bound
        /// to them needs properties with those names.
        /// </summary>
        private void initCombos()
        {
            cmbinty.DisplayMember = cmbtob.DisplayMember = cmbinp.DisplayMember = cmbins.DisplayMember = cmbInsTypeSearch.DisplayMember =cmbStatusSearch.DisplayMember= "GeneralName";
            cmbinty.ValueMember = cmbtob.ValueMember = cmbinp.ValueMember = cmbins.ValueMember = cmbInsTypeSearch.ValueMember = cmbStatusSearch.ValueMember = "GeneralCode";
        }
    }
   
}
