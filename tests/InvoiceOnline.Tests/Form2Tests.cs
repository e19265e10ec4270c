/*
 * Exercises the Form2 invoice window end to end: each test opens the form, drives its handlers and
 * private methods by name, and reads back its text boxes, item grid, payment grid and error grid.
 * A shared invoice file in the temp directory feeds the load tests, while the validation tests
 * build lines directly in the grid. Expected invoice numbers are the SerialNumber setting plus
 * 1000 in ten digits. Expected tax ids are rebuilt from the day count, the hex serial and a
 * Verhoeff check digit. Loading and syncing add rows below the existing ones, so tests that load
 * twice expect doubled grids.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InvoiceOnline.Tests
{
    public class Form2Tests
    {
        /// <summary>
        /// An invoice file in the InvoiceClass shape: type 1, buyer type 2, one line and one payment.
        /// </summary>
        private static readonly string InvoiceFile = WriteFile("form2-invoice.json",
            "{\"header\":{\"taxid\":\"A11B2C0001\",\"inty\":\"1\",\"inp\":\"1\",\"ins\":\"1\",\"inno\":\"0000001234\",\"tins\":\"10101010101\"," +
            "\"tob\":\"2\",\"tinb\":\"14000000000\",\"tbill\":\"1100\"}," +
            "\"body\":[{\"sstid\":\"2710000000002\",\"am\":\"1\",\"fee\":\"1000\",\"tsstam\":\"1100\"}]," +
            "\"payments\":[{\"pcn\":\"6037991234567890\"}],\"extension\":[]}");

        private static string WriteFile(string name, string text)
        {
            // Path.Combine over the temp path gives the same file for the same name, and
            // WriteAllText overwrites it, so every run starts from the text given here.
            string file = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(file, text);
            return file;
        }

        private static T Box<T>(Form form, string name)
        {
            return Ui.Get<T>(form, name);
        }

        /// <summary>The cells of one column, without the grid's new-row placeholder.</summary>
        private static object[] Column(Form form, string grid, string column)
        {
            // Rows is a non-generic collection, hence Cast. The values come back as the raw cell
            // objects, so asserts compare them with the strings as they were loaded.
            return Box<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[column].Value).ToArray();
        }

        /// <summary>Loads file through the menu: its open button is pressed after a moment.</summary>
        private static void Load(Form form, string file)
        {
            // The file name is set on the form's own dialog before the menu handler name is
            // passed, so that handler's dialog holds this file.
            Box<OpenFileDialog>(form, "openFileDialog1").FileName = file;
            Ui.Answering(DialogResult.OK, () => Ui.Call(form, "دریافتفایلصورتحسابToolStripMenuItem_Click", form, EventArgs.Empty), Ui.ChooseFile);
        }

        [Fact]
        public void OpensWithANewInvoiceNumberTheSellerAndToday()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                var calendar = new PersianCalendar();
                // Worked case: a SerialNumber setting of 234 gives 1234, padded to "0000001234".
                string serial = (Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000");
                Assert.Equal(serial, Box<TextBox>(form, "txtinno").Text);
                Assert.Equal(StaticVariable.taxpayeid, Box<TextBox>(form, "txttins").Text);
                // The Persian parts are joined without zero padding, so the ninth day of month
                // five reads year/5/9, not year/05/09.
                Assert.Equal(calendar.GetYear(DateTime.Now) + "/" + calendar.GetMonth(DateTime.Now) + "/" + calendar.GetDayOfMonth(DateTime.Now), Box<TextBox>(form, "txtIndatim").Text);
                // The item grid must already have exactly 26 columns before any line is added.
                Assert.Equal(26, Box<DataGridView>(form, "datagridviewBody").Columns.Count);
            });
        }

        [Fact]
        public void LoadsAnInvoiceFileIntoItsBoxesAndGrids()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                Load(form, InvoiceFile);
                Assert.Equal("0000001234", Box<TextBox>(form, "txtinno").Text);
                Assert.Equal("2", Box<TextBox>(form, "txttob").Text);
                Assert.Equal("14000000000", Box<TextBox>(form, "txttinb").Text);
                // Cells keep the JSON strings as they are; tsstam stays the text "1100" rather
                // than a number.
                Assert.Equal(new object[] { "2710000000002" }, Column(form, "datagridviewBody", "sstid"));
                Assert.Equal(new object[] { "1100" }, Column(form, "datagridviewBody", "tsstam"));
                Assert.Equal(new object[] { "6037991234567890" }, Column(form, "paymentDataGrid", "pcn"));
            });
        }

        [Fact]
        public void LoadingASecondFileAddsItsLinesBelowTheFirst()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                Load(form, InvoiceFile);
                Load(form, InvoiceFile);
                // Each grid keeps the first file's row and gains one more, so nothing is cleared
                // between loads.
                Assert.Equal(new object[] { "2710000000002", "2710000000002" }, Column(form, "datagridviewBody", "sstid"));
                Assert.Equal(new object[] { "6037991234567890", "6037991234567890" }, Column(form, "paymentDataGrid", "pcn"));
            });
        }

        [Fact]
        public void MakesATaxIdTheTaxOfficeAccepts()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                Ui.Call(form, "button6_Click", form, EventArgs.Empty);
                string taxid = Box<TextBox>(form, "txttaxid").Text;
                // Fiscal id, "0" and today's day count in hex, the serial in ten hex digits, the check digit.
                long day = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400;
                Assert.StartsWith(StaticVariable.fiscalid + "0" + day.ToString("X"), taxid);
                // The ten hex digits just before the last character are the serial.
                long serial = Convert.ToInt64(taxid.Substring(taxid.Length - 11, 10), 16);
                // For the check digit, every letter of the fiscal id becomes its decimal character
                // code, so a fiscal id "A1" gives "651". Then come "0", the day count in decimal
                // and the serial as twelve decimal digits.
                string digits = string.Concat(StaticVariable.fiscalid.Select(c => char.IsLetter(c) ? ((int)c).ToString() : c.ToString())) + "0" + day + serial.ToString("000000000000");
                // The last character must equal the Verhoeff digit of that digit string.
                Assert.Equal(new Verhoeff().generateVerhoeff(digits), taxid.Substring(taxid.Length - 1));
            });
        }

        [Fact]
        public void ClearingEmptiesTheInvoiceAndStartsANewOne()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                Load(form, InvoiceFile);
                // Clearing after a load must empty the tax id and set the bill total to "0". It
                // must also issue a fresh invoice number and leave both grids without rows.
                Ui.Call(form, "btnClearForm_Click", form, EventArgs.Empty);
                Assert.Equal("", Box<TextBox>(form, "txttaxid").Text);
                Assert.Equal("0", Box<TextBox>(form, "txttbill").Text);
                Assert.Equal((Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000"), Box<TextBox>(form, "txtinno").Text);
                Assert.Empty(Column(form, "datagridviewBody", "sstid"));
                Assert.Empty(Column(form, "paymentDataGrid", "pcn"));
            });
        }

        [Fact]
        public void DoubleClickOnAnErrorMarksItsField()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                // A new invoice has no type yet, so the list shows error 1 only.
                Ui.Call(form, "InvoiceValidation");
                DataGridView errors = Box<DataGridView>(form, "griderror");
                // Single throws unless the error grid has exactly one row, and that row's first
                // cell must be the code "1".
                Assert.Equal("1", errors.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                errors.Rows[0].Selected = true;
                // Row 0 is selected before the event, which points at column 1 of row 0. The field
                // of error 1, txtinty, must turn LightYellow.
                Ui.Call(form, "griderror_CellContentDoubleClick", errors, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal(Color.LightYellow, Box<TextBox>(form, "txtinty").BackColor);
            });
        }

        [Fact]
        public void ValidationFlagsANonNumericCardNumber()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                // Type 3 is set before validating, so the payment rows are checked.
                Box<TextBox>(form, "txtinty").Text = "3";
                DataGridView payments = Box<DataGridView>(form, "paymentDataGrid");
                // Seven cells in grid order. Only the fifth, the card number, is not numeric,
                // while the fourth, "123", is.
                payments.Rows.Add("1", "1", "1", "123", "6037-card", "1", "1");
                Ui.Call(form, "InvoiceValidation");
                Assert.Equal(Color.LightPink, payments.Rows[0].Cells["pcn"].Style.BackColor);
                // Color.Empty means the trn cell got no style colour at all, so only the bad cell
                // is marked.
                Assert.Equal(Color.Empty, payments.Rows[0].Cells["trn"].Style.BackColor);
            });
        }

        [Fact]
        public void SendsTheTypedInvoiceAndShowsItsReferenceAndUid()
        {
            // Locals collect what the dialog shows, so the asserts can run after Ui.Run returns.
            string reference = null, uid = null, inquiry = null;
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                Load(form, InvoiceFile);
                // The tax id is generated before the send handler runs.
                Ui.Call(form, "button6_Click", form, EventArgs.Empty);
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "btnSendData_Click", form, EventArgs.Empty), dialog =>
                {
                    reference = Ui.Get<TextBox>(dialog, "txtrefrenceid").Text;
                    uid = Ui.Get<TextBox>(dialog, "txtuid").Text;
                    Ui.Call(dialog, "btnInquiry_Click", dialog, EventArgs.Empty);
                    inquiry = Ui.Get<TextBox>(dialog, "txtResult").Text;
                    dialog.Close();
                });
            });
            // Both the reference and the uid must parse as GUIDs; the second argument shows the
            // text when one does not.
            Assert.True(Guid.TryParse(reference, out _), reference);
            Assert.True(Guid.TryParse(uid, out _), uid);
            // The inquiry result must name the same uid and report Success.
            Assert.Contains(uid, inquiry);
            Assert.Contains("Success", inquiry);
        }

        /// <summary>Adds a line to the item grid from "column=value" pairs.</summary>
        private static void Line(Form form, string cells)
        {
            DataGridView grid = Box<DataGridView>(form, "datagridviewBody");
            // Rows.Add() returns the index of the new row, which the loop then fills.
            int row = grid.Rows.Add();
            // Pairs are split on spaces and each pair on '=', so a value can hold neither a space
            // nor '='.
            foreach (string cell in cells.Split(' '))
                grid.Rows[row].Cells[cell.Split('=')[0]].Value = cell.Split('=')[1];
        }

        /// <summary>The codes of the line and payment errors validation lists.</summary>
        private static string[] LineErrors(Form form)
        {
            // Type 1 and pattern 1 are set before validating. Only codes starting with "b", the
            // line and payment ones, are returned, in the order the grid lists them.
            Box<TextBox>(form, "txtinty").Text = "1";
            Box<TextBox>(form, "txtinp").Text = "1";
            Ui.Call(form, "InvoiceValidation");
            return Box<DataGridView>(form, "griderror").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value?.ToString()).Where(c => c.StartsWith("b")).ToArray();
        }

        [Fact]
        public void CancellingTheFileDialogLeavesTheFormAsItIs()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                Load(form, InvoiceFile);
                // A value typed after the load shows whether the cancelled load touched the boxes.
                Box<TextBox>(form, "txtinno").Text = "0000009999";
                // After the cancel, the typed number and the single loaded line must both survive.
                Ui.Answering(DialogResult.Cancel, () => Ui.Call(form, "دریافتفایلصورتحسابToolStripMenuItem_Click", form, EventArgs.Empty));
                Assert.Equal("0000009999", Box<TextBox>(form, "txtinno").Text);
                Assert.Single(Column(form, "datagridviewBody", "sstid"));
            });
        }

        [Fact]
        public void AFileThatIsNoInvoiceOrHasNullListsDoesNotBreakTheLoad()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                // Text that is not JSON must leave the fresh invoice number in place and must not
                // throw.
                Load(form, WriteFile("form2-broken.json", "this is not json"));
                Assert.Equal((Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000"), Box<TextBox>(form, "txtinno").Text);
                // Null body, payments and extension lists still let the header load: inno changes
                // while the item grid stays empty.
                Load(form, WriteFile("form2-nulls.json", "{\"header\":{\"inno\":\"0000005678\"},\"body\":null,\"payments\":null,\"extension\":null}"));
                Assert.Equal("0000005678", Box<TextBox>(form, "txtinno").Text);
                Assert.Empty(Column(form, "datagridviewBody", "sstid"));
            });
        }

        [Fact]
        public void TheLoadedHeaderFieldsAndLineColumnsAreReadBack()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                Load(form, WriteFile("form2-full.json",
                    "{\"header\":{\"inno\":\"0000001234\",\"tob\":\"2\",\"scln\":\"555\",\"scc\":\"50101\",\"setm\":\"1\",\"cap\":\"1000\",\"insp\":\"100\",\"tvop\":\"90\",\"tax17\":\"7\"}," +
                    "\"body\":[{\"sstid\":\"2710000000002\",\"cut\":\"978\",\"vop\":\"90\"}],\"payments\":[],\"extension\":[]}"));
                // getinvoicetext builds an InvoiceClass from the controls, so each value makes the
                // round trip from file to control to object.
                var invoice = (InvoiceClass)Ui.Call(form, "getinvoicetext");
                var h = invoice.header;
                // The eight header fields, in the order the file lists them.
                Assert.Equal(new[] { "2", "555", "50101", "1", "1000", "100", "90", "7" }, new[] { h.tob, h.scln, h.scc, h.setm, h.cap, h.insp, h.tvop, h.tax17 });
                Assert.Equal("978", invoice.body[0].cut);
                Assert.Equal("90", invoice.body[0].vop);
            });
        }

        [Fact]
        public void MyTaxIdCarriesTodaysDayCount()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                // The second argument is "0". Only the prefix is checked: fiscal id, "0" and the
                // hex day count.
                string taxid = (string)Ui.Call(form, "GenerateMyTaxId", "0000001234", "0");
                long day = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400;
                Assert.StartsWith(StaticVariable.fiscalid + "0" + day.ToString("X"), taxid);
            });
        }

        [Fact]
        public void ValidationListsEachBadLineAmountOnce()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                // Malformed before-discount, missing after-discount, malformed VAT, missing total,
                // malformed quantity.
                Line(form, "sstid=2710000000002 am=1 fee=1000 prdis=abc dis=0 adis=1000 vra=9 vam=90 tsstam=1090");
                Line(form, "sstid=2710000000002 am=1 fee=1000 prdis=1000 dis=0 vra=9 vam=90 tsstam=1090");
                Line(form, "sstid=2710000000002 am=1 fee=1000 prdis=1000 dis=0 adis=1000 vra=9 vam=x tsstam=1090");
                Line(form, "sstid=2710000000002 am=1 fee=1000 prdis=1000 dis=0 adis=1000 vra=9 vam=90");
                Line(form, "sstid=2710000000002 am=two fee=1000 prdis=1000 dis=0 adis=1000 vra=9 vam=90 tsstam=1090");
                Assert.Equal(new[] { "b7", "b9", "b11", "b16", "b2" }, LineErrors(form));
            });
        }

        [Fact]
        public void ValidationPassesCorrectLines()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                // A fractional quantity, the VAT rate as a percentage rounded down, another tax.
                Line(form, "sstid=2710000000002 am=2.5 fee=1000 prdis=2500 dis=0 adis=2500 vra=9 vam=225 odt=عوارض odam=25 tsstam=2750");
                // 9% of 850 is 76.5, taken as 76, and 850 + 76 = 926.
                Line(form, "sstid=2710000000002 am=1 fee=850 prdis=850 dis=0 adis=850 vra=9 vam=76 tsstam=926");
                Assert.Empty(LineErrors(form));
            });
        }

        [Fact]
        public void SyncingASecondInvoiceAddsItsLinesBelowTheFirst()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                // One header object serves both invoices. Each sync adds one body line, so the
                // grid must show both sstids in sync order.
                var header = new TaxCollectData.Library.Dto.Content.InvoiceHeaderDto { Inno = "0000001234", Bid = "0", Bpc = "0", Crn = "0", Scln = "0", Tinb = "14000000000", Tins = "10101010101" };
                foreach (string sstid in new[] { "2710000000002", "2710000000019" })
                    Ui.Call(form, "syncDataToControl", new TaxCollectData.Library.Dto.Content.InvoiceDto
                    {
                        Header = header,
                        Body = new System.Collections.Generic.List<TaxCollectData.Library.Dto.Content.InvoiceBodyDto> { new TaxCollectData.Library.Dto.Content.InvoiceBodyDto { Sstid = sstid, Am = 1, Fee = 1000 } }
                    });
                Assert.Equal(new object[] { "2710000000002", "2710000000019" }, Column(form, "datagridviewBody", "sstid"));
            });
        }
    }
}
