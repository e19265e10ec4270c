/*
 * Handles clicks on the invoice grid by reading the clicked column's key and then printing,
 * deleting, confirming, marking as export, building a return, or issuing a correcting or
 * cancelling copy of the invoice whose InvoicePayaneHeaderId is in the selected row. Each action
 * opens its own PayanehForooshEntities context and points it at one of two credential sets, chosen
 * by comparing StaticVariable.fiscalid with StaticVariable.Torlalio. Each action writes its
 * changes with a single SaveChanges. Delete, return and correct then call SearchMethod so the grid
 * reloads. Return, correct and cancel also read the reference tax id typed into txtirtaxid.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Stimulsoft.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TaxCollectData.Library.Business;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoice : Form
    {
        /// <summary>
        /// Runs on any click in the grid. The key of the column under the click picks the action.
        /// Each key test is a separate if, but a column has one key, so at most one block runs per
        /// click.
        /// </summary>
        private void dataGridViewInvoice_Click(object sender, EventArgs e)
        {
            // With no current column the handler does nothing.
            if (dataGridViewInvoice.CurrentColumn != null)
            {
                if (dataGridViewInvoice.CurrentColumn != null && dataGridViewInvoice.CurrentColumn.Key == "Print")
                {
                    // Convert.ToInt64 turns a null cell into 0 and throws FormatException for
                    // non-numeric text. First then throws InvalidOperationException if no header
                    // has that id.
                    long invoiceId = Convert.ToInt64(dataGridViewInvoice.CurrentRow.Cells["InvoicePayaneHeaderId"].Value);
                    PayanehForooshEntities payanehForooshEntities = new PayanehForooshEntities();
                    // Both values are trimmed and upper-cased before comparing, so case and
                    // surrounding spaces don't matter. A match passes ServerName, UserName and
                    // Password to ChangeDatabase; any other value passes the second set. A null
                    // fiscalid or Torlalio makes Trim throw NullReferenceException. Every action
                    // below repeats this choice for its own context.
                    if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                    }
                    else
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                    }
                    var invoiceHeader = payanehForooshEntities.InvoicePayaneHeaders.Where(a => a.InvoicePayaneHeaderId == invoiceId).First();
                    // ReportPath is unescaped, so percent sequences such as %20 become spaces.
                    // Only its directory is kept, and InvoiceSalesTypeOne.mrt is looked up in that
                    // directory.
                    string validpath = Uri.UnescapeDataString(StaticVariable.ReportPath);
                    StiReport report = new StiReport();
                    // The header and its detail collection are registered under the names
                    // InvoicePayaneHeader and InvoicePayaneDetail, both as data and as business
                    // objects, so a template that refers to these names can bind to them.
                    report.RegData("InvoicePayaneHeader", invoiceHeader);
                    report.RegReportDataSources();
                    report.RegBusinessObject("InvoicePayaneHeader", invoiceHeader);
                    report.RegData("InvoicePayaneDetail", invoiceHeader.InvoicePayaneDetails);
                    report.RegReportDataSources();
                    report.RegBusinessObject("InvoicePayaneDetail", invoiceHeader.InvoicePayaneDetails);
                    System.Windows.Forms.MessageBox.Show(Path.GetDirectoryName(validpath) + "\\InvoiceSalesTypeOne.mrt");
                    report.Load(Path.GetDirectoryName(validpath) + "\\InvoiceSalesTypeOne.mrt");
                    // Indatim holds Unix epoch milliseconds. FromUnixTimeMilliseconds gives a
                    // zero-offset value, so DateTime here is the UTC time, which
                    // ConvertEnglishToPersian turns into the printed date. A null Indatim makes
                    // .Value throw.
                    report.Dictionary.Variables["PersianFactoreDate"].Value = FrmManagementInvoiceExport.ConvertEnglishToPersian(DateTimeOffset.FromUnixTimeMilliseconds(invoiceHeader.Indatim.Value).DateTime);
                    // The seller name and address use the same fiscalid test as the connection, so
                    // the printed seller details and the credentials always come from the same
                    // set.
                    if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                    {
                        report.Dictionary.Variables["CustomerSaleName"].Value = StaticVariable.CustomerSaleName;
                        report.Dictionary.Variables["CustomerSaleAddress"].Value = StaticVariable.CustomerSaleAddress;
                    }
                    else
                    {
                        report.Dictionary.Variables["CustomerSaleName"].Value = StaticVariable.CustomerSaleName2;
                        report.Dictionary.Variables["CustomerSaleAddress"].Value = StaticVariable.CustomerSaleAddress2;
                    }
                    // The variables are set before Compile and Render, so their values appear on
                    // the rendered pages. Print then runs on the rendered result.
                    report.Compile();
                    report.Render();
                    report.Print();
                }
                if (dataGridViewInvoice.CurrentColumn != null && dataGridViewInvoice.CurrentColumn.Key == "Delete")
                {
                    // Nothing is removed unless the user answers Yes.
                    DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(@"آیا از حذف فاکتور اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        long invoiceId = Convert.ToInt64(dataGridViewInvoice.CurrentRow.Cells["InvoicePayaneHeaderId"].Value);
                        PayanehForooshEntities payanehForooshEntities = new PayanehForooshEntities();
                        if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                        {
                            ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                        }
                        else
                        {
                            ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                        }
                        InvoicePayaneHeader resultDeleteHeader = payanehForooshEntities.InvoicePayaneHeaders.Where(a => a.InvoicePayaneHeaderId == invoiceId).First();
                        // The detail rows are fetched by the header's id so that they can be
                        // removed together with the header and committed in one SaveChanges.
                        List<InvoicePayaneDetail> resultDeleteDetail = payanehForooshEntities.InvoicePayaneDetails.Where(a => a.InvoicePayaneHeaderId == resultDeleteHeader.InvoicePayaneHeaderId).ToList();
                        // Whatever InvoiceLastStatus holds, the lines and the header are removed
                        // and saved.
                        if (resultDeleteHeader.InvoiceLastStatus == null)
                        {
                            foreach (InvoicePayaneDetail inv in resultDeleteDetail)
                            {
                                payanehForooshEntities.InvoicePayaneDetails.Remove(inv);
                            }
                            payanehForooshEntities.InvoicePayaneHeaders.Remove(resultDeleteHeader);
                            payanehForooshEntities.SaveChanges();
                        }
                        else
                        {
                            foreach (InvoicePayaneDetail inv in resultDeleteDetail)
                            {
                                payanehForooshEntities.InvoicePayaneDetails.Remove(inv);
                            }
                            payanehForooshEntities.InvoicePayaneHeaders.Remove(resultDeleteHeader);
                            payanehForooshEntities.SaveChanges();
                        }
                    }

                    // SearchMethod runs whether or not the user confirmed, so every click on
                    // Delete reloads the grid.
                    SearchMethod();
                }
                if (dataGridViewInvoice.CurrentColumn != null && dataGridViewInvoice.CurrentColumn.Key == "Confirm")
                {
                    DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(@"آیا از وجود فاکتور در سامانه اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // On Yes only the local status changes. No request is made from here.
                    if (dialogResult == DialogResult.Yes)
                    {
                        long invoiceId = Convert.ToInt64(dataGridViewInvoice.CurrentRow.Cells["InvoicePayaneHeaderId"].Value);

                        PayanehForooshEntities payanehForooshEntities = new PayanehForooshEntities();
                        if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                        {
                            ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                        }
                        else
                        {
                            ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                        }
                        InvoicePayaneHeader invoiceHeader = payanehForooshEntities.InvoicePayaneHeaders.Where(a => a.InvoicePayaneHeaderId == invoiceId).First();
                        // The status becomes the literal text "success":true, written as a JSON
                        // fragment, and is saved. The grid is not reloaded here, so the row shows
                        // the change after the next search.
                        invoiceHeader.InvoiceLastStatus = "\"success\":true";
                        payanehForooshEntities.SaveChanges();
                    }


                }
                if (dataGridViewInvoice.CurrentColumn != null && dataGridViewInvoice.CurrentColumn.Key == "Export")
                {
                    DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(@"آیا از تغییر فاکتور به نوع صادراتی اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        long invoiceId = Convert.ToInt64(dataGridViewInvoice.CurrentRow.Cells["InvoicePayaneHeaderId"].Value);

                        PayanehForooshEntities payanehForooshEntities = new PayanehForooshEntities();
                        if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                        {
                            ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                        }
                        else
                        {
                            ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                        }
                        InvoicePayaneHeader invoiceHeader = payanehForooshEntities.InvoicePayaneHeaders.Where(a => a.InvoicePayaneHeaderId == invoiceId).First();
                        // On Yes only Inp changes, to 7, and is saved. The other header fields and
                        // the lines stay as they were.
                        invoiceHeader.Inp = 7;
                        payanehForooshEntities.SaveChanges();
                    }


                }
                if (dataGridViewInvoice.CurrentColumn != null && dataGridViewInvoice.CurrentColumn.Key == "return")
                {
                    // Return, correct and cancel each stop with a message when txtirtaxid is empty
                    // or whitespace.
                    if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                    {
                        MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                        return;
                    }
                    PayanehForooshEntities payanehForooshEntities = new PayanehForooshEntities();
                    if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                    }
                    else
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                    }
                    long invoiceid = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);
                    // The amounts of this selected invoice are subtracted from those of the
                    // invoice found by Taxid below.
                    var invoiceToReturn = payanehForooshEntities.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First();
                    var irTax = string.IsNullOrWhiteSpace(txtirtaxid.Text) ? invoiceToReturn.Irtaxid : txtirtaxid.Text;
                    // The referenced invoice is looked up by its Taxid. When no stored invoice
                    // has the typed id, a message is shown and nothing changes.
                    var invRefrenceOfReturn = payanehForooshEntities.InvoicePayaneHeaders.Where(i => i.Taxid == irTax).FirstOrDefault();
                    if (invRefrenceOfReturn == null)
                    {
                        MessageBox.Show("صورتحسابی با این شماره مالیاتی مرجع یافت نشد.");
                        return;
                    }
                    // Most fields of the replacement header come from the selected invoice.
                    // Irtaxid, Bid, Bpc and Inty come from the reference invoice. The money totals
                    // start as reference minus selected, for example Tbill 10000 minus 4000 gives
                    // 6000. Tprdis, Tdis, Tadis, Tvam, Tbill and Cap are later recomputed from the
                    // lines, while Todam and Tvop keep these differences.
                    var header = new InvoicePayaneHeader
                    {
                        Irtaxid = invRefrenceOfReturn.Taxid,
                        InvoiceDate = invoiceToReturn.InvoiceDate,
                        RefInvoiceId = invoiceToReturn.InvoiceId,
                        UId = string.Empty,
                        RefrenceNumber = string.Empty,
                        Ins = invoiceToReturn.Ins,
                        Bbc = invoiceToReturn.Bbc,
                        Bid = invRefrenceOfReturn.Bid,
                        Billid = invoiceToReturn.Billid,
                        Bpc = invRefrenceOfReturn.Bpc,
                        Bpn = invoiceToReturn.Bpn,
                        Cap = invRefrenceOfReturn.Cap - invoiceToReturn.Cap,
                        Crn = invoiceToReturn.Crn,
                        CustomerBuyPostalCode = invoiceToReturn.CustomerBuyPostalCode,
                        CustomerName = invoiceToReturn.CustomerName,
                        CustomerSalePostalCode = invoiceToReturn.CustomerSalePostalCode,
                        Dpvb = invoiceToReturn.Dpvb,
                        Ft = invoiceToReturn.Ft,
                        Inno = invoiceToReturn.Inno,
                        Inp = invoiceToReturn.Inp,
                        Insp = invoiceToReturn.Insp,
                        Inty = invRefrenceOfReturn.Inty,
                        InvoiceId = invoiceToReturn.InvoiceId,
                        InvoiceNo = invoiceToReturn.InvoiceNo,
                        Sbc = invoiceToReturn.Sbc,
                        Scc = invoiceToReturn.Scc,
                        Scln = invoiceToReturn.Scln,
                        Setm = invoiceToReturn.Setm,
                        Tadis = invRefrenceOfReturn.Tadis - invoiceToReturn.Tadis,
                        Tbill = invRefrenceOfReturn.Tbill - invoiceToReturn.Tbill,
                        Tdis = invRefrenceOfReturn.Tdis - invoiceToReturn.Tdis,
                        Tinb = invoiceToReturn.Tinb,
                        Tins = invoiceToReturn.Tins,
                        Tob = invoiceToReturn.Tob,
                        Todam = invRefrenceOfReturn.Todam - invoiceToReturn.Todam,
                        Tprdis = invRefrenceOfReturn.Tprdis - invoiceToReturn.Tprdis,
                        Tvam = invRefrenceOfReturn.Tvam - invoiceToReturn.Tvam,
                        Tvop = invRefrenceOfReturn.Tvop - invoiceToReturn.Tvop,
                    };
                    // Lines are read from the reference invoice, not the selected one, so the new
                    // invoice starts with every reference line at its full quantity.
                    List<InvoicePayaneDetail> invDetail = payanehForooshEntities.InvoicePayaneDetails.Where(a => a.InvoicePayaneHeaderId == invRefrenceOfReturn.InvoicePayaneHeaderId).ToList();

                    List<InvoicePayaneDetail> invDetailEdit = new List<InvoicePayaneDetail>();
                    // Each reference line is copied field by field into a new InvoicePayaneDetail,
                    // without its InvoicePayaneHeaderId. The edits below therefore change only the
                    // copies and leave the reference invoice's stored lines untouched.
                    invDetail.ForEach(a => invDetailEdit.Add(new InvoicePayaneDetail
                    {
                        Adis = a.Adis,
                        Am = a.Am,
                        Bros = a.Bros,
                        Bsrn = a.Bsrn,
                        Cfee = a.Cfee,
                        Consfee = a.Consfee,
                        Cop = a.Cop,
                        Cut = a.Cut,
                        Dis = a.Dis,
                        Exr = a.Exr,
                        Fee = a.Fee,
                        Mu = a.Mu,
                        Odam = a.Odam,
                        Odr = a.Odr,
                        Odt = a.Odt,
                        Olam = a.Olam,
                        Olr = a.Olr,
                        Olt = a.Olt,
                        Prdis = a.Prdis,
                        Spro = a.Spro,
                        Sstid = a.Sstid,
                        Sstt = a.Sstt,
                        Tcpbs = a.Tcpbs,
                        Tsstam = a.Tsstam,
                        UnitName = a.UnitName,
                        Vam = a.Vam,
                        Vop = a.Vop,
                        Vra = a.Vra,
                    }));
                    foreach (var item in invDetailEdit)
                    {
                        // A copy is reduced only when the selected invoice has a line with the
                        // same Sstt. The first such line is used for every field. Copies with no
                        // match keep the reference values.
                        if (invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).Count() > 0)
                        {
                            // Each reduced field is the reference value minus the matched selected
                            // value; for example, Am 5 minus 2 leaves 2.
                            item.Adis = item.Adis - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Adis;
                            item.Am = item.Am - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Am;
                            // Prdis is rebuilt from Fee times the reduced Am, passed through
                            // WithDecimalDigitsOf with 8 digits, floored and made whole. For
                            // example, Fee 1500 and Am 2 give 3000. A null Fee or Am makes .Value
                            // throw.
                            item.Prdis = Convert.ToDecimal(Convert.ToInt64(Math.Floor(WithDecimalDigitsOf(item.Fee.Value * item.Am.Value, 8))));
                            item.Bros = item.Bros - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Bros;
                            item.Consfee = item.Consfee - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Consfee;
                            item.Cfee = item.Cfee - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Cfee;
                            item.Cop = item.Cop - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Cop;
                            item.Dis = item.Dis - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Dis;
                            // Adis is recomputed from the same Fee × Am product minus the reduced
                            // Dis, and this value replaces the subtraction made above. For
                            // example, 3000 minus a Dis of 100 gives 2900.
                            item.Adis = Convert.ToDecimal(Convert.ToInt64(Math.Floor(WithDecimalDigitsOf(item.Fee.Value * item.Am.Value, 8)))) - item.Dis;
                            item.Odam = item.Odam - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Odam;
                            item.Odr = item.Odr - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Odr;
                            item.Olam = item.Olam - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Olam;
                            item.Olr = item.Olr - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Olr;
                            item.Spro = item.Spro - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Spro;
                            item.Tcpbs = item.Tcpbs - invoiceToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Tcpbs;
                            // Vra is a percentage divided by 100, so Vra 9 becomes 0.09. With Adis
                            // 2900, Vam is floor(261) = 261. A null Vra gives a zero rate and Vam
                            // 0.
                            item.Vam = Convert.ToInt64(Math.Floor(WithDecimalDigitsOf(item.Vra.HasValue ? WithDecimalDigitsOf(item.Vra.Value / 100, 2) : decimal.Zero, 2) * item.Adis.Value));
                            // Tsstam adds the rate share of the floored Adis to Adis itself. With
                            // the numbers above, floor(0.09 × 2900) + 2900 = 261 + 2900 = 3161.
                            item.Tsstam = Convert.ToInt64(Math.Floor((item.Vra.HasValue ? WithDecimalDigitsOf(item.Vra.Value / 100, 2) : decimal.Zero) * Math.Floor(item.Adis.Value)) + item.Adis.Value);
                        }
                    }
                    // Copies whose Am is exactly 0 are dropped; a negative Am stays. The ToList
                    // calls build a separate list to walk, so removing from invDetailEdit inside
                    // ForEach does not change the sequence being enumerated.
                    invDetailEdit.ToList().Where(i => i.Am == 0).ToList().ForEach(i => invDetailEdit.Remove(i));
                    // The header totals are replaced by sums over the remaining lines. Sum over
                    // nullable values skips nulls and yields 0 for an empty list.
                    header.Tprdis = invDetailEdit.Sum(a => a.Prdis);
                    header.Tdis = invDetailEdit.Sum(a => a.Dis);
                    header.Tadis = invDetailEdit.Sum(a => a.Adis);
                    header.Tvam = invDetailEdit.Sum(a => a.Vam);
                    header.Tbill = invDetailEdit.Sum(a => a.Tsstam);
                    // Cap is the Tsstam total minus the Vam total minus Insp; for example, 3161 −
                    // 261 − 0 = 2900. A null Insp makes Cap null.
                    header.Cap = invDetailEdit.Sum(a => a.Tsstam) - invDetailEdit.Sum(a => a.Vam) - header.Insp;
                    foreach (var item in invDetailEdit)
                    {
                        // Each line's Cop is Cap weighted by its Tsstam over header Tadis, passed
                        // through WithDecimalDigitsOf with 0 digits. A null product falls back to
                        // 0. If lines remain but their Adis sum to 0, the decimal division throws
                        // DivideByZeroException.
                        item.Cop = WithDecimalDigitsOf(((header.Cap * item.Tsstam) / Convert.ToDecimal(header.Tadis)) ?? decimal.Zero, 0);
                        // Vop is stored as the text of Cap × Vam / Tadis with no rounding. If
                        // either factor is null, Vop becomes an empty string.
                        item.Vop = (((header.Cap * item.Vam)) / Convert.ToDecimal(header.Tadis)).ToString();
                    }
                    header.InvoicePayaneDetails = invDetailEdit;
                    // The selected invoice and its lines are removed and the new header with its
                    // copied lines is added, all in one SaveChanges. Afterwards the row's old
                    // InvoicePayaneHeaderId no longer exists, and SearchMethod reloads the grid.
                    payanehForooshEntities.InvoicePayaneDetails.RemoveRange(invoiceToReturn.InvoicePayaneDetails.AsEnumerable());
                    payanehForooshEntities.InvoicePayaneHeaders.Remove(invoiceToReturn);
                    payanehForooshEntities.InvoicePayaneHeaders.Add(header);
                    payanehForooshEntities.SaveChanges();
                    SearchMethod();

                }
                if (dataGridViewInvoice.CurrentColumn != null && dataGridViewInvoice.CurrentColumn.Key == "Correct")
                {
                    if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                    {
                        MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                        return;
                    }
                    PayanehForooshEntities payanehForooshEntities = new PayanehForooshEntities();
                    if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                    }
                    else
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                    }
                    long invoiceid = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);
                    // The new tax id is built from fiscalid, a Random.Next(999999999) value
                    // between 0 and 999999998, and the issue time. It is generated before the user
                    // confirms and is discarded on No.
                    Random rd = new Random();
                    long rdNumber = rd.Next(999999999);
                    DateTime issueDateTime = DateTime.Now;
                    // Indatim is the issue time in Unix milliseconds. DateTimeOffset takes the
                    // machine's local offset from DateTime.Now, so the count starts from the UTC
                    // epoch.
                    long indatim = new DateTimeOffset(issueDateTime).ToUnixTimeMilliseconds();
                    var taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, rdNumber, issueDateTime);
                    InvoicePayaneHeader inv = payanehForooshEntities.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First();
                    // The action goes on only when the typed reference id equals the selected
                    // invoice's own Taxid. Any other text skips it without a message.
                    if (inv.Taxid == txtirtaxid.Text)
                    {
                        DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(@"آیا از صدور فاکتور اصلاحی جدید بر مبنای فاکتور صادر شده اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes)
                        {
                            // The correcting invoice points back through Irtaxid and RefInvoiceId.
                            // It gets the new Taxid and Indatim, a null status and Ins 2, and
                            // copies every amount unchanged. The selected invoice stays in place.
                            InvoicePayaneHeader header = new InvoicePayaneHeader
                            {
                                Irtaxid = inv.Taxid,
                                Taxid = taxid,
                                Indatim = indatim,
                                InvoiceLastStatus = null,
                                InvoiceDate = DateTime.Now,
                                RefInvoiceId = inv.InvoiceId,
                                UId = string.Empty,
                                RefrenceNumber = string.Empty,
                                Ins = 2,
                                Bbc = inv.Bbc,
                                Bid = inv.Bid,
                                Billid = inv.Billid,
                                Bpc = inv.Bpc,
                                Bpn = inv.Bpn,
                                Cap = inv.Cap,
                                Crn = inv.Crn,
                                CustomerBuyPostalCode = inv.CustomerBuyPostalCode,
                                CustomerName = inv.CustomerName,
                                CustomerSalePostalCode = inv.CustomerSalePostalCode,
                                Dpvb = inv.Dpvb,
                                Ft = inv.Ft,
                                Inno = inv.Inno,
                                Inp = inv.Inp,
                                Insp = inv.Insp,
                                Inty = inv.Inty,
                                InvoiceId = inv.InvoiceId,
                                InvoiceNo = inv.InvoiceNo,
                                Sbc = inv.Sbc,
                                Scc = inv.Scc,
                                Scln = inv.Scln,
                                Setm = inv.Setm,
                                Tadis = inv.Tadis,
                                Tbill = inv.Tbill,
                                Tdis = inv.Tdis,
                                Tinb = inv.Tinb,
                                Tins = inv.Tins,
                                Tob = inv.Tob,
                                Todam = inv.Todam,
                                Tprdis = inv.Tprdis,
                                Tvam = inv.Tvam,
                                Tvop = inv.Tvop,
                            };
                            // The lines are copied field by field and attached only through
                            // header.InvoicePayaneDetails, so the selected invoice keeps its
                            // stored lines.
                            List<InvoicePayaneDetail> invDetail = payanehForooshEntities.InvoicePayaneDetails.Where(a => a.InvoicePayaneHeaderId == inv.InvoicePayaneHeaderId).ToList();

                            List<InvoicePayaneDetail> invDetailEdit = new List<InvoicePayaneDetail>();
                            invDetail.ForEach(a => invDetailEdit.Add(new InvoicePayaneDetail
                            {
                                Adis = a.Adis,
                                Am = a.Am,
                                Bros = a.Bros,
                                Bsrn = a.Bsrn,
                                Cfee = a.Cfee,
                                Consfee = a.Consfee,
                                Cop = a.Cop,
                                Cut = a.Cut,
                                Dis = a.Dis,
                                Exr = a.Exr,
                                Fee = a.Fee,
                                Mu = a.Mu,
                                Odam = a.Odam,
                                Odr = a.Odr,
                                Odt = a.Odt,
                                Olam = a.Olam,
                                Olr = a.Olr,
                                Olt = a.Olt,
                                Prdis = a.Prdis,
                                Spro = a.Spro,
                                Sstid = a.Sstid,
                                Sstt = a.Sstt,
                                Tcpbs = a.Tcpbs,
                                Tsstam = a.Tsstam,
                                UnitName = a.UnitName,
                                Vam = a.Vam,
                                Vop = a.Vop,
                                Vra = a.Vra,
                            }));
                            header.InvoicePayaneDetails = invDetailEdit;
                            payanehForooshEntities.InvoicePayaneHeaders.Add(header);
                            payanehForooshEntities.SaveChanges();
                        }
                    }
                    // The grid reloads here whether the action ran, was declined, or was skipped
                    // by the Taxid check.
                    SearchMethod();
                }
                if (dataGridViewInvoice.CurrentColumn != null && dataGridViewInvoice.CurrentColumn.Key == "Ebtal")
                {
                    if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                    {
                        MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                        return;
                    }
                    PayanehForooshEntities payanehForooshEntities = new PayanehForooshEntities();
                    if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                    }
                    else
                    {
                        ConnectionTools.ChangeDatabase(payanehForooshEntities, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                    }
                    long invoiceid = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);
                    Random rd = new Random();
                    long rdNumber = rd.Next(999999999);
                    DateTime issueDateTime = DateTime.Now;
                    long indatim = new DateTimeOffset(issueDateTime).ToUnixTimeMilliseconds();
                    var taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, rdNumber, issueDateTime);
                    InvoicePayaneHeader inv = payanehForooshEntities.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First();
                    // As in the correct action, a typed id that differs from the selected
                    // invoice's Taxid skips the rest without a message.
                    if (inv.Taxid == txtirtaxid.Text)
                    {
                        DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(@"آیا از صدور فاکتور ابطالی جدید بر مبنای فاکتور صادر شده اطمینان دارید ؟", "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes)
                        {
                            // Ins is 3 here instead of 2. Otherwise the header is built as in the
                            // correct action, with the new Taxid and Indatim and the amounts
                            // copied unchanged.
                            InvoicePayaneHeader header = new InvoicePayaneHeader
                            {
                                Irtaxid = inv.Taxid,
                                Taxid = taxid,
                                Indatim = indatim,
                                InvoiceLastStatus = null,
                                InvoiceDate = DateTime.Now,
                                RefInvoiceId = inv.InvoiceId,
                                UId = string.Empty,
                                RefrenceNumber = string.Empty,
                                Ins = 3,
                                Bbc = inv.Bbc,
                                Bid = inv.Bid,
                                Billid = inv.Billid,
                                Bpc = inv.Bpc,
                                Bpn = inv.Bpn,
                                Cap = inv.Cap,
                                Crn = inv.Crn,
                                CustomerBuyPostalCode = inv.CustomerBuyPostalCode,
                                CustomerName = inv.CustomerName,
                                CustomerSalePostalCode = inv.CustomerSalePostalCode,
                                Dpvb = inv.Dpvb,
                                Ft = inv.Ft,
                                Inno = inv.Inno,
                                Inp = inv.Inp,
                                Insp = inv.Insp,
                                Inty = inv.Inty,
                                InvoiceId = inv.InvoiceId,
                                InvoiceNo = inv.InvoiceNo,
                                Sbc = inv.Sbc,
                                Scc = inv.Scc,
                                Scln = inv.Scln,
                                Setm = inv.Setm,
                                Tadis = inv.Tadis,
                                Tbill = inv.Tbill,
                                Tdis = inv.Tdis,
                                Tinb = inv.Tinb,
                                Tins = inv.Tins,
                                Tob = inv.Tob,
                                Todam = inv.Todam,
                                Tprdis = inv.Tprdis,
                                Tvam = inv.Tvam,
                                Tvop = inv.Tvop,
                            };
                            List<InvoicePayaneDetail> invDetail = payanehForooshEntities.InvoicePayaneDetails.Where(a => a.InvoicePayaneHeaderId == inv.InvoicePayaneHeaderId).ToList();

                            List<InvoicePayaneDetail> invDetailEdit = new List<InvoicePayaneDetail>();
                            // Copies of the lines, so the selected invoice keeps its own.
                            invDetail.ForEach(a => invDetailEdit.Add((InvoicePayaneDetail)payanehForooshEntities.Entry(a).CurrentValues.ToObject()));
                            // ToObject copies every current value, including
                            // InvoicePayaneHeaderId. Setting that id to 0 drops the link to the
                            // selected invoice, and the copies join the new header through
                            // header.InvoicePayaneDetails when it is added.
                            invDetailEdit.ForEach(p => p.InvoicePayaneHeaderId = 0);
                            header.InvoicePayaneDetails = invDetailEdit;
                            payanehForooshEntities.InvoicePayaneHeaders.Add(header);
                            // This action does not call SearchMethod, so the new invoice appears
                            // only after the next search.
                            payanehForooshEntities.SaveChanges();
                        }
                    }
                }
            }

        }
    }
}
