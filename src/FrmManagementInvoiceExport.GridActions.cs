/*
 * Handles clicks on the invoice grid: the Key of the clicked column picks one action on the
 * selected invoice header and its detail lines, which are stored through a PayanehForooshEntities
 * context. Save copies edited values from the body grid and the form's text boxes into the stored
 * lines and recomputes the header totals. Delete removes a header with its lines, and Confirm
 * writes a fixed status text. return replaces the selected invoice by a new one whose amounts are
 * a referenced original minus it. Correct and Ebtal add a copy of the selected invoice with Ins 2
 * or 3 and a fresh tax id. Each action that reaches the database opens its own context pointed at
 * one of two server logins, and Delete, return and Correct then call SearchMethod to reload the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using InvoiceOnline;
using Stimulsoft.Controls.Win.DotNetBar;
using System.Data.OleDb;
using TaxCollectData.Library.Business;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        /// <summary>
        /// Runs on every click in the invoice grid. The Key tests below compare against distinct
        /// values, so one click runs at most one action, and a return inside an action leaves the
        /// whole handler. No exception is caught here, so a failing First or SaveChanges ends the
        /// handler without saving.
        /// </summary>
        private void dataGridViewInvoice_Click(object sender, EventArgs e)
        {


            // With no current column the handler does nothing.
            if (dataGridViewInvoice.CurrentColumn != null)
            {
                // Save writes the body grid's edits back to the selected invoice's stored lines
                // and its header.
                if (dataGridViewInvoice.CurrentColumn != null)
                    if (dataGridViewInvoice.CurrentColumn.Key == "Save")
                    {
                        // The header id comes from the InvoicePayaneHeaderId cell of the current
                        // row; a null cell converts to 0.
                        var invoiceId = Convert.ToInt64(dataGridViewInvoice.CurrentRow.Cells["InvoicePayaneHeaderId"].Value);
                        using var con = new PayanehForooshEntities();
                        // A trimmed, case-insensitive comparison of fiscalid with Torlalio picks
                        // the login: equal uses ServerName, UserName and Password, otherwise
                        // ServerName2, UserName2 and Password2. The database name is the same
                        // either way, and every action below repeats this choice.
                        if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                        {
                            ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                                StaticVariable.UserName, StaticVariable.Password, false,
                                "PayanehForooshEntities");
                        }
                        else
                        {
                            ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                                StaticVariable.UserName2, StaticVariable.Password2, false,
                                "PayanehForooshEntities");

                        }



                        // First throws InvalidOperationException when no header has that id.
                        var resultSaveHeader = con.InvoicePayaneHeaders.Where(a => a.InvoicePayaneHeaderId == invoiceId).First();
                        // The lines are loaded with no ordering, and the loop below pairs them
                        // with body grid rows by position, so it relies on the grid showing the
                        // lines in the order the database returns them.
                        var invDetailEdit = con.InvoicePayaneDetails.Where(a => a.InvoicePayaneHeaderId == resultSaveHeader.InvoicePayaneHeaderId).ToList();
                        // The body grid needs at least as many rows as there are stored lines;
                        // fewer rows make Rows[i] throw before anything is saved.
                        for (int i = 0; i < invDetailEdit.Count; i++)
                        {
                            // An empty exr cell leaves both Exr and Cfee as they were stored.
                            if (datagridviewBody.Rows[i].Cells["exr"].Value != null)
                            {
                                // Exr is stored as the digits of a whole number, so a cell holding
                                // 42 stores "42", and whenever Exr is set Cfee is cleared.
                                invDetailEdit[i].Exr = Convert.ToInt64(datagridviewBody.Rows[i].Cells["exr"].Value).ToString();
                                invDetailEdit[i].Cfee = null;
                            }
                            // The cut cell must hold a value; a null cell throws here.
                            invDetailEdit[i].Cut = datagridviewBody.Rows[i].Cells["cut"].Value.ToString();
                            // Ssrv is kept with 0 decimal digits and Sscv and Nw with 4, as passed
                            // to WithDecimalDigitsOf; a null cell converts to 0 first.
                            invDetailEdit[i].Ssrv = WithDecimalDigitsOf(Convert.ToDecimal(datagridviewBody.Rows[i].Cells["ssrv"].Value), 0);
                            invDetailEdit[i].Sscv = WithDecimalDigitsOf(Convert.ToDecimal(datagridviewBody.Rows[i].Cells["sscv"].Value), 4);
                            invDetailEdit[i].Nw = WithDecimalDigitsOf(Convert.ToDecimal(datagridviewBody.Rows[i].Cells["nw"].Value), 4);
                        }


                        // Inp is set to 7 on every save.
                        resultSaveHeader.Inp = 7;
                        // Cdcn, and below Scc and Scln, are taken straight from the form's text
                        // boxes.
                        resultSaveHeader.Cdcn = txtcdcn.Text;
                        var dateTimePersianCalendar = new System.Globalization.PersianCalendar();

                        // txtcdcd is read as a Persian-calendar date: characters 0 to 3 are the
                        // year, 5 to 6 the month and 8 to 9 the day, so any one-character
                        // separators are accepted. Text shorter than ten characters or a day
                        // outside the Persian month throws, and the resulting DateTime holds the
                        // matching Gregorian day.
                        var isoDate = new DateTime(Convert.ToInt32(txtcdcd.Text.Substring(0, 4)),
                            Convert.ToInt32(txtcdcd.Text.Substring(5, 2)),
                            Convert.ToInt32(txtcdcd.Text.Substring(8, 2)),
                            dateTimePersianCalendar);

                        // The Unix milliseconds are divided by 86400, not 86400000, and then cut
                        // to the first five digits. For example, 1700000000000 / 86400 = 19675925,
                        // which keeps 19675, the same as the day count 1700000000000 / 86400000 =
                        // 19675. This only holds while the quotient has eight digits, and a
                        // quotient under five digits would make Substring throw. The date is
                        // taken as UTC midnight, so the machine's time zone does not move the day.
                        var cdcdDays = Convert.ToInt64(
                                  (new DateTimeOffset(isoDate, TimeSpan.Zero).ToUnixTimeMilliseconds() / (60 * 60 * 24)).ToString()
                            .Substring(0, 5));
                        resultSaveHeader.Cdcd = cdcdDays;
                       
                        // The header totals are rebuilt from the lines just edited, so they follow
                        // what the body grid holds.
                        resultSaveHeader.Tonw = invDetailEdit.Sum(a => a.Nw);
                        resultSaveHeader.Torv = invDetailEdit.Sum(a => a.Ssrv);
                        resultSaveHeader.Tocv = invDetailEdit.Sum(a => a.Sscv);
                        resultSaveHeader.Scc = txtscc.Text;
                        resultSaveHeader.Scln = txtscln.Text;
                        resultSaveHeader.Tocv = invDetailEdit.Sum(a => a.Sscv);

                        // One SaveChanges writes the line edits and the header changes together;
                        // the list is not reloaded afterwards.
                        con.SaveChanges();
                    }

                // Delete removes the selected header together with all of its lines.
                if (dataGridViewInvoice.CurrentColumn != null)
                    if (dataGridViewInvoice.CurrentColumn.Key == "Delete")
                    {
                        // The Yes/No question must be answered Yes before any context is opened or
                        // anything removed.
                        var result = MessageBox.Show("آیا از حذف فاکتور اطمینان دارید ؟", "هشدار",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // On No nothing is removed, but SearchMethod below still reloads the list.
                        if (result == DialogResult.Yes)
                        {
                            var invoiceId = Convert.ToInt64(dataGridViewInvoice.CurrentRow.Cells["InvoicePayaneHeaderId"].Value);
                            // The same two-login choice as in Save applies.
                            using var con = new PayanehForooshEntities();
                            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                            {
                                ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                                    StaticVariable.UserName, StaticVariable.Password, false,
                                    "PayanehForooshEntities");
                            }
                            else
                            {
                                ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                                    StaticVariable.UserName2, StaticVariable.Password2, false,
                                    "PayanehForooshEntities");

                            }




                            // First throws when no header has that id.
                            var resultDeleteHeader = con.InvoicePayaneHeaders
                                .Where(a => a.InvoicePayaneHeaderId == invoiceId).First();
                            // All lines of the header are loaded so that each one can be removed
                            // along with it.
                            var invDetailEdit = con.InvoicePayaneDetails.Where(a => a.InvoicePayaneHeaderId == resultDeleteHeader.InvoicePayaneHeaderId).ToList();
                            // InvoiceLastStatus stays null until something such as Confirm sets
                            // it; either branch removes the lines and the header and stores both
                            // in one SaveChanges.
                            if ((resultDeleteHeader.InvoiceLastStatus == null))
                            {
                                #region delete Headr When invoice Not Recorderd

                                foreach (var item in invDetailEdit)
                                {
                                    con.InvoicePayaneDetails.Remove(item);
                                }



                                con.InvoicePayaneHeaders.Remove(resultDeleteHeader);

                                #endregion

                                con.SaveChanges();
                                // The success message appears only after SaveChanges returns.
                                MessageBox.Show("اطلاعات با موفقیت ذخیره شد");
                            }
                            else
                            {
                                foreach (var item in invDetailEdit)
                                {
                                    con.InvoicePayaneDetails.Remove(item);
                                }

                                con.InvoicePayaneHeaders.Remove(resultDeleteHeader);
                                con.SaveChanges();
                                MessageBox.Show("اطلاعات با موفقیت ذخیره شد");
                            }
                        }
                        // Reloads the invoice list whether or not the user confirmed.
                        SearchMethod();
                    }


                // Confirm writes a fixed status text to the selected header after a Yes/No
                // question.
                if (dataGridViewInvoice.CurrentColumn != null)
                    if (dataGridViewInvoice.CurrentColumn.Key == "Confirm")
                    {
                        var result = MessageBox.Show("آیا از وجود فاکتور در سامانه اطمینان دارید ؟", "هشدار",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            // The header id is read only after Yes.
                            var invoiceId = Convert.ToInt64(dataGridViewInvoice.CurrentRow.Cells["InvoicePayaneHeaderId"].Value);
                            using var con = new PayanehForooshEntities();

                            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                            {
                                ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                                    StaticVariable.UserName, StaticVariable.Password, false,
                                    "PayanehForooshEntities");
                            }
                            else
                            {
                                ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                                    StaticVariable.UserName2, StaticVariable.Password2, false,
                                    "PayanehForooshEntities");

                            }




                            var invH = con.InvoicePayaneHeaders.Where(a => a.InvoicePayaneHeaderId == invoiceId).First();
                            // The stored text is the literal "success":true with its quotes;
                            // afterwards InvoiceLastStatus is no longer null, the value the Delete
                            // branch tests.
                            invH.InvoiceLastStatus = "\"success\":true";
                            // No SearchMethod call follows, so the list is not reloaded here.
                            con.SaveChanges();
                        }
                    }

                // return builds a new invoice whose lines and totals are a referenced original
                // minus the selected invoice, then puts it in place of the selected one.
                if (dataGridViewInvoice.CurrentColumn != null)
                    if (dataGridViewInvoice.CurrentColumn.Key == "return")
                    {
                        // txtirtaxid must hold the reference Taxid; when it is blank a message is
                        // shown and the handler exits.
                        if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                        {
                            MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                            return;
                        }

                        // The context is opened before the row is read, with the same two-login
                        // choice.
                        using var con = new PayanehForooshEntities();

                        if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                        {
                            ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                                StaticVariable.UserName, StaticVariable.Password, false,
                                "PayanehForooshEntities");
                        }
                        else
                        {
                            ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                                StaticVariable.UserName2, StaticVariable.Password2, false,
                                "PayanehForooshEntities");

                        }
                        // GetRow() supplies the selected row here, where Save, Delete and Confirm
                        // use CurrentRow.
                        var invoiceid = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);

                        // invToReturn is the selected invoice; its lines are read further down
                        // through its InvoicePayaneDetails collection.
                        var invToReturn = con.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First();
                        // irTax is the text box value when it is not blank, and otherwise the
                        // selected invoice's own Irtaxid.
                        var irTax = string.IsNullOrWhiteSpace(txtirtaxid.Text) ? invToReturn.Irtaxid : txtirtaxid.Text;
                        // The referenced original must already be stored locally under that Taxid;
                        // when it is not, a message is shown and nothing changes.
                        var invRefrenceOfReturn = con.InvoicePayaneHeaders.Where(i => i.Taxid == irTax).FirstOrDefault();
                        if (invRefrenceOfReturn == null)
                        {
                            MessageBox.Show("صورتحسابی با این شماره مالیاتی مرجع یافت نشد.");
                            return;
                        }
                        // The new header copies most fields from the selected invoice, takes
                        // Irtaxid, Bid, Bpc and Inty from the referenced original, and for Cap,
                        // Tadis, Tbill, Tdis, Todam, Tprdis, Tvam and Tvop stores original minus
                        // selected. Tprdis, Tdis, Tadis, Tvam, Tbill and Cap are overwritten below
                        // from the rebuilt lines.
                        var invHeaderToAdd = new InvoicePayaneHeader
                        {
                            Irtaxid = invRefrenceOfReturn.Taxid,
                            InvoiceDate = invToReturn.InvoiceDate,
                            RefInvoiceId = invToReturn.InvoiceId,
                            UId = string.Empty,
                            RefrenceNumber = string.Empty,
                            Ins = invToReturn.Ins,
                            Bbc = invToReturn.Bbc,
                            Bid = invRefrenceOfReturn.Bid,
                            Billid = invToReturn.Billid,
                            Bpc = invRefrenceOfReturn.Bpc,
                            Bpn = invToReturn.Bpn,
                            Cap = (invRefrenceOfReturn.Cap - invToReturn.Cap),
                            Crn = invToReturn.Crn,
                            CustomerBuyPostalCode = invToReturn.CustomerBuyPostalCode,
                            CustomerName = invToReturn.CustomerName,
                            CustomerSalePostalCode = invToReturn.CustomerSalePostalCode,
                            Dpvb = invToReturn.Dpvb,
                            Ft = invToReturn.Ft,
                            Inno = invToReturn.Inno,
                            Inp = invToReturn.Inp,
                            Insp = invToReturn.Insp,
                            Inty = invRefrenceOfReturn.Inty,
                            InvoiceId = invToReturn.InvoiceId,
                            InvoiceNo = invToReturn.InvoiceNo,
                            Sbc = invToReturn.Sbc,
                            Scc = invToReturn.Scc,
                            Scln = invToReturn.Scln,
                            Setm = invToReturn.Setm,
                            Tadis = invRefrenceOfReturn.Tadis - invToReturn.Tadis,
                            Tbill = invRefrenceOfReturn.Tbill - invToReturn.Tbill,
                            Tdis = invRefrenceOfReturn.Tdis - invToReturn.Tdis,
                            Tinb = invToReturn.Tinb,
                            Tins = invToReturn.Tins,
                            Tob = invToReturn.Tob,
                            Todam = invRefrenceOfReturn.Todam - invToReturn.Todam,
                            Tprdis = invRefrenceOfReturn.Tprdis - invToReturn.Tprdis,
                            Tvam = invRefrenceOfReturn.Tvam - invToReturn.Tvam,
                            Tvop = invRefrenceOfReturn.Tvop - invToReturn.Tvop
                        };
                        // The new lines start from the referenced original's lines, not from the
                        // selected invoice's.
                        var invoiceDetailReference =
                            con.InvoicePayaneDetails.Where(a => a.InvoicePayaneHeaderId == invRefrenceOfReturn.InvoicePayaneHeaderId).ToList();

                        var invDetailEdit = new List<InvoicePayaneDetail>();
                        // Each copy is a new InvoicePayaneDetail holding only the listed fields;
                        // its id and header id are left unset, so it can be added under the new
                        // header.
                        invoiceDetailReference.ForEach(a => invDetailEdit.Add(new InvoicePayaneDetail()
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
                            Vra = a.Vra
                        }));
                        // Each copied line is reduced by the selected invoice's line with the same
                        // Sstt; a copied line with no such match keeps the original's full
                        // amounts.
                        foreach (var item in invDetailEdit)
                        {
                            if (invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).Count() > 0)
                            {
                                // Only the first selected line with that Sstt is subtracted, and
                                // the query runs again for each field. For nullable fields a null
                                // on either side gives null. Example: an original Am of 10 and a
                                // selected Am of 3 leave Am 7.
                                item.Adis = item.Adis - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Adis;
                                item.Am = item.Am - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Am;
                                item.Bros = item.Bros - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Bros;
                                item.Consfee = item.Consfee - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Consfee;
                                item.Cfee = item.Cfee - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Cfee;
                                item.Cop = item.Cop - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Cop;
                                item.Dis = item.Dis - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Dis;
                                item.Odam = item.Odam - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Odam;
                                item.Odr = item.Odr - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Odr;
                                item.Olam = item.Olam - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Olam;
                                item.Olr = item.Olr - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Olr;
                                item.Prdis = item.Prdis - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Prdis;
                                item.Spro = item.Spro - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Spro;
                                item.Tcpbs = item.Tcpbs - invToReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Tcpbs;
                                // When fiscalid equals this fixed value, Fee is reset to the
                                // original's, Prdis and Adis are recomputed from Fee times the
                                // reduced Am, and Dis is set to 0.
                                if (StaticVariable.fiscalid == "XXXXXX")
                                {
                                    // Reads the original's lines through the collection of
                                    // invRefrenceOfReturn; First throws if it has no line with
                                    // this Sstt.
                                    item.Fee = invRefrenceOfReturn.InvoicePayaneDetails.Where(i => i.Sstt == item.Sstt).First().Fee;
                                    // Fee times Am is kept to 8 decimal digits and floored to a
                                    // whole number, so Fee 1500 and Am 7 give 10500. Am.Value
                                    // throws when Am is null.
                                    item.Prdis = Convert.ToDecimal(
                                              Convert.ToInt64(Math.Floor(WithDecimalDigitsOf((Decimal)item.Fee * item.Am.Value, 8)))
                                                                 );
                                    item.Adis = Convert.ToDecimal(
                                                      Convert.ToInt64(Math.Floor(WithDecimalDigitsOf((Decimal)item.Fee * item.Am.Value, 8)))
                                                                         );
                                    item.Dis = 0;
                                }

                                // Vam is the tax on Adis: Vra is read as a percent kept to 2
                                // digits, so Vra 9 on Adis 10500 gives floor(0.09 * 10500) = 945.
                                // A null Vra counts as 0, and a null Adis throws on .Value.
                                item.Vam = Convert.ToDecimal(Convert.ToInt64(Math.Floor(
                                    WithDecimalDigitsOf(item.Vra == null ? 0 : WithDecimalDigitsOf((Decimal)item.Vra / 100, 2), 2)
                                    * item.Adis.Value)));

                                // Tsstam is the floored tax on the floored Adis plus Adis itself,
                                // so 945 + 10500 = 11445. Convert.ToInt64 rounds a decimal with a
                                // fraction to the nearest whole, halves to even, so a fractional
                                // Adis is rounded here.
                                item.Tsstam = Convert.ToDecimal(Convert.ToInt64(
                                    Math.Floor((item.Vra == null ? 0 : WithDecimalDigitsOf((Decimal)item.Vra / 100, 2))
                                                      * Math.Floor((Decimal)item.Adis))
                                    + (Decimal)item.Adis));

                            }
                        }

                        // The header totals are rebuilt from all copied lines, including the ones
                        // with Am 0 that are dropped further down.
                        invHeaderToAdd.Tprdis = invDetailEdit.Sum(a => a.Prdis);
                        invHeaderToAdd.Tdis = invDetailEdit.Sum(a => a.Dis);
                        invHeaderToAdd.Tadis = invDetailEdit.Sum(a => a.Adis);
                        invHeaderToAdd.Tvam = invDetailEdit.Sum(a => a.Vam);
                        invHeaderToAdd.Tbill = invDetailEdit.Sum(a => a.Tsstam);
                        // Cap is total Tsstam minus total Vam minus Insp; one line with Tsstam
                        // 11445 and Vam 945, and Insp 0, gives Cap 10500.
                        invHeaderToAdd.Cap = invDetailEdit.Sum(a => a.Tsstam) - invDetailEdit.Sum(a => a.Vam) - invHeaderToAdd.Insp;
                        // Cop and Vop share Cap among the lines in proportion to each line's
                        // Tsstam and Vam over Tadis, and Vop is stored as text. A Tadis of 0 makes
                        // the division throw.
                        foreach (var item in invDetailEdit)
                        {
                            item.Cop = (invHeaderToAdd.Cap * item.Tsstam) / Convert.ToDecimal(invHeaderToAdd.Tadis);
                            item.Vop = ((invHeaderToAdd.Cap * item.Vam) / Convert.ToDecimal(invHeaderToAdd.Tadis)).ToString();
                        }
                        // Lines whose reduced Am is exactly 0 are removed, while a null Am is
                        // kept; ToList takes a snapshot so that the list can change during the
                        // loop.
                        foreach (var item in invDetailEdit.Where(i => i.Am == 0).ToList())
                        {
                            invDetailEdit.Remove(item);
                        }
                        // The new lines go in through the header's collection, so they are stored
                        // under the new header's id once it is saved.
                        invHeaderToAdd.InvoicePayaneDetails = invDetailEdit;
                        #region invoicesDataALLList For Add


                        // The selected invoice and its lines are removed and the new header added;
                        // the one SaveChanges below applies all three, so the new invoice gets a
                        // new InvoicePayaneHeaderId while the selected one's id is gone.
                        con.InvoicePayaneDetails.RemoveRange(invToReturn.InvoicePayaneDetails.AsEnumerable());
                        con.InvoicePayaneHeaders.Remove(invToReturn);
                        con.InvoicePayaneHeaders.Add(invHeaderToAdd);

                        #endregion
                        con.SaveChanges();
                        // Reloads the list so the replaced invoice shows.
                        SearchMethod();
                    }

                // Correct adds a copy of the selected invoice with Ins 2, a fresh Taxid and the
                // selected invoice's Taxid as Irtaxid; the selected invoice itself stays
                // unchanged.
                if (dataGridViewInvoice.CurrentColumn != null)
                    if (dataGridViewInvoice.CurrentColumn.Key == "Correct")
                    {
                        // Same blank-reference check as in return.
                        if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                        {
                            MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                            return;
                        }

                        using var con = new PayanehForooshEntities();

                        if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                        {
                            ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                                StaticVariable.UserName, StaticVariable.Password, false,
                                "PayanehForooshEntities");
                        }
                        else
                        {
                            ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                                StaticVariable.UserName2, StaticVariable.Password2, false,
                                "PayanehForooshEntities");

                        }
                        var invoiceid = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);



                        // reqId2 is a random number from 0 to 999999998 that, with fiscalid and
                        // the issue time, feeds GenerateTaxId; the id is made before the checks
                        // below and goes unused if they stop the action.
                        Random r = new Random();
                        var reqId2 = r.Next(999999999);


                        // Local time; DateTimeOffset takes the machine's offset for it, so the
                        // Unix milliseconds below count the real instant.
                        var indatim2 = DateTime.Now;
                        // The issue time in Unix milliseconds, stored as Indatim.
                        long issuedMillis = new DateTimeOffset(indatim2).ToUnixTimeMilliseconds();
                        var taxIssueId2 = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, reqId2, indatim2);




                        // First throws when the selected header is gone.
                        var inv = con.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First();
                        // The copy is made only when the selected invoice's Taxid equals
                        // txtirtaxid exactly; on a mismatch no message appears and only the list
                        // reload runs.
                        if (inv.Taxid == txtirtaxid.Text)
                        {
                            var result = MessageBox.Show("آیا از صدور فاکتور اصلاحی جدید بر مبنای فاکتور صادر شده اطمینان دارید ؟", "هشدار",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                // The header is filled field by field from inv: Irtaxid links back
                                // to inv's Taxid, InvoiceLastStatus starts null and InvoiceDate is
                                // the current time, while amounts and party fields are copied
                                // unchanged.
                                var headerEdit1 = new InvoicePayaneHeader();
                                headerEdit1.Irtaxid = inv.Taxid;
                                headerEdit1.Taxid = taxIssueId2;
                                headerEdit1.Indatim = issuedMillis;
                                headerEdit1.InvoiceLastStatus = null;
                                headerEdit1.InvoiceDate = DateTime.Now;
                                headerEdit1.RefInvoiceId = inv.InvoiceId;
                                headerEdit1.UId = string.Empty;
                                headerEdit1.RefrenceNumber = string.Empty;
                                // Ins is 2 here and 3 in Ebtal; otherwise the header is built the
                                // same way in both.
                                headerEdit1.Ins = 2;
                                headerEdit1.Bbc = inv.Bbc;
                                headerEdit1.Bid = inv.Bid;
                                headerEdit1.Billid = inv.Billid;
                                headerEdit1.Bpc = inv.Bpc;
                                headerEdit1.Bpn = inv.Bpn;
                                headerEdit1.Cap = inv.Cap;
                                headerEdit1.Crn = inv.Crn;
                                headerEdit1.CustomerBuyPostalCode = inv.CustomerBuyPostalCode;
                                headerEdit1.CustomerName = inv.CustomerName;
                                headerEdit1.CustomerSalePostalCode = inv.CustomerSalePostalCode;
                                headerEdit1.Dpvb = inv.Dpvb;
                                headerEdit1.Ft = inv.Ft;
                                headerEdit1.Inno = inv.Inno;
                                headerEdit1.Inp = inv.Inp;
                                headerEdit1.Insp = inv.Insp;
                                headerEdit1.Inty = inv.Inty;
                                headerEdit1.InvoiceId = inv.InvoiceId;
                                headerEdit1.InvoiceNo = inv.InvoiceNo;
                                headerEdit1.Sbc = inv.Sbc;
                                headerEdit1.Scc = inv.Scc;
                                headerEdit1.Scln = inv.Scln;
                                headerEdit1.Setm = inv.Setm;
                                headerEdit1.Tadis = inv.Tadis;
                                headerEdit1.Tbill = inv.Tbill;
                                headerEdit1.Tdis = inv.Tdis;
                                headerEdit1.Tinb = inv.Tinb;
                                headerEdit1.Tins = inv.Tins;
                                headerEdit1.Tob = inv.Tob;
                                headerEdit1.Todam = inv.Todam;
                                headerEdit1.Tprdis = inv.Tprdis;
                                headerEdit1.Tvam = inv.Tvam;
                                headerEdit1.Tvop = inv.Tvop;
                                // The lines are copied into new objects without ids, so the
                                // original keeps its own lines and the copies attach to
                                // headerEdit1.
                                var originalDetails = con.InvoicePayaneDetails.Where(a => a.InvoicePayaneHeaderId == inv.InvoicePayaneHeaderId).ToList();
                                var invDetailEdit = new List<InvoicePayaneDetail>();
                                originalDetails.ForEach(a => invDetailEdit.Add(new InvoicePayaneDetail()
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
                                    Vra = a.Vra
                                }));
                                headerEdit1.InvoicePayaneDetails = invDetailEdit;
                                // Adding the header also adds the lines in its collection, and one
                                // SaveChanges stores both.
                                con.InvoicePayaneHeaders.Add(headerEdit1);
                                con.SaveChanges();
                            }
                        }

                        // Reloads the list whether or not a new invoice was added.
                        SearchMethod();
                    }

                // Ebtal follows the Correct steps with Ins 3 and its own tax id; it differs in how
                // the lines are copied and in not reloading the list.
                if (dataGridViewInvoice.CurrentColumn != null)
                    if (dataGridViewInvoice.CurrentColumn.Key == "Ebtal")
                    {
                        // Same blank-reference check as in return and Correct.
                        if (string.IsNullOrWhiteSpace(txtirtaxid.Text))
                        {
                            MessageBox.Show("برای صورتحساب فوق شماره مرجع مالیاتی انتخاب نشده است.");
                            return;
                        }

                        using var con = new PayanehForooshEntities();
                        
                        if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                        {
                            ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName,
                                StaticVariable.UserName, StaticVariable.Password, false,
                                "PayanehForooshEntities");
                        }
                        else
                        {
                            ConnectionTools.ChangeDatabase(con, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2,
                                StaticVariable.UserName2, StaticVariable.Password2, false,
                                "PayanehForooshEntities");

                        }
                        var invoiceid = Convert.ToInt64(dataGridViewInvoice.GetRow().Cells["InvoicePayaneHeaderId"].Value);
                        // reqId, indatim, issuedMillis and taxIssueId are built as in Correct,
                        // before the checks below.
                        Random r = new Random();
                        var reqId = r.Next(999999999);
                        var indatim = DateTime.Now;
                        long issuedMillis = new DateTimeOffset(indatim).ToUnixTimeMilliseconds();
                        var taxIssueId = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, reqId, indatim);




                        var inv = con.InvoicePayaneHeaders.Where(i => i.InvoicePayaneHeaderId == invoiceid).First();
                        // Same exact Taxid match as in Correct; on a mismatch nothing happens.
                        if (inv.Taxid == txtirtaxid.Text)
                        {
                            var result = MessageBox.Show("آیا از صدور فاکتور ابطالی جدید بر مبنای فاکتور صادر شده اطمینان دارید ؟", "هشدار",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {

                                var headerEdit1 = new InvoicePayaneHeader();
                                headerEdit1.Irtaxid = inv.Taxid;
                                headerEdit1.Taxid = taxIssueId;
                                headerEdit1.Indatim = issuedMillis;
                                headerEdit1.InvoiceLastStatus = null;
                                headerEdit1.InvoiceDate = DateTime.Now;
                                headerEdit1.RefInvoiceId = inv.InvoiceId;
                                headerEdit1.UId = string.Empty;
                                headerEdit1.RefrenceNumber = string.Empty;
                                // Ins is 3 for this action.
                                headerEdit1.Ins = 3;
                                headerEdit1.Bbc = inv.Bbc;
                                headerEdit1.Bid = inv.Bid;
                                headerEdit1.Billid = inv.Billid;
                                headerEdit1.Bpc = inv.Bpc;
                                headerEdit1.Bpn = inv.Bpn;
                                headerEdit1.Cap = inv.Cap;
                                headerEdit1.Crn = inv.Crn;
                                headerEdit1.CustomerBuyPostalCode = inv.CustomerBuyPostalCode;
                                headerEdit1.CustomerName = inv.CustomerName;
                                headerEdit1.CustomerSalePostalCode = inv.CustomerSalePostalCode;
                                headerEdit1.Dpvb = inv.Dpvb;
                                headerEdit1.Ft = inv.Ft;
                                headerEdit1.Inno = inv.Inno;
                                headerEdit1.Inp = inv.Inp;
                                headerEdit1.Insp = inv.Insp;
                                headerEdit1.Inty = inv.Inty;
                                headerEdit1.InvoiceId = inv.InvoiceId;
                                headerEdit1.InvoiceNo = inv.InvoiceNo;
                                headerEdit1.Sbc = inv.Sbc;
                                headerEdit1.Scc = inv.Scc;
                                headerEdit1.Scln = inv.Scln;
                                headerEdit1.Setm = inv.Setm;
                                headerEdit1.Tadis = inv.Tadis;
                                headerEdit1.Tbill = inv.Tbill;
                                headerEdit1.Tdis = inv.Tdis;
                                headerEdit1.Tinb = inv.Tinb;
                                headerEdit1.Tins = inv.Tins;
                                headerEdit1.Tob = inv.Tob;
                                headerEdit1.Todam = inv.Todam;
                                headerEdit1.Tprdis = inv.Tprdis;
                                headerEdit1.Tvam = inv.Tvam;
                                headerEdit1.Tvop = inv.Tvop;
                                var originalDetails = con.InvoicePayaneDetails.Where(a => a.InvoicePayaneHeaderId == inv.InvoicePayaneHeaderId).ToList();
                                var invDetailEdit = new List<InvoicePayaneDetail>();
                                // Copies of the lines, so the original invoice keeps its own.
                                originalDetails.ForEach(a => invDetailEdit.Add((InvoicePayaneDetail)con.Entry(a).CurrentValues.ToObject()));
                                // ToObject copies every current scalar value, including
                                // InvoicePayaneHeaderId; it is cleared so the copies are linked
                                // only through headerEdit1's collection.
                                invDetailEdit.ForEach(p => p.InvoicePayaneHeaderId = 0);
                                headerEdit1.InvoicePayaneDetails = invDetailEdit;
                                con.InvoicePayaneHeaders.Add(headerEdit1);
                                // Header and line copies are saved together, and no list reload
                                // follows.
                                con.SaveChanges();

                            }
                        }


                    }

            }




        }
    }
}
