/*
 * Edits one invoice on a form: it builds tax ids, loads an invoice JSON file into header text
 * boxes and two grids, and copies the form back into an InvoiceClass. A tax id joins the trimmed
 * globalfiscalid, the UTC day count since the Unix epoch in hex, a random number in hex and a
 * check digit. The check digit is computed over the decimal forms of the same parts, after
 * converchar has turned the id's letters into digits. gettoken signs a GET_TOKEN packet with
 * privatekeytsp and posts it through SendTokenApi. mytimestamp, set in Form2_Load, later becomes
 * the invoice's indatim in getinvoicetext.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InvoiceOnline;
using Newtonsoft.Json;

namespace InvoiceOnline
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Upper-cases the id, then replaces each letter A to Z with its character code in decimal
        /// and keeps every other character as it is; for example "ab1" becomes "AB1" and then
        /// "65661". Characters outside A to Z pass through unchanged, such as accented letters,
        /// spaces or dashes. So the result is all digits only when the input holds only A to Z and
        /// digits. A null input throws at ToUpper.
        /// </summary>
        private static string converchar(string Fisid)
        {
            Fisid = Fisid.ToUpper();

            string fiscs = "";

            // Count() is the LINQ count of the string's characters, so it equals its Length.
            for (int i=0;i<Fisid.Count();i++)
            {
                switch(Fisid[i])
                {
                    case 'A':fiscs = fiscs + 65.ToString(); break;
                    case 'B':fiscs = fiscs + 66.ToString(); break;
                    case 'C':fiscs = fiscs + 67.ToString(); break;
                    case 'D':fiscs = fiscs + 68.ToString(); break;
                    case 'E':fiscs = fiscs + 69.ToString(); break;
                    case 'F':fiscs = fiscs +70.ToString(); break;
                    case 'G':fiscs = fiscs + 71.ToString(); break;
                    case 'H':fiscs = fiscs + 72.ToString(); break;
                    case 'I':fiscs = fiscs + 73.ToString(); break;
                    case 'J':fiscs = fiscs + 74.ToString(); break;
                    case 'K':fiscs = fiscs + 75.ToString(); break;
                    case 'L':fiscs = fiscs + 76.ToString(); break;
                    case 'M':fiscs = fiscs + 77.ToString(); break;
                    case 'N':fiscs = fiscs + 78.ToString(); break;
                    case 'O':fiscs = fiscs +79.ToString(); break;
                    case 'P':fiscs = fiscs + 80.ToString(); break;
                    case 'Q':fiscs = fiscs + 81.ToString(); break;
                    case 'R':fiscs = fiscs + 82.ToString(); break;
                    case 'S':fiscs = fiscs + 83.ToString(); break;
                    case 'T':fiscs = fiscs + 84.ToString(); break;
                    case 'U':fiscs = fiscs +85.ToString(); break;
                    case 'V':fiscs = fiscs +86.ToString(); break;
                    case 'W':fiscs = fiscs + 87.ToString(); break;
                    case 'X':fiscs = fiscs +88.ToString(); break;
                    case 'Y':fiscs = fiscs +89.ToString(); break;
                    case 'Z':fiscs = fiscs +90.ToString(); break;
            
            
                    default:fiscs = fiscs+Fisid[i].ToString();break;
                }
            }
            return fiscs; 
        }

        /// <summary>
        /// Returns a new id and, as a side effect, overwrites InvoiceNo.txt in the application
        /// folder. The check digit is taken over the decimal forms of the day count and random
        /// number, while the returned text carries their hex forms. Anyone checking the digit has
        /// to convert the hex parts back to decimal first.
        /// </summary>
        public string GenerateTaxId()
        {

            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Integer division by 86400 drops the part of the current day; for a count of 19500,
            // utime is "019500" and utimehex is "04C2C".
            Int64 uxtime = Convert.ToInt64((new DateTimeOffset(DateTime.UtcNow)).ToUnixTimeSeconds()/86400);
            string utime = "0" + uxtime.ToString();
            string utimehex = "0" + uxtime.ToString("X");
        
            var rand = new Random();
            string fiscs = globalfiscalid;
            // rand.Next gives 10 to 99999998, and the counter's value before its increment is
            // added, so the counter rises by one on each call.
            var randomValue = rand.Next(10, 99999999) + serialCounter++;
            // The decimal form is padded to at least 12 digits and the upper-case hex form to at
            // least 10 characters; for 255 these are "000000000255" and "00000000FF". Longer
            // values are not cut, so they would lengthen the id.
            string rnd = randomValue.ToString("000000000000");
            string rndhex = randomValue.ToString("X");
            string rndhexpadded = rndhex.PadLeft(10, '0');
            Verhoeff v = new Verhoeff();
            // A null globalfiscalid throws at Trim, and nothing in this method catches it, so the
            // exception reaches the caller.
            string checkdigit = v.generateVerhoeff(converchar(fiscs.Trim()) + utime + rnd);
            string mypath = (baseDirectory + "InvoiceNo.txt");
            // The file receives randomValue + 1 in decimal, replacing any earlier content; a
            // failed write throws before any id is returned.
            string String_Serial = (randomValue+1).ToString();
            File.WriteAllText(mypath, String_Serial);

            // The parts are joined with no separator, so their widths fix where each one starts;
            // utimehex is five characters for day counts from 4096 to 65535.
            return fiscs.Trim() + utimehex + rndhexpadded + checkdigit;
        }

        /// <summary>
        /// Uses the same id layout as GenerateTaxId but takes the number from two random parts,
        /// writes no file and leaves serialCounter alone. Any exception, such as a null
        /// globalfiscalid, gives back the text "error" instead of an id, so callers must test for
        /// that value.
        /// </summary>
        public string GenerateMyTaxId(string myinno,string timestamp)
        {
            try
            {


                var rand = new Random();

               // firstpart has five digits, from 53000 to 99999; secondpart is drawn from the same
               // generator, runs from 25000 to 523658, and so has five or six digits.
               int firstpart= rand.Next(53000, 100000);
                var rand2 = new Random();
                int secondpart = rand.Next(25000, 523659);

            // The parts are joined as text, not added: 60000 and 30000 give "6000030000". The
            // result has 10 or 11 digits, fits Int64 and stays within both the 12-digit decimal
            // pad and the 10-character hex pad below.
            string number = (firstpart.ToString()) + (secondpart.ToString());
                Int64 firstnumber =Convert.ToInt64(number);
               

                // Whole days since the Unix epoch in UTC, as in GenerateTaxId.
                Int64 uxtime = Convert.ToInt64((new DateTimeOffset(DateTime.UtcNow)).ToUnixTimeSeconds() / 86400);
                string utime = "0" + uxtime.ToString();
                string utimehex = "0" + uxtime.ToString("X");

                string fiscs = globalfiscalid;
         
              
                string rnd = firstnumber.ToString("000000000000");
                string rndhex = firstnumber.ToString("X");
                string rndhexpadded = rndhex.PadLeft(10, '0');
                Verhoeff v = new Verhoeff();
                // Same check input as in GenerateTaxId: the converted fiscal id, then the decimal
                // day count, then the 12-digit decimal number.
                string checkdigit = v.generateVerhoeff(converchar(fiscs.Trim()) + utime + rnd);
               

                return fiscs.Trim() + utimehex + rndhexpadded + checkdigit;
                 
                           
            

            }
            catch
            {

                return ("error");
            }
         }

        /// <summary>
        /// Builds a signed GET_TOKEN request for the current username and returns whatever
        /// SendTokenApiFunc returns for it.
        /// </summary>
        public String gettoken()
        {


            // The same millisecond value goes into the header's timestamp and requestTraceId and
            // is passed as the first argument to SendTokenApiFunc. So the signed header and the
            // request carry one value.
            Int64 timestamp = (new DateTimeOffset(DateTime.UtcNow)).ToUnixTimeMilliseconds();

            string mypath = AppDomain.CurrentDomain.BaseDirectory + "AToken.txt";

            Dictionary<string, object> myheader = new Dictionary<string, object>();
            myheader["timestamp"] = timestamp.ToString();
            myheader["requestTraceId"] = timestamp.ToString();


              // username is inserted between quotes as-is, so it must hold no quote, backslash or
              // control character for the packet to stay valid JSON. The key, iv, fiscalId and
              // dataSignature fields are sent as empty strings.
              string jsontext = "{\"uid\": null,\"packetType\": \"GET_TOKEN\",\"retry\": false,\"data\":{\"username\": \"" + username+ "\"\r\n                            },\"encryptionKeyId\": \"\",\"symmetricKey\": \"\",\"iv\": \"\",\"fiscalId\": \"\",\"dataSignature\":\"\"}";

            // The signature is taken over the text CryptoUtils.NormalJson builds from the packet
            // together with the header, not over the raw jsontext. Changing jsontext or the header
            // after this point would leave a signature over different text.
            string normaljson = CryptoUtils.NormalJson(jsontext, myheader);


            string signingnormaljsonvalue = CryptoUtils.SignData(normaljson, privatekeytsp);


            // The raw jsontext is embedded unchanged beside the signature; the header dictionary
            // itself is not in postdata, and only its timestamp travels, as the first argument
            // below.
            string postdata = "{\r\n                     \"packet\":" + jsontext + ",\r\n                    \"signature\": \"" + signingnormaljsonvalue + "\"}";

            SendTokenApi sendtoken = new SendTokenApi();
             return sendtoken.SendTokenApiFunc(timestamp.ToString(), postdata);

        }


        /// <summary>
        /// Copies the form into an InvoiceClass, with every header field and line column the file
        /// load fills. Empty grid cells become null strings rather than empty ones.
        /// </summary>
        public InvoiceClass getinvoicetext()
        {
            InvoiceClass totalbodyitems = new InvoiceClass();

            // Header strings are copied exactly as typed, with no trimming or number checks.
            // indatim is taken from mytimestamp, the load-time milliseconds, not from txtIndatim,
            // which shows the Persian date.
            totalbodyitems.header.taxid = txttaxid.Text;
            totalbodyitems.header.indatim = mytimestamp;
            totalbodyitems.header.inno = txtinno.Text;
            totalbodyitems.header.irtaxid = txtirtaxid.Text;
            totalbodyitems.header.inty = txtinty.Text;
            totalbodyitems.header.inp = txtinp.Text;
            totalbodyitems.header.ins = txtins.Text;
            totalbodyitems.header.tins = txttins.Text;
            totalbodyitems.header.tinb = txttinb.Text;
            totalbodyitems.header.tob = txttob.Text;
            totalbodyitems.header.scln = txtscln.Text;
            totalbodyitems.header.scc = txtscc.Text;
            totalbodyitems.header.setm = txtsetm.Text;
            totalbodyitems.header.cap = txtcap.Text;
            totalbodyitems.header.insp = txtinsp.Text;
            totalbodyitems.header.tvop = txttvop.Text;
            totalbodyitems.header.tax17 = txttax17.Text;
            totalbodyitems.header.crn = txtcrn.Text;
            totalbodyitems.header.sbc = txtsbc.Text;
            totalbodyitems.header.bbc = txtbbc.Text;
            totalbodyitems.header.bid = txtbid.Text;
            totalbodyitems.header.bpc = txtbpc.Text;
            totalbodyitems.header.billid = txtbillid.Text;
            totalbodyitems.header.tprdis = txttprdis.Text;
            totalbodyitems.header.tdis = txttdis.Text;
            totalbodyitems.header.tadis = txttadis.Text;
            totalbodyitems.header.tvam = txttvam.Text;
            totalbodyitems.header.todam = txttodam.Text;
            totalbodyitems.header.tbill = txttbill.Text;
           

            // Rows are read in index order, one body entry each; the names given to Cells must
            // match the grid's column names, or the indexer throws ArgumentException.
            for (int i = 0; i < datagridviewBody.Rows.Count; i++)
            {
                body mybodyitem = new body();
                mybodyitem.sstid = datagridviewBody.Rows[i].Cells["sstid"].Value?.ToString();
                mybodyitem.sstt = datagridviewBody.Rows[i].Cells["sstt"].Value?.ToString();
                mybodyitem.am = datagridviewBody.Rows[i].Cells["am"].Value?.ToString();
                mybodyitem.mu = datagridviewBody.Rows[i].Cells["mu"].Value?.ToString();
                mybodyitem.fee = datagridviewBody.Rows[i].Cells["fee"].Value?.ToString();
                mybodyitem.cfee = datagridviewBody.Rows[i].Cells["cfee"].Value?.ToString();
                mybodyitem.cut = datagridviewBody.Rows[i].Cells["cut"].Value?.ToString();

                mybodyitem.prdis = datagridviewBody.Rows[i].Cells["prdis"].Value?.ToString();
                mybodyitem.dis = datagridviewBody.Rows[i].Cells["dis"].Value?.ToString();
                mybodyitem.adis = datagridviewBody.Rows[i].Cells["adis"].Value?.ToString();
                mybodyitem.vra = datagridviewBody.Rows[i].Cells["vra"].Value?.ToString();
                mybodyitem.vam = datagridviewBody.Rows[i].Cells["vam"].Value?.ToString();
                mybodyitem.odt = datagridviewBody.Rows[i].Cells["odt"].Value?.ToString();
                mybodyitem.odr = datagridviewBody.Rows[i].Cells["odr"].Value?.ToString();
                mybodyitem.odam = datagridviewBody.Rows[i].Cells["odam"].Value?.ToString();
                mybodyitem.olt = datagridviewBody.Rows[i].Cells["olt"].Value?.ToString();
                mybodyitem.olr = datagridviewBody.Rows[i].Cells["olr"].Value?.ToString();
                mybodyitem.olam = datagridviewBody.Rows[i].Cells["olam"].Value?.ToString();
                mybodyitem.consfee = datagridviewBody.Rows[i].Cells["consfee"].Value?.ToString();
                mybodyitem.spro = datagridviewBody.Rows[i].Cells["spro"].Value?.ToString();
                mybodyitem.bros = datagridviewBody.Rows[i].Cells["bros"].Value?.ToString();
                mybodyitem.tcpbs = datagridviewBody.Rows[i].Cells["tcpbs"].Value?.ToString();
                mybodyitem.cop = datagridviewBody.Rows[i].Cells["cop"].Value?.ToString();
                mybodyitem.vop = datagridviewBody.Rows[i].Cells["vop"].Value?.ToString();
               mybodyitem.tsstam=datagridviewBody.Rows[i].Cells["tsstam"].Value?.ToString();
            



                totalbodyitems.body.Add(mybodyitem);

            }

            // Payment rows follow the same rule, one payments entry per row, read by column name.
            for (int i = 0; i < paymentDataGrid.Rows.Count; i++)
            {

                payments payment = new payments();
                payment.iinn= paymentDataGrid.Rows[i].Cells["iinn"].Value?.ToString();
                payment.acn= paymentDataGrid.Rows[i].Cells["acn"].Value?.ToString();
                payment.trmn= paymentDataGrid.Rows[i].Cells["trmn"].Value?.ToString();
                payment.trn= paymentDataGrid.Rows[i].Cells["trn"].Value?.ToString();
                payment.pcn= paymentDataGrid.Rows[i].Cells["pcn"].Value?.ToString();
                payment.pid= paymentDataGrid.Rows[i].Cells["pid"].Value?.ToString();
                payment.pdt= paymentDataGrid.Rows[i].Cells["pdt"].Value?.ToString();
                totalbodyitems.payments.Add(payment);

            }
            // Each extdatagrid row adds a new extension with no values copied from the row, so
            // only the list's length follows the grid.
            for (int i = 0; i < extdatagrid.Rows.Count; i++)
            {

                extension extitem = new extension();
          
                totalbodyitems.extension.Add(extitem);

            }

            return totalbodyitems;

        }

    
        

        /// <summary>
        /// Returns the seconds between value and the epoch taken in local time; a value equal to
        /// that local epoch gives 0. DateTime subtraction ignores Kind, so passing a UTC value
        /// shifts the result by the local offset from UTC.
        /// </summary>
        private static Double ConvertDateTimeToTimestamp(DateTime value)
        {
            TimeSpan span = (value - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime());
            return span.TotalSeconds;
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Besides filling the box, GenerateTaxId rewrites InvoiceNo.txt each time the button
            // is pressed.
            txttaxid.Text = GenerateTaxId();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            initGridInvoice();

            // Adds 1000 to the SerialNumber setting and pads to ten digits, so "25" shows as
            // "0000001025". If the setting is text that is not a whole number, Convert.ToInt32
            // throws and the rest of the load is skipped.
            txtinno.Text = (Convert.ToInt32(InvoiceOnline.Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000");
            txttins.Text = StaticVariable.taxpayeid;
            PersianCalendar P_Cal = new PersianCalendar();
            // Persian year, month and day are joined with "/" without zero padding, so one-digit
            // months and days take a single character.
            string myPersianDate = P_Cal.GetYear(DateTime.Now).ToString() + "/" + P_Cal.GetMonth(DateTime.Now).ToString() + "/" + P_Cal.GetDayOfMonth(DateTime.Now).ToString();
            txtIndatim.Text = myPersianDate;

           // Fixed once per form load as UTC milliseconds since the epoch; every invoice built by
           // getinvoicetext from this form reuses it as indatim.
           mytimestamp = (new DateTimeOffset(DateTime.UtcNow)).ToUnixTimeMilliseconds().ToString();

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

        private void دریافتفایلصورتحسابToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String json="";
            InvoiceClass myinvoiceobj;
            
            try
            {
                // A cancelled dialog returns at once, so the file chosen before is not read
                // again. A file that cannot be read or is not invoice JSON, an empty file or a null
                // header returns as well, without changing the form.
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
               json = File.ReadAllText(openFileDialog1.FileName);
                // Newtonsoft matches JSON property names to InvoiceClass members without regard to
                // case by default, and properties absent from the file keep whatever defaults
                // InvoiceClass gives.
                myinvoiceobj = JsonConvert.DeserializeObject<InvoiceClass>(json);
                if (myinvoiceobj?.header == null)
                    return;
            }
             catch
            {
                return;
            }




            // A body, payments or extension list given as null in the file adds no rows.

            txtins.Text = myinvoiceobj.header.ins;
            // Header boxes are overwritten, not merged; a null field sets Text to null, which a
            // TextBox shows as empty, so a value typed earlier is lost.
            txttaxid.Text = myinvoiceobj.header.taxid;
            txtinty.Text = myinvoiceobj.header.inty;
            txtinno.Text = myinvoiceobj.header.inno;
            txtirtaxid.Text = myinvoiceobj.header.irtaxid;
            txtinp.Text = myinvoiceobj.header.inp;
            txttins.Text = myinvoiceobj.header.tins;
            txttob.Text = myinvoiceobj.header.tob;
            txtbid.Text = myinvoiceobj.header.bid;
            txttinb.Text = myinvoiceobj.header.tinb;
            txtsbc.Text = myinvoiceobj.header.sbc;
            txtcrn.Text = myinvoiceobj.header.crn;
            txtbpc.Text = myinvoiceobj.header.bpc;

            txtbbc.Text = myinvoiceobj.header.bbc;
            txtscln.Text = myinvoiceobj.header.scln;
            txtscc.Text = myinvoiceobj.header.scc;
            
            txtcrn.Text = myinvoiceobj.header.crn;
            txtbillid.Text = myinvoiceobj.header.billid;

            txttprdis.Text = myinvoiceobj.header.tprdis;
            txttdis.Text = myinvoiceobj.header.tdis;
            txttadis.Text = myinvoiceobj.header.tadis;
            txttvam.Text = myinvoiceobj.header.tvam;
            txttodam.Text = myinvoiceobj.header.todam;
            txttbill.Text = myinvoiceobj.header.tbill;
            txtsetm.Text = myinvoiceobj.header.setm;
            txtcap.Text = myinvoiceobj.header.cap;

            txtinsp.Text = myinvoiceobj.header.insp;
            txttvop.Text = myinvoiceobj.header.tvop;
            txttax17.Text = myinvoiceobj.header.tax17;

            if (myinvoiceobj.body?.Count>0)
            {
                // Rows.Add returns the index of the new row, so a second file's lines go below
                // the rows already in the grid.
                for (int i=0;i<myinvoiceobj.body.Count;i++)
                {
                    int row = datagridviewBody.Rows.Add();
                    // The item values are strings or null here, so ?.ToString() keeps null cells
                    // null. The cell writes are outside the try, so an unknown column name throws
                    // out of the handler and leaves the rows already added in place.
                    datagridviewBody.Rows[row].Cells["sstid"].Value = myinvoiceobj.body[i].sstid?.ToString();
                    datagridviewBody.Rows[row].Cells["mu"].Value = myinvoiceobj.body[i].mu?.ToString();
                    datagridviewBody.Rows[row].Cells["am"].Value = myinvoiceobj.body[i].am?.ToString();
                    datagridviewBody.Rows[row].Cells["fee"].Value = myinvoiceobj.body[i].fee?.ToString();
                    datagridviewBody.Rows[row].Cells["cfee"].Value = myinvoiceobj.body[i].cfee?.ToString();
                    datagridviewBody.Rows[row].Cells["cut"].Value = myinvoiceobj.body[i].cut?.ToString();
                    datagridviewBody.Rows[row].Cells["prdis"].Value = myinvoiceobj.body[i].prdis?.ToString();
                    datagridviewBody.Rows[row].Cells["dis"].Value = myinvoiceobj.body[i].dis?.ToString();
                    datagridviewBody.Rows[row].Cells["adis"].Value = myinvoiceobj.body[i].adis?.ToString();
                    datagridviewBody.Rows[row].Cells["vra"].Value = myinvoiceobj.body[i].vra?.ToString();
                    datagridviewBody.Rows[row].Cells["vam"].Value = myinvoiceobj.body[i].vam?.ToString();
                    datagridviewBody.Rows[row].Cells["odt"].Value = myinvoiceobj.body[i].odt?.ToString();
                    datagridviewBody.Rows[row].Cells["odr"].Value = myinvoiceobj.body[i].odr?.ToString();
                    datagridviewBody.Rows[row].Cells["odam"].Value = myinvoiceobj.body[i].odam?.ToString();
                    datagridviewBody.Rows[row].Cells["olt"].Value = myinvoiceobj.body[i].olt?.ToString();
                    datagridviewBody.Rows[row].Cells["olr"].Value = myinvoiceobj.body[i].olr?.ToString();
                    datagridviewBody.Rows[row].Cells["olam"].Value = myinvoiceobj.body[i].olam?.ToString();
                    datagridviewBody.Rows[row].Cells["consfee"].Value = myinvoiceobj.body[i].consfee?.ToString();
                    datagridviewBody.Rows[row].Cells["spro"].Value = myinvoiceobj.body[i].spro?.ToString();
                    datagridviewBody.Rows[row].Cells["bros"].Value = myinvoiceobj.body[i].bros?.ToString();
                    datagridviewBody.Rows[row].Cells["tcpbs"].Value = myinvoiceobj.body[i].tcpbs?.ToString();
                    datagridviewBody.Rows[row].Cells["cop"].Value = myinvoiceobj.body[i].cop?.ToString();
                    datagridviewBody.Rows[row].Cells["vop"].Value = myinvoiceobj.body[i].vop?.ToString();
                    datagridviewBody.Rows[row].Cells["tsstam"].Value = myinvoiceobj.body[i].tsstam?.ToString();
             

                }

            }


            if (myinvoiceobj.payments?.Count > 0)
            {
                for (int i = 0; i < myinvoiceobj.payments.Count; i++)
                {
                    // Payment rows are filled the same way as the item rows.
                    int row = paymentDataGrid.Rows.Add();
                    // The payment columns are looked up by name as in getinvoicetext, so the two
                    // methods and the grid setup must agree on the same names.
                    paymentDataGrid.Rows[row].Cells["iinn"].Value = myinvoiceobj.payments[i].iinn?.ToString();
                    paymentDataGrid.Rows[row].Cells["acn"].Value = myinvoiceobj.payments[i].acn?.ToString();
                    paymentDataGrid.Rows[row].Cells["trmn"].Value = myinvoiceobj.payments[i].trmn?.ToString();
                    paymentDataGrid.Rows[row].Cells["trn"].Value = myinvoiceobj.payments[i].trn?.ToString();
                    paymentDataGrid.Rows[row].Cells["pcn"].Value = myinvoiceobj.payments[i].pcn?.ToString();
                    paymentDataGrid.Rows[row].Cells["pid"].Value = myinvoiceobj.payments[i].pid?.ToString();
                    paymentDataGrid.Rows[row].Cells["pdt"].Value = myinvoiceobj.payments[i].pdt?.ToString();
                    

                }

            }

            if (myinvoiceobj.extension?.Count > 0)
            {
                for (int i = 0; i < myinvoiceobj.extension.Count; i++)
                {

                }


            }




        }

        
    
        private void button5_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing before the form goes away, so a handler there can still
            // cancel it; the menu item below does the same.
            Close();
        }

        private void خروجToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button11_Click(object sender, EventArgs e)
        {

        }
    

   
    }
}
