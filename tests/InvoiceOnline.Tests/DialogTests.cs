using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace InvoiceOnline.Tests
{
    /// <summary>
    /// The rules of two dialogs of the export form: picking a reference tax id (FrmSearch) and
    /// asking the tax API about a hand-built send (FrmResultSending, against the stand-in).
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void SearchListsOnlyMatchingInvoicesWithTaxIdAndPicksOne()
        {
            // After Reset, InvoicePayaneHeader is empty, so the grid can only show rows from the
            // three inserts below.
            Db.Reset();
            const string insert = "INSERT INTO \"dbo\".\"InvoicePayaneHeader\" (\"InvoiceNo\", \"CustomerName\", \"Taxid\", \"InvoiceDate\") VALUES (@p0, @p1, @p2, now())";
            Db.Exec(Db.Staging, insert, "1001", "شرکت البرز", "A11B2C04F1E00000000012");
            Db.Exec(Db.Staging, insert, "1002", "شرکت البرز", null);
            Db.Exec(Db.Staging, insert, "1003", "فروشگاه مهر", "A11B2C04F1E00000000039");
            Ui.Run(() =>
            {
                var search = new FrmSearch();
                search.Show();
                Ui.Get<TextBox>(search, "txtSearch").Text = "البرز";
                Ui.Call(search, "btnSearch_Click", null, EventArgs.Empty);
                DataGridView grid = Ui.Get<DataGridView>(search, "gridInvoices");
                // Only invoice 1001 both matches "البرز" and has a Taxid: 1002 has a null Taxid
                // and 1003 belongs to another customer, hence exactly one row.
                Assert.Equal(1, grid.Rows.Count);

                // Row 0, invoice 1001, is made current before selecting, so its Taxid is the one
                // expected in taxId afterwards.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Ui.Call(search, "btnSelect_Click", null, EventArgs.Empty);
                Assert.Equal("A11B2C04F1E00000000012", search.taxId);
                Assert.Equal(DialogResult.OK, search.DialogResult);
            });
        }

        [Fact]
        public void InquiryByUidReportsTheSentPacket()
        {
            string token = Token();
            string[] sent = Send(token);
            JObject answer = Inquire(token, sent[0], sent[1]);
            Assert.Equal(sent[1], (string)answer.SelectToken("result.data[0].uid"));
            Assert.Equal("Success", (string)answer.SelectToken("result.data[0].status"));
        }

        [Fact]
        public void InquiryWithoutUidAsksByReferenceNumber()
        {
            string token = Token();
            string[] sent = Send(token);
            JObject answer = Inquire(token, sent[0], "");
            Assert.Equal(sent[0], (string)answer.SelectToken("result.data[0].referenceNumber"));
            Assert.Equal(sent[1], (string)answer.SelectToken("result.data[0].uid"));
        }

        [Fact]
        public void InquiryOfAnEmptyDialogShowsTheRefusal()
        {
            string text = null;
            Ui.Run(() =>
            {
                var result = new FrmResultSending();
                result.Show();
                Ui.Call(result, "btnInquiry_Click", null, EventArgs.Empty);
                text = Ui.Get<TextBox>(result, "txtResult").Text;
            });
            Assert.Contains("401", text);
        }

        /// <summary>Opens the dialog as the manual send leaves it, presses "استعلام" and parses the reply.</summary>
        private static JObject Inquire(string token, string referenceNumber, string uid)
        {
            string text = null;
            Ui.Run(() =>
            {
                var result = new FrmResultSending();
                result.txtrefrenceid.Text = referenceNumber;
                result.txtuid.Text = uid;
                result.Atoken = token;
                result.Show();
                Ui.Call(result, "btnInquiry_Click", null, EventArgs.Empty);
                text = Ui.Get<TextBox>(result, "txtResult").Text;
            });
            // The result box is expected to hold the API's JSON reply as is; any other text makes
            // the parse throw and the test fail.
            return JObject.Parse(text);
        }

        private static string Token()
        {
            string time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
            return new SendTokenApi().SendTokenApiFunc(time, "{\"time\":1,\"packet\":{\"packetType\":\"GET_TOKEN\",\"data\":{\"username\":\"" + StaticVariable.fiscalid + "\"}},\"signature\":\"s\"}");
        }

        /// <summary>Sends one encrypted-looking packet; returns its reference number and uid.</summary>
        private static string[] Send(string token)
        {
            string time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
            string packet = "{\"uid\":\"" + Guid.NewGuid() + "\",\"packetType\":\"INVOICE.V01\",\"fiscalId\":\"" + StaticVariable.fiscalid
                + "\",\"data\":\"c2VhbGVk\",\"symmetricKey\":\"k\",\"iv\":\"i\",\"encryptionKeyId\":\"e\",\"dataSignature\":\"s\"}";
            // The reply is split on '*' into the reference number and the uid, which the inquiry
            // tests read as sent[0] and sent[1].
            return new SendInvoiceApi2().sendInvoiceApiFunc("{\"time\":1,\"packets\":[" + packet + "],\"signature\":\"s\"}", time, token, time).Split('*');
        }
    }
}
