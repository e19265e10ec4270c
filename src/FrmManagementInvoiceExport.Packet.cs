/*
 * Builds an invoice from the form's fields and grids, then signs, encrypts and posts it to the
 * invoice API and shows the reply in a result dialog. It also builds tax ids and fetches access
 * tokens. sendtextforsendinvoice maps the combo-box texts to numeric codes, copies the text boxes
 * and grid rows into an InvoiceClass and hands it to sendDataInvoice. That method first calls
 * gettoken, serializes the invoice with classtostring and encrypts it under a fresh key from
 * RandomHex. It then wraps the result in a signed request whose timestamp, trace id and token must
 * match the values passed to the API call. GenerateTaxId and GenerateMyTaxId join globalfiscalid,
 * a day count and a random serial, plus a check value taken over the converchar form of the same
 * parts; mytimestamp is set once in Form2_Load and later read by getinvoicetext.
 */
using AmirCalendar;
using InvoiceOnline.Properties;
using Janus.Windows.GridEX;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        public void sendtextforsendinvoice()
        {
            // cmbinty text becomes "1" or "2" for its two listed options; any other text,
            // including an empty box, falls through to "3".
            string inty = "1";
            if (cmbinty.Text == "نوع اول")
            {

                inty = "1";
            }
            else if (cmbinty.Text == "نوع دوم")
            {

                inty = "2";
            }
            else
            {

                inty = "3";
            }
            // For cmbinp, text matching none of the six listed options leaves the default "1", so
            // an empty or unknown choice is sent as the first option.
            string inp = "1";
            if (cmbinp.Text == "فروش کالا")
            {

                inp = "1";
            }
            else if (cmbinp.Text == "فروش ارزی")
            {
                inp = "2";
            }
            else if (cmbinp.Text == "صورتحساب طلا و جواهر")
            {
                inp = "3";
            }
            else if (cmbinp.Text == "قرارداد پیمانکاری")
            {
                inp = "4";
            }
            else if (cmbinp.Text == "قبوض خدماتی")
            {
                inp = "5";
            }
            else if (cmbinp.Text == "صورتحساب پرواز")
            {
                inp = "6";
            }
            // For cmbins, any text that is not one of the first three options, including empty,
            // becomes "4".
            string ins = "1";
            //اصلی، اصلاحی، ابطالی، مشتریان خارجی
            if (cmbins.Text == "اصلی")
            {
                ins = "1";
            }
            else if (cmbins.Text == "اصلاحی")
            {
                ins = "2";
            }
            else if (cmbins.Text == "ابطالی")
            {
                ins = "3";
            }
            else
            {
                ins = "4";
            }
            // For cmbtob, unmatched or empty text becomes "4", the same as the last named option.
            string tob = "1";
            if (cmbtob.Text == "حقیقی")
            {
                tob = "1";
            }
            else if (cmbtob.Text == "مشارکت مدنی")
            {
                tob = "2";
            }
            else if (cmbtob.Text == "اتباع غیر ایرانی")
            {
                tob = "3";
            }
            else
            {
                tob = "4";
            }

            // Replaces the form's invoiceClass field on every call, so body and payment rows from
            // an earlier send are not carried over.
            invoiceClass = new InvoiceClass();
            invoiceClass.header.bbc = txtbbc.Text?.Trim();
            invoiceClass.header.bid = txtbid.Text?.Trim();
            invoiceClass.header.billid = txtbillid.Text?.Trim();
            invoiceClass.header.bpc = txtbpc.Text?.Trim();
            invoiceClass.header.bpn = txtbpn.Text?.Trim();
            invoiceClass.header.cap = txtcap.Text?.Trim();
            invoiceClass.header.crn = txtcrn.Text?.Trim();
            invoiceClass.header.dpvb = txtSalePostalCode.Text?.Trim();
            invoiceClass.header.ft = txtft.Text?.Trim();
            // indati2m and indatim are both the current UTC time in Unix milliseconds, read
            // separately, so they can differ by a millisecond. Unlike getinvoicetext, this stamps
            // the send time rather than the form's load-time mytimestamp.
            invoiceClass.header.indati2m =  new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString() ;
            invoiceClass.header.indatim =  new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
            invoiceClass.header.inno = txtinno.Text?.Trim();
            invoiceClass.header.inp = inp;
            invoiceClass.header.ins = ins;
            invoiceClass.header.insp = txtinsp.Text?.Trim();
            invoiceClass.header.inty = inty;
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
            // tins comes from StaticVariable.taxpayeid, not from the txttins box that
            // getinvoicetext reads.
            invoiceClass.header.tins =  StaticVariable.taxpayeid;
            invoiceClass.header.tob = tob;
            invoiceClass.header.todam = txttodam.Text?.Trim();
            invoiceClass.header.tprdis = txttprdis.Text?.Trim();
            invoiceClass.header.tvam = txttvam.Text?.Trim();
            invoiceClass.header.tvop = txttvop.Text?.Trim();
            // Each grid row, in order, becomes one body entry, with cells looked up by column
            // name. A null cell Value stays null through ?. rather than becoming an empty string.
            for (int i = 0; i < datagridviewBody.Rows.Count; i++)
            {
                body body = new body();

                body.sstid = datagridviewBody.Rows[i].Cells["sstid"].Value?.ToString();
                body.sstt = datagridviewBody.Rows[i].Cells["sstt"].Value?.ToString();
                body.mu =  datagridviewBody.Rows[i].Cells["mu"].Value?.ToString();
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
                body.odt =  datagridviewBody.Rows[i].Cells["odt"].Value?.ToString();
                body.odr = datagridviewBody.Rows[i].Cells["odr"].Value?.ToString();
                body.odam = datagridviewBody.Rows[i].Cells["odam"].Value?.ToString();
                body.olt =  datagridviewBody.Rows[i].Cells["olt"].Value?.ToString();
                body.olr = datagridviewBody.Rows[i].Cells["olr"].Value?.ToString();
                body.olam = datagridviewBody.Rows[i].Cells["olam"].Value?.ToString();
                body.consfee = datagridviewBody.Rows[i].Cells["consfee"].Value?.ToString();
                body.spro = datagridviewBody.Rows[i].Cells["spro"].Value?.ToString();
                body.bros =  datagridviewBody.Rows[i].Cells["bros"].Value?.ToString();
                body.tcpbs = datagridviewBody.Rows[i].Cells["tcpbs"].Value?.ToString();
                body.cop = datagridviewBody.Rows[i].Cells["cop"].Value?.ToString();
                body.vop =datagridviewBody.Rows[i].Cells["vop"].Value?.ToString();
                body.bsrn = datagridviewBody.Rows[i].Cells["bsrn"].Value?.ToString();
                body.tsstam =datagridviewBody.Rows[i].Cells["tsstam"].Value?.ToString();
                invoiceClass.body.Add(body);

            }
            // Same per-row copy for payments; a payment grid with no rows leaves
            // invoiceClass.payments as built by InvoiceClass.
            for (int i = 0; i < paymentDataGrid.Rows.Count; i++)
            {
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

            // Hands off to the static sender, which fetches a token, encrypts, posts and opens the
            // result dialog before this method returns.
            sendDataInvoice(invoiceClass);

        }
        /// <summary>
        /// DataContractJsonSerializer writes the invoice into a memory stream. The output shape
        /// follows InvoiceClass's data-contract setup, and this JSON text is what gets signed and
        /// encrypted.
        /// </summary>
        private static string classtostring(InvoiceClass invoiceClass)
        {
            invoiceInitialaizer invoiceinit = new invoiceInitialaizer();
            DataContractJsonSerializer serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(InvoiceClass));
            MemoryStream stream1 = new MemoryStream();
            serializer.WriteObject(stream1, invoiceClass);
            // Rewinds the stream after WriteObject; without this ReadToEnd starts at the end and
            // returns an empty string.
            stream1.Position = 0;
            StreamReader sr = new StreamReader(stream1);
            string json = sr.ReadToEnd();
            string jsoncode = json.Replace("\"", "\\\"");

            sr.Close();
            stream1.Close();
            return json;
        }
        /// <summary>
        /// Each call performs one full round trip: gettoken, then packet encryption and signing,
        /// then the HTTP send, then a modal result dialog.
        /// </summary>
        internal static void sendDataInvoice(InvoiceClass invoice)
        {
          

            // date and myid feed both the signed headers and the sendInvoiceApiFunc call; the two
            // must carry the same values for the request signature to match.
            long date = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds();
            Guid myid = Guid.NewGuid();
            string privatePublickey = "MIICIjANBgkqhkiG9w0BAQEFAAOCAg8AMIICCgKCAgEAxdzREOEfk3vBQogDPGTMqdDQ7t0oDhuKMZkA+Wm1lhzjjhAGfSUOuDvOKRoUEQwP8oUcXRmYzcvCUgcfoRT5iz7HbovqH+bIeJwT4rmLmFcbfPke+E3DLUxOtIZifEXrKXWgSVPkRnhMgym6UiAtnzwA1rmKstJoWpk9Nv34CYgTk8DKQN5jQJqb9L/Ng0zOEEtI3zA424tsd9zv/kP4/SaSnbbnj0evqsZ29X6aBypvnTnwH9t3gbWM4I9eAVQhPYClawHTqvdaz/O/feqfm06QBFnCgL+CBdjLs30xQSLsPICjnlV1jMzoTZnAabWP6FRzzj6C2sxw9a/WwlXrKn3gldZ7Ctv6Jso72cEeCeUI1tzHMDJPU3Qy12RQzaXujpMhCz1DVa47RvqiumpTNyK9HfFIdhgoupFkxT14XLDl65S55MF6HuQvo/RHSbBJ93FQ+2/x/Q2MNGB3BXOjNwM2pj3ojbDv3pj9CHzvaYQUYM1yOcFmIJqJ72uvVf9Jx9iTObaNNF6pl52ADmh85GTAH1hz+4pR/E9IAXUIl/YiUneYu0G4tiDY4ZXykYNknNfhSgxmn/gPHT+7kL31nyxgjiEEhK0B0vagWvdRCNJSNGWpLtlq4FlCWTAnPI5ctiFgq925e+sySjNaORCoHraBXNEwyiHT2hu5ZipIW2cCAwEAAQ==";
            // A new token is requested on every send and stored in the static Atoken, which also
            // goes into the signed headers and the result form.
            Atoken = gettoken();
            string mydata = "[";




            Dictionary<string, object> headers;

            // With the bound fixed at 1, only the i == 0 branch runs, so the packets array always
            // holds exactly one object.
            for (int i = 0; i < 1; i++)
            {
            
                InvoiceClass invoiceClass1 = new InvoiceClass();
                InvoiceClass invoiceClass = new InvoiceClass();
                invoiceClass = invoice;
                string path = AppDomain.CurrentDomain.BaseDirectory + "Token.txt";
                string data = classtostring(invoiceClass);
                byte[] dataser = System.Text.Encoding.UTF8.GetBytes(data);
                string normalize = CryptoUtils.NormalJson(System.Text.Encoding.UTF8.GetString(dataser), null);
                string one = dataser.GetType().ToString();

              // The data signature is taken over the NormalJson form of the plain serialized
              // invoice, before any encryption, using privatekey.
              string sign1 = CryptoUtils.SignData(CryptoUtils.NormalJson(Encoding.UTF8.GetString(dataser), null), privatekey);
               string encryptdata;

                // RandomHex(32) gives 64 hex characters (32 bytes) for the key and RandomHex(16)
                // gives 32 hex characters (16 bytes) for the IV.
                string symetricKey = RandomHex(32);
                string ivHex = RandomHex(16);
                byte[] keyBytes = CryptoUtils.StringToByteArray(symetricKey);
                byte[] Iv = CryptoUtils.StringToByteArray(ivHex);
                // The serialized bytes go through xorString.xor with the key bytes first, and
                // AesEncrypt receives that result, not the raw JSON. A receiver has to undo AES
                // and then the xor step.
                byte[] encryctdatavi = xorString.xor(keyBytes, dataser);
                encryptdata = CryptoUtils.AesEncrypt(encryctdatavi, keyBytes, Iv);

                // The hex text of the key is passed to EncryptData, not keyBytes, together with
                // the base64 public-key string above.
                string encryctkey = CryptoUtils.EncryptData(symetricKey, privatePublickey);

               // The request is built from the hand-written JSON string below, which repeats these
               // values. A field changed here must also be changed in that string, including the
               // fixed encryptionKeyId literal that appears in both.
               PacketClass packetClass = new PacketClass();
                string guid = System.Guid.NewGuid().ToString();
                packetClass.retry = null;
                packetClass.data = encryptdata;
                packetClass.data = encryptdata;
                packetClass.packetType = "INVOICE.V01";
                packetClass.encryptionKeyId = "6a2bcd88-a871-4245-a393-2843eafe6e02"; 
                packetClass.symmetricKey =encryctkey;
                packetClass.iv  = ivHex;
                packetClass.fiscalId = globalfiscalid;
                packetClass.dataSignature = sign1;
                packetClass.uid = guid;
                string mydatacontrol="";
                string myfinaldata="";

                if (i==0)
                {
                    // The packet object is written as literal text with retry fixed to null. The
                    // trailing CRLF and spaces are whitespace inside the array and do not change
                    // the JSON value.
                    mydatacontrol = mydatacontrol + "{\"uid\":\"" + packetClass.uid.ToString() + "\",\"retry\":null,\"data\":\"" + encryptdata + "\",\"packetType\":\"INVOICE.V01\",\"encryptionKeyId\":\"6a2bcd88-a871-4245-a393-2843eafe6e02\",\"symmetricKey\":\"" 
                        + encryctkey + "\",\"iv\":\"" +ivHex + "\",\"fiscalId\":\"" + packetClass.fiscalId + "\",\"dataSignature\":\"" + sign1 + "\"}\r\n                ";
                    mydata = mydata  + mydatacontrol ;

                }
                else
                {
                    myfinaldata = myfinaldata + "{\"uid\":\"" + packetClass.uid.ToString() + "\",\"retry\":null,\"data\":\"" + encryptdata + "\",\"packetType\":\"INVOICE.V01\",\"encryptionKeyId\":\"6a2bcd88-a871-4245-a393-2843eafe6e02\",\"symmetricKey\":\""
                               + encryctkey + "\",\"iv\":\"" + ivHex + "\",\"fiscalId\":\"" + packetClass.fiscalId + "\" ,\"dataSignature\":\"" + sign1 + "\"},";
                    mydata = mydata + myfinaldata;

                }
            }
            mydata = mydata + "]";
            headers = new Dictionary<string, object>
            {
                {"timestamp", date.ToString()},
                {"requestTraceId", myid.ToString()},
                {"Authorization", Atoken  }
            };
            // The second signature covers the normalized packet array plus timestamp,
            // requestTraceId and Authorization, and uses privatekeytsp rather than the key that
            // signed the invoice data.
            string normalizedStr = CryptoUtils.NormalJson(mydata, headers);
            string sign2;
            sign2 = CryptoUtils.SignData(normalizedStr, privatekeytsp);

            // The body wraps the same mydata text that was signed, with "time" fixed to 1 and the
            // signature from sign2.
            string requestBody = "{\r\n                \"time\": 1,\"packets\":" + mydata + ",\r\n            \"signature\": \"" + sign2 + "\"}";
    
            var invoiceApi = new SendInvoiceApi2();
           
            
            string tim = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
            string myi = Guid.NewGuid().ToString();
            
         
            // The response must contain at least one '*'. The part before it is shown as the
            // reference id, and the part after it, with any '#' removed, is shown as the uid. A
            // reply without '*' makes data2[1] throw.
            string myresult = invoiceApi.sendInvoiceApiFunc(requestBody, date.ToString(), Atoken, myid.ToString());
            string[] data1 = myresult.Split('#');
            string[] data2 = myresult.Split('*');
            FrmResultSending frmResultSending = new FrmResultSending();
            frmResultSending.txtrefrenceid.Text = data2[0];
            frmResultSending.txtuid.Text= data2[1].Replace("#","");
            // The result form gets the same token used for this request. ShowDialog blocks until
            // the user closes it.
            frmResultSending.Atoken = Atoken;

            frmResultSending.ShowDialog();
        }
        /// <summary>
        /// Fills byteCount bytes from RNGCryptoServiceProvider. BitConverter.ToString gives
        /// "AB-CD-…", and removing the dashes leaves 2 × byteCount uppercase hex characters, e.g.
        /// 16 bytes → 32 characters.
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
        /// <summary>
        /// Upper-cases the input, then replaces each letter A–Z with its ASCII code in decimal and
        /// keeps every other character. For example "a1b" → "A1B" → "65" + "1" + "66" = "65166". A
        /// null argument throws at ToUpper.
        /// </summary>
        private static string converchar(string Fisid)
        {
            Fisid = Fisid.ToUpper();
            string converted = "";
            for (int i = 0; i < Fisid.Count(); i++)
            {
                switch (Fisid[i])
                {

                    case 'A':
                        converted = converted + ((byte)'A');
                        break;
                    case 'B':
                        converted = converted + ((byte)'B');
                        break;
                    case 'C':
                        converted = converted + ((byte)'C');
                        break;
                    case 'D':
                        converted = converted + ((byte)'D');
                        break;
                    case 'E':
                        converted = converted + ((byte)'E');
                        break;
                    case 'F':
                        converted = converted + ((byte)'F');
                        break;
                    case 'G':
                        converted = converted + ((byte)'G');
                        break;
                    case 'H':
                        converted = converted + ((byte)'H');
                        break;
                    case 'I':
                        converted = converted + ((byte)'I');
                        break;
                    case 'J':
                        converted = converted + ((byte)'J');
                        break;
                    case 'K':
                        converted = converted + ((byte)'K');
                        break;
                    case 'L':
                        converted = converted + ((byte)'L');
                        break;
                    case 'M':
                        converted = converted + ((byte)'M');
                        break;
                    case 'N':
                        converted = converted + ((byte)'N');
                        break;
                    case 'O':
                        converted = converted + ((byte)'O');
                        break;
                    case 'P':
                        converted = converted + ((byte)'P');
                        break;
                    case 'Q':
                        converted = converted + ((byte)'Q');
                        break;
                    case 'R':
                        converted = converted + ((byte)'R');
                        break;
                    case 'S':
                        converted = converted + ((byte)'S');
                        break;
                    case 'T':
                        converted = converted + ((byte)'T');
                        break;
                    case 'U':
                        converted = converted + ((byte)'U');
                        break;
                    case 'V':
                        converted = converted + ((byte)'V');
                        break;
                    case 'W':
                        converted = converted + ((byte)'W');
                        break;
                    case 'X':
                        converted = converted + ((byte)'X');
                        break;
                    case 'Y':
                        converted = converted + ((byte)'Y');
                        break;
                    case 'Z':
                        converted = converted + ((byte)'Z');
                        break;

                    default:
                        converted = converted + Fisid[i];
                        break;
                }
            }

            return converted;
        }
        /// <summary>
        /// Builds a tax id from globalfiscalid, the UTC day number and a random serial, and records
        /// the next serial in InvoiceNo.txt.
        /// </summary>
        public string GenerateTaxId()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory ;
            // Whole days since the Unix epoch. For example day 19500 gives fisdate "019500" and sp
            // "04C2C", because 19500 is 0x4C2C.
            long counter = Convert.ToInt64(new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds()) / 86400;
            string fisdate = "0" + counter.ToString();
            string sp = "0" + counter.ToString("X");
            string FiscalId = globalfiscalid; 
            var rd = new Random();
            // Random.Next(10, 99999999) returns 10..99999998. Adding serialCounter and then
            // incrementing it means two calls that draw the same number still differ by at least
            // one.
            long myid = rd.Next(10, 99999999) + (serialCounter++);
            // The same serial appears in two forms. For example 255 becomes "000000000255" for the
            // check input and "FF", left-padded to "00000000FF", for the returned id.
            string serialDigits = myid.ToString("000000000000");
            string serialHex = myid.ToString("X");
            string paddedSerialHex = serialHex.PadLeft(10, '0');
            var verhoeff = new Verhoeff();
            string text = converchar(FiscalId.Trim()) + fisdate + serialDigits;
            // The check value is computed over the decimal form (converchar fiscal id, decimal
            // day, 12-digit serial). The returned id instead uses the raw fiscal id with the hex
            // day and hex serial, so the check is not taken over the returned characters
            // themselves.
            string checksite = verhoeff.generateVerhoeff(converchar(FiscalId.Trim()) + fisdate + serialDigits);
            string pathcount = path + "InvoiceNo.txt";
            string textcount = (myid + 1).ToString();
            // Overwrites InvoiceNo.txt in the application base directory with myid + 1 on every
            // call. A write failure throws out of this method and its button handler.
            File.WriteAllText(pathcount, textcount);
            return FiscalId.Trim() + sp + paddedSerialHex + checksite;
       
        }


        /// <summary>
        /// Static variant that neither touches serialCounter nor writes any file; it builds the id
        /// the same way as GenerateTaxId.
        /// </summary>
        public static string GenerateMyTaxId(string myinno, string timestamp)
        {
            try
            {
                Random rnd = new Random();
                // x is 53000..99999 and myend is 25000..523658, and their decimal texts are
                // joined. For example 53000 and 25000 give 5300025000, so the serial always has 10
                // or 11 digits and fits in a long.
                int x = rnd.Next(53000, 100000);
                int myend = rnd.Next(25000, 523659);
                string mystring = x.ToString() + myend.ToString();
                long mytaxid = Convert.ToInt64(mystring);
                // Seconds divided by 86400 give whole days since 1970-01-01 UTC, the same day
                // count GenerateTaxId uses.
                long counter = Convert.ToInt64(new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds()) / 86400;
                string fisdate = "0" + counter.ToString();
                string sp = "0" + counter.ToString("X");
                string FiscalId = globalfiscalid;
                string serialDigits = mytaxid.ToString("000000000000");
                string serialHex = mytaxid.ToString("X");
                string paddedSerialHex = serialHex.PadLeft(10, '0');
                var verhoeff = new Verhoeff();
                string text = converchar(FiscalId.Trim()) + fisdate + serialDigits;
                string checksite = verhoeff.generateVerhoeff(converchar(FiscalId.Trim()) + fisdate + serialDigits);
                return FiscalId.Trim() + sp + paddedSerialHex + checksite;
            }
            catch
            {
                // Any exception, such as a null globalfiscalid reaching Trim, produces the literal
                // "error" instead of throwing, so callers must test for that value.
                return "error";
            }
        }
       
        /// <summary>
        /// Requests an access token by sending a signed GET_TOKEN packet. Its return value becomes
        /// the Authorization header for invoice sends.
        /// </summary>
        public static string gettoken()
        {

            var date = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds();
            string path = AppDomain.CurrentDomain.BaseDirectory + "AToken.txt";
            string Atoken;
            Dictionary<string, object> headers;
            // Both headers carry the same millisecond timestamp, and that timestamp is also passed
            // to SendTokenApiFunc, so the signed and sent values agree.
            headers = new Dictionary<string, object>
            {
                {"timestamp", date.ToString()},
                {"requestTraceId", date.ToString()},
            };
           // username is spliced into the JSON text without escaping, so a double quote or
           // backslash in it would produce malformed JSON.
           string mydatasend = "{\"uid\": null,\"packetType\": \"GET_TOKEN\",\"retry\": false,\"data\":{\"username\": \"" + username+ "\"\r\n" +
   "                            },\"encryptionKeyId\": \"\",\"symmetricKey\": \"\",\"iv\": \"\",\"fiscalId\": \"\",\"dataSignature\":\"\"}";
            string normalizedStr = CryptoUtils.NormalJson(mydatasend, headers);
            string sign;
            // The packet text and headers are normalized together and signed with privatekeytsp.
            // The outer request carries the packet and this signature side by side.
            sign = CryptoUtils.SignData(normalizedStr, privatekeytsp);
           string tokenRequest= "{\r\n" +
                "                     \"packet\":" + mydatasend + ",\r\n" +
                "                    \"signature\": \"" + sign + "\"}";
            var tokenApi = new SendTokenApi();
            Atoken = tokenApi.SendTokenApiFunc(date.ToString(),   tokenRequest);
           
            
            return Atoken;
        }
        /// <summary>
        /// Builds an InvoiceClass straight from the controls without sending it. Unlike
        /// sendtextforsendinvoice, it copies combo-box texts as shown rather than mapping them to
        /// codes. It also does not trim values, reads tins from txttins and takes indatim from
        /// mytimestamp.
        /// </summary>
        public InvoiceClass getinvoicetext()
        {
            InvoiceClass invoiceClass = new InvoiceClass();

            invoiceClass.header.taxid = txttaxid.Text;
            invoiceClass.header.indatim = mytimestamp;
            invoiceClass.header.inno = txtinno.Text;
            invoiceClass.header.inty = cmbinty.Text;
            invoiceClass.header.inp = cmbinp.Text;
            invoiceClass.header.ins = cmbins.Text;
            invoiceClass.header.tins= txttins.Text;
            invoiceClass.header.tinb = txttinb.Text;
            invoiceClass.header.crn = txtcrn.Text;
            invoiceClass.header.sbc = txtsbc.Text;
            invoiceClass.header.bbc = txtbbc.Text;
            invoiceClass.header.bid = txtbid.Text;
            invoiceClass.header.bpc = txtbpc.Text;
            invoiceClass.header.billid = txtbillid.Text;
            invoiceClass.header.tprdis = txttprdis.Text;
            invoiceClass.header.tdis = txttdis.Text;
            invoiceClass.header.tadis = txttadis.Text;
            invoiceClass.header.tvam = txttvam.Text;
            invoiceClass.header.todam = txttodam.Text;
            invoiceClass.header.tbill = txttbill.Text;
            // Body rows copy fewer cells than the send path: cut, exr, vop and bsrn are not read
            // here.
            for (int i = 0; i < datagridviewBody.Rows.Count; i++)
            {
                body body = new body();
                body.sstid = datagridviewBody.Rows[i].Cells["sstid"].Value?.ToString();
                body.sstt = datagridviewBody.Rows[i].Cells["sstt"].Value?.ToString();
                body.am = datagridviewBody.Rows[i].Cells["am"].Value?.ToString();
                body.mu = datagridviewBody.Rows[i].Cells["mu"].Value?.ToString();
                body.fee = datagridviewBody.Rows[i].Cells["fee"].Value?.ToString();
                body.cfee = datagridviewBody.Rows[i].Cells["cfee"].Value?.ToString();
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
                body.tsstam = datagridviewBody.Rows[i].Cells["tsstam"].Value?.ToString();
                invoiceClass.body.Add(body);
            }
            for (int i = 0; i < paymentDataGrid.Rows.Count; i++)
            {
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

            return invoiceClass;
        }
        /// <summary>
        /// The epoch, built with unspecified kind, is converted with ToLocalTime, which treats it
        /// as UTC and shifts it to local time. The result is therefore the Unix seconds, fraction
        /// included, of a local-time value.
        /// </summary>
        private static double ConvertDateTimeToTimestamp(DateTime value)
        {
            TimeSpan span = (value - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime());
            return (double)span.TotalSeconds;
        }
        private void button6_Click(object sender, EventArgs e)
        {
            // Each click writes InvoiceNo.txt and advances serialCounter through GenerateTaxId.
            txttaxid.Text = GenerateTaxId();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            PersianCalendar cal = new PersianCalendar();
            DateTime date = DateTime.Now.AddDays(-10);
            DateTime date1 = DateTime.Now;
            // Dates are written as Persian-calendar year/month/day with no zero padding, e.g.
            // "1402/7/5". The start box is set ten days before today and the end box to today.
            txtStartDay.Value.FarsiSelectedDate = string.Format("{0}/{1}/{2}", cal.GetYear(date), cal.GetMonth(date), cal.GetDayOfMonth(date));
            txtEndDay.Value.FarsiSelectedDate = string.Format("{0}/{1}/{2}", cal.GetYear(date1), cal.GetMonth(date1), cal.GetDayOfMonth(date1));
            initGridInvoice();
           
            // The invoice number is the stored SerialNumber plus 1000, padded to ten digits; e.g.
            // "25" becomes "0000001025". A non-numeric setting throws during load.
            txtinno.Text = (Convert.ToInt32(Settings.Default.SerialNumber) + 1000).ToString("0000000000");
            txttins.Text = StaticVariable.taxpayeid;
            PersianCalendar pc = new PersianCalendar();
            var myd = pc.GetYear(DateTime.Now) + "/" + pc.GetMonth(DateTime.Now) + "/" + pc.GetDayOfMonth(DateTime.Now);
            txtIndatim.Text = myd;
            // mytimestamp is taken once here, so every getinvoicetext call on this form instance
            // reuses the load time rather than the current time.
            mytimestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();

        }

        private void txtindatim_TextChanged(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

     

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void txtinno_TextChanged(object sender, EventArgs e)
        {

        }



        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void button7_Click(object sender, EventArgs e)
        {

        }

        private void button8_Click(object sender, EventArgs e)
        {
           

        }

        private void button9_Click(object sender, EventArgs e)
        {
          
        }
    }
}
