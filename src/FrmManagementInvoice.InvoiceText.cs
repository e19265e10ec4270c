/*
 * Builds an InvoiceClass from the invoice form's current controls and passes it to
 * FrmManagementInvoiceExport.sendDataInvoice. The four combo boxes are first turned into codes
 * through GetInty, GetInp, GetIns and GetTob. The header text boxes are then copied in trimmed,
 * the goods grid fills the body list row by row, and the payment grid fills the payments list. The
 * result is stored in the form's invoiceClass field before it is passed on.
 */
using System;
using System.Windows.Forms;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoice : Form
    {
        /// <summary>
        /// Builds the invoice typed on the form (header boxes, both grids) and sends it as one
        /// signed packet, like FrmManagementInvoiceExport.sendtextforsendinvoice; the combo texts
        /// become codes through this form's GetInty, GetInp, GetIns and GetTob.
        /// </summary>
        public void sendtextforsendinvoice()
        {
            // Each code is turned into text with ToString because the header fields are strings,
            // so whatever value GetInty returns for the label is what gets sent.
            string inty = GetInty(cmbinty.Text).ToString();
            string inp = GetInp(cmbinp.Text).ToString();
            string ins = GetIns(cmbins.Text).ToString();
            string tob = GetTob(cmbtob.Text).ToString();

            // A new InvoiceClass replaces whatever the field held, so values set on an earlier
            // instance do not carry over into this packet.
            invoiceClass = new InvoiceClass();
            // Header text is trimmed before it is stored, and the ?. stores null instead of
            // throwing when a Text value is null.
            invoiceClass.header.bbc = txtbbc.Text?.Trim();
            invoiceClass.header.bid = txtbid.Text?.Trim();
            invoiceClass.header.billid = txtbillid.Text?.Trim();
            invoiceClass.header.bpc = txtbpc.Text?.Trim();
            invoiceClass.header.bpn = txtbpn.Text?.Trim();
            invoiceClass.header.cap = txtcap.Text?.Trim();
            invoiceClass.header.crn = txtcrn.Text?.Trim();
            // dpvb is filled from the sale postal code box.
            invoiceClass.header.dpvb = txtSalePostalCode.Text?.Trim();
            invoiceClass.header.ft = txtft.Text?.Trim();
            // indati2m and indatim each read DateTime.UtcNow separately and store milliseconds
            // since the Unix epoch as text. For example, one second after the epoch gives "1000".
            // Because there are two separate reads, the two values can differ by a millisecond.
            invoiceClass.header.indati2m = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
            invoiceClass.header.indatim = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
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
            // tins is taken from StaticVariable.taxpayeid, not from a text box, so the txttins
            // value that InvoiceValidation checks is not the one placed here.
            invoiceClass.header.tins = StaticVariable.taxpayeid;
            invoiceClass.header.tob = tob;
            invoiceClass.header.todam = txttodam.Text?.Trim();
            invoiceClass.header.tprdis = txttprdis.Text?.Trim();
            invoiceClass.header.tvam = txttvam.Text?.Trim();
            invoiceClass.header.tvop = txttvop.Text?.Trim();
            // Every row counted by Rows.Count becomes a body entry, in grid order. Cell values go
            // through ToString but are not trimmed, and a cell whose Value is null gives a null
            // field.
            for (int i = 0; i < datagridviewBody.Rows.Count; i++)
            {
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
                body.bsrn = datagridviewBody.Rows[i].Cells["bsrn"].Value?.ToString();
                body.tsstam = datagridviewBody.Rows[i].Cells["tsstam"].Value?.ToString();
                invoiceClass.body.Add(body);
            }
            // Payment rows are copied for every invoice type, even though InvoiceValidation checks
            // their fields only for type 3.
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

            // InvoiceValidation is not called here, so the packet carries the controls' values
            // whether or not they passed its checks.
            FrmManagementInvoiceExport.sendDataInvoice(invoiceClass);
        }
    }
}
