/*
 * Drives the FrmMain window against a source and a staging database. Source invoice article rows
 * are inserted, searched within the date range, checked and transferred, and the staging header
 * and detail rows are read back with their derived figures. Other tests write the sales service's
 * JSON to the SALES_DATA file, or to a /tmp file when that is unset. They then start the
 * background booking and check the vouchers and sales invoices it writes. The export transfer
 * depends on StaticVariable.fiscalid and Torlalio, which tests change and put back.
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
    public class FrmMainTests
    {
        /// <summary>
        /// Converts Gregorian dates both for the source rows and for the JSON sales records.
        /// </summary>
        private static readonly PersianCalendar Persian = new PersianCalendar();

        /// <summary>
        /// The default format gives unpadded parts, as in the source rows' PersianDate. The sales
        /// records pass "{0}/{1:00}/{2:00}" for a two-digit month and day.
        /// </summary>
        private static string PersianDate(DateTime date, string format = "{0}/{1}/{2}")
        {
            return string.Format(format, Persian.GetYear(date), Persian.GetMonth(date), Persian.GetDayOfMonth(date));
        }

        /// <summary>One article row of a source invoice; its total is quantity * price - discount.</summary>
        private static void Article(long invoiceId, long invoiceNo, DateTime date, decimal quantity, decimal price, decimal discount, decimal taxPercent, decimal? nesieh = null)
        {
            // Parameters bind in order, from @p0 the invoice id to @p11 the line total. The
            // customer name carries the invoice number twice, the second time in brackets, and the
            // article code is the price as text. Example: quantity 2, price 150000 and discount
            // 10000 store a total of 290000.
            Db.Exec(Db.Source, "INSERT INTO \"dbo\".\"V_InvoiceArticlesPayane\" (\"InvoiceID\", \"InvoiceNo\", \"InvoiceDate\", \"PersianDate\", \"InvoiceStatus\", \"InvoiceTypeID\", \"Inty\", " +
                "\"CustomerName\", \"CustomerTypeID\", \"NationalID\", \"CustomerSSN\", \"CustomerPostalCode\", \"NesiehPrice\", \"Sstid\", \"WHArticleName\", \"GenArticleCode\", \"GenMeasureUnitName\", " +
                "\"GenMeasureConversion\", \"InvoiceArticlesQty\", \"InvoiceArticlesUnitPrice\", \"InvoiceArticlesDiscount\", \"InvoiceTaxPercent\", \"InvoiceArticleTotalPrice\") " +
                "VALUES (@p0, @p1, @p2, @p3, 1, 1, 1, @p4, 0, '0012345678', '0012345678', '1111111111', @p5, '2710000000001', 'کالا', @p6, 'عدد', 1, @p7, @p8, @p9, @p10, @p11)",
                invoiceId, invoiceNo, date, PersianDate(date), "مشتری " + invoiceNo + "[" + invoiceNo + "]", nesieh, price.ToString(), quantity, price, discount, taxPercent, quantity * price - discount);
        }

        private static GridEX Grid(Form form)
        {
            return Ui.Get<GridEX>(form, "dataGridViewInvoice");
        }

        [Fact]
        public void OpensWithTheLastTenDaysAndTheInvoiceGrid()
        {
            Ui.Run(() =>
            {
                Form form = Ui.Open("FrmMain");
                // The start picker must open ten days back and the end picker on today, compared
                // by date only.
                Assert.Equal(DateTime.Today.AddDays(-10), Ui.Get<AmirCalendar.FarsiCalendar>(form, "txtStartDay").Value.GregorianSelectedDate.Date);
                Assert.Equal(DateTime.Today, Ui.Get<AmirCalendar.FarsiCalendar>(form, "txtEndDay").Value.GregorianSelectedDate.Date);
                // The grid is checked through the DataGridView it contains; its columns must be
                // these eight, in this order.
                var columns = Grid(form).Controls.OfType<DataGridView>().Single().Columns.Cast<DataGridViewColumn>().Select(c => c.Name);
                Assert.Equal(new[] { "Chk", "RowNo", "InvoiceLastStatus", "InvoiceID", "InvoiceNo", "PersianDate", "InvoiceDate", "CustomerName" }, columns);
            });
        }

        [Fact]
        public void SearchListsTheInvoicesOfTheRangeAndTransferStoresTheirFigures()
        {
            Db.Reset();
            Article(101, 5001, DateTime.Today.AddDays(-2), 2, 150000, 10000, 10);
            Article(101, 5001, DateTime.Today.AddDays(-2), 1, 80000, 0, 10);
            Article(102, 5002, DateTime.Today.AddDays(-1), 3, 20000, 0, 9, 50000);
            // Dated 30 days back, outside the default ten-day range, so this invoice must not be
            // listed.
            Article(103, 5003, DateTime.Today.AddDays(-30), 1, 1000, 0, 9);
            Ui.Run(() =>
            {
                Form form = Ui.Open("FrmMain");
                Ui.Call(form, "btnSearch_Click", form, EventArgs.Empty);
                GridEXRow[] rows = Grid(form).GetRows();
                // Only 101 and 102 are listed, as longs, with row numbers 1 and 2.
                Assert.Equal(new object[] { 101L, 102L }, rows.Select(r => r.Cells["InvoiceID"].Value).ToArray());
                Assert.Equal(new object[] { 1, 2 }, rows.Select(r => r.Cells["RowNo"].Value).ToArray());
                rows[0].Cells["Chk"].Value = true;
                rows[1].Cells["Chk"].Value = true;
                int messagesBeforeClosing = -1;
                // The message count is taken when the form closes and must be 1, so the message
                // comes before the form closes.
                form.FormClosed += (s, e) => messagesBeforeClosing = Ui.Messages.Count;
                Assert.Equal(new[] { "انتقال با موفقیت انجام گردید." }, Ui.Answering(DialogResult.OK, () => Ui.Call(form, "btnSaveToPayaneh_Click", form, EventArgs.Empty)));
                Assert.Equal(1, messagesBeforeClosing);
            });
            var headers = Db.Rows(Db.Staging, "SELECT \"Inno\", \"Tprdis\", \"Tdis\", \"Tadis\", \"Tvam\", \"Tbill\", \"Cap\", \"Setm\", \"Insp\", \"Tvop\", \"Inp\", \"Bbc\" " +
                "FROM \"dbo\".\"InvoicePayaneHeader\" ORDER BY \"Inno\"");
            Assert.Equal(new object[] { 1000005001L, 380000m, 10000m, 370000m, 37000m, 407000m, 370000m, 1, 0m, 37000m, 1, "5001" }, headers[0]);
            // Invoice 5002: 3 × 20000 = 60000 with 9% VAT of 5400 gives Tbill 65400. The 50000
            // NesiehPrice becomes Insp, leaving Cap 60000 − 50000 = 10000, Tvop 9% of that = 900,
            // and Setm 3.
            Assert.Equal(new object[] { 1000005002L, 60000m, 0m, 60000m, 5400m, 65400m, 10000m, 3, 50000m, 900m, 1, "5002" }, headers[1]);
            var lines = Db.Rows(Db.Staging, "SELECT \"Prdis\", \"Dis\", \"Adis\", \"Vra\", \"Vam\", \"Tsstam\", \"Cop\", \"Vop\" FROM \"dbo\".\"InvoicePayaneDetail\" ORDER BY \"InvoicePayaneDetailId\"");
            // With no credit part, Cop equals the line's Tsstam and Vop is its VAT as text.
            Assert.Equal(new object[] { 300000m, 10000m, 290000m, 10m, 29000m, 319000m, 319000m, "29000" }, lines[0]);
            Assert.Equal(new object[] { 80000m, 0m, 80000m, 10m, 8000m, 88000m, 88000m, "8000" }, lines[1]);
            // The credited line pays 10000 + 900 = 10900 at once, so Cop is 10900 and Vop is 900.
            Assert.Equal(new object[] { 60000m, 0m, 60000m, 9m, 5400m, 65400m, 10900m, "900" }, lines[2]);
        }

        [Fact]
        public void ExportTransferIsOpenOnlyToTheNamedFiscalIdsAndStoresPattern7()
        {
            Db.Reset();
            Article(201, 6001, DateTime.Today.AddDays(-1), 1, 50000, 0, 10);
            string fiscalId = StaticVariable.fiscalid;
            Ui.Run(() =>
            {
                // Under the fiscal id the run starts with, the export button must be disabled.
                Assert.False(Ui.Get<Button>(Ui.Open("FrmMain"), "btnSaveToPayanehExport").Enabled);
                // Both statics get the same value before a new window is opened, and that window
                // must enable the button.
                StaticVariable.fiscalid = StaticVariable.Torlalio = "FISCAL_ID_1";
                Form form = Ui.Open("FrmMain");
                Assert.True(Ui.Get<Button>(form, "btnSaveToPayanehExport").Enabled);
                Ui.Call(form, "btnSearch_Click", form, EventArgs.Empty);
                Grid(form).GetRows()[0].Cells["Chk"].Value = true;
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "btnSaveToPayanehExport_Click", form, EventArgs.Empty));
            });
            StaticVariable.fiscalid = StaticVariable.Torlalio = fiscalId;
            // The export transfer stores pattern 7 as Inp on its single header.
            Assert.Equal(7, Db.Rows(Db.Staging, "SELECT \"Inp\" FROM \"dbo\".\"InvoicePayaneHeader\"").Single()[0]);
        }

        [Fact]
        public void WebServiceSalesAreBookedAsOneVoucherAndInvoicePerBatchOfFifty()
        {
            Db.Reset();
            string day1 = PersianDate(DateTime.Today.AddDays(-3), "{0}/{1:00}/{2:00}"), day2 = PersianDate(DateTime.Today.AddDays(-2), "{0}/{1:00}/{2:00}");
            // One sale record: fee and total pay of 10900, volume 1.5, and a date field holding
            // the date and then the time.
            Func<string, int, string> record = (date, id) => "{\"time\":\"10:00\",\"date\":\"" + date + " 10:00\",\"customer\":\"c" + id + "\",\"reqId\":" + id + ",\"volume\":1.5,\"fee\":10900,\"total pay\":10900}";
            // 60 benzin sales on day1 with reqId 60 down to 1, two benzin sales on day2, and three
            // laun sales on day1.
            File.WriteAllText(Environment.GetEnvironmentVariable("SALES_DATA") ?? "/tmp/invoiceonline-sales.json",
                "{\"benzin\":[" + string.Join(",", Enumerable.Range(1, 60).Select(i => record(day1, 61 - i)).Concat(new[] { record(day2, 1), record(day2, 2) })) + "]," +
                "\"laun\":[" + string.Join(",", Enumerable.Range(1, 3).Select(i => record(day1, i))) + "]}");
            Ui.Run(() =>
            {
                Form form = Ui.Open("FrmMain");
                var worker = Ui.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker");
                Ui.Answering(DialogResult.Yes, () =>
                {
                    Ui.Call(form, "btnReadJson_Click", form, EventArgs.Empty);
                    Ui.WaitFor(() => Ui.Messages.Count == 2);
                });
                // The background worker must be idle before the window is left.
                Assert.False(worker.IsBusy);
            });
            var invoices = Db.Rows(Db.Source, "SELECT i.\"Number\", i.\"NetPrice\", i.\"Price\" + i.\"Tax\", v.\"Number\", " +
                "(SELECT count(*) FROM \"ACC\".\"VoucherItem\" vi WHERE vi.\"VoucherRef\" = v.\"VoucherId\"), " +
                "(SELECT sum(vi.\"Debit\") - sum(vi.\"Credit\") FROM \"ACC\".\"VoucherItem\" vi WHERE vi.\"VoucherRef\" = v.\"VoucherId\"), " +
                "(SELECT count(*) FROM \"ACC\".\"VoucherItem\" vi WHERE vi.\"VoucherRef\" = v.\"VoucherId\" AND vi.\"Description\" LIKE '%شماره ' || i.\"Number\" || ' %'), " +
                "(SELECT count(*) FROM \"SLS\".\"InvoiceItem\" ii WHERE ii.\"InvoiceRef\" = i.\"InvoiceId\") " +
                "FROM \"SLS\".\"Invoice\" i JOIN \"ACC\".\"Voucher\" v ON v.\"VoucherId\" = i.\"VoucherRef\" ORDER BY i.\"Number\"");
            // Day1 benzin is split into batches of 50 and 10, then day1 laun gives 3 and day2
            // benzin 2. Each invoice is worth its count × 10900.
            Assert.Equal(new[] { 50L * 10900, 10L * 10900, 3L * 10900, 2L * 10900 }, invoices.Select(r => Convert.ToInt64(r[1])));
            // Price plus Tax must equal NetPrice on every invoice.
            Assert.All(invoices, r => Assert.Equal(r[1], r[2]));
            // Voucher numbers 2 to 5, one voucher per invoice, in invoice order.
            Assert.Equal(new object[] { 2, 3, 4, 5 }, invoices.Select(r => r[3]).ToArray());
            // Three voucher items per sale: 50 sales give 150 items, 10 give 30, 3 give 9 and 2
            // give 6.
            Assert.Equal(new object[] { 150L, 30L, 9L, 6L }, invoices.Select(r => r[4]).ToArray());
            // Every voucher balances: the sum of debits minus the sum of credits is 0.
            Assert.All(invoices, r => Assert.Equal(0m, r[5]));
            // Every voucher item names its invoice's number in the description.
            Assert.All(invoices, r => Assert.Equal(r[4], r[6]));
            // Each invoice holds as many items as its batch has sales.
            Assert.Equal(new object[] { 50L, 10L, 3L, 2L }, invoices.Select(r => r[7]).ToArray());
        }

        private static readonly string Success = "غملیات با موفقیت انجام شد";

        /// <summary>Writes the sales service's data: laun records, two on each given day.</summary>
        private static void LaunSales(params DateTime[] days)
        {
            // Ids run 2n+1 and 2n+2 for the n-th day, counting from 0: two days give ids 1 and 2
            // on the first and 3 and 4 on the second. Each sale is volume 1 at 10900.
            File.WriteAllText(Environment.GetEnvironmentVariable("SALES_DATA") ?? "/tmp/invoiceonline-sales.json", "{\"laun\":[" + string.Join(",", days.SelectMany((d, n) => new[] { 2 * n + 1, 2 * n + 2 }.Select(id =>
                "{\"time\":\"10:00\",\"date\":\"" + PersianDate(d, "{0}/{1:00}/{2:00}") + " 10:00\",\"customer\":\"c" + id + "\",\"reqId\":" + id + ",\"volume\":1,\"fee\":10900,\"total pay\":10900}"))) + "]}");
        }

        /// <summary>Runs the web-service booking of the default range and returns its messages.</summary>
        private static List<string> BookWebServiceSales()
        {
            // Filled inside the run and returned after it; index 1 holds the booking's result
            // message.
            List<string> messages = null;
            Ui.Run(() =>
            {
                Form form = Ui.Open("FrmMain");
                messages = Ui.Answering(DialogResult.Yes, () =>
                {
                    Ui.Call(form, "btnReadJson_Click", form, EventArgs.Empty);
                    Ui.WaitFor(() => Ui.Messages.Count == 2);
                });
                // The grid must be enabled again once the booking ends, whether it succeeded or
                // not.
                Assert.True(Grid(form).Enabled);
            });
            return messages;
        }

        [Fact]
        public void WebServiceBookingNumbersFromOneInAFiscalYearWithoutVouchers()
        {
            Db.Reset();
            // With every voucher deleted, the booking has no earlier voucher to number from.
            Db.Exec(Db.Source, "DELETE FROM \"ACC\".\"Voucher\"");
            LaunSales(DateTime.Today.AddDays(-3));
            Assert.Equal(Success, BookWebServiceSales()[1]);
            var vouchers = Db.Rows(Db.Source, "SELECT \"Number\", \"ReferenceNumber\" FROM \"ACC\".\"Voucher\"");
            // A single voucher numbered 1 with reference number 1.
            Assert.Equal(new object[] { 1, 1 }, vouchers.Single());
        }

        [Fact]
        public void WebServiceBookingReadsTheDatesTheSameUnderADayFirstCulture()
        {
            Db.Reset();
            LaunSales(DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-2));
            CultureInfo culture = CultureInfo.DefaultThreadCurrentCulture;
            // en-GB reads the day before the month. DefaultThreadCurrentCulture applies to threads
            // that set no culture of their own, and the finally restores the old value even if the
            // booking throws.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-GB");
            try
            {
                Assert.Equal(Success, BookWebServiceSales()[1]);
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
            }
            var dates = Db.Rows(Db.Source, "SELECT v.\"Date\", i.\"Date\" FROM \"SLS\".\"Invoice\" i JOIN \"ACC\".\"Voucher\" v ON v.\"VoucherId\" = i.\"VoucherRef\" ORDER BY i.\"Number\"");
            // Voucher and invoice dates must be the Gregorian days of the records, three and two
            // days back, with month and day not swapped.
            Assert.Equal(new object[] { DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-2), DateTime.Today.AddDays(-2) }, dates.SelectMany(r => r).ToArray());
        }

        [Fact]
        public void WebServiceBookingReportsAFailureAndNoSuccess()
        {
            Db.Reset();
            // A lone "{" is not valid JSON, so the booking must fail.
            File.WriteAllText(Environment.GetEnvironmentVariable("SALES_DATA") ?? "/tmp/invoiceonline-sales.json", "{");
            string message = BookWebServiceSales()[1];
            Assert.NotEqual(Success, message);
            // The failure message must contain "500", and no invoice may be written.
            Assert.Contains("500", message);
            Assert.Empty(Db.Rows(Db.Source, "SELECT 1 FROM \"SLS\".\"Invoice\""));
        }

        [Fact]
        public void FailedTransfersEnableTheGridAgain()
        {
            Db.Reset();
            // Fully discounted: no amount to split the payment over, so the transfer fails.
            Article(301, 7001, DateTime.Today.AddDays(-1), 1, 1000, 1000, 10);
            string fiscalId = StaticVariable.fiscalid;
            try
            {
                Ui.Run(() =>
                {
                    // Set inside the run; the finally puts the old value back.
                    StaticVariable.fiscalid = StaticVariable.Torlalio = "FISCAL_ID_1";
                    Form form = Ui.Open("FrmMain");
                    Ui.Call(form, "btnSearch_Click", form, EventArgs.Empty);
                    // Both transfer buttons are tried in turn on the same row, which is checked
                    // again before each press.
                    foreach (string button in new[] { "btnSaveToPayaneh_Click", "btnSaveToPayanehExport_Click" })
                    {
                        Grid(form).GetRows()[0].Cells["Chk"].Value = true;
                        // Neither press may produce just the success message, and the grid must be
                        // enabled again after each.
                        Assert.NotEqual(new[] { "انتقال با موفقیت انجام گردید." }, Ui.Answering(DialogResult.OK, () => Ui.Call(form, button, form, EventArgs.Empty)));
                        Assert.True(Grid(form).Enabled, button);
                    }
                });
            }
            finally
            {
                StaticVariable.fiscalid = StaticVariable.Torlalio = fiscalId;
            }
            // No header reaches staging from either failed transfer.
            Assert.Empty(Db.Rows(Db.Staging, "SELECT 1 FROM \"dbo\".\"InvoicePayaneHeader\""));
        }
    }
}
