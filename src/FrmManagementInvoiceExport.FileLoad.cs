/*
 * Lets the user pick a JSON invoice file and loads it into the form: the file is read and
 * deserialized into an InvoiceClass, header values are copied into the form's header controls, and
 * each body item and each payment is appended as a new row of its grid. Reading and parsing happen
 * inside a try block, but copying into the controls happens after it, once a non-null invoice
 * exists. Two other handlers only close the form.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using AmirCalendar;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.IO.Compression;
using Stimulsoft.Report;
using System.Data.SqlClient;
using Stimulsoft.Report.Dictionary;
using TaxCollectData.Library;
using InvoiceOnline;
using System.Data.OleDb;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        /// <summary>
        /// Runs the whole load in one pass: dialog, read, parse, then header fields, body rows and
        /// payment rows, in that order. Header controls are overwritten, while grid rows are added
        /// after any rows already present rather than replacing them.
        /// </summary>
        private void دریافتفایلصورتحسابToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileContent = "";
            InvoiceClass invoiceClass;
            try
            {
                // A cancelled dialog leaves the form as it is.
                if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
                // ReadAllText reads the whole file as one string, and JsonConvert maps its
                // properties onto InvoiceClass, including the header object and the body, payments
                // and extension lists used below.
                fileContent = File.ReadAllText(openFileDialog1.FileName);
                invoiceClass = JsonConvert.DeserializeObject<InvoiceClass>(fileContent);
            }
            catch
            {
                // Any read or parse failure, such as a missing file or malformed JSON, leaves the
                // form unchanged and shows no message.
                return;
            }
            // An empty or whitespace file yields null and is ignored the same way.
            if (invoiceClass == null) return;

            // Each header value is assigned straight to a control's Text, so whatever the file
            // held for ins, taxid and the rest shows in the form as text, with no checking or
            // conversion here.
            cmbins.Text=invoiceClass.header.ins;
            txttaxid.Text = invoiceClass.header.taxid;
            cmbinty.Text= invoiceClass.header.inty;
            txtinno.Text = invoiceClass.header.inno;
            cmbinp.Text= invoiceClass.header.inp;
            txttins.Text = invoiceClass.header.tins;
            cmbtob.Text = invoiceClass.header.tob;
            txtbid.Text = invoiceClass.header.bid;
            txttinb.Text = invoiceClass.header.tinb;
            txtsbc.Text = invoiceClass.header.sbc;
            txtcrn.Text = invoiceClass.header.crn;
            txtbpc.Text = invoiceClass.header.bpc;
            txtbbc.Text = invoiceClass.header.bbc;
            txtscln.Text = invoiceClass.header.scln;
            txtscc.Text = invoiceClass.header.scc;
            txtcrn.Text = invoiceClass.header.crn;
            txtbillid.Text = invoiceClass.header.billid;
            txttprdis.Text = invoiceClass.header.tprdis;
            txttdis.Text = invoiceClass.header.tdis;
            txttadis.Text = invoiceClass.header.tadis;
            txttvam.Text = invoiceClass.header.tvam;
            txttodam.Text = invoiceClass.header.todam;
            txttbill.Text = invoiceClass.header.tbill;
            txtsetm.Text = invoiceClass.header.setm;
            txtcap.Text = invoiceClass.header.cap;
            txtinsp.Text = invoiceClass.header.insp;
            txttvop.Text = invoiceClass.header.tvop;
            // The dpvb field of the header is the one shown in txtSalePostalCode; this pairing
            // does not follow the field-equals-control-suffix pattern of the lines around it.
            txtSalePostalCode.Text = invoiceClass.header.dpvb;
            txttax17.Text = invoiceClass.header.tax17;

            // The Count check and the loop together add exactly one grid row per body item; with
            // an empty list no row is added.
            if(invoiceClass.body.Count>0)
            {
                for(int i=0;i<invoiceClass.body.Count;i++)
                {
                    // Rows.Add() appends a blank row and returns its index, which every following
                    // line uses to reach that same new row.
                    int row = datagridviewBody.Rows.Add();
                    // Cells are looked up by column name, so datagridviewBody must have columns
                    // named sstid, mu, am and so on; each value is stored as the result of
                    // ToString, and a null item field leaves that cell null instead of throwing.
                    datagridviewBody.Rows[row].Cells["sstid"].Value = invoiceClass.body[i].sstid?.ToString();
                    datagridviewBody.Rows[row].Cells["mu"].Value = invoiceClass.body[i].mu?.ToString();
                    datagridviewBody.Rows[row].Cells["am"].Value = invoiceClass.body[i].am?.ToString();
                    datagridviewBody.Rows[row].Cells["fee"].Value = invoiceClass.body[i].fee?.ToString();
                    datagridviewBody.Rows[row].Cells["cfee"].Value = invoiceClass.body[i].cfee?.ToString();
                    datagridviewBody.Rows[row].Cells["cut"].Value = invoiceClass.body[i].cut?.ToString();
                    datagridviewBody.Rows[row].Cells["prdis"].Value = invoiceClass.body[i].prdis?.ToString();
                    datagridviewBody.Rows[row].Cells["dis"].Value = invoiceClass.body[i].dis?.ToString();
                    datagridviewBody.Rows[row].Cells["adis"].Value = invoiceClass.body[i].adis?.ToString();
                    datagridviewBody.Rows[row].Cells["vra"].Value = invoiceClass.body[i].vra?.ToString();
                    datagridviewBody.Rows[row].Cells["vam"].Value = invoiceClass.body[i].vam?.ToString();
                    datagridviewBody.Rows[row].Cells["odt"].Value = invoiceClass.body[i].odt?.ToString();
                    datagridviewBody.Rows[row].Cells["odr"].Value = invoiceClass.body[i].odr?.ToString();
                    datagridviewBody.Rows[row].Cells["odam"].Value = invoiceClass.body[i].odam?.ToString();
                    datagridviewBody.Rows[row].Cells["olt"].Value = invoiceClass.body[i].olt?.ToString();
                    datagridviewBody.Rows[row].Cells["olr"].Value = invoiceClass.body[i].olr?.ToString();
                    datagridviewBody.Rows[row].Cells["olam"].Value = invoiceClass.body[i].olam?.ToString();
                    datagridviewBody.Rows[row].Cells["consfee"].Value = invoiceClass.body[i].consfee?.ToString();
                    datagridviewBody.Rows[row].Cells["spro"].Value = invoiceClass.body[i].spro?.ToString();
                    datagridviewBody.Rows[row].Cells["bros"].Value = invoiceClass.body[i].bros?.ToString();
                    datagridviewBody.Rows[row].Cells["tcpbs"].Value = invoiceClass.body[i].tcpbs?.ToString();
                    datagridviewBody.Rows[row].Cells["cop"].Value = invoiceClass.body[i].cop?.ToString();
                    datagridviewBody.Rows[row].Cells["vop"].Value = invoiceClass.body[i].vop?.ToString();
                    datagridviewBody.Rows[row].Cells["tsstam"].Value = invoiceClass.body[i].tsstam?.ToString();

                }
            }
            // Payments are loaded like body items: one new row in paymentDataGrid per entry,
            // appended after existing rows, with null fields giving null cells.
            if (invoiceClass.payments.Count>0)
            {
                for(int i=0;i< invoiceClass.payments.Count;i++)
                {
                    // The returned index again ties the seven cell assignments below to the row
                    // just added, whose columns must be named iinn, acn, trmn, trn, pcn, pid and
                    // pdt.
                    int row = paymentDataGrid.Rows.Add();
                    paymentDataGrid.Rows[row].Cells["iinn"].Value = invoiceClass.payments[i].iinn?.ToString();
                    paymentDataGrid.Rows[row].Cells["acn"].Value = invoiceClass.payments[i].acn?.ToString();
                    paymentDataGrid.Rows[row].Cells["trmn"].Value = invoiceClass.payments[i].trmn?.ToString();
                    paymentDataGrid.Rows[row].Cells["trn"].Value = invoiceClass.payments[i].trn?.ToString();
                    paymentDataGrid.Rows[row].Cells["pcn"].Value = invoiceClass.payments[i].pcn?.ToString();
                    paymentDataGrid.Rows[row].Cells["pid"].Value = invoiceClass.payments[i].pid?.ToString();
                    paymentDataGrid.Rows[row].Cells["pdt"].Value = invoiceClass.payments[i].pdt?.ToString();
                }
            }
            if (invoiceClass.extension.Count > 0)
            {
                for (int i = 0; i < invoiceClass.extension.Count; i++)
                {
                }


            }
        }

        /// <summary>
        /// Closes the form, the same action as the menu item handler below, so both controls end
        /// the window in the same way.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void خروجToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button11_Click(object sender, EventArgs e)
        {


        }
    }
}
