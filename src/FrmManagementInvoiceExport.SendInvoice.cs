using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        #region Tatvit Method

        /// <summary>
        /// Builds one invoice from the stored header and its detail lines, sends it as a
        /// single-item batch, and saves the tax id, dates, buyer address and response status back
        /// to the same row. newDate forces a fresh timestamp and tax id; inty, when given,
        /// overrides the stored invoice type.
        /// </summary>
        private void SendInvoice(long invoiceId, bool newDate, int insType, int? inty = null)
        {
            List<InvoiceDto> lstInvoice = new List<InvoiceDto>();
            decimal? val;

            using PayanehForooshEntities payaneEntities = new PayanehForooshEntities();

            // Choose the server credentials by fiscal id; the case-insensitive, trimmed match
            // selects the first server, and any other id uses the second.
            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Yekta.Trim().ToUpper())
            {
                ConnectionTools.ChangeDatabase(payaneEntities, StaticVariable.PaynehForooshDatabaseName,
                    StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false,
                    "PayanehForooshEntities");
            }
            else
            {
                ConnectionTools.ChangeDatabase(payaneEntities, StaticVariable.PaynehForooshDatabaseName,
                    StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false,
                    "PayanehForooshEntities");
            }

            // First throws when no header has this id.
            InvoicePayaneHeader invoiceHeader =
                payaneEntities.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceId).First();

            long? dateInvoice = invoiceHeader.Indatim;

            // Inno must have a value; it feeds the tax id generator.
            long inno = invoiceHeader.Inno.Value;
            string taxid = invoiceHeader.Taxid;

            if (newDate)
            {
                DateTime now = DateTime.Now;
                dateInvoice = new DateTimeOffset(now).ToUnixTimeMilliseconds();
                // The tax id is generated from the same instant as Indatim, so the two stay
                // consistent with each other.
                taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, inno, now);
            }
            else if (string.IsNullOrWhiteSpace(taxid))
            {
                // Reached only when no tax id is stored yet; an existing tax id and Indatim are
                // reused unchanged. InvoiceDate must have a value here or .Value throws.
                DateTime date1 = invoiceHeader.InvoiceDate.Value;
                DateTime date2 = invoiceHeader.InvoiceDate.Value;
                if (date1.TimeOfDay.TotalSeconds == 0)
                {
                    // A date stored with no time part gets the current wall-clock time added, so
                    // the tax id and Indatim carry a time of day. Example: a date of midnight sent
                    // at 14:05:30.250 becomes that day at 14:05:30.250.
                    TimeSpan ts = new TimeSpan(0, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second,
                        DateTime.Now.Millisecond);
                    date2 = date1.Add(ts);
                }

                dateInvoice = new DateTimeOffset(date2).ToUnixTimeMilliseconds();
                taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, inno, date2);
            }

            #region Request

            // The registry lookup runs for every buyer type, but its result is only used when Tob
            // is 2.
            EconomicCodeModel economicCodeModel =
                TaxApiService.Instance.TaxApis.GetEconomicCodeInformation(invoiceHeader.Tinb);

            string tinb = string.Empty;
            string bpc = invoiceHeader.Bpc;
            string bid = invoiceHeader.Bid;
            string buyAddress = invoiceHeader.CustomerBuyAddress;
            // Only for buyer type 2 is the postal code and address replaced from the registry, and
            // only while the taxpayer is ACTIVE and the registry value is non-empty; otherwise the
            // stored values stay.
            if (invoiceHeader.Tob == 2)
            {
                tinb = invoiceHeader.Tinb;
                if (economicCodeModel != null && economicCodeModel.TaxpayerStatus == "ACTIVE")
                {
                    if (!string.IsNullOrEmpty(economicCodeModel.PostalcodeTaxpayer))
                        bpc = economicCodeModel.PostalcodeTaxpayer;
                    if (!string.IsNullOrEmpty(economicCodeModel.AddressTaxpayer))
                        buyAddress = economicCodeModel.AddressTaxpayer;
                }
            }

            else if (invoiceHeader.Tob == 3)
            {
                tinb = invoiceHeader.Tinb;
            }
            else if (invoiceHeader.Tinb != null)
            {
                // For buyer types other than 2 and 3, the buyer id is sent only when it is longer
                // than 9 characters; shorter ids leave Tinb empty, which is sent as null.
                if (invoiceHeader.Tinb.Length > 9)
                    tinb = invoiceHeader.Tinb;
            }

            if (inty != null)
                if (inty == 2)
                {
                    // For invoice type 2 the buyer's economic code is sent as null; the stored
                    // buyer fields are kept. tinb and bpc are still sent.
                    bid = string.Empty;
                }

            val = default(decimal?);
            
            List<InvoiceBodyDto> bodyData = new List<InvoiceBodyDto>();
            invoiceHeader.InvoicePayaneDetails.ToList().ForEach(x =>
            {
                bodyData.Add(new InvoiceBodyDto
                {
                    Adis = x.Adis ?? decimal.Zero,//تحفیضات  
                    Am = x.Am ?? decimal.Zero,//مقدار/مبلغ  
                    Bros = x.Bros ?? decimal.Zero,//مالیات برگشتی  
                    Bsrn = x.Bsrn,// //سنبله  
                    Cfee = x.Cfee ?? val,//حق الزحمه  
                    Consfee = x.Consfee ?? decimal.Zero,// حق العمل  
                    Cop = x.Cop ?? decimal.Zero,//مابه التفاوت ارز تسویه شده  
                    Cut = x.Cut,//واحد ارز  
                    Dis = x.Dis ?? decimal.Zero,//تخفیفات جنسی  
                    Exr =string.IsNullOrWhiteSpace(x.Exr)? val : decimal.Parse(x.Exr),//نرخ ارز  
                    Fee = x.Fee ?? decimal.Zero,//مبلغ واحد  
                    Mu = x.Mu != null ? x.Mu.ToString() : "",//موضوع واحد اندازه گیری
                    Odam = x.Odam ?? decimal.Zero,//مبلغ کل کارمزد  
                    Odr = x.Odr ?? decimal.Zero,//درصد کارمرزد  
                    Odt = x.Odt,//کارمزد سایر  
                    Olam = x.Olam ?? decimal.Zero,//مبلغ کل سایر اوراق مالی  
                    Olr = x.Olr ?? decimal.Zero,//درصد سایر اوراق مالی
                    Olt = x.Olt,// عنوان سایر اوراق مالی  
                    Prdis = x.Prdis ?? decimal.Zero,//پرداختی /مبلغ تخفیف نقدی  
                    Spro = x.Spro ?? decimal.Zero,// سهم پروانه  
                    Sstid = x.Sstid,//شماره منحصر به فرد  
                    Sstt = x.Sstt,//شرح کالا یا خدمات  
                    Nw = x.Nw ?? decimal.Zero,//وزن خالص  
                    Sscv = x.Sscv ?? decimal.Zero,//ارزش سام ریالی  
                    Ssrv = x.Ssrv ?? (decimal)0,//ارزش مدر ریالی  
                    Tcpbs= x.Tcpbs ?? decimal.Zero, //بهای تمام شده برای بورس
                    Tsstam = x.Tsstam ?? decimal.Zero,// مبلغ کل پس از افزودن مالیات و عوارض  
                    Vam = x.Vam ?? decimal.Zero,//مالیات برای ارزش افزوده  
                    Vop = string.IsNullOrWhiteSpace(x.Vop) ? decimal.Zero : decimal.Parse(x.Vop),//ترخ مالیات
                    Vra = x.Vra ?? decimal.Zero,//مبلغ مالیات  
                });
            });

            InvoiceHeaderDto header = new InvoiceHeaderDto
            {
                Inno = invoiceHeader.Inno.ToString(),//شماره داخلی در سامانه	
                Indatim = dateInvoice,//زمان شماره گذاری
                Taxid = taxid,// شماره یکتای حافظه مالیاتی	
                Irtaxid = insType == 1 ? null : (string.IsNullOrWhiteSpace(txtirtaxid.Text) ? invoiceHeader.Irtaxid : txtirtaxid.Text),//شماره یکتای حافظه مالی	
                Inty = inty ?? invoiceHeader.Inty.Value,
                Inp = 7,//الگوی صور تحساب به فروش, 	
                Ins = insType,//	موضوع صور تحساب  
                  Tob = invoiceHeader.Tob.Value,//نوع شخص طرف حساب  
                   Tins = invoiceHeader.Tins,// شماره اقتصادی فروشنده  
                Bid = string.IsNullOrWhiteSpace(bid)? null: bid,// شماره اقتصادی خریدار  
                Tinb = string.IsNullOrWhiteSpace(tinb)? null: tinb,// شماره ملی خریدار  
                Bpc = string.IsNullOrWhiteSpace(bpc)? null: bpc,// کد پستی خریدار  
                Bbc = string.IsNullOrWhiteSpace(invoiceHeader.Bbc)? null: invoiceHeader.Bbc,// کد شعبه پستی خریدار
                  Tprdis = invoiceHeader.Tprdis ?? decimal.Zero,//مبلغ کل فاکتور قبل از تخفیف و اضافات و قبل از کسر تخفیفات اعم از تخفیفات جنسی و تخفیفات نقدی
                  Tdis = invoiceHeader.Tdis ?? decimal.Zero,// جمع کل تخفیفات
                  Tadis = invoiceHeader.Tadis ?? decimal.Zero,//جمع کل مبلغ
                  Tvam = invoiceHeader.Tvam ?? decimal.Zero,// جمع کل مبلغ مالیات بر ارزش افزوده 
                  Tbill = invoiceHeader.Tbill ?? decimal.Zero,//مبلغ کل فاکتور پس از اعمال کلیه مبالغ تخفیفی و افزایشی
                  Setm = invoiceHeader.Setm ?? 0,//نوع تسویه  
                  Cap = invoiceHeader.Cap ?? decimal.Zero, //مبلغ پرداختی نقدی  
                  Insp = invoiceHeader.Insp ?? decimal.Zero, //باقیمانده سسه چک  
                  Tvop = invoiceHeader.Tvop ?? decimal.Zero,//جمع کل سهم پروانه  
                  Todam = bodyData.Sum((InvoiceBodyDto a) =>
                  {
                      decimal? odam = a.Odam;
                      decimal? olam = a.Olam;
                      // Each line adds Odam plus Olam; a line where either is null contributes
                      // nothing to the sum. Lines built above always fill both with zero when
                      // missing.
                      return (odam.HasValue & olam.HasValue) ? (decimal?)(odam.GetValueOrDefault() + olam.GetValueOrDefault()) : null;
                  }),//جمع کل کارمزد و سایر
                  Cdcd = invoiceHeader.Cdcd == null ? 0 : Convert.ToInt32(invoiceHeader.Cdcd.Value),// شماره نسخه ماشین پوز فروشنده
                  Cdcn = invoiceHeader.Cdcn,//شماره ترمینال پوز فروشنده
                  Tocv =  invoiceHeader.Tocv ?? decimal.Zero,//جمع کل اضافات (موارد بند ماده 169)
                  Tonw = invoiceHeader.Tonw ?? decimal.Zero,  // وزن خالص کل
                  Torv = invoiceHeader.Torv ?? decimal.Zero,//جمع کل سایر مالیات،عوارض و وجوه قانونی نظیر عوارض،حق نظارت،مالیات سلامت و …
                  Scc=invoiceHeader.Scc,
                  Scln=invoiceHeader.Scln,
            };

            InvoiceDto invoice = new InvoiceDto
            {
                Body = bodyData,
                Header = header
            };
          
                lstInvoice.Add(invoice);
                var transfer =
                    TaxApiService.Instance.TaxApis.SendInvoices(lstInvoice, null);

                #endregion
                
                // These values are written before the response is checked, so they are saved even
                // when the send returns nothing.
                invoiceHeader.Taxid = header.Taxid;
                invoiceHeader.Irtaxid = header.Irtaxid;
                invoiceHeader.Indatim = header.Indatim;
                invoiceHeader.CustomerBuyPostalCode = bpc;
                invoiceHeader.CustomerBuyAddress = buyAddress;
                invoiceHeader.Bpc = bpc;
                invoiceHeader.CustomerSalePostalCode = txtSalePostalCode.Text;

                #region Save Response Data

            if (transfer != null)
            {
                if (transfer?.Body?.Result != null && transfer.Body.Result.Any())
                {
                    var packetResponse = transfer.Body.Result.First();
                    var uid = packetResponse.Uid;
                    var referenceNumber = packetResponse.ReferenceNumber;
                    invoiceHeader.Taxid = header.Taxid;
                    invoiceHeader.Indatim = header.Indatim;
                    invoiceHeader.CustomerBuyPostalCode = bpc;
                    invoiceHeader.CustomerBuyAddress = buyAddress;
                    invoiceHeader.Bpc = bpc;
                    // The invoice type override is stored only once the authority has returned a
                    // result.
                    if (inty != null)
                    {
                        invoiceHeader.Inty = inty.Value;
                    }

                    invoiceHeader.CustomerSalePostalCode = txtSalePostalCode.Text;
                    invoiceHeader.RefrenceNumber = referenceNumber;
                    invoiceHeader.UId = uid;
                    if (packetResponse != null)
                        invoiceHeader.InvoiceLastStatus = packetResponse.ToString();

                    // The packet text is checked for a success marker; when it is missing, the
                    // status is replaced by an inquiry on the reference number, if that inquiry
                    // returns data.
                    if (!packetResponse.ToString().Contains("\"success\":true"))
                    {
                        var result = TaxApiService.Instance.TaxApis.InquiryByReferenceId(new List<string>() { referenceNumber });
                        if (result != null && result.Count > 0 && result.First().Data != null)
                        {
                            invoiceHeader.InvoiceLastStatus = result.First().Status + "[" + result.First().Data.ToString() + "]";
                        }
                    }
                    else
                    {
                        // On success, a non-empty ErrorCode is still recorded together with its
                        // detail, separated by "$$$$$".
                        if (string.IsNullOrWhiteSpace(packetResponse.ErrorCode))
                        {
                            invoiceHeader.InvoiceLastStatus = "\"success\":true";
                        }
                        else
                        {
                            invoiceHeader.InvoiceLastStatus = (packetResponse.ErrorCode + "$$$$$" + packetResponse.ErrorDetail);
                        }
                    }
                }
            }

            // A single save covers both the pre-send updates and the response data.
            payaneEntities.SaveChanges();

            #endregion
        }

        #endregion
    }
}
