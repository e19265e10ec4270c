using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace InvoiceOnline
{
    public partial class Form2 : Form
    {
        private static int mycon = 1000;
        private string mytimestamp;
        private InvoiceClass invoiceClass;

        /// <summary>
        /// These fields copy StaticVariable values once when the form is built; later changes to
        /// StaticVariable are not reflected here.
        /// </summary>
        string globalfiscalid = StaticVariable.fiscalid;
        string privatekeytsp = StaticVariable.tspprivatekey;
        string privatekey = StaticVariable.privatekey;
        string username = StaticVariable.fiscalid;
        public string Atoken = "";

        public Form2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes the columns of the item and payment grids, named after the invoice fields the
        /// load, send and validation code reads by name.
        /// </summary>
        private void initGridInvoice()
        {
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
            string[,] paymentColumns =
            {
                { "iinn", "شماره سوئیچ پرداخت" }, { "acn", "شماره پذیرنده فروشگاهی" }, { "trmn", "شماره پایانه" },
                { "trn", "شماره پیگیری" }, { "pcn", "شماره کارت پرداخت‌کننده" }, { "pid", "شناسه پرداخت‌کننده" },
                { "pdt", "تاریخ و زمان پرداخت" }
            };
            for (int i = 0; i < bodyColumns.GetLength(0); i++)
            {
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
                txttprdis.Text = sumprdis.ToString();
                txttadis.Text = sumadis.ToString();
                txttdis.Text = sumdis.ToString();
                txttvam.Text = sumvam.ToString();
                txttbill.Text = sumtsstam.ToString();
                txttvop.Text = sumvop.ToString();
                txtcap.Text = (sumadis - Convert.ToDouble(txtinsp.Text)).ToString();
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
            invoiceClass = new InvoiceClass();
            invoiceClass.header.bbc = txtbbc.Text?.Trim();
            invoiceClass.header.bid = txtbid.Text?.Trim();
            invoiceClass.header.billid = txtbillid.Text?.Trim();
            invoiceClass.header.bpc = txtbpc.Text?.Trim();
            invoiceClass.header.bpn = txtbpn.Text?.Trim();
            invoiceClass.header.cap = txtcap.Text?.Trim();
            invoiceClass.header.crn = txtcrn.Text?.Trim();
            invoiceClass.header.ft = txtft.Text?.Trim();
            invoiceClass.header.indati2m = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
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
            for (int i = 0; i < datagridviewBody.Rows.Count; i++)
            {
                if (datagridviewBody.Rows[i].IsNewRow)
                {
                    continue;
                }
                body body = new body();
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

            sendDataInvoice();
        }

        /// <summary>
        /// Serialises the invoice to JSON with the DataContract serializer.
        /// </summary>
        private string classtostring(InvoiceClass invoiceClass)
        {
            DataContractJsonSerializer ms = new DataContractJsonSerializer(typeof(InvoiceClass));
            MemoryStream stream1 = new MemoryStream();
            ms.WriteObject(stream1, invoiceClass);
            stream1.Position = 0;
            StreamReader sr = new StreamReader(stream1);
            string json = sr.ReadToEnd();
            sr.Close();
            stream1.Close();
            return json;
        }

        /// <summary>
        /// Signs invoiceClass with privatekey, XORs and AES-encrypts it with a fresh key sent
        /// RSA-encrypted, wraps it in an INVOICE.V01 packet signed with privatekeytsp, sends it
        /// with a new token and shows the reference number and uid in FrmResultSending.
        /// </summary>
        private void sendDataInvoice()
        {
            long date = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds();
            Guid myid = Guid.NewGuid();
            string privatePublickey = "MIICIjANBgkqhkiG9w0BAQEFAAOCAg8AMIICCgKCAgEAxdzREOEfk3vBQogDPGTMqdDQ7t0oDhuKMZkA+Wm1lhzjjhAGfSUOuDvOKRoUEQwP8oUcXRmYzcvCUgcfoRT5iz7HbovqH+bIeJwT4rmLmFcbfPke+E3DLUxOtIZifEXrKXWgSVPkRnhMgym6UiAtnzwA1rmKstJoWpk9Nv34CYgTk8DKQN5jQJqb9L/Ng0zOEEtI3zA424tsd9zv/kP4/SaSnbbnj0evqsZ29X6aBypvnTnwH9t3gbWM4I9eAVQhPYClawHTqvdaz/O/feqfm06QBFnCgL+CBdjLs30xQSLsPICjnlV1jMzoTZnAabWP6FRzzj6C2sxw9a/WwlXrKn3gldZ7Ctv6Jso72cEeCeUI1tzHMDJPU3Qy12RQzaXujpMhCz1DVa47RvqiumpTNyK9HfFIdhgoupFkxT14XLDl65S55MF6HuQvo/RHSbBJ93FQ+2/x/Q2MNGB3BXOjNwM2pj3ojbDv3pj9CHzvaYQUYM1yOcFmIJqJ72uvVf9Jx9iTObaNNF6pl52ADmh85GTAH1hz+4pR/E9IAXUIl/YiUneYu0G4tiDY4ZXykYNknNfhSgxmn/gPHT+7kL31nyxgjiEEhK0B0vagWvdRCNJSNGWpLtlq4FlCWTAnPI5ctiFgq925e+sySjNaORCoHraBXNEwyiHT2hu5ZipIW2cCAwEAAQ==";
            Atoken = gettoken();

            string data = classtostring(invoiceClass);
            byte[] dataser = Encoding.UTF8.GetBytes(data);
            string sign1 = CryptoUtils.SignData(CryptoUtils.NormalJson(Encoding.UTF8.GetString(dataser), null), privatekey);

            string symetricKey = RandomHex(32);
            string ivHex = RandomHex(16);
            byte[] keyBytes = CryptoUtils.StringToByteArray(symetricKey);
            byte[] Iv = CryptoUtils.StringToByteArray(ivHex);
            byte[] encryctdatavi = xorString.xor(keyBytes, dataser);
            string encryptdata = CryptoUtils.AesEncrypt(encryctdatavi, keyBytes, Iv);
            string encryctkey = CryptoUtils.EncryptData(symetricKey, privatePublickey);

            PacketClass packetClass = new PacketClass();
            packetClass.uid = Guid.NewGuid().ToString();
            packetClass.fiscalId = globalfiscalid;
            string mydata = "[{\"uid\":\"" + packetClass.uid + "\",\"retry\":null,\"data\":\"" + encryptdata + "\",\"packetType\":\"INVOICE.V01\",\"encryptionKeyId\":\"6a2bcd88-a871-4245-a393-2843eafe6e02\",\"symmetricKey\":\""
                + encryctkey + "\",\"iv\":\"" + ivHex + "\",\"fiscalId\":\"" + packetClass.fiscalId + "\",\"dataSignature\":\"" + sign1 + "\"}]";

            Dictionary<string, object> headers = new Dictionary<string, object>
            {
                {"timestamp", date.ToString()},
                {"requestTraceId", myid.ToString()},
                {"Authorization", Atoken  }
            };
            string sign2 = CryptoUtils.SignData(CryptoUtils.NormalJson(mydata, headers), privatekeytsp);
            string p = "{\r\n                \"time\": 1,\"packets\":" + mydata + ",\r\n            \"signature\": \"" + sign2 + "\"}";

            var myfinalandok = new SendInvoiceApi2();
            string myresult = myfinalandok.sendInvoiceApiFunc(p, date.ToString(), Atoken, myid.ToString());
            // The reply is "reference*uid"; a reply without '*' makes data2[1] throw.
            string[] data2 = myresult.Split('*');
            FrmResultSending frmResultSending = new FrmResultSending();
            frmResultSending.txtrefrenceid.Text = data2[0];
            frmResultSending.txtuid.Text = data2[1].Replace("#", "");
            frmResultSending.Atoken = Atoken;

            frmResultSending.ShowDialog();
        }

        /// <summary>
        /// Returns 2 * byteCount uppercase hex characters with no separators.
        /// </summary>
        private static string RandomHex(int byteCount)
        {
            byte[] bytes = new byte[byteCount];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", "");
        }
    }
}
