/*
 * Drives the invoice management window end to end against a staging database and checks what
 * reaches its controls, its tables and the tax API. Each test clears the database with Db.Reset,
 * stages invoices with Stage, then opens the window inside Ui.Run and calls its handlers by name,
 * answering any dialog through Ui.Answering. Header and Db.Rows read back what the window wrote.
 * Tests that change static settings such as StaticVariable.ReportPath, fiscalid or TaxApiUrl put
 * them back in a finally block, because the other tests share those settings. SentHeaders routes
 * the window's tax API calls through a local recorder so a test can check the packets that were
 * sent.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using TaxCollectData.Library.Business;
using Xunit;

namespace InvoiceOnline.Tests
{
    public class FrmManagementInvoiceTests
    {
        /// <summary>1404/04/19, the day the window's date boxes show when it opens.</summary>
        private static readonly DateTime Day = new DateTime(2025, 7, 10);

        /// <summary>
        /// Stages one invoice the way FrmMain transfers it (serial 10^9 + number, one line of
        /// 2 x 500,000 with 10% VAT) and returns its header id.
        /// </summary>
        private static long Stage(long invoiceNo, int ins = 1, int tob = 1, string tinb = "", string bid = "0012345678", long? inno = null, string taxid = null, string status = null, DateTime? date = null)
        {
            // Inserts the header and reads back its generated id from the RETURNING row, using
            // Db.Rows(...)[0][0]. The fixed totals match the single line inserted next: 2 x
            // 500,000 gives 1,000,000 before tax, 10% VAT adds 100,000, and the bill is 1,100,000.
            // When inno is not given, invoice 101 gets serial 1000000101, which is the text the
            // selection test expects in txtinno. InvoiceId and InvoiceNo both come from invoiceNo,
            // so two calls with the same number give two headers that differ only in their ids.
            long id = Convert.ToInt64(Db.Rows(Db.Staging, "INSERT INTO \"dbo\".\"InvoicePayaneHeader\" (\"InvoiceId\", \"InvoiceNo\", \"InvoiceDate\", \"Inno\", \"Inty\", \"Inp\", \"Ins\", \"Tob\", " +
                "\"Tins\", \"Bid\", \"Tinb\", \"Bpc\", \"Tprdis\", \"Tdis\", \"Tadis\", \"Tvam\", \"Tbill\", \"Setm\", \"Cap\", \"Insp\", \"Tvop\", \"Todam\", \"CustomerName\", \"Taxid\", \"InvoiceLastStatus\") " +
                "VALUES (@p0, @p1, @p2, @p3, 1, 1, @p4, @p5, '10101010101', @p6, @p7, '1234567890', 1000000, 0, 1000000, 100000, 1100000, 1, 1000000, 0, 100000, 0, @p8, @p9, @p10) " +
                "RETURNING \"InvoicePayaneHeaderId\"", invoiceNo, invoiceNo.ToString(), date ?? Day, inno ?? 1000000000L + invoiceNo, ins, tob, bid, tinb, "مشتری " + invoiceNo, taxid, status)[0][0]);
            // The line's Sstt embeds the invoice number in brackets, so the print test and the
            // return test can find a particular invoice's line by its text.
            Db.Exec(Db.Staging, "INSERT INTO \"dbo\".\"InvoicePayaneDetail\" (\"InvoicePayaneHeaderId\", \"Sstid\", \"Sstt\", \"Mu\", \"Am\", \"Fee\", \"Prdis\", \"Dis\", \"Adis\", \"Vra\", \"Vam\", " +
                "\"Tsstam\", \"Cop\", \"Vop\", \"UnitName\") VALUES (@p0, '2710000000001', @p1, 1, 2, 500000, 1000000, 0, 1000000, 10, 100000, 1100000, 1100000, '100000', 'عدد')",
                id, "کالا[" + invoiceNo + "]");
            return id;
        }

        /// <summary>
        /// A serial no earlier run used: the tax API stand-in keeps what it accepted, and the tax id
        /// is made from the serial and the day.
        /// </summary>
        private static long FreshSerial()
        {
            // Random.Next excludes its upper bound, so the serial runs from 1000000001 to
            // 1999999998 and always has 10 digits, the length the window checks serials against.
            return 1000000000L + new Random().Next(1, 999999999);
        }

        /// <summary>Opens the window as Program starts it and searches the day it shows.</summary>
        private static Form Open()
        {
            // The initial search is wrapped in Ui.Answering with OK, so any message box the search
            // raises is dismissed and the test does not block.
            Form form = Ui.Open("FrmManagementInvoice");
            Ui.Answering(DialogResult.OK, () => Ui.Call(form, "btnSearch_Click", form, EventArgs.Empty));
            return form;
        }

        /// <summary>Picks a send status, as a user does (the search runs again).</summary>
        private static void PickStatus(Form form, int status)
        {
            // SelectedValue is set first and the handler is then called directly, because setting
            // the value in code is not what the test relies on to re-run the search.
            Box<ComboBox>(form, "cmbStatusSearch").SelectedValue = status;
            Ui.Answering(DialogResult.OK, () => Ui.Call(form, "cmbInvoiceStatus_SelectedIndexChanged", form, EventArgs.Empty));
        }

        /// <summary>
        /// The GridEX control hosts an inner DataGridView. Click and the double-click test reach
        /// rows and cells through that inner grid.
        /// </summary>
        private static GridEX Grid(Form form)
        {
            return Ui.Get<GridEX>(form, "dataGridViewInvoice");
        }

        /// <summary>Clicks a cell of the invoice grid (making it current, as a click does).</summary>
        private static void Click(Form form, int row, string column, DialogResult answer = DialogResult.Yes)
        {
            // Setting CurrentCell on the inner grid is what tells the click handler which row and
            // which button column were hit. The handler is then called with the given dialog
            // answer, which defaults to Yes so confirm prompts are accepted.
            DataGridView inner = Grid(form).Controls.OfType<DataGridView>().Single();
            inner.CurrentCell = inner.Rows[row].Cells[column];
            Ui.Answering(answer, () => Ui.Call(form, "dataGridViewInvoice_Click", form, EventArgs.Empty));
        }

        /// <summary>
        /// Returns column 0 of each row in griderror, the error code, in display order. Several
        /// tests compare this order exactly.
        /// </summary>
        private static string[] Errors(Form form)
        {
            return Ui.Get<DataGridView>(form, "griderror").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }

        /// <summary>
        /// A short alias over Ui.Get that keeps the assertions readable. T is the control type the
        /// caller expects under that name.
        /// </summary>
        private static T Box<T>(Form form, string name)
        {
            return Ui.Get<T>(form, name);
        }

        /// <summary>
        /// The columns string is spliced into the SQL as written, so callers pass quoted column
        /// names. Single() fails the test if the id matches no header or more than one.
        /// </summary>
        private static object[] Header(long id, string columns)
        {
            return Db.Rows(Db.Staging, "SELECT " + columns + " FROM \"dbo\".\"InvoicePayaneHeader\" WHERE \"InvoicePayaneHeaderId\" = @p0", id).Single();
        }

        /// <summary>
        /// Checks the lookup combos and the order of the action columns. The assertion on keys
        /// skips everything before "Print", so data columns can change without breaking it, but the
        /// six action columns must stay adjacent and in this order.
        /// </summary>
        [Fact]
        public void OpensWithTheLookupsAndTheInvoiceGridWithItsButtons()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                Assert.Equal(new[] { "نوع اول", "نوع دوم", "نوع سوم" }, Box<ComboBox>(form, "cmbinty").Items.Cast<GeneralTable>().Select(g => g.GeneralName));
                Assert.Equal(new[] { 1, 2 }, Box<ComboBox>(form, "cmbStatusSearch").Items.Cast<GeneralTable>().Select(g => g.GeneralCode));
                var keys = Grid(form).Controls.OfType<DataGridView>().Single().Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToList();
                Assert.Equal(new[] { "Print", "Delete", "Confirm", "return", "Correct", "Ebtal" }, keys.Skip(keys.IndexOf("Print")));
                Assert.Contains("RowNo", keys);
            });
        }

        /// <summary>
        /// Only 101 matches the opening search: 102 has a sent status, 103 a different Ins, and 104
        /// a date five days before the range the window shows. Picking status 2 then lists only the
        /// sent invoice.
        /// </summary>
        [Fact]
        public void SearchListsTheInvoicesOfTheRangeByStatusAndIssueType()
        {
            Db.Reset();
            Stage(101);
            long sent = Stage(102, status: "\"success\":true");
            Stage(103, ins: 2);
            Stage(104, date: Day.AddDays(-5));
            Ui.Run(() =>
            {
                Form form = Open();
                GridEXRow row = Grid(form).GetRows().Single();
                // RowNo counts from 1, and PersianDate is expected without zero padding, unlike
                // the padded form the print test looks for.
                Assert.Equal(new object[] { 1, "1404/4/19", 101L }, new[] { row.Cells["RowNo"].Value, row.Cells["PersianDate"].Value, row.Cells["InvoiceNo"].Value });
                PickStatus(form, 2);
                Assert.Equal(sent, Grid(form).GetRows().Single().Cells["InvoicePayaneHeaderId"].Value);
            });
        }

        /// <summary>
        /// Staging tob 2 with a tinb makes a legal buyer. The window looks that code up and shows
        /// the registry's postal code instead of the staged Bpc value.
        /// </summary>
        [Fact]
        public void SelectingAnInvoiceShowsItsHeaderLinesAndErrors()
        {
            Db.Reset();
            Stage(101, tob: 2, tinb: "14000000000");
            Ui.Run(() =>
            {
                Form form = Open();
                Assert.Equal("1000000101", Box<TextBox>(form, "txtinno").Text);
                Assert.Equal("حقوقی", Box<ComboBox>(form, "cmbtob").Text);
                // The buyer's economic code is found ENABLED, so the registry's postal code is shown.
                Assert.Equal("1111111111", Box<TextBox>(form, "txtbpc").Text);
                Assert.Equal("2710000000001", Box<DataGridView>(form, "datagridviewBody").Rows.Cast<DataGridViewRow>().Single().Cells["sstid"].Value);
                Assert.Equal("1100000", Box<TextBox>(form, "txttbill").Text);
                // The staged invoice has no tax id. With everything else valid, exactly these two
                // codes are listed.
                Assert.Equal(new[] { "4", "20" }, Errors(form));
            });
        }

        /// <summary>
        /// Code 4 is the first error for a plain staged invoice, as the previous test shows. The
        /// row is selected first, then the grid's protected OnCellDoubleClick is raised directly so
        /// the window's handler runs.
        /// </summary>
        [Fact]
        public void DoubleClickOnAnErrorMarksItsField()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = Open();
                DataGridView errors = Box<DataGridView>(form, "griderror");
                errors.Rows[0].Selected = true;
                Ui.Call(errors, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0));
                Assert.Equal(Color.LightYellow, Box<TextBox>(form, "txttaxid").BackColor);
            });
        }

        /// <summary>
        /// The rendering file is deleted before the run, so an output left by an earlier run cannot
        /// satisfy the assertions.
        /// </summary>
        [Fact]
        public void PrintRendersTheInvoiceBesideTheTemplate()
        {
            Db.Reset();
            Stage(101);
            // Sets Indatim on every staged header as Unix milliseconds for ten hours into the test
            // day. DateTimeOffset applies the local offset of the machine running the tests.
            Db.Exec(Db.Staging, "UPDATE \"dbo\".\"InvoicePayaneHeader\" SET \"Indatim\" = @p0", new DateTimeOffset(Day.AddHours(10)).ToUnixTimeMilliseconds());
            string rendering = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InvoiceSalesTypeOne.mrt.print.txt");
            File.Delete(rendering);
            // The runner loads a shadow copy of the exe; the template lies beside the real one.
            string reportPath = StaticVariable.ReportPath;
            StaticVariable.ReportPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InvoiceOnline.exe");
            try
            {
                // The Print button answers its dialog with OK rather than the default Yes.
                Ui.Run(() => Click(Open(), 0, "Print", DialogResult.OK));
            }
            finally
            {
                StaticVariable.ReportPath = reportPath;
            }
            // The expected texts are the serial, the line's bracketed description, the zero-padded
            // day and the configured seller name, which together show that the header, the line
            // and the static settings all reached the report.
            string text = File.ReadAllText(rendering);
            Assert.Contains("1000000101", text);
            Assert.Contains("کالا[101]", text);
            Assert.Contains("1404/04/19", text);
            Assert.Contains(StaticVariable.CustomerSaleName, text);
        }

        /// <summary>
        /// Both clicks happen in one session: row 0 is confirmed, then row 1 is deleted.
        /// </summary>
        [Fact]
        public void ConfirmMarksTheInvoiceSentAndDeleteRemovesIt()
        {
            Db.Reset();
            long confirmed = Stage(101);
            long deleted = Stage(102);
            Ui.Run(() =>
            {
                Form form = Open();
                Click(form, 0, "Confirm");
                Click(form, 1, "Delete");
            });
            // Confirming stores the same status text the tests use to stage an already-sent
            // invoice.
            Assert.Equal("\"success\":true", Header(confirmed, "\"InvoiceLastStatus\"")[0]);
            Assert.Empty(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneHeader\" WHERE \"InvoicePayaneHeaderId\" = @p0", deleted));
            // Only the confirmed invoice's line is left, so deleting a header also removes its
            // detail rows.
            Assert.Single(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneDetail\""));
        }

        /// <summary>
        /// Export changes Inp, which is staged as 1, to 7, but only when both fiscalid and Torlalio
        /// hold the value set below. Both settings are saved first and restored in finally.
        /// </summary>
        [Fact]
        public void ExportMarksTheInvoiceAsPattern7ForTheNamedFiscalIds()
        {
            Db.Reset();
            long id = Stage(101);
            string fiscalId = StaticVariable.fiscalid, torlalio = StaticVariable.Torlalio;
            try
            {
                StaticVariable.fiscalid = StaticVariable.Torlalio = "A13G7O";
                Ui.Run(() => Click(Open(), 0, "Export"));
            }
            finally
            {
                StaticVariable.fiscalid = fiscalId;
                StaticVariable.Torlalio = torlalio;
            }
            Assert.Equal(7, Header(id, "\"Inp\"")[0]);
        }

        /// <summary>
        /// Stages a sent reference invoice 100 and a return (Ins 4) for invoice 101. The return's
        /// line is then rewritten to name invoice 100's line with Am 1 and 500,000 before tax.
        /// </summary>
        [Fact]
        public void ReturnReplacesTheInvoiceByWhatIsLeftOfItsReference()
        {
            Db.Reset();
            string taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, 7, Day);
            Stage(100, taxid: taxid, status: "\"success\":true");
            long returned = Stage(101, ins: 4);
            Db.Exec(Db.Staging, "UPDATE \"dbo\".\"InvoicePayaneDetail\" SET \"Sstt\" = 'کالا[100]', \"Am\" = 1, \"Prdis\" = 500000, \"Adis\" = 500000 WHERE \"InvoicePayaneHeaderId\" = @p0", returned);
            Ui.Run(() =>
            {
                Form form = Open();
                Box<ComboBox>(form, "cmbInsTypeSearch").SelectedValue = 4;
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "btnSearch_Click", form, EventArgs.Empty));
                Box<TextBox>(form, "txtirtaxid").Text = taxid;
                // Return runs after the reference tax id is typed into txtirtaxid, because the
                // window resolves the reference from that box.
                Click(form, 0, "return");
            });
            // The staged return header is removed and a new Ins 4 invoice takes its place. Its
            // figures are traced as: 500,000 before tax, plus 10% VAT of 50,000, for a bill of
            // 550,000 over 1 unit, and it refers to the reference's tax id.
            Assert.Empty(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneHeader\" WHERE \"InvoicePayaneHeaderId\" = @p0", returned));
            var made = Db.Rows(Db.Staging, "SELECT h.\"Irtaxid\", h.\"Ins\", h.\"Tadis\", h.\"Tvam\", h.\"Tbill\", d.\"Am\" FROM \"dbo\".\"InvoicePayaneHeader\" h " +
                "JOIN \"dbo\".\"InvoicePayaneDetail\" d ON d.\"InvoicePayaneHeaderId\" = h.\"InvoicePayaneHeaderId\" WHERE h.\"Ins\" = 4").Single();
            Assert.Equal(new object[] { taxid, 4, 500000m, 50000m, 550000m, 1m }, made);
        }

        /// <summary>
        /// Both actions click row 0 of the sent-status list. Ebtal runs after Correct on the same
        /// listed invoice.
        /// </summary>
        [Fact]
        public void CorrectAndCancelMakeNewInvoicesReferringToTheSentOne()
        {
            Db.Reset();
            string taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, 7, Day);
            long original = Stage(100, taxid: taxid, status: "\"success\":true");
            Ui.Run(() =>
            {
                Form form = Open();
                PickStatus(form, 2);
                Box<TextBox>(form, "txtirtaxid").Text = taxid;
                Click(form, 0, "Correct");
                Click(form, 0, "Ebtal");
            });
            // Reads every header other than the original, ordered by Ins, with a subquery counting
            // each one's lines.
            var made = Db.Rows(Db.Staging, "SELECT \"Ins\", \"Irtaxid\", \"Tbill\", (SELECT count(*) FROM \"dbo\".\"InvoicePayaneDetail\" d WHERE d.\"InvoicePayaneHeaderId\" = h.\"InvoicePayaneHeaderId\") " +
                "FROM \"dbo\".\"InvoicePayaneHeader\" h WHERE \"InvoicePayaneHeaderId\" <> @p0 ORDER BY \"Ins\"", original);
            // The correction (Ins 2) and the Ebtal invoice (Ins 3) each copy the original's bill
            // and single line and carry its tax id as their reference.
            Assert.Equal(new object[] { 2, taxid, 1100000m, 1L }, made[0]);
            Assert.Equal(new object[] { 3, taxid, 1100000m, 1L }, made[1]);
            // The original keeps its own single line, so both new invoices got copies of that line
            // rather than taking it over.
            Assert.Single(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneDetail\" WHERE \"InvoicePayaneHeaderId\" = @p0", original));
        }

        /// <summary>
        /// The stored status text must reach a dialog unchanged.
        /// </summary>
        [Fact]
        public void DoubleClickOnTheStatusShowsTheStoredStatus()
        {
            Db.Reset();
            Stage(101, status: "Failed[INVALID_TAXID]");
            string shown = null;
            Ui.Run(() =>
            {
                Form form = Open();
                DataGridView inner = Grid(form).Controls.OfType<DataGridView>().Single();
                inner.CurrentCell = inner.Rows[0].Cells["InvoiceLastStatus"];
                // The dialog callback searches the dialog's controls and their direct children,
                // one level deep, takes the first TextBox, records its text, and closes the dialog
                // so the handler can return.
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "dataGridViewInvoice_RowDoubleClick", form, new RowActionEventArgs()),
                    dialog => { shown = dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<TextBox>().First().Text; dialog.Close(); });
            });
            Assert.Equal("Failed[INVALID_TAXID]", shown);
        }

        /// <summary>
        /// A fresh serial is used because the tax id is built from the serial and the day, and the
        /// receiving service keeps what it has already accepted.
        /// </summary>
        [Fact]
        public void SendingTheSelectedInvoiceStoresItsTaxIdUidReferenceAndStatus()
        {
            Db.Reset();
            long id = Stage(101, inno: FreshSerial());
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Answering(DialogResult.Yes, () => Ui.Call(form, "btnSendData_Click", form, EventArgs.Empty));
            });
            object[] sent = Header(id, "\"Taxid\", \"UId\", \"RefrenceNumber\", \"InvoiceLastStatus\"");
            // Only shape is checked: the tax id starts with fiscalid, the uid and reference number
            // are filled in, and the status begins with Success.
            Assert.StartsWith(StaticVariable.fiscalid, (string)sent[0]);
            Assert.False(string.IsNullOrEmpty((string)sent[1]));
            Assert.False(string.IsNullOrEmpty((string)sent[2]));
            Assert.StartsWith("Success", (string)sent[3]);
        }

        /// <summary>
        /// Stages a failed invoice that already has a tax id ahead of two unsent ones. Only the two
        /// unsent invoices are expected to succeed.
        /// </summary>
        [Fact]
        public void BatchSendSendsEachUnsentInvoiceWithItsOwnTaxIdAndPacket()
        {
            Db.Reset();
            // A failed invoice with a tax id comes first, so it is the one selected on screen.
            Stage(100, taxid: TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, 7, Day), status: "Failed[]");
            long first = Stage(101);
            long second = Stage(102, tob: 2, tinb: "14000000000");
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Answering(DialogResult.OK, () =>
                {
                    Ui.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    // The batch send finishes in the background, so the test polls until exactly
                    // two headers have a Success status, giving up after the 20000 limit passed to
                    // WaitFor.
                    Ui.WaitFor(() => Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneHeader\" WHERE \"InvoiceLastStatus\" LIKE 'Success%'").Count == 2, 20000);
                });
            });
            object[] a = Header(first, "\"Taxid\", \"UId\", \"RefrenceNumber\", \"Bpc\"");
            object[] b = Header(second, "\"Taxid\", \"UId\", \"RefrenceNumber\", \"Bpc\"");
            // Tax id, uid and reference number must all differ between the two invoices, so each
            // one is sent in its own packet.
            Assert.NotEqual(a[0], b[0]);
            Assert.NotEqual(a[1], b[1]);
            Assert.NotEqual(a[2], b[2]);
            // The legal buyer's postal code is replaced by the registry value on the stored header
            // too, not only on screen.
            Assert.Equal("1111111111", b[3]);
        }

        /// <summary>
        /// Starts from a cleared form and empties txtinsp, then adds one line through the line
        /// dialog. A line of 1000 before tax plus 100 VAT must give a bill of 1100 and a cash
        /// amount of 1000.
        /// </summary>
        [Fact]
        public void ManualEntryAddsLinesAndPaymentsAndMakesTheTaxId()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Call(form, "btnClearForm_Click", form, EventArgs.Empty);
                Box<TextBox>(form, "txtinsp").Text = "";
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "button1_Click", form, EventArgs.Empty), dialog =>
                {
                    Ui.Get<TextBox>(dialog, "txtsstid").Text = "2710000000001";
                    Ui.Get<TextBox>(dialog, "txtprdis").Text = "1000";
                    Ui.Get<TextBox>(dialog, "txtadis").Text = "1000";
                    Ui.Get<TextBox>(dialog, "txtvam").Text = "100";
                    Ui.Get<TextBox>(dialog, "txttsstam").Text = "1100";
                    Ui.Get<Button>(dialog, "btnFinish").PerformClick();
                });
                Assert.Equal("2710000000001", Box<DataGridView>(form, "datagridviewBody").Rows[0].Cells["sstid"].Value);
                Assert.Equal("1100", Box<TextBox>(form, "txttbill").Text);
                Assert.Equal("1000", Box<TextBox>(form, "txtcap").Text);
                // A payment added through the second dialog lands in paymentDataGrid. After a line
                // and a payment, the form shows a tax id that starts with fiscalid.
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "button2_Click", form, EventArgs.Empty), dialog =>
                {
                    Ui.Get<TextBox>(dialog, "txtpcn").Text = "6037991234567890";
                    Ui.Get<Button>(dialog, "btnFinish").PerformClick();
                });
                Assert.Equal("6037991234567890", Box<DataGridView>(form, "paymentDataGrid").Rows[0].Cells["pcn"].Value);
                Assert.StartsWith(StaticVariable.fiscalid, Box<TextBox>(form, "txttaxid").Text);
            });
        }

        /// <summary>
        /// A tax id built for serial 9 is typed in and one empty body row is added before sending.
        /// The dialog the send opens must show a reference id.
        /// </summary>
        [Fact]
        public void SendingTheTypedInvoiceShowsItsReferenceAndUid()
        {
            Db.Reset();
            string reference = null;
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Call(form, "btnClearForm_Click", form, EventArgs.Empty);
                Box<TextBox>(form, "txttaxid").Text = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, 9, Day);
                Box<DataGridView>(form, "datagridviewBody").Rows.Add();
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "ارسالصورتحسابToolStripMenuItem_Click", form, EventArgs.Empty), dialog =>
                {
                    reference = Ui.Get<TextBox>(dialog, "txtrefrenceid").Text;
                    dialog.Close();
                });
            });
            Assert.False(string.IsNullOrEmpty(reference));
        }

        /// <summary>
        /// The file carries a header, one line, one payment and an empty extension list.
        /// </summary>
        [Fact]
        public void LoadingAnInvoiceFileFillsTheFormAndAddsItsLines()
        {
            Db.Reset();
            string file = Path.Combine(Path.GetTempPath(), "fmi-invoice.json");
            File.WriteAllText(file, "{\"header\":{\"taxid\":\"A11B2C0001\",\"inno\":\"0000001234\",\"tinb\":\"14000000000\",\"tbill\":\"1100\"}," +
                "\"body\":[{\"sstid\":\"2710000000002\",\"am\":\"1\",\"tsstam\":\"1100\"}],\"payments\":[{\"pcn\":\"6037\"}],\"extension\":[]}");
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Call(form, "btnClearForm_Click", form, EventArgs.Empty);
                Box<OpenFileDialog>(form, "openFileDialog1").FileName = file;
                // The file is loaded twice. The header fields are overwritten, but lines and
                // payments are appended, so each grid ends up with two identical rows.
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "دریافتفایلصورتحسابToolStripMenuItem_Click", form, EventArgs.Empty), Ui.ChooseFile);
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "دریافتفایلصورتحسابToolStripMenuItem_Click", form, EventArgs.Empty), Ui.ChooseFile);
                Assert.Equal("0000001234", Box<TextBox>(form, "txtinno").Text);
                Assert.Equal("14000000000", Box<TextBox>(form, "txttinb").Text);
                Assert.Equal(new object[] { "2710000000002", "2710000000002" },
                    Box<DataGridView>(form, "datagridviewBody").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["sstid"].Value).ToArray());
                Assert.Equal(new object[] { "6037", "6037" },
                    Box<DataGridView>(form, "paymentDataGrid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["pcn"].Value).ToArray());
            });
        }

        /// <summary>
        /// Clearing empties the lines and resets the bill to 0. It proposes the next serial as the
        /// saved SerialNumber plus 1000, padded to 10 digits, so a saved 5 would give 0000001005.
        /// It also puts the configured taxpayer id in txttins.
        /// </summary>
        [Fact]
        public void ClearingTheFormEmptiesItAndStartsTheNextSerial()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Call(form, "پاککردنکنترلهاToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Equal(0, Box<DataGridView>(form, "datagridviewBody").Rows.Count);
                Assert.Equal((Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000"), Box<TextBox>(form, "txtinno").Text);
                Assert.Equal(StaticVariable.taxpayeid, Box<TextBox>(form, "txttins").Text);
                Assert.Equal("0", Box<TextBox>(form, "txttbill").Text);
            });
        }

        /// <summary>
        /// After Exit the window is no longer visible.
        /// </summary>
        [Fact]
        public void ExitClosesTheWindow()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Call(form, "خروجToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.False(form.Visible);
            });
        }

        /// <summary>
        /// Stages an invoice with an empty bid and the 3-digit serial 123. Code 3 is listed twice,
        /// once for each problem, and each row has its own message, in the order the assertions
        /// check.
        /// </summary>
        [Fact]
        public void AMissingBuyerAndABadSerialAreBothListed()
        {
            Db.Reset();
            Stage(101, bid: "", inno: 123);
            Ui.Run(() =>
            {
                Form form = Open();
                Assert.Equal(new[] { "3", "3", "4", "20", "21" }, Errors(form));
                var messages = Box<DataGridView>(form, "griderror").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
                Assert.Equal("درج شماره اقتصادی خریدار یا کدملی الزامی است.*", messages[0]);
                Assert.Equal("طول شماره سریال 10 کاراکتر می باشد.*", messages[1]);
            });
        }

        /// <summary>
        /// With type and pattern chosen by their combo text, a numeric txtscln adds no code 7 while
        /// a non-numeric txtscc adds code 8. Switching the pattern makes a non-numeric txtbillid
        /// add code 10.
        /// </summary>
        [Fact]
        public void CustomsAndBillIdsMustBeNumbers()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = Open();
                Box<ComboBox>(form, "cmbinty").Text = "نوع اول";
                Box<ComboBox>(form, "cmbinp").Text = "فروش ارزی";
                Box<TextBox>(form, "txtscln").Text = "12345";
                Box<TextBox>(form, "txtscc").Text = "abc";
                // InvoiceValidation is called directly, so the errors come from the current
                // control values rather than from a reload.
                Ui.Call(form, "InvoiceValidation");
                Assert.DoesNotContain("7", Errors(form));
                Assert.Contains("8", Errors(form));
                Box<ComboBox>(form, "cmbinp").Text = "قبوض خدماتی";
                Box<TextBox>(form, "txtbillid").Text = "abc";
                Ui.Call(form, "InvoiceValidation");
                Assert.Contains("10", Errors(form));
            });
        }

        /// <summary>
        /// Line and payment errors carry a "b" prefix, and only those are compared here. In the
        /// added payment row, the value later replaced through the trn cell raises b20, and a
        /// non-numeric pcn raises b21.
        /// </summary>
        [Fact]
        public void PaymentFieldsAreCheckedUnderTheirOwnCodes()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = Open();
                Box<ComboBox>(form, "cmbinty").Text = "نوع سوم";
                DataGridView payments = Box<DataGridView>(form, "paymentDataGrid");
                payments.Rows.Add("1", "2", "3", "abc", "6037", "0012345678", "14040419120000");
                Ui.Call(form, "InvoiceValidation");
                Assert.Equal(new[] { "b20" }, Errors(form).Where(e => e.StartsWith("b")));
                payments.Rows[0].Cells["trn"].Value = "4";
                payments.Rows[0].Cells["pcn"].Value = "card";
                Ui.Call(form, "InvoiceValidation");
                Assert.Equal(new[] { "b21" }, Errors(form).Where(e => e.StartsWith("b")));
            });
        }

        /// <summary>
        /// Choosing type 2 and the jewellery pattern raises b15. Double-clicking with the b15 row
        /// selected marks the line's tcpbs cell, so the window picks the error from the selected
        /// row and not from the event's row index 0.
        /// </summary>
        [Fact]
        public void TheTotalOfMakingChargesErrorMarksItsColumn()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = Open();
                Box<ComboBox>(form, "cmbinty").SelectedValue = 2;
                Box<ComboBox>(form, "cmbinp").Text = "صورتحساب طلا و جواهر";
                Ui.Call(form, "InvoiceValidation");
                DataGridView errors = Box<DataGridView>(form, "griderror");
                errors.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "b15").Selected = true;
                Ui.Call(errors, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0));
                Assert.Equal(Color.LightYellow, Box<DataGridView>(form, "datagridviewBody").Rows[0].Cells["tcpbs"].Style.BackColor);
            });
        }

        [Fact]
        public void CancellingTheFileDialogOrABadFileLeavesTheLoadedInvoice()
        {
            Db.Reset();
            string file = Path.Combine(Path.GetTempPath(), "fmi-invoice.json");
            File.WriteAllText(file, "{\"header\":{\"inno\":\"0000001234\"},\"body\":[{\"sstid\":\"2710000000002\"}],\"payments\":[{\"pcn\":\"6037\"}],\"extension\":[]}");
            Ui.Run(() =>
            {
                Form form = Open();
                Ui.Call(form, "btnClearForm_Click", form, EventArgs.Empty);
                Box<OpenFileDialog>(form, "openFileDialog1").FileName = file;
                Action load = () => Ui.Call(form, "دریافتفایلصورتحسابToolStripMenuItem_Click", form, EventArgs.Empty);
                Ui.Answering(DialogResult.OK, load, Ui.ChooseFile);
                // The dialog is closed, as Cancel does.
                Assert.Empty(Ui.Answering(DialogResult.OK, load));
                Assert.Equal(1, Box<DataGridView>(form, "datagridviewBody").Rows.Count);
                foreach (string text in new[] { "{\"header\":", "" })
                {
                    File.WriteAllText(file, text);
                    Assert.Single(Ui.Answering(DialogResult.OK, load, Ui.ChooseFile));
                }
                Assert.Equal("0000001234", Box<TextBox>(form, "txtinno").Text);
                Assert.Equal(1, Box<DataGridView>(form, "datagridviewBody").Rows.Count);
                Assert.Equal(1, Box<DataGridView>(form, "paymentDataGrid").Rows.Count);
            });
        }

        /// <summary>
        /// Validates the staged line with one cell changed, as the window does, and returns the line
        /// errors; the cell is put back afterwards.
        /// </summary>
        private static string[] LineErrors(Form form, string column, object value)
        {
            // The cell's old value is saved and written back after validation. This keeps each
            // call independent, so every assertion starts from the staged line again.
            DataGridViewRow line = Box<DataGridView>(form, "datagridviewBody").Rows[0];
            object was = line.Cells[column].Value;
            line.Cells[column].Value = value;
            Ui.Call(form, "InvoiceValidation");
            line.Cells[column].Value = was;
            return Errors(form).Where(e => e.StartsWith("b")).ToArray();
        }

        /// <summary>
        /// With the staged line unchanged there are no line errors, because Am 2 is what Stage
        /// wrote.
        /// </summary>
        [Fact]
        public void AMissingOrMalformedLineAmountIsListedOnceWithTheChecksThatUseIt()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = Open();
                Assert.Empty(LineErrors(form, "am", 2m));
                // Missing: listed once, not again by its own calculation.
                Assert.Equal(new[] { "b9", "b11", "b16" }, LineErrors(form, "adis", null));
                Assert.Equal(new[] { "b11", "b16" }, LineErrors(form, "vam", null));
                Assert.Equal(new[] { "b16" }, LineErrors(form, "tsstam", null));
                // Not a number: its format error, and the calculations that use it fail.
                Assert.Equal(new[] { "b7" }, LineErrors(form, "am", "x"));
                Assert.Equal(new[] { "b3", "b7" }, LineErrors(form, "fee", "x"));
                Assert.Equal(new[] { "b8", "b9" }, LineErrors(form, "dis", "x"));
                Assert.Equal(new[] { "b9", "b11", "b16" }, LineErrors(form, "adis", "x"));
                Assert.Equal(new[] { "b10", "b11" }, LineErrors(form, "vra", "x"));
                Assert.Equal(new[] { "b11", "b16" }, LineErrors(form, "vam", "x"));
                Assert.Equal(new[] { "b16" }, LineErrors(form, "tsstam", "x"));
            });
        }

        /// <summary>
        /// With an other-duty amount of 5000 on the line, a total of 1,000,000 + 100,000 =
        /// 1,100,000 fails b16. Adding the 5000 gives 1,105,000, which passes.
        /// </summary>
        [Fact]
        public void TheLineTotalAddsTheOtherTaxAmountNotItsSubject()
        {
            Db.Reset();
            Stage(101);
            Ui.Run(() =>
            {
                Form form = Open();
                DataGridViewRow line = Box<DataGridView>(form, "datagridviewBody").Rows[0];
                line.Cells["odt"].Value = "عوارض شهرداری";
                line.Cells["odam"].Value = "5000";
                Assert.Equal(new[] { "b16" }, LineErrors(form, "tsstam", 1100000m));
                Assert.Empty(LineErrors(form, "tsstam", 1105000m));
            });
        }

        /// <summary>
        /// Runs body with the window's tax API calls passing through a recorder on a free port on
        /// their way to the stand-in, and returns the headers of the invoice packets sent.
        /// </summary>
        private static System.Collections.Generic.List<Newtonsoft.Json.Linq.JObject> SentHeaders(Action body)
        {
            // headers is filled by the listener thread and read at the end, so every access to it
            // takes a lock on the list itself.
            var headers = new System.Collections.Generic.List<Newtonsoft.Json.Linq.JObject>();
            // Binding to port 0 lets the system pick an unused port. The port is read, that
            // listener is released, and HttpListener then claims the same port.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string url = StaticVariable.TaxApiUrl;
            new System.Threading.Thread(() =>
            {
                // Serves one request per loop. When the listener is closed in the finally block,
                // GetContext throws and the thread exits.
                while (true)
                {
                    System.Net.HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    string request = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // Only enqueue calls are recorded: for each packet, its data.header object is
                    // kept.
                    if (context.Request.Url.AbsolutePath.EndsWith("normal-enqueue"))
                        lock (headers) headers.AddRange(Newtonsoft.Json.Linq.JObject.Parse(request)["packets"].Select(p => (Newtonsoft.Json.Linq.JObject)p["data"]["header"]));
                    // The request is forwarded to the same path on the original TaxApiUrl, with
                    // the body unchanged and the three headers the API uses copied over when they
                    // are present.
                    var forward = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(new Uri(url), context.Request.Url.AbsolutePath));
                    forward.Method = "POST";
                    forward.ContentType = "application/json";
                    foreach (string name in new[] { "timestamp", "requestTraceId", "Authorization" })
                        if (context.Request.Headers[name] != null) forward.Headers[name] = context.Request.Headers[name];
                    using (var writer = new StreamWriter(forward.GetRequestStream())) writer.Write(request);
                    System.Net.HttpWebResponse reply;
                    try { reply = (System.Net.HttpWebResponse)forward.GetResponse(); }
                    catch (System.Net.WebException ex) { reply = (System.Net.HttpWebResponse)ex.Response; }
                    context.Response.StatusCode = (int)reply.StatusCode;
                    using (reply) reply.GetResponseStream().CopyTo(context.Response.OutputStream);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            // The window is pointed at the recorder by swapping only the port in TaxApiUrl. The
            // original URL is restored before the listener closes.
            StaticVariable.TaxApiUrl = new UriBuilder(url) { Port = port }.Uri.ToString();
            try
            {
                body();
            }
            finally
            {
                StaticVariable.TaxApiUrl = url;
                listener.Close();
            }
            lock (headers) return headers.ToList();
        }

        /// <summary>
        /// Both the return and the send must report the unknown reference, with one message each,
        /// and leave the staged return untouched: Ins stays 4, tax id and status stay null, and its
        /// line stays.
        /// </summary>
        [Fact]
        public void AReferenceTaxIdMatchingNoInvoiceIsToldAndChangesNothing()
        {
            Db.Reset();
            long returned = Stage(101, ins: 4);
            var told = new System.Collections.Generic.List<string>();
            Ui.Run(() =>
            {
                Form form = Open();
                Box<ComboBox>(form, "cmbInsTypeSearch").SelectedValue = 4;
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "btnSearch_Click", form, EventArgs.Empty));
                Box<TextBox>(form, "txtirtaxid").Text = "A11B2C0000000000000000";
                Click(form, 0, "return", DialogResult.OK);
                // Messages are read right after each action, so each read holds only what that
                // action reported.
                told.AddRange(Ui.Messages);
                Ui.Answering(DialogResult.Yes, () => Ui.Call(form, "btnSendData_Click", form, EventArgs.Empty));
                told.AddRange(Ui.Messages);
            });
            Assert.Equal(2, told.Count(m => m.Contains("مرجع یافت نشد")));
            Assert.Equal(new object[] { 4, DBNull.Value, DBNull.Value }, Header(returned, "\"Ins\", \"Taxid\", \"InvoiceLastStatus\""));
            Assert.Single(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneDetail\" WHERE \"InvoicePayaneHeaderId\" = @p0", returned));
        }

        /// <summary>
        /// Every staged line gets Odam 5000. With one line, the todam in the sent packet header
        /// must be exactly that sum, 5000.
        /// </summary>
        [Fact]
        public void TheSentTotalOfOtherDutiesIsTheSumOfTheLinesDuties()
        {
            Db.Reset();
            Stage(101, inno: FreshSerial());
            Db.Exec(Db.Staging, "UPDATE \"dbo\".\"InvoicePayaneDetail\" SET \"Odam\" = 5000");
            var sent = SentHeaders(() => Ui.Run(() =>
            {
                Form form = Open();
                Ui.Answering(DialogResult.Yes, () => Ui.Call(form, "btnSendData_Click", form, EventArgs.Empty));
            }));
            Assert.Equal(5000m, (decimal)sent.Single()["todam"]);
        }

        /// <summary>
        /// Stages a sent invoice and a correction that both have number 100. The correction's
        /// Irtaxid points to the sent invoice, and the search is limited to Ins 2.
        /// </summary>
        [Fact]
        public void BatchSendSendsACorrectionWithItsReferenceAndLeavesTheOriginal()
        {
            Db.Reset();
            string taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, FreshSerial(), Day);
            long original = Stage(100, taxid: taxid, status: "\"success\":true");
            long correction = Stage(100, ins: 2);
            Db.Exec(Db.Staging, "UPDATE \"dbo\".\"InvoicePayaneHeader\" SET \"Irtaxid\" = @p0 WHERE \"InvoicePayaneHeaderId\" = @p1", taxid, correction);
            var sent = SentHeaders(() => Ui.Run(() =>
            {
                Form form = Open();
                Box<ComboBox>(form, "cmbInsTypeSearch").SelectedValue = 2;
                Ui.Answering(DialogResult.OK, () =>
                {
                    Ui.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    // Waits for any Success status, up to the 20000 limit passed to WaitFor. The
                    // original already has a different status text, so the match can only come
                    // from the correction.
                    Ui.WaitFor(() => Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneHeader\" WHERE \"InvoiceLastStatus\" LIKE 'Success%'").Count > 0, 20000);
                });
            }));
            var header = sent.Single();
            // Exactly one packet is sent. Its header carries Ins 2, the original's tax id as
            // irtaxid, and the tax id stored on the correction. The original's status is left as
            // it was.
            Assert.Equal(new object[] { 2, taxid, Header(correction, "\"Taxid\"")[0] }, new object[] { (int)header["ins"], (string)header["irtaxid"], (string)header["taxid"] });
            Assert.Equal("\"success\":true", Header(original, "\"InvoiceLastStatus\"")[0]);
        }

        /// <summary>
        /// Calls SendInvoiceTypeTwo for invoice 101. The stored tax id must hold the serial as 10
        /// uppercase hex digits, starting 5 characters after fiscalid.
        /// </summary>
        [Fact]
        public void TheTypeTwoSendMakesTheTaxIdFromTheSerialItSends()
        {
            Db.Reset();
            long inno = FreshSerial();
            long id = Stage(101, inno: inno);
            Ui.Run(() => Ui.Call(Open(), "SendInvoiceTypeTwo", 101L));
            Assert.Equal(inno.ToString("X10"), ((string)Header(id, "\"Taxid\"")[0]).Substring(StaticVariable.fiscalid.Length + 5, 10));
        }
    }
}
