/*
 * Covers the export invoice window on invoices inserted into the staging tables. It checks search,
 * save, delete, confirm, return, correct and cancel, the single, type-two, group and total sends,
 * result inquiry, tax id generation, manual line and payment entry, file loading, and the field
 * and line rules of its validation. Stage writes one header and one detail row per invoice, with a
 * fresh serial as Inno. Helpers reach the window's invoice grid through the DataGridView inside it
 * and reach dialogs through their named boxes. After each run the staged rows are read back and
 * compared column by column.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Xunit;

namespace InvoiceOnline.Tests
{
    /// <summary>
    /// The export invoice window as Program starts it, on export invoices staged by the test
    /// and the tax API stand-in: its jobs, then the rules of its validation that were mended.
    /// </summary>
    public class FrmManagementInvoiceExportTests : IClassFixture<TaxApiServerFixture>
    {
        /// <summary>
        /// The fragment a stored status must contain, or equal, once the service accepts an invoice
        /// or the user confirms it.
        /// </summary>
        private const string Quote = "\"success\":true";

        /// <summary>
        /// Serial of the last invoice staged: each gets a new one, since the tax API stand-in keeps
        /// the tax ids it accepted and a send makes the tax id from the serial and the day.
        /// </summary>
        private static long serial = 1000000000L + new Random().Next(0, 100000000) * 1000L;

        /// <summary>Tax id of an invoice sent earlier.</summary>
        private static readonly string Earlier = TaxCollectData.Library.Business.TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, 17, DateTime.Today.AddDays(-2));

        /// <summary>
        /// Stages one export invoice (Inp 7, original, person buyer) dated two days ago, with one
        /// line of am units at 500,000 rials, zero VAT.
        /// </summary>
        private static void Stage(long id, int inty = 1, int inp = 7, decimal am = 2, string taxid = null, string status = null)
        {
            // With the default am of 2 this is 1000000, written to every total column of header
            // and line; am 3 gives 1500000 and am 1 gives 500000.
            decimal total = am * 500000;
            // @p0 fills both the header id and InvoiceId, and the invoice number is the id as
            // text. Inno takes ++serial, so each call gets a new serial. Taxid and
            // InvoiceLastStatus stay null unless given. Tonw 10 and Tocv 2 match the line's Nw and
            // Sscv, and Torv equals the total.
            Db.Exec(Db.Staging, "INSERT INTO \"dbo\".\"InvoicePayaneHeader\" (\"InvoicePayaneHeaderId\", \"InvoiceId\", \"InvoiceNo\", \"InvoiceDate\", \"Inno\", \"Inty\", \"Inp\", \"Ins\", " +
                "\"Tob\", \"Setm\", \"Tins\", \"Tinb\", \"Bid\", \"Tprdis\", \"Tdis\", \"Tadis\", \"Tvam\", \"Todam\", \"Tbill\", \"Cap\", \"Insp\", \"Tvop\", \"Taxid\", \"InvoiceLastStatus\", " +
                "\"CustomerName\", \"Scc\", \"Scln\", \"Cdcn\", \"Tonw\", \"Torv\", \"Tocv\") VALUES (@p0, @p0, @p1, @p2, @p3, @p4, @p5, 1, 1, 1, '10101010101', '0012345678', '0012345678', " +
                "@p6, 0, @p6, 0, 0, @p6, @p6, 0, 0, @p7, @p8, 'خریدار صادراتی', '50101', '12345', '1234567', 10, @p6, 2)",
                id, id.ToString(), DateTime.Today.AddDays(-2).AddHours(10), ++serial, inty, inp, total, taxid, status);
            // The line is priced at 500000 a unit in USD, with Exr as the text '500000' and zero
            // VAT. Prdis, Adis, Tsstam, Cop and Ssrv all equal the total.
            Db.Exec(Db.Staging, "INSERT INTO \"dbo\".\"InvoicePayaneDetail\" (\"InvoicePayaneHeaderId\", \"Sstid\", \"Sstt\", \"Mu\", \"Am\", \"Fee\", \"Cfee\", \"Cut\", \"Exr\", " +
                "\"Prdis\", \"Dis\", \"Adis\", \"Vra\", \"Vam\", \"Odam\", \"Olam\", \"Tsstam\", \"Cop\", \"Vop\", \"Nw\", \"Sscv\", \"Ssrv\") VALUES (@p0, '2710000000001', 'زعفران', 1, @p1, 500000, 1, " +
                "'USD', '500000', @p2, 0, @p2, 0, 0, 0, 0, @p2, @p2, '0', 10, 2, @p2)",
                id, am, total);
        }

        private static object[] Header(long id, string columns)
        {
            // Single throws unless exactly one staged header has this id, so a deleted row fails
            // here.
            return Db.Rows(Db.Staging, "SELECT " + columns + " FROM \"dbo\".\"InvoicePayaneHeader\" WHERE \"InvoicePayaneHeaderId\" = @p0", id).Single();
        }

        /// <summary>The window as Program makes it; opening may say that the first search found nothing.</summary>
        private static Form Open()
        {
            Form form = null;
            // The window is kept through the closure, since it is made inside the answered call.
            Ui.Answering(DialogResult.OK, () => form = Ui.Open("FrmManagementInvoiceExport"));
            return form;
        }

        /// <summary>Opens the window and lists the staged invoices; the first one is selected.</summary>
        private static Form OpenAndSearch()
        {
            Form form = Open();
            Ui.Answering(DialogResult.OK, () => Ui.Call(form, "btnSearch_Click", form, EventArgs.Empty));
            return form;
        }

        private static GridEX Grid(Form form)
        {
            return Ui.Get<GridEX>(form, "dataGridViewInvoice");
        }

        /// <summary>Clicks (or double-clicks) the cell of the invoice grid in row and the column with key, as a user does.</summary>
        private static void Click(Form form, int row, string key, string click = "OnCellClick")
        {
            // The grid's rows live in the DataGridView it contains. The column index is looked up
            // by key, and the handler named by click gets that index and the row.
            DataGridView inner = Grid(form).Controls.OfType<DataGridView>().Single();
            Ui.Call(inner, click, new DataGridViewCellEventArgs(inner.Columns[key].Index, row));
        }

        private static string Text(Form form, string name)
        {
            return Ui.Get<Control>(form, name).Text;
        }

        private static void Type(Form form, string name, string text)
        {
            Ui.Get<Control>(form, name).Text = text;
        }

        /// <summary>
        /// Row of the line grid; row 0 is the first staged or added line.
        /// </summary>
        private static DataGridViewRow Line(Form form, int row = 0)
        {
            return Ui.Get<DataGridView>(form, "datagridviewBody").Rows[row];
        }

        /// <summary>The codes griderror lists after the form's validation runs.</summary>
        private static List<string> Errors(Form form)
        {
            Ui.Call(form, "InvoiceValidation");
            // Codes are read as strings from the first cell, so asserts compare text such as "7"
            // or "b21".
            return Ui.Get<DataGridView>(form, "griderror").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();
        }

        /// <summary>Fills the boxes of a dialog named name=value and clicks its button.</summary>
        private static void Fill(Form dialog, string button, params string[] boxes)
        {
            foreach (string box in boxes)
            {
                // Each pair is split at '=', so a value cannot hold '='.
                Ui.Get<TextBox>(dialog, box.Split('=')[0]).Text = box.Split('=')[1];
            }
            Ui.Call(dialog, button, dialog, EventArgs.Empty);
        }

        /// <summary>Adds one line through frmBody, as the "add line" button does.</summary>
        private static void AddLine(Form form)
        {
            // The values describe 2 units at 500000 with no discount, no VAT and no other tax, so
            // prdis, adis, cop and tsstam are all 1000000.
            Ui.Answering(DialogResult.OK, () => Ui.Call(form, "button1_Click", form, EventArgs.Empty),
                dialog => Fill(dialog, "btnFinish_Click", "txtsstid=2710000000001", "txtsstt=زعفران", "txtmu=1", "txtam=2", "txtfee=500000",
                    "txtcfee=1", "txtcut=USD", "txtexr=500000", "txtprdis=1000000", "txtdis=0", "txtadis=1000000", "txtvra=0", "txtvam=0",
                    "txtodt=o", "txtodr=0", "txtodam=0", "txtolt=l", "txtolr=0", "txtolam=0", "txtconsfee=0", "txtspro=0", "txtbros=0",
                    "txttcpbs=0", "txtcop=1000000", "txtvop=0", "txttsstam=1000000"));
        }

        [Fact]
        public void OpensOnTheLastTenDaysAndListsOnlyTheStagedExportInvoices()
        {
            Db.Reset();
            Stage(101);
            // Pattern 1 instead of the export pattern 7, so only 101 may be listed.
            Stage(102, inp: 1);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                var persian = new PersianCalendar();
                DateTime start = DateTime.Now.AddDays(-10);
                // The start box shows the date ten days back with zero padding, while the grid's
                // PersianDate below is unpadded.
                Assert.Equal(string.Format("{0:0000}/{1:00}/{2:00}", persian.GetYear(start), persian.GetMonth(start), persian.GetDayOfMonth(start)), Text(form, "txtStartDay"));
                GridEXRow row = Grid(form).GetRows().Single();
                // 101 comes back as a long id with row number 1.
                Assert.Equal(new object[] { 101L, 1 }, new[] { row.Cells["InvoicePayaneHeaderId"].Value, row.Cells["RowNo"].Value });
                DateTime staged = DateTime.Today.AddDays(-2);
                Assert.Equal(string.Format("{0}/{1}/{2}", persian.GetYear(staged), persian.GetMonth(staged), persian.GetDayOfMonth(staged)), row.Cells["PersianDate"].Value);
                // The boxes must show the selected invoice's staged customs number and code.
                Assert.Equal("1234567", Text(form, "txtcdcn"));
                Assert.Equal("50101", Text(form, "txtscc"));
                // Line cells come back as decimals, Exr included although it was staged as the
                // text '500000'; Cut stays text.
                Assert.Equal(new object[] { 10m, 2m, 1000000m, 500000m, "USD" },
                    new[] { "nw", "sscv", "ssrv", "exr", "cut" }.Select(c => Line(form).Cells[c].Value).ToArray());
            });
        }

        [Fact]
        public void DoubleClickOnTheStatusShowsIt()
        {
            Db.Reset();
            // The stored status is text that itself holds JSON.
            Stage(101, status: "Failed[{\"success\":false}]");
            string shown = null;
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Ui.Answering(DialogResult.OK, () => Click(form, 0, "InvoiceLastStatus", "OnCellDoubleClick"), dialog =>
                {
                    shown = Ui.Get<TextBox>(dialog, "txtStatus").Text;
                    dialog.Close();
                });
            });
            // The dialog must show the status unchanged, neither cut nor reformatted.
            Assert.Equal("Failed[{\"success\":false}]", shown);
        }

        [Fact]
        public void SaveWritesTheTypedExportFieldsToTheStagedInvoice()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                DataGridViewRow line = Line(form);
                line.Cells["exr"].Value = "520000";
                line.Cells["cut"].Value = "EUR";
                // Nw gets five decimals and Ssrv a fraction, to show how saving shortens them.
                line.Cells["nw"].Value = "12.34567";
                line.Cells["sscv"].Value = "3.5";
                line.Cells["ssrv"].Value = "1820000.7";
                Type(form, "txtcdcn", "7654321");
                Type(form, "txtcdcd", "1403/05/10");
                Type(form, "txtscc", "50102");
                Type(form, "txtscln", "54321");
                Click(form, 0, "Save");
            });
            // Cdcd is kept as whole days from the Unix epoch to that Persian date.
            long day = (long)(new DateTime(1403, 5, 10, new PersianCalendar()) - new DateTime(1970, 1, 1)).TotalDays;
            // 12.34567 is stored as 12.3456, cut to four places rather than rounded to 12.3457,
            // and 1820000.7 as 1820000. The header's Tonw, Torv and Tocv take the single line's
            // Nw, Ssrv and Sscv, and Inp stays 7.
            Assert.Equal(new object[] { 7, "7654321", day, 12.3456m, 1820000m, 3.5m, "50102", "54321" },
                Header(101, "\"Inp\", \"Cdcn\", \"Cdcd\", \"Tonw\", \"Torv\", \"Tocv\", \"Scc\", \"Scln\""));
            // Exr stays text, Cfee becomes null and Cut takes the typed EUR.
            Assert.Equal(new object[] { "520000", DBNull.Value, "EUR", 12.3456m, 3.5m, 1820000m },
                Db.Rows(Db.Staging, "SELECT \"Exr\", \"Cfee\", \"Cut\", \"Nw\", \"Sscv\", \"Ssrv\" FROM \"dbo\".\"InvoicePayaneDetail\"").Single());
        }

        [Fact]
        public void DeleteRemovesTheInvoiceAndItsLines()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Ui.Answering(DialogResult.Yes, () => Click(form, 0, "Delete"));
            });
            // Once the delete is confirmed, both the header and its line must be gone.
            Assert.Empty(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneHeader\""));
            Assert.Empty(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneDetail\""));
        }

        [Fact]
        public void ConfirmMarksTheInvoiceAsAccepted()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Ui.Answering(DialogResult.Yes, () => Click(form, 0, "Confirm"));
            });
            // Confirming must store exactly Quote as the status, with nothing around it.
            Assert.Equal(Quote, Header(101, "\"InvoiceLastStatus\"")[0]);
        }

        [Fact]
        public void ReturnReplacesTheReturnRowByTheOriginalLessIt()
        {
            Db.Reset();
            // Invoice 90 is the accepted original: 3 units, 1500000, under the earlier tax id.
            Stage(90, am: 3, taxid: Earlier, status: Quote);
            Stage(101, am: 1);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Type(form, "txtirtaxid", Earlier);
                Ui.Answering(DialogResult.OK, () => Click(form, 0, "return"));
            });
            Assert.Empty(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneHeader\" WHERE \"InvoicePayaneHeaderId\" = 101"));
            var added = Db.Rows(Db.Staging, "SELECT h.\"Irtaxid\", h.\"Tbill\", d.\"Am\", d.\"Tsstam\" FROM \"dbo\".\"InvoicePayaneHeader\" h " +
                "JOIN \"dbo\".\"InvoicePayaneDetail\" d ON d.\"InvoicePayaneHeaderId\" = h.\"InvoicePayaneHeaderId\" WHERE h.\"InvoicePayaneHeaderId\" NOT IN (90, 101)").Single();
            // The 1-unit return 101 is removed, and a new invoice is added against Earlier for
            // what remains: 3 − 1 = 2 units × 500000 = 1000000.
            Assert.Equal(new object[] { Earlier, 1000000m, 2m, 1000000m }, added);
        }

        [Fact]
        public void ReturnToAReferenceTaxIdMatchingNoInvoiceIsToldAndChangesNothing()
        {
            Db.Reset();
            Stage(101, am: 1);
            List<string> told = null;
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                // No staged invoice carries this tax id.
                Type(form, "txtirtaxid", "A11B2C0000000000000000");
                told = Ui.Answering(DialogResult.OK, () => Click(form, 0, "return"));
            });
            // The message must contain that phrase, and the single staged header must remain.
            Assert.Contains(told, m => m.Contains("مرجع یافت نشد"));
            Assert.Single(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneHeader\""));
        }

        [Fact]
        public void TheTypeTwoSendMakesTheTaxIdFromTheSerialItSends()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() => Ui.Call(OpenAndSearch(), "SendInvoiceTypeTwo", 101L));
            object[] sent = Header(101, "\"Inno\", \"Taxid\"");
            // The tax id holds the fiscal id, then five characters, then Inno as ten hex digits:
            // Inno 1000000001 would appear as 003B9ACA01.
            Assert.Equal(Convert.ToInt64(sent[0]).ToString("X10"), ((string)sent[1]).Substring(StaticVariable.fiscalid.Length + 5, 10));
        }

        /// <summary>Clicks Correct or Ebtal on the staged invoice 101 sent earlier; gives the invoice it added.</summary>
        private static object[] Refer(string key)
        {
            Db.Reset();
            Stage(101, taxid: Earlier);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Type(form, "txtirtaxid", Earlier);
                Ui.Answering(DialogResult.Yes, () => Click(form, 0, key));
            });
            // Returns Ins, the reference tax id, the new tax id's length and its line count, for
            // the one header other than 101.
            return Db.Rows(Db.Staging, "SELECT h.\"Ins\", h.\"Irtaxid\", length(h.\"Taxid\"), count(d.*) FROM \"dbo\".\"InvoicePayaneHeader\" h " +
                "JOIN \"dbo\".\"InvoicePayaneDetail\" d ON d.\"InvoicePayaneHeaderId\" = h.\"InvoicePayaneHeaderId\" WHERE h.\"InvoicePayaneHeaderId\" <> 101 " +
                "GROUP BY h.\"InvoicePayaneHeaderId\"").Single();
        }

        [Fact]
        public void CorrectAddsACorrectiveInvoiceReferringToTheSelectedOne()
        {
            // Correct gives Ins 2, a 22-character tax id and one line, referring to Earlier.
            Assert.Equal(new object[] { 2, Earlier, 22, 1L }, Refer("Correct"));
        }

        [Fact]
        public void EbtalAddsACancellingInvoiceReferringToTheSelectedOne()
        {
            // Ebtal gives Ins 3, and invoice 101 keeps its own line.
            Assert.Equal(new object[] { 3, Earlier, 22, 1L }, Refer("Ebtal"));
            Assert.Single(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneDetail\" WHERE \"InvoicePayaneHeaderId\" = 101"));
        }

        [Fact]
        public void SendStoresTheUidReferenceNumberAndStatusOfTheSelectedInvoice()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Ui.Answering(DialogResult.Yes, () => Ui.Call(form, "btnSendData_Click", form, EventArgs.Empty));
            });
            // After the send the uid, reference number and status are stored, the tax id is 22
            // characters long and Inp stays 7.
            object[] sent = Header(101, "\"UId\", \"RefrenceNumber\", \"InvoiceLastStatus\", length(\"Taxid\"), \"Inp\"");
            Assert.NotEmpty((string)sent[0]);
            Assert.NotEmpty((string)sent[1]);
            Assert.Contains(Quote, (string)sent[2]);
            Assert.Equal(new object[] { 22, 7 }, sent.Skip(3).ToArray());
        }

        [Fact]
        public void SendAsTypeTwoStoresTypeTwoAndKeepsTheBuyer()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Ui.Answering(DialogResult.Yes, () => Ui.Call(form, "btnSendInvoice2_Click", form, EventArgs.Empty));
            });
            object[] sent = Header(101, "\"Inty\", \"Tinb\", \"Bid\", \"InvoiceLastStatus\", \"UId\"");
            // Inty becomes 2 while the buyer's Tinb and Bid keep 0012345678.
            Assert.Equal(new object[] { 2, "0012345678", "0012345678" }, sent.Take(3).ToArray());
            Assert.Contains(Quote, (string)sent[3]);
            Assert.NotEmpty((string)sent[4]);
        }

        [Fact]
        public void GroupSendSendsEveryListedInvoiceWhileTheBarMoves()
        {
            Db.Reset();
            Stage(101);
            Stage(102);
            var values = new List<int>();
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                var bar = Ui.Get<Janus.Windows.EditControls.UIProgressBar>(form, "uiProgressBar1");
                // Every value the bar takes is recorded; two invoices give 1, 2 and then 0 when it
                // is reset.
                bar.ValueChanged += (s, e) => values.Add(bar.Value);
                var worker = Ui.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker");
                Ui.Answering(DialogResult.Yes, () =>
                {
                    Ui.Call(form, "btnSendGroup_Click", form, EventArgs.Empty);
                    Ui.WaitFor(() => !worker.IsBusy);
                });
                // Afterwards the bar must be hidden and the grid enabled again.
                Assert.False(bar.Visible);
                Assert.True(Grid(form).Enabled);
            });
            Assert.Equal(new[] { 1, 2, 0 }, values);
            foreach (long id in new[] { 101L, 102L })
            {
                object[] sent = Header(id, "\"UId\", \"InvoiceLastStatus\", \"Inty\"");
                Assert.NotEmpty((string)sent[0]);
                Assert.Contains(Quote, (string)sent[1]);
                // The group send must store type 2 on each invoice.
                Assert.Equal(2, sent[2]);
            }
        }

        [Fact]
        public void SearchTaxIdPicksTheTaxIdOfAnEarlierInvoice()
        {
            Db.Reset();
            Stage(90, taxid: Earlier, status: Quote);
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "btnSearchTaxId_Click", form, EventArgs.Empty), dialog =>
                {
                    DataGridView found = Ui.Get<DataGridView>(dialog, "gridInvoices");
                    // The current cell is set to the Taxid of the first row found before Select is
                    // pressed.
                    found.CurrentCell = found.Rows[0].Cells["Taxid"];
                    Ui.Call(dialog, "btnSelect_Click", dialog, EventArgs.Empty);
                });
                // The chosen tax id must land in the reference box.
                Assert.Equal(Earlier, Text(form, "txtirtaxid"));
            });
        }

        [Fact]
        public void ResultWindowOfTheMenuAnswersAnInquiryForASentInvoice()
        {
            Db.Reset();
            Stage(101);
            string status = null;
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Ui.Answering(DialogResult.Yes, () => Ui.Call(form, "btnSendData_Click", form, EventArgs.Empty));
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "button12_Click_1", form, EventArgs.Empty), dialog =>
                {
                    // The inquiry uses the uid that the send stored for 101.
                    Type(dialog, "txtuid", (string)Header(101, "\"UId\"")[0]);
                    Ui.Call(dialog, "btnInquiry_Click", dialog, EventArgs.Empty);
                    status = Text(dialog, "txtResult");
                    dialog.Close();
                });
            });
            Assert.Contains("Success", status);
        }

        [Fact]
        public void TypedInvoiceGoesAsASignedEncryptedPacketAndItsResultIsAsked()
        {
            Db.Reset();
            string reference = null, uid = null, status = null;
            Ui.Run(() =>
            {
                Form form = Open();
                // Clearing first leaves an empty invoice; one line and a tax id are then added
                // before the send menu is used.
                Ui.Call(form, "پاککردنکنترلهاToolStripMenuItem_Click", form, EventArgs.Empty);
                AddLine(form);
                Ui.Call(form, "button6_Click", form, EventArgs.Empty);
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "ارسالصورتحسابToolStripMenuItem_Click", form, EventArgs.Empty), dialog =>
                {
                    reference = Ui.Get<TextBox>(dialog, "txtrefrenceid").Text;
                    uid = Ui.Get<TextBox>(dialog, "txtuid").Text;
                    Ui.Call(dialog, "btnInquiry_Click", dialog, EventArgs.Empty);
                    status = Ui.Get<TextBox>(dialog, "txtResult").Text;
                    dialog.Close();
                });
            });
            // The reference must not be the text "error", and the uid must parse as a GUID.
            Assert.NotEqual("error", reference);
            Assert.True(Guid.TryParse(uid, out _), uid);
            Assert.Contains("Success", status);
        }

        [Fact]
        public void GenerateTaxIdMakesTheTaxIdOfTheLibraryAndKeepsTheNextSerial()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Call(form, "button6_Click", form, EventArgs.Empty);
                string taxid = Text(form, "txttaxid");
                // Ten hex digits from index 11 hold the serial, after the fiscal id and the day
                // part.
                long serial = Convert.ToInt64(taxid.Substring(11, 10), 16);
                // The tax id must equal the library's own for that serial and the current UTC day.
                Assert.Equal(TaxCollectData.Library.Business.TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, serial, DateTime.UtcNow), taxid);
                // InvoiceNo.txt in the base directory must then hold the next serial, serial + 1,
                // as decimal text.
                Assert.Equal((serial + 1).ToString(), File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "InvoiceNo.txt"));
            });
        }

        [Fact]
        public void AddLineWritesEachValueIntoItsColumn()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                AddLine(form);
                DataGridViewRow line = Line(form);
                // The dialog's values are stored as strings; nw, sscv and ssrv have no box there
                // and stay null.
                Assert.Equal(new object[] { "1", "USD", "500000", "1000000", "1000000", "0", "1000000", "0", "1000000", null, null, null },
                    new[] { "cfee", "cut", "exr", "prdis", "adis", "vra", "cop", "vop", "tsstam", "nw", "sscv", "ssrv" }.Select(c => line.Cells[c].Value).ToArray());
                // The bill total equals the one line's tsstam.
                Assert.Equal("1000000", Text(form, "txttbill"));
            });
        }

        [Fact]
        public void AddPaymentAddsThePaymentAndATaxId()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                AddLine(form);
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "button2_Click", form, EventArgs.Empty),
                    dialog => Fill(dialog, "btnFinish_Click", "txtiinn=1", "txtacn=2", "txttrmn=3", "txttrn=4", "txtpcn=5", "txtpid=6", "txtpdt=7"));
                DataGridViewRow payment = Ui.Get<DataGridView>(form, "paymentDataGrid").Rows.Cast<DataGridViewRow>().Single();
                // The seven boxes fill the payment cells in order.
                Assert.Equal(new object[] { "1", "2", "3", "4", "5", "6", "7" }, payment.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
                Assert.StartsWith(StaticVariable.fiscalid, Text(form, "txttaxid"));
                // Adding a payment also makes a tax id, which starts with the fiscal id and is 22
                // characters long.
                Assert.Equal(22, Text(form, "txttaxid").Length);
            });
        }

        [Fact]
        public void LoadsAnInvoiceFile()
        {
            Db.Reset();
            string file = Path.Combine(Path.GetTempPath(), "fie-invoice.json");
            // The header carries taxid, inno, scc and tbill, with one line and one payment.
            File.WriteAllText(file, "{\"header\":{\"taxid\":\"A11B2C04FD40000000011\",\"inno\":\"0000001234\",\"scc\":\"50101\",\"tbill\":\"1000000\"}," +
                "\"body\":[{\"sstid\":\"2710000000001\",\"cut\":\"USD\",\"tsstam\":\"1000000\"}],\"payments\":[{\"pcn\":\"6037\"}],\"extension\":[]}");
            Ui.Run(() =>
            {
                Form form = Open();
                LoadFile(form, file);
                Assert.Equal(new[] { "A11B2C04FD40000000011", "0000001234", "50101", "1000000" },
                    new[] { "txttaxid", "txtinno", "txtscc", "txttbill" }.Select(n => Text(form, n)).ToArray());
                Assert.Equal("USD", Line(form).Cells["cut"].Value);
                Assert.Equal("6037", Ui.Get<DataGridView>(form, "paymentDataGrid").Rows[0].Cells["pcn"].Value);
            });
        }

        [Fact]
        public void ClearEmptiesTheGridsAndStartsANewInvoiceNumber()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                AddLine(form);
                Type(form, "txtft", "5");
                // The clear menu must leave the line grid with no rows and set txtft back to "0".
                // It must also refill the invoice number and the seller id.
                Ui.Call(form, "پاککردنکنترلهاToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Empty(Ui.Get<DataGridView>(form, "datagridviewBody").Rows);
                Assert.Equal("0", Text(form, "txtft"));
                // Same serial rule as in Form2: the SerialNumber setting + 1000, in ten digits.
                Assert.Equal((Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000"), Text(form, "txtinno"));
                Assert.Equal(StaticVariable.taxpayeid, Text(form, "txttins"));
            });
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Call(form, "خروجToolStripMenuItem_Click", form, EventArgs.Empty);
                // The exit menu must close and dispose the window.
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void JumpToErrorB15MarksTheTcpbsCell()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                DataGridView errors = Ui.Get<DataGridView>(form, "griderror");
                errors.Rows.Clear();
                // A b15 row pointing at the tcpbs column is made by hand and selected before the
                // double-click.
                errors.Rows.Add("b15", "tcpbs");
                errors.Rows[0].Selected = true;
                Ui.Call(errors, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
                // The tcpbs cell of the first line must turn LightYellow.
                Assert.Equal(System.Drawing.Color.LightYellow, Line(form).Cells["tcpbs"].Style.BackColor);
            });
        }

        [Fact]
        public void AnExportInvoicePassesThePatternCheckToTheChecksAfterIt()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                // With the invoice number empty, error 3 must be listed but not error 2, so the
                // staged pattern 7 passes its check and the check after it still runs.
                Type(form, "txtinno", "");
                List<string> errors = Errors(form);
                Assert.DoesNotContain("2", errors);
                Assert.Contains("3", errors);
            });
        }

        [Fact]
        public void CustomsNumbersAndBillIdAreReportedOnlyWhenNotNumeric()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                // Combo text sets type and pattern. Each field is then checked first with a
                // numeric value and then with one holding a letter.
                Type(form, "cmbinty", "نوع اول");
                Type(form, "cmbinp", "فروش ارزی");
                Type(form, "txtscln", "12345");
                // Error 7 is for scln, 8 for scc and, under the other pattern, 10 for billid, each
                // listed only when the value holds a letter.
                Assert.DoesNotContain("7", Errors(form));
                Type(form, "txtscln", "12a45");
                Assert.Contains("7", Errors(form));
                Type(form, "txtscln", "12345");
                Type(form, "txtscc", "50101");
                Assert.DoesNotContain("8", Errors(form));
                Type(form, "txtscc", "501a1");
                Assert.Contains("8", Errors(form));
                // The pattern is switched before the bill id checks.
                Type(form, "cmbinp", "قبوض خدماتی");
                Type(form, "txtbillid", "98765");
                Assert.DoesNotContain("10", Errors(form));
                Type(form, "txtbillid", "987a5");
                Assert.Contains("10", Errors(form));
            });
        }

        [Fact]
        public void PayerCardNumberIsCheckedOnItsOwnCell()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Type(form, "cmbinty", "نوع سوم");
                // The fifth of the seven cells is the card number, here holding a letter.
                Ui.Get<DataGridView>(form, "paymentDataGrid").Rows.Add("1", "2", "3", "4", "60a7", "6", "7");
                List<string> errors = Errors(form);
                // Only b21, the card-number code, may be listed, not b20.
                Assert.DoesNotContain("b20", errors);
                Assert.Contains("b21", errors);
            });
        }

        [Fact]
        public void TotalSendGivesEachInvoiceItsOwnTaxIdAndPacket()
        {
            Db.Reset();
            Stage(101);
            Stage(102);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                Ui.Answering(DialogResult.OK, () =>
                {
                    Ui.Call(form, "SendTotalInvoice");
                    // Polls staging until both headers have a status, with 20000 as the limit.
                    Ui.WaitFor(() => Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneHeader\" WHERE \"InvoiceLastStatus\" IS NOT NULL").Count == 2, 20000);
                });
            });
            var sent = Db.Rows(Db.Staging, "SELECT \"Taxid\", \"UId\", \"RefrenceNumber\", \"InvoiceLastStatus\" FROM \"dbo\".\"InvoicePayaneHeader\" ORDER BY 1");
            // Each invoice needs its own tax id, uid and reference number, so each Distinct count
            // must be 2.
            Assert.Equal(2, sent.Select(r => r[0]).Distinct().Count());
            Assert.Equal(2, sent.Select(r => r[1]).Distinct().Count());
            Assert.Equal(2, sent.Select(r => r[2]).Distinct().Count());
            Assert.All(sent, r => Assert.Contains(Quote, (string)r[3]));
        }

        [Fact]
        public void CustomsDateKeepsItsDayOnAMachineAheadOfUtc()
        {
            Db.Reset();
            Stage(101);
            string zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                // Tehran is ahead of UTC. On Unix, .NET reads TZ, and ClearCachedData makes
                // TimeZoneInfo.Local load it again.
                Environment.SetEnvironmentVariable("TZ", "Asia/Tehran");
                TimeZoneInfo.ClearCachedData();
                Ui.Run(() =>
                {
                    Form form = OpenAndSearch();
                    Type(form, "txtcdcd", "1403/05/10");
                    Click(form, 0, "Save");
                });
            }
            finally
            {
                // The old zone is put back and the cache cleared again, even if the save throws.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
            long day = (long)(new DateTime(1403, 5, 10, new PersianCalendar()) - new DateTime(1970, 1, 1)).TotalDays;
            // The stored day count must match the one computed without the zone, not fall a day
            // earlier.
            Assert.Equal(day, Header(101, "\"Cdcd\"")[0]);
        }

        [Fact]
        public void GenerateMyTaxIdCountsDaysAsTheLibraryDoes()
        {
            // The method is static and is called with empty strings, without opening the window.
            string taxid = FrmManagementInvoiceExport.GenerateMyTaxId("", "");
            // The serial is read back from index 11, and the whole id is rebuilt with the library
            // for comparison.
            long serial = Convert.ToInt64(taxid.Substring(11, 10), 16);
            Assert.Equal(TaxCollectData.Library.Business.TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, serial, DateTime.UtcNow), taxid);
        }

        /// <summary>Loads file through the menu: picks it in the file dialog and presses Open, or closes the dialog.</summary>
        private static void LoadFile(Form form, string file, bool open = true)
        {
            Ui.Get<OpenFileDialog>(form, "openFileDialog1").FileName = file;
            // With open false no file is chosen, so the dialog closes without a file.
            Ui.Answering(DialogResult.OK, () => Ui.Call(form, "دریافتفایلصورتحسابToolStripMenuItem_Click", form, EventArgs.Empty), open ? Ui.ChooseFile : (Action<Form>)null);
        }

        [Fact]
        public void CancellingTheNextLoadAddsNoRows()
        {
            Db.Reset();
            string file = Path.Combine(Path.GetTempPath(), "fie-invoice.json");
            File.WriteAllText(file, "{\"header\":{\"inno\":\"0000001234\"},\"body\":[{\"sstid\":\"2710000000001\"}],\"payments\":[{\"pcn\":\"6037\"}],\"extension\":[]}");
            Ui.Run(() =>
            {
                Form form = Open();
                // The first load adds one line and one payment; the cancelled second load must add
                // nothing.
                LoadFile(form, file);
                LoadFile(form, file, open: false);
                Assert.Single(Line(form).DataGridView.Rows);
                Assert.Single(Ui.Get<DataGridView>(form, "paymentDataGrid").Rows);
            });
        }

        [Fact]
        public void AMalformedOrEmptyFileLeavesTheFormAsItWas()
        {
            Db.Reset();
            string file = Path.Combine(Path.GetTempPath(), "fie-bad.json");
            Ui.Run(() =>
            {
                Form form = Open();
                string inno = Text(form, "txtinno");
                // A truncated JSON text and an empty file; after each, the number must be
                // unchanged and the line grid empty.
                foreach (string content in new[] { "{\"header\":{\"inno\":", "" })
                {
                    File.WriteAllText(file, content);
                    LoadFile(form, file);
                    Assert.Equal(inno, Text(form, "txtinno"));
                    Assert.Empty(Ui.Get<DataGridView>(form, "datagridviewBody").Rows);
                }
            });
        }

        [Fact]
        public void AddLineWithAnEmptyInsuranceBoxShowsTheTotals()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                // With the insurance box empty, adding a line must still show tbill and cap, both
                // 1000000.
                Type(form, "txtinsp", "");
                AddLine(form);
                Assert.Equal(new[] { "1000000", "1000000" }, new[] { Text(form, "txttbill"), Text(form, "txtcap") });
            });
        }

        [Fact]
        public void NonNumericLineCellsAreListedAndTheValidationGoesOn()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                // Cell, then the code it is listed under (none for the quantity and the other tax amount).
                foreach (string[] bad in new[] { new[] { "fee", "b3" }, new[] { "am", null }, new[] { "dis", "b8" }, new[] { "vra", "b10" },
                    new[] { "vam", "b11" }, new[] { "tsstam", "b16" }, new[] { "odam", null } })
                {
                    // One cell at a time becomes "1a" and gets its old value back afterwards, so
                    // each pass has exactly one bad cell.
                    DataGridViewCell cell = Line(form).Cells[bad[0]];
                    object was = cell.Value;
                    cell.Value = "1a";
                    List<string> errors = Errors(form);
                    // A null code only asks that validation finish; the failure message shows the
                    // cell and the codes found.
                    Assert.True(bad[1] == null || errors.Contains(bad[1]), bad[0] + ": " + string.Join(",", errors));
                    cell.Value = was;
                }
            });
        }

        [Fact]
        public void TheLineTotalAddsTheOtherTaxAmountNotItsSubject()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = OpenAndSearch();
                // Another tax of 5000 leaves tsstam short by 5000, so b16 must be listed.
                Line(form).Cells["odt"].Value = "عوارض شهرداری";
                Line(form).Cells["odam"].Value = "5000";
                Assert.Contains("b16", Errors(form));
                // 1000000 + 5000 = 1005000 makes the total match, so b16 must go.
                Line(form).Cells["tsstam"].Value = (Convert.ToDecimal(Line(form).Cells["tsstam"].Value) + 5000).ToString();
                Assert.DoesNotContain("b16", Errors(form));
            });
        }
    }
}
