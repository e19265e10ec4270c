/*
 * Builds the invoice entry form: it gives the item and payment grids their named columns, totals
 * the item amounts into the header boxes, and packs the header boxes and both grids into an
 * InvoiceClass that it hands to FrmManagementInvoiceExport.sendDataInvoice. The column names set
 * in initGridInvoice are the keys that showsum, sendtextforsendinvoice and InvoiceValidation pass
 * to Cells[...], so renaming a column means renaming it in all of them. showsum writes the total
 * boxes that sendtextforsendinvoice later reads, so the sent totals follow the grid only when
 * showsum has run after the last edit.
 */
using System;
using System.Windows.Forms;

namespace InvoiceOnline
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Static, so every Form2 instance shares one value, and the value keeps its count after a
        /// form closes. It starts at 1000.
        /// </summary>
        private static int serialCounter = 1000;
        /// <summary>
        /// Copied unchanged into the header's indatim on every send. As a string field it is null
        /// until something assigns it, and after that every send reuses the same value.
        /// </summary>
        private string mytimestamp;
        /// <summary>
        /// Holds the invoice built by the latest sendtextforsendinvoice call. Each call replaces it
        /// with a new InvoiceClass, so lines and payments from an earlier send never carry into the
        /// next one.
        /// </summary>
        private InvoiceClass invoiceClass;

        /// <summary>
        /// These fields copy StaticVariable values once when the form is built; later changes to
        /// StaticVariable are not reflected here.
        /// </summary>
        string globalfiscalid = StaticVariable.fiscalid;
        string privatekeytsp = StaticVariable.tspprivatekey;
        /// <summary>
        /// Takes the same StaticVariable.fiscalid as globalfiscalid, so the two start with equal
        /// values.
        /// </summary>
        string username = StaticVariable.fiscalid;

        public Form2()
        {
            // Creates the designer controls. Every method here that reads a grid or text box
            // depends on this call having run, so nothing placed before it in the constructor can
            // touch them.
            InitializeComponent();
        }

        /// <summary>
        /// Makes the columns of the item and payment grids, named after the invoice fields the
        /// load, send and validation code reads by name.
        /// </summary>
        private void initGridInvoice()
        {
            // Each row pairs a column Name (index 0), which the Cells["..."] lookups use, with the
            // Persian header text (index 1) that the user sees. Row order here becomes the column
            // order in the grid, 26 columns in all.
            string[,] bodyColumns =
            {
                { "sstid", "شناسه کالا/خدمت" }, { "sstt", "شرح کالا/خدمت" }, { "mu", "واحد اندازه‌گیری" },
                { "am", "تعداد/مقدار" }, { "fee", "مبلغ واحد" }, { "cfee", "میزان ارز" }, { "cut", "نوع ارز" },
                { "exr", "نرخ برابری ارز با ریال" }, { "prdis", "مبلغ قبل از تخفیف" }, { "dis", "مبلغ تخفیف" },
                { "adis", "مبلغ بعد از تخفیف" }, { "vra", "نرخ ارزش افزوده" }, { "vam", "مبلغ ارزش افزوده" },
                { "odt", "موضوع سایر مالیات و عوارض" }, { "odr", "نرخ سایر مالیات و عوارض" },
                { "odam", "مبلغ سایر مالیات و عوارض" }, { "olt", "موضوع سایر وجوه قانونی" },
                { "olr", "نرخ سایر وجوه قانونی" }, { "olam", "مبلغ سایر وجوه قانونی" }, { "consfee", "اجرت ساخت" },
                { "spro", "سود فروشنده" }, { "bros", "حق‌العمل" }, { "tcpbs", "جمع اجرت، حق‌العمل و سود" },
                { "cop", "سهم نقدی از پرداخت" }, { "vop", "سهم ارزش افزوده از پرداخت" }, { "tsstam", "مبلغ کل کالا/خدمت" }
            };
            // Same layout as bodyColumns, giving the payment grid its 7 columns.
            string[,] paymentColumns =
            {
                { "iinn", "شماره سوئیچ پرداخت" }, { "acn", "شماره پذیرنده فروشگاهی" }, { "trmn", "شماره پایانه" },
                { "trn", "شماره پیگیری" }, { "pcn", "شماره کارت پرداخت‌کننده" }, { "pid", "شناسه پرداخت‌کننده" },
                { "pdt", "تاریخ و زمان پرداخت" }
            };
            // GetLength(0) is the number of pairs, 26 here, so each pair becomes one column in
            // array order.
            for (int i = 0; i < bodyColumns.GetLength(0); i++)
            {
                // Columns.Add(name, headerText) creates a text-box column with that Name and
                // header.
                datagridviewBody.Columns.Add(bodyColumns[i, 0], bodyColumns[i, 1]);
            }
            for (int i = 0; i < paymentColumns.GetLength(0); i++)
            {
                paymentDataGrid.Columns.Add(paymentColumns[i, 0], paymentColumns[i, 1]);
            }
        }

        /// <summary>
        /// Writes the column sums of the item grid into the total boxes, like
        /// FrmManagementInvoice.showsum; with no rows the boxes keep their text.
        /// </summary>
        void showsum()
        {
            char decimalSep = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            // Rows.Count also counts the grid's new-row placeholder when one is shown, so this
            // test can be true with no typed rows. A cell whose Value is null adds 0 below.
            if (datagridviewBody.Rows.Count != 0)
            {
                double sumprdis = 0;
                double sumadis = 0;
                double sumdis = 0;
                double sumvam = 0;
                double sumtsstam = 0;
                double sumvop = 0;
                for (int x = 0; x < datagridviewBody.Rows.Count; x++)
                {
                    // Under a culture whose separator is ',', both "12.5" and "12/5" become "12,5"
                    // and add 12.5. A null cell Value leaves the string null.
                    string adis = datagridviewBody.Rows[x].Cells["adis"].Value?.ToString().Replace('.', decimalSep);
                    adis = adis?.Replace('/', decimalSep);
                    sumadis = sumadis + Convert.ToDouble(adis);
                    string prdis = datagridviewBody.Rows[x].Cells["prdis"].Value?.ToString().Replace('.', decimalSep);
                    prdis = prdis?.Replace('/', decimalSep);
                    sumprdis = sumprdis + Convert.ToDouble(prdis);
                    string dis = datagridviewBody.Rows[x].Cells["dis"].Value?.ToString().Replace('.', decimalSep);
                    dis = dis?.Replace('/', decimalSep);
                    sumdis = sumdis + Convert.ToDouble(dis);
                    string vam = datagridviewBody.Rows[x].Cells["vam"].Value?.ToString().Replace('.', decimalSep);
                    vam = vam?.Replace('/', decimalSep);
                    sumvam = sumvam + Convert.ToDouble(vam);
                    string tsstam = datagridviewBody.Rows[x].Cells["tsstam"].Value?.ToString().Replace('.', decimalSep);
                    tsstam = tsstam?.Replace('/', decimalSep);
                    sumtsstam = sumtsstam + Convert.ToDouble(tsstam);
                    string vop = datagridviewBody.Rows[x].Cells["vop"].Value?.ToString().Replace('.', decimalSep);
                    vop = vop?.Replace('/', decimalSep);
                    sumvop = sumvop + Convert.ToDouble(vop);
                }
                // The sums are written in the current culture's format, the same culture
                // InvoiceValidation uses when it parses the total boxes.
                txttprdis.Text = sumprdis.ToString();
                txttadis.Text = sumadis.ToString();
                txttdis.Text = sumdis.ToString();
                txttvam.Text = sumvam.ToString();
                txttbill.Text = sumtsstam.ToString();
                txttvop.Text = sumvop.ToString();
                // An empty or non-numeric insurance amount counts as 0.
                double.TryParse(txtinsp.Text, out double insp);
                // The net payable is the after-discount sum minus the insurance amount. For
                // example, adis rows of 5000 and 3000 with txtinsp "1500" give 6500.
                txtcap.Text = (sumadis - insp).ToString();
            }
        }

        /// <summary>
        /// Builds the invoice typed on the form (header boxes, both grids) and sends it as one
        /// signed packet, like FrmManagementInvoiceExport.sendtextforsendinvoice; the type,
        /// pattern, subject and buyer-type boxes already hold the codes, as the JSON load fills
        /// them. The grids' new-row placeholders are left out.
        /// </summary>
        public void sendtextforsendinvoice()
        {
            // A fresh instance per call, so the header and both lists below are filled only from
            // the form as it is now.
            invoiceClass = new InvoiceClass();
            // Header values are the trimmed box text, so an empty box is sent as an empty string
            // rather than null.
            invoiceClass.header.bbc = txtbbc.Text?.Trim();
            invoiceClass.header.bid = txtbid.Text?.Trim();
            invoiceClass.header.billid = txtbillid.Text?.Trim();
            invoiceClass.header.bpc = txtbpc.Text?.Trim();
            invoiceClass.header.bpn = txtbpn.Text?.Trim();
            invoiceClass.header.cap = txtcap.Text?.Trim();
            invoiceClass.header.crn = txtcrn.Text?.Trim();
            invoiceClass.header.ft = txtft.Text?.Trim();
            // indati2m is stamped with the current UTC time in Unix milliseconds each time the
            // packet is built, so two sends of the same form differ here.
            invoiceClass.header.indati2m = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
            // indatim, by contrast, is taken from mytimestamp as it stands and is not computed
            // here.
            invoiceClass.header.indatim = mytimestamp;
            invoiceClass.header.inno = txtinno.Text?.Trim();
            invoiceClass.header.inp = txtinp.Text?.Trim();
            invoiceClass.header.ins = txtins.Text?.Trim();
            invoiceClass.header.insp = txtinsp.Text?.Trim();
            invoiceClass.header.inty = txtinty.Text?.Trim();
            invoiceClass.header.irtaxid = txtirtaxid.Text?.Trim();
            invoiceClass.header.sbc = txtsbc.Text?.Trim();
            invoiceClass.header.scc = txtscc.Text?.Trim();
            invoiceClass.header.scln = txtscln.Text?.Trim();
            invoiceClass.header.setm = txtsetm.Text?.Trim();
            invoiceClass.header.tadis = txttadis.Text?.Trim();
            invoiceClass.header.tax17 = txttax17.Text?.Trim();
            invoiceClass.header.taxid = txttaxid.Text?.Trim();
            invoiceClass.header.tbill = txttbill.Text?.Trim();
            invoiceClass.header.tdis = txttdis.Text?.Trim();
            invoiceClass.header.tinb = txttinb.Text?.Trim();
            invoiceClass.header.tins = txttins.Text?.Trim();
            invoiceClass.header.tob = txttob.Text?.Trim();
            invoiceClass.header.todam = txttodam.Text?.Trim();
            invoiceClass.header.tprdis = txttprdis.Text?.Trim();
            invoiceClass.header.tvam = txttvam.Text?.Trim();
            invoiceClass.header.tvop = txttvop.Text?.Trim();
            // Rows are copied in grid order, so line items keep the order the user sees.
            for (int i = 0; i < datagridviewBody.Rows.Count; i++)
            {
                // The grid's placeholder row for typing a new line holds no entered data and would
                // otherwise become an empty line item.
                if (datagridviewBody.Rows[i].IsNewRow)
                {
                    continue;
                }
                body body = new body();
                // Cell values are sent as their ToString text, with no trimming and no separator
                // change, unlike in showsum. A null cell stays null in the body field.
                body.sstid = datagridviewBody.Rows[i].Cells["sstid"].Value?.ToString();
                body.sstt = datagridviewBody.Rows[i].Cells["sstt"].Value?.ToString();
                body.mu = datagridviewBody.Rows[i].Cells["mu"].Value?.ToString();
                body.am = datagridviewBody.Rows[i].Cells["am"].Value?.ToString();
                body.fee = datagridviewBody.Rows[i].Cells["fee"].Value?.ToString();
                body.cfee = datagridviewBody.Rows[i].Cells["cfee"].Value?.ToString();
                body.cut = datagridviewBody.Rows[i].Cells["cut"].Value?.ToString();
                body.exr = datagridviewBody.Rows[i].Cells["exr"].Value?.ToString();
                body.prdis = datagridviewBody.Rows[i].Cells["prdis"].Value?.ToString();
                body.dis = datagridviewBody.Rows[i].Cells["dis"].Value?.ToString();
                body.adis = datagridviewBody.Rows[i].Cells["adis"].Value?.ToString();
                body.vra = datagridviewBody.Rows[i].Cells["vra"].Value?.ToString();
                body.vam = datagridviewBody.Rows[i].Cells["vam"].Value?.ToString();
                body.odt = datagridviewBody.Rows[i].Cells["odt"].Value?.ToString();
                body.odr = datagridviewBody.Rows[i].Cells["odr"].Value?.ToString();
                body.odam = datagridviewBody.Rows[i].Cells["odam"].Value?.ToString();
                body.olt = datagridviewBody.Rows[i].Cells["olt"].Value?.ToString();
                body.olr = datagridviewBody.Rows[i].Cells["olr"].Value?.ToString();
                body.olam = datagridviewBody.Rows[i].Cells["olam"].Value?.ToString();
                body.consfee = datagridviewBody.Rows[i].Cells["consfee"].Value?.ToString();
                body.spro = datagridviewBody.Rows[i].Cells["spro"].Value?.ToString();
                body.bros = datagridviewBody.Rows[i].Cells["bros"].Value?.ToString();
                body.tcpbs = datagridviewBody.Rows[i].Cells["tcpbs"].Value?.ToString();
                body.cop = datagridviewBody.Rows[i].Cells["cop"].Value?.ToString();
                body.vop = datagridviewBody.Rows[i].Cells["vop"].Value?.ToString();
                body.tsstam = datagridviewBody.Rows[i].Cells["tsstam"].Value?.ToString();
                invoiceClass.body.Add(body);
            }
            // Payments follow the same pattern as line items, with one payments object per real
            // row and the placeholder skipped.
            for (int i = 0; i < paymentDataGrid.Rows.Count; i++)
            {
                if (paymentDataGrid.Rows[i].IsNewRow)
                {
                    continue;
                }
                payments payments = new payments();
                payments.iinn = paymentDataGrid.Rows[i].Cells["iinn"].Value?.ToString();
                payments.acn = paymentDataGrid.Rows[i].Cells["acn"].Value?.ToString();
                payments.trmn = paymentDataGrid.Rows[i].Cells["trmn"].Value?.ToString();
                payments.trn = paymentDataGrid.Rows[i].Cells["trn"].Value?.ToString();
                payments.pcn = paymentDataGrid.Rows[i].Cells["pcn"].Value?.ToString();
                payments.pid = paymentDataGrid.Rows[i].Cells["pid"].Value?.ToString();
                payments.pdt = paymentDataGrid.Rows[i].Cells["pdt"].Value?.ToString();
                invoiceClass.payments.Add(payments);
            }

            // Nothing here runs InvoiceValidation or reads griderror, so the invoice is handed on
            // as built whether or not it passes those checks.
            FrmManagementInvoiceExport.sendDataInvoice(invoiceClass);
        }
    }
}
