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
            return Box<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[column].Value).ToArray();
        }

        /// <summary>Loads file through the menu.</summary>
        private static void Load(Form form, string file)
        {
            Box<OpenFileDialog>(form, "openFileDialog1").FileName = file;
            Ui.Answering(DialogResult.OK, () => Ui.Call(form, "دریافتفایلصورتحسابToolStripMenuItem_Click", form, EventArgs.Empty));
        }

        [Fact]
        public void OpensWithANewInvoiceNumberTheSellerAndToday()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                var calendar = new PersianCalendar();
                string serial = (Convert.ToInt32(Properties.Settings.Default.SerialNumber) + 1000).ToString("0000000000");
                Assert.Equal(serial, Box<TextBox>(form, "txtinno").Text);
                Assert.Equal(StaticVariable.taxpayeid, Box<TextBox>(form, "txttins").Text);
                Assert.Equal(calendar.GetYear(DateTime.Now) + "/" + calendar.GetMonth(DateTime.Now) + "/" + calendar.GetDayOfMonth(DateTime.Now), Box<TextBox>(form, "txtIndatim").Text);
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
                long serial = Convert.ToInt64(taxid.Substring(taxid.Length - 11, 10), 16);
                string digits = string.Concat(StaticVariable.fiscalid.Select(c => char.IsLetter(c) ? ((int)c).ToString() : c.ToString())) + "0" + day + serial.ToString("000000000000");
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
                Assert.Equal("1", errors.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                errors.Rows[0].Selected = true;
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
                Box<TextBox>(form, "txtinty").Text = "3";
                DataGridView payments = Box<DataGridView>(form, "paymentDataGrid");
                payments.Rows.Add("1", "1", "1", "123", "6037-card", "1", "1");
                Ui.Call(form, "InvoiceValidation");
                Assert.Equal(Color.LightPink, payments.Rows[0].Cells["pcn"].Style.BackColor);
                Assert.Equal(Color.Empty, payments.Rows[0].Cells["trn"].Style.BackColor);
            });
        }

        [Fact]
        public void SendsTheTypedInvoiceAndShowsItsReferenceAndUid()
        {
            string reference = null, uid = null, inquiry = null;
            Ui.Run(() =>
            {
                Form form = Ui.Open("Form2");
                Load(form, InvoiceFile);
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
            Assert.True(Guid.TryParse(reference, out _), reference);
            Assert.True(Guid.TryParse(uid, out _), uid);
            Assert.Contains(uid, inquiry);
            Assert.Contains("Success", inquiry);
        }
    }
}
