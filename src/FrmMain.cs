/*
 * Lists sales invoices for a chosen Persian-calendar date range and copies the checked ones into a
 * second database as InvoicePayaneHeader rows with detail lines. It can also pull daily service
 * sales from a web API and book them as vouchers and sales invoices in an accounting database. On
 * load the form builds the grid columns, starts the tax API client and fills default dates.
 * btnSearch_Click fills V_InvoiceArticlesPayaneDtoList, which both transfer handlers later filter
 * by InvoiceID, so a search has to come before a transfer. The web import runs on the
 * BackgroundWorker: DoWork downloads and batches records, calls TransferService for each batch,
 * and changes controls only through Invoke.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Config;
using TaxCollectData.Library.Dto.Properties;
using TaxCollectData.Library.Enums;

namespace InvoiceOnline
{
    public partial class FrmMain : Form
    {
        #region Headder
        public FrmMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds the article rows returned by the last search, several per invoice. Both transfer
        /// handlers filter it by the InvoiceID of each checked grid row. It stays null until
        /// btnSearch_Click has run, and each later search replaces it whole.
        /// </summary>
        public List<V_InvoiceArticlesPayane> V_InvoiceArticlesPayaneDtoList { get; set; }
        #region Event

        /// <summary>
        /// Grid columns are added first. The tax API singleton is then initialised with the fiscal
        /// id, the signing key and the API URL, and only after that are GetServerInformation and
        /// RequestToken called on it. btnReadJson is shown only when the configured company name
        /// equals one fixed value, and the export button is enabled only for two fiscal ids.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            initGridInvoice();

            // The private key is trimmed before it is handed to the signatory config, so leading
            // or trailing whitespace in the setting is dropped; the second argument is passed as
            // null.
            SignatoryConfig signatoryConfig = new((StaticVariable.privatekey.Trim()), null);
            TaxApiService.Instance.Init(StaticVariable.fiscalid, signatoryConfig, new NormalProperties(ClientType.Normal, ""), StaticVariable.TaxApiUrl);
            if (StaticVariable.companyName == "Bellevik")
            {
                btnReadJson.Visible = true;
            }
            TaxApiService.Instance.TaxApis.GetServerInformation();
            TaxApiService.Instance.TaxApis.RequestToken();

            // Sets the range to the ten days ending today. The parts are joined without zero
            // padding, so month 4 and day 7 produce year/4/7 rather than year/04/07.
            PersianCalendar persianCalendar = new PersianCalendar();
            DateTime startDate = DateTime.Now.AddDays(-10);
            DateTime endDate = DateTime.Now;

            txtStartDay.Value.FarsiSelectedDate = persianCalendar.GetYear(startDate) + "/" + persianCalendar.GetMonth(startDate) + "/" + persianCalendar.GetDayOfMonth(startDate);

            txtEndDay.Value.FarsiSelectedDate = persianCalendar.GetYear(endDate) + "/" + persianCalendar.GetMonth(endDate) + "/" + persianCalendar.GetDayOfMonth(endDate);

            // Any fiscal id other than these two gets the export transfer button disabled.
            if (StaticVariable.fiscalid == "FISCAL_ID_1" || StaticVariable.fiscalid == "FISCAL_ID_2")
            {
                btnSaveToPayanehExport.Enabled = true;
            }
            else
            {
                btnSaveToPayanehExport.Enabled = false;

            }

        }
        /// <summary>
        /// Turns a Persian date written as yyyy/MM/dd into a Gregorian DateTime at midnight. The
        /// parts are read at fixed offsets (0–3, 5–6 and 8–9), so the month and day must be
        /// zero-padded and the string at least ten characters long; a shorter string throws
        /// ArgumentOutOfRangeException. The DateTime constructor that takes a PersianCalendar does
        /// the conversion, and the invariant-culture round trip through a string gives back the
        /// same moment.
        /// </summary>
        private static DateTime ConvertPersianDateToMiladi(string date)
        {

            PersianCalendar persianCalendar = new PersianCalendar();
            // Convert.ToInt16 parses each slice, so a slice with non-digits throws
            // FormatException. An impossible day, such as 31 in a 30-day month, makes the
            // constructor throw.
            DateTime gregorianDate = new DateTime(Convert.ToInt16(date.Substring(0, 4)), Convert.ToInt16(date.Substring(5, 2)), Convert.ToInt16(date.Substring(8, 2)), persianCalendar);
            return System.Convert.ToDateTime(gregorianDate.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);

        }
        /// <summary>
        /// Builds the grid's eight columns in code. Widths are percentages of the grid width at the
        /// moment this runs: 4, 10, 15, 20, 18 and 22 for the visible columns. Each DataMember must
        /// match a property name of the anonymous rows that btnSearch_Click binds, or that column
        /// stays empty.
        /// </summary>
        private void initGridInvoice()
        {

            // Chk has no DataMember, so its checked state exists only in the grid. It is set to
            // act as the row selector, and the transfer handlers read Cells["Chk"] to decide which
            // invoices to send.
            Janus.Windows.GridEX.GridEXColumn grdInvoice_check = new Janus.Windows.GridEX.GridEXColumn();
            grdInvoice_check.Caption = "انتخاب";
            grdInvoice_check.Key = "Chk";
            grdInvoice_check.Width = (dataGridViewInvoice.Width * 4) / 100;
            grdInvoice_check.Selectable = true;
            grdInvoice_check.EditType = Janus.Windows.GridEX.EditType.CheckBox;
            grdInvoice_check.ColumnType = Janus.Windows.GridEX.ColumnType.CheckBox;
            grdInvoice_check.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            grdInvoice_check.OwnerDrawnMode = Janus.Windows.GridEX.ColumnOwnerDrawnMode.All;
            grdInvoice_check.ActAsSelector = true;
            dataGridViewInvoice.RootTable.Columns.Add(grdInvoice_check);

            Janus.Windows.GridEX.GridEXColumn grdInvoice_RowNo = new Janus.Windows.GridEX.GridEXColumn();
            grdInvoice_RowNo.Caption = "ردیف";
            grdInvoice_RowNo.Width = (dataGridViewInvoice.Width * 10) / 100;
            grdInvoice_RowNo.Key = "RowNo";
            grdInvoice_RowNo.DataMember = "RowNo";
            grdInvoice_RowNo.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            dataGridViewInvoice.RootTable.Columns.Add(grdInvoice_RowNo);

            Janus.Windows.GridEX.GridEXColumn grdInvoice_InvoiceLastStatus = new Janus.Windows.GridEX.GridEXColumn();
            grdInvoice_InvoiceLastStatus.Caption = "وضعیت صورتحساب";
            grdInvoice_InvoiceLastStatus.Key = "InvoiceLastStatus";
            grdInvoice_InvoiceLastStatus.Selectable = false;
            grdInvoice_InvoiceLastStatus.Visible = true;
            grdInvoice_InvoiceLastStatus.Width = (dataGridViewInvoice.Width * 15) / 100;
            grdInvoice_InvoiceLastStatus.DataMember = "InvoiceLastStatus";
            dataGridViewInvoice.RootTable.Columns.Add(grdInvoice_InvoiceLastStatus);

            // InvoiceID is hidden and has zero width, but it must stay in the grid: the transfer
            // handlers read Cells["InvoiceID"] to find the invoice's article rows.
            Janus.Windows.GridEX.GridEXColumn grdInvoice_InvoiceId = new Janus.Windows.GridEX.GridEXColumn();
            grdInvoice_InvoiceId.Caption = "مشخصه صورتحساب";
            grdInvoice_InvoiceId.Key = "InvoiceID";
            grdInvoice_InvoiceId.Selectable = false;
            grdInvoice_InvoiceId.Visible = false;
            grdInvoice_InvoiceId.Width = 0;
            grdInvoice_InvoiceId.DataMember = "InvoiceID";
            dataGridViewInvoice.RootTable.Columns.Add(grdInvoice_InvoiceId);

            Janus.Windows.GridEX.GridEXColumn grdInvoice_InvoiceNo = new Janus.Windows.GridEX.GridEXColumn();
            grdInvoice_InvoiceNo.Caption = "شماره صورتحساب";
            grdInvoice_InvoiceNo.Key = "InvoiceNo";
            grdInvoice_InvoiceNo.Width = (dataGridViewInvoice.Width * 20) / 100;
            grdInvoice_InvoiceNo.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            grdInvoice_InvoiceNo.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            grdInvoice_InvoiceNo.DataMember = "InvoiceNo";
            dataGridViewInvoice.RootTable.Columns.Add(grdInvoice_InvoiceNo);

            Janus.Windows.GridEX.GridEXColumn grdInvoice_InvoicePersianDate = new Janus.Windows.GridEX.GridEXColumn();
            grdInvoice_InvoicePersianDate.Caption = "تاریخ صورتحساب";
            grdInvoice_InvoicePersianDate.Key = "PersianDate";
            grdInvoice_InvoicePersianDate.Width = (dataGridViewInvoice.Width * 18) / 100;
            grdInvoice_InvoicePersianDate.EditType = Janus.Windows.GridEX.EditType.NoEdit;
            grdInvoice_InvoicePersianDate.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            grdInvoice_InvoicePersianDate.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            grdInvoice_InvoicePersianDate.DataMember = "PersianDate";
            dataGridViewInvoice.RootTable.Columns.Add(grdInvoice_InvoicePersianDate);

            // The DateTime value is kept hidden under the same caption; only the PersianDate text
            // is shown.
            Janus.Windows.GridEX.GridEXColumn grdInvoiceDate = new Janus.Windows.GridEX.GridEXColumn();
            grdInvoiceDate.Caption = "تاریخ صورتحساب";
            grdInvoiceDate.Key = "InvoiceDate";
            grdInvoiceDate.Width = (dataGridViewInvoice.Width * 20) / 100;
            grdInvoiceDate.EditType = Janus.Windows.GridEX.EditType.NoEdit;
            grdInvoiceDate.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            grdInvoiceDate.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            grdInvoiceDate.DataMember = "InvoiceDate";
            grdInvoiceDate.Visible = false;
            dataGridViewInvoice.RootTable.Columns.Add(grdInvoiceDate);


            Janus.Windows.GridEX.GridEXColumn grdCustomerName = new Janus.Windows.GridEX.GridEXColumn();
            grdCustomerName.Caption = "نام خریدار";
            grdCustomerName.Key = "CustomerName";
            grdCustomerName.Width = (dataGridViewInvoice.Width * 22) / 100;
            grdCustomerName.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            grdCustomerName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            grdCustomerName.DataMember = "CustomerName";
            dataGridViewInvoice.RootTable.Columns.Add(grdCustomerName);
        }

        /// <summary>
        /// Loads the view rows whose InvoiceDate falls in the picked range and keeps them in
        /// V_InvoiceArticlesPayaneDtoList. It then binds one numbered grid row per invoice, built
        /// from those rows.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            PayanehEntities db = new PayanehEntities();
            // Both sides are trimmed and upper-cased, so case and surrounding spaces do not
            // matter. A match uses the first set of connection settings; any other fiscal id uses
            // the second set.
            if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
            {
                ConnectionTools.ChangeDatabase(db, StaticVariable.DatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehEntities");
            }
            else
            {
                ConnectionTools.ChangeDatabase(db, StaticVariable.DatabaseName2, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehEntities");
            }
            // The range runs from the start of the first picked day to the start of the day after
            // the last one. That way rows on the first and last picked days are kept even when
            // they carry a time of day.
            var dateTimeStart = txtStartDay.Value.GregorianSelectedDate.Date;
            var dateTimeEnd = txtEndDay.Value.GregorianSelectedDate.Date.AddDays(1);
            // The rows are only read here, so automatic change detection is turned off for this
            // context.
            db.Configuration.AutoDetectChangesEnabled = false;
            // Rows come back ordered by InvoiceNo, and that order decides the RowNo numbering
            // below.
            V_InvoiceArticlesPayaneDtoList = db.V_InvoiceArticlesPayane
                             .OrderBy(a => a.InvoiceNo)
                             .Where(a => a.InvoiceDate >= dateTimeStart && a.InvoiceDate < dateTimeEnd).ToList();

            if (V_InvoiceArticlesPayaneDtoList != null)
            {
                if (V_InvoiceArticlesPayaneDtoList.Count > 0)
                {
                    // The view has one row per article. Projecting to the six invoice-level fields
                    // and calling Distinct collapses them to one row per invoice, because
                    // anonymous types compare by value over all their fields. Two rows of the same
                    // invoice that differ in any of the six fields still give two entries.
                    // Distinct keeps the order of first appearance, so InvoiceNo order survives.
                    var distinctInvoices = V_InvoiceArticlesPayaneDtoList.
                    AsEnumerable().
                    Select(x => new { x.InvoiceID, x.PersianDate, x.InvoiceNo, x.InvoiceDate, x.InvoiceStatus, x.CustomerName }).
                    Distinct().
                    ToList();

                    // RowNo is the 1-based position after de-duplication, so the third distinct
                    // invoice gets 3. An InvoiceStatus of 1 shows the first label, and any other
                    // value shows the second. The property names here must match the column keys
                    // set in initGridInvoice.
                    dataGridViewInvoice.DataSource = (distinctInvoices.
                        AsEnumerable().
                        Select((x, index) => new
                        {
                            RowNo = (index + 1),
                            InvoiceLastStatus = (x.InvoiceStatus == 1 ? "اصلی" : "برگشت از فروش"),
                            x.InvoiceID,
                            x.PersianDate,
                            x.InvoiceNo,
                            x.InvoiceDate,
                            x.CustomerName,
                        })
                        .Distinct().ToList())
                        ?? new object();
                }
                else
                {
                    // An empty range only shows this message and leaves the grid showing its
                    // previous rows.
                    MessageBox.Show("اطلاعات در بازه مورد نظر یافت نشد", "");
                }

            }
            else
                MessageBox.Show("اطلاعات در بازه مورد نظر یافت نشد", "");
        }
        /// <summary>
        /// Truncates toward zero to numberOfDigits decimal places: it scales by 10^n, drops the
        /// fraction and scales back. For example, 12.3456 with 2 becomes 1234.56, then 1234, then
        /// 12.34, and -1.239 with 2 becomes -1.23. With the default of 0 it is plain truncation.
        /// </summary>
        public double WithDoubleDigitsOf(double d, int numberOfDigits = 0)
        {
            double mpl = Math.Pow(10, numberOfDigits);
            d = d * mpl;
            d = Math.Truncate(d);
            d = d / mpl;

            return d;
        }
        /// <summary>
        /// Does the same truncation in decimal and returns a double. The factor comes from Math.Pow
        /// and is converted to decimal, so a numberOfDigits above 28 makes that conversion throw
        /// OverflowException.
        /// </summary>
        public double WithDoubleDigitsOf(decimal d, int numberOfDigits = 0)
        {
            decimal mpl = Convert.ToDecimal(Math.Pow(10, numberOfDigits));
            d = d * mpl;
            d = Math.Truncate(d);
            d = d / mpl;

            return System.Convert.ToDouble(d);
        }

        /// <summary>
        /// Does the truncation in double and returns a decimal. Convert.ToDecimal keeps at most 15
        /// significant digits of the double result.
        /// </summary>
        public decimal WithDecimalDigitsOf(double d, int numberOfDigits = 0)
        {
            double mpl = Math.Pow(10, numberOfDigits);
            d = d * mpl;
            d = Math.Truncate(d);
            d = d / mpl;

            return System.Convert.ToDecimal(d);
        }
        /// <summary>
        /// Decimal-only truncation, used for every amount and rate in the transfer handlers. With 8
        /// digits, scaling by 10^8 throws OverflowException once the input's magnitude goes beyond
        /// about 7.9 × 10^20, because decimal tops out near 7.9 × 10^28.
        /// </summary>
        public decimal WithDecimalDigitsOf(decimal d, int numberOfDigits = 0)
        {
            decimal mpl = Convert.ToDecimal(Math.Pow(10, numberOfDigits));
            d = d * mpl;
            d = Math.Truncate(d);
            d = d / mpl;

            return d;
        }
        /// <summary>
        /// Turns each checked grid row into one InvoicePayaneHeader, with one detail line per
        /// article row, and saves it to the second database. Each invoice gets its own SaveChanges,
        /// so if a later one throws, the earlier ones stay written. The catch re-enables the grid,
        /// shows the message and leaves the form open. When every checked row succeeds, the success
        /// message is shown and the form closes, even when no row was checked.
        /// </summary>
        private void btnSaveToPayaneh_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid is disabled while the loop reads its rows. It is re-enabled after each
                // saved invoice and in the catch.
                this.dataGridViewInvoice.Enabled = false;

                PayanehForooshEntities db = new PayanehForooshEntities();
                // Uses the same fiscal id test as the search, but both branches use one database
                // name and differ only in server and credentials.
                if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                {
                    ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                }
                else
                {
                    ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                }
                foreach (var item in this.dataGridViewInvoice.GetRows())
                {
                    if (System.Convert.ToBoolean(item.Cells["Chk"].Value))
                    {
                        // Finds this invoice's article rows in the stored search result. If no
                        // search has run, the list is null and Where throws; if the id is not in
                        // the list, First throws. The catch reports either error.
                        var articleRows = (V_InvoiceArticlesPayaneDtoList.Where(a => a.InvoiceID == System.Convert.ToInt64(item.Cells["InvoiceID"].Value)).ToList());
                        // Invoice-level fields are read from the first article row only; those
                        // fields on the other rows are not used.
                        V_InvoiceArticlesPayane v_InvoiceArticlesPayaneDto = articleRows.First();
                        // Irtaxid is always sent as this empty string.
                        var customerNolTaxRegistration = string.Empty;
                        var customerNationalId = v_InvoiceArticlesPayaneDto.NationalID;
                        var customerBuyPostalCode = v_InvoiceArticlesPayaneDto.CustomerPostalCode;
                        // Maps CustomerTypeID to a label, and GetTob turns the label into a code:
                        // 0 gives 1, 4 gives 3, 3 gives 4, and any other value gives 2. Bid on the
                        // header carries CustomerSSN only for codes 1, 3 and 4; for code 2 it is
                        // an empty string.
                        var tob = v_InvoiceArticlesPayaneDto.CustomerTypeID == 4 ? "مشارکت مدنی" : v_InvoiceArticlesPayaneDto.CustomerTypeID == 0 ? "حقیقی" : v_InvoiceArticlesPayaneDto.CustomerTypeID == 3 ? "اتباع غیر ایرانی" : "حقوقی";
                        // After GetInty, an Inty of 2 becomes code 2 and any other value becomes
                        // 1.
                        var inty = (v_InvoiceArticlesPayaneDto.Inty == 2 ? "نوع دوم" : "نوع اول");
                        // InvoiceTypeID 1 or 10 gives code 1, and any id other than 1, 2 or 10
                        // gives code 2. The label chosen for 2 matches none of GetInp's branches,
                        // so it falls through to the final else and becomes 7.
                        var inp = (v_InvoiceArticlesPayaneDto.InvoiceTypeID == 1 || v_InvoiceArticlesPayaneDto.InvoiceTypeID == 10 ? "فروش کالا" : (v_InvoiceArticlesPayaneDto.InvoiceTypeID == 2 ? "صادراتي" : "فروش ارزی"));
                        // InvoiceStatus 1 gives code 1 and 2 gives code 2. Any other value takes
                        // the third label, which GetIns does not list, so it maps to 4. Code 3 is
                        // never produced here.
                        var ins = v_InvoiceArticlesPayaneDto.InvoiceStatus == 1 ? "اصلی" : (v_InvoiceArticlesPayaneDto.InvoiceStatus == 2 ? "اصلاحی" : "برگشت از فروش");
                        var listInvoiceDetail = new List<InvoicePayaneDetail>();
                        // Builds one detail line per article row, with amounts floored to whole
                        // units. Prdis is quantity × unit price cut to eight decimals and then
                        // floored: 2.5 × 1001 = 2502.5 gives 2502. Dis is the discount truncated
                        // to a whole number, with null counted as 0. Adis is the floor of quantity
                        // × price minus that discount: 2502.5 − 100 = 2402.5 gives 2402. A null
                        // quantity or unit price throws on .Value, which the catch reports.
                        foreach (var singleDto in articleRows)
                        {
                            // Vra is the tax percent cut to two decimals. Vam is floor(rate ×
                            // InvoiceArticleTotalPrice), where the rate is percent / 100 cut to
                            // two decimals, so 9 gives 0.09 and 9.5 also gives 0.09. Tsstam is
                            // floor(rate × floored total) + quantity × price − discount, and
                            // Convert.ToInt64 rounds that sum to the nearest integer, with ties
                            // going to even. Example: percent 9, total 10000, quantity 2, price
                            // 5000 and no discount give Vam 900 and Tsstam 10900.
                            listInvoiceDetail.Add(new InvoicePayaneDetail()
                            {
                                Sstid = singleDto.Sstid,
                                Sstt = singleDto.WHArticleName + "[" + singleDto.GenArticleCode + "]",
                                Am = singleDto.InvoiceArticlesQty,
                                Mu = System.Convert.ToInt32(singleDto.GenMeasureConversion),
                                Fee = singleDto.InvoiceArticlesUnitPrice,
                                Prdis = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor(WithDecimalDigitsOf(singleDto.InvoiceArticlesQty.Value * singleDto.InvoiceArticlesUnitPrice.Value, 8)))),
                                Adis = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor(WithDecimalDigitsOf((singleDto.InvoiceArticlesQty.Value * singleDto.InvoiceArticlesUnitPrice.Value - WithDecimalDigitsOf(singleDto.InvoiceArticlesDiscount??decimal.Zero, 0)), 8)))),
                                Dis = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor((WithDecimalDigitsOf(singleDto.InvoiceArticlesDiscount??decimal.Zero, 0))))),
                                Vra = WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.HasValue ? WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.Value, 2) : decimal.Zero, 2),
                                Vam = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor(WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.HasValue ? WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.Value / 100, 2) : decimal.Zero, 2) * (decimal)singleDto.InvoiceArticleTotalPrice))),
                                Tsstam = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor((singleDto.InvoiceTaxPercent.HasValue ? WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.Value / 100, 2) : decimal.Zero) * Math.Floor((decimal)singleDto.InvoiceArticleTotalPrice)) + singleDto.InvoiceArticlesQty.Value * singleDto.InvoiceArticlesUnitPrice.Value - WithDecimalDigitsOf(singleDto.InvoiceArticlesDiscount??decimal.Zero, 0))),
                                UnitName = singleDto.GenMeasureUnitName,
                            });

                        }
                        // Inno is 10^9 + InvoiceNo, so 123 becomes 1000000123. Bbc is the text
                        // between the first '[' and the last ']' of CustomerName, so "Name[AB12]"
                        // gives "AB12"; a '[' with no later ']' produces a negative length and
                        // Substring throws. The totals sum the detail lines. Setm is 1 when
                        // NesiehPrice is null or not positive. Otherwise it is 3 when Tbill − Tvam
                        // − NesiehPrice is above zero, and 2 when it is not. Example: Tbill 10900,
                        // Tvam 900 and NesiehPrice 4000 give 6000, so Setm is 3. Cap is that same
                        // difference, with a null NesiehPrice counted as 0.
                        var invoiceHeader = new InvoicePayaneHeader
                        {
                            Inno=System.Convert.ToInt64(Math.Pow(10, 9))+System.Convert.ToInt64(v_InvoiceArticlesPayaneDto.InvoiceNo),
                            Indatim = null,
                            Taxid = null,
                            Bbc = v_InvoiceArticlesPayaneDto.CustomerName.Contains("[") ? v_InvoiceArticlesPayaneDto.CustomerName.Substring(v_InvoiceArticlesPayaneDto.CustomerName.IndexOf("[") + 1, v_InvoiceArticlesPayaneDto.CustomerName.LastIndexOf("]") - v_InvoiceArticlesPayaneDto.CustomerName.IndexOf("[") - 1) : null,

                            Irtaxid = customerNolTaxRegistration,
                            Inty = GetInty(inty),
                            Inp = GetInp(inp),
                            Ins = GetIns(ins),
                            Tob = GetTob(tob),
                            Tins = StaticVariable.taxpayeid,
                            Bid = GetTob(tob) == 1 || GetTob(tob) == 4 || GetTob(tob) == 3 ? v_InvoiceArticlesPayaneDto.CustomerSSN : string.Empty,
                            Tinb = customerNationalId,
                            Bpc = customerBuyPostalCode,

                            Tprdis = listInvoiceDetail.Sum(a => a.Prdis),
                            Tdis = listInvoiceDetail.Sum(a => a.Dis),
                            Tadis = listInvoiceDetail.Sum(a => a.Adis),
                            Tvam =  listInvoiceDetail.Sum(a => a.Vam),
                            Tbill = listInvoiceDetail.Sum(a => a.Tsstam),
                            Setm=v_InvoiceArticlesPayaneDto.NesiehPrice==null?1:(v_InvoiceArticlesPayaneDto.NesiehPrice > decimal.Zero?(listInvoiceDetail.Sum(a => a.Tsstam) - listInvoiceDetail.Sum(a => a.Vam) - (v_InvoiceArticlesPayaneDto.NesiehPrice??decimal.Zero) > decimal.Zero?3:2):1),
                            InvoiceDate = v_InvoiceArticlesPayaneDto.InvoiceDate,
                            InvoiceId =   v_InvoiceArticlesPayaneDto.InvoiceID,
                            CustomerName = v_InvoiceArticlesPayaneDto.CustomerName,
                            InvoiceNo =  v_InvoiceArticlesPayaneDto.InvoiceNo.ToString(),
                            Cap = listInvoiceDetail.Sum(a => a.Tsstam) - listInvoiceDetail.Sum(a => a.Vam) - (v_InvoiceArticlesPayaneDto.NesiehPrice??decimal.Zero),
                            CustomerSaleAddress = StaticVariable.CustomerSaleAddress,
                            CustomerBuyAddress = v_InvoiceArticlesPayaneDto.CustomerBuyAddress,
                            Insp = v_InvoiceArticlesPayaneDto.NesiehPrice??decimal.Zero,
                        };
                        // Spreads Cap over the lines in proportion to Tadis: Cop = floor(Cap ×
                        // Tsstam / Tadis) and Vop = floor(Cap × Vam / Tadis), stored as text. With
                        // Cap 6000, Tsstam 10900, Vam 900 and Tadis 10000, Cop is 6540 and Vop is
                        // 540. A Tadis of zero throws DivideByZeroException, which the catch
                        // reports. This loop can only run after the header exists, because it
                        // reads Cap and Tadis from it.
                        foreach (var detail in listInvoiceDetail)
                        {
                            detail.Cop = Math.Floor((invoiceHeader.Cap * detail.Tsstam / System.Convert.ToDecimal(invoiceHeader.Tadis)).Value);
                            detail.Vop = Math.Floor((invoiceHeader.Cap * detail.Vam / System.Convert.ToDecimal(invoiceHeader.Tadis)).Value).ToString();
                        }
                        // Tvop sums the floored Vop values parsed back from text. Because each
                        // line is floored separately, the total can be a few units below floor(Cap
                        // × Tvam / Tadis).
                        invoiceHeader.Tvop = listInvoiceDetail.Sum(a => decimal.Parse(a.Vop));
                        invoiceHeader.InvoicePayaneDetails = listInvoiceDetail;
                        // The detail lines hang off InvoicePayaneDetails, so this one Add followed
                        // by SaveChanges writes the header and its lines together.
                        db.InvoicePayaneHeaders.Add((invoiceHeader));
                        db.SaveChanges();
                        this.dataGridViewInvoice.Enabled = true;
                    }
                }
                MessageBox.Show("انتقال با موفقیت انجام گردید.");
                Close();
            }
            catch (Exception ex)
            {
                this.dataGridViewInvoice.Enabled = true;
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Maps the Inty label to 1 or 2; any other text gives 3. The transfer handlers only build
        /// the first two labels.
        /// </summary>
        private int GetInty(string intyDesc)
        {
            int inty = 1;
            if (intyDesc == "نوع اول")
            {
                inty = 1;
            }
            else if (intyDesc == "نوع دوم")
            {
                inty = 2;
            }
            else
            {
                inty = 3;
            }
            return inty;
        }
        /// <summary>
        /// Maps the status label to 1–4. Any text not listed gives 4, including the third label the
        /// handlers use for statuses other than 1 and 2.
        /// </summary>
        private int GetIns(string insDesc)
        {
            int ins = 1;
            if (insDesc == "اصلی")
            {
                ins = 1;
            }
            else if (insDesc == "اصلاحی")
            {
                ins = 2;
            }
            else if (insDesc == "ابطالی")
            {
                ins = 3;
            }
            else
            {
                ins = 4;
            }
            return ins;
        }
        /// <summary>
        /// Maps the invoice-type label to 1–7 by exact string match. Anything unmatched, such as
        /// the label built for InvoiceTypeID 2, gives 7.
        /// </summary>
        private int GetInp(string inpDesc)
        {
            int inp = 1;
            if (inpDesc == "فروش کالا")
            {
                inp = 1;
            }
            else if (inpDesc == "فروش ارزی")
            {
                inp = 2;
            }
            else if (inpDesc == "صورتحساب طلا و جواهر")
            {
                inp = 3;
            }
            else if (inpDesc == "قرارداد پیمانکاری")
            {
                inp = 4;
            }
            else if (inpDesc == "قبوض خدماتی")
            {
                inp = 5;
            }
            else if (inpDesc == "صورتحساب پرواز")
            {
                inp = 6;
            }
            else
            {
                inp = 7;
            }
            return inp;
        }
        /// <summary>
        /// Maps the buyer-type label to 1–4. Unlike the other mappers, an unmatched label keeps the
        /// starting value of 1 instead of getting a code of its own.
        /// </summary>
        private int GetTob(string tobDesc)
        {
            int tob = 1;
            if (tobDesc == "حقیقی")
            {
                tob = 1;
            }
            else if (tobDesc == "حقوقی")
            {
                tob = 2;
            }
            else if (tobDesc == "مشارکت مدنی")
            {
                tob = 3;
            }
            else if (tobDesc == "اتباع غیر ایرانی")
            {
                tob = 4;
            }
            return tob;
        }
        /// <summary>
        /// Shows the range as FarsiYear/FarsiMonth/FarsiDay, asks for confirmation, and starts the
        /// import on the BackgroundWorker. Clicking again while the worker is still busy makes
        /// RunWorkerAsync throw InvalidOperationException.
        /// </summary>
        private void btnReadJson_Click(object sender, EventArgs e)
        {
            var answer = MessageBox.Show(string.Format("آیا از انتقال اطلاعات از تاریخ {0} الی {1} اطمینان دارید ؟", (txtStartDay.Value.FarsiYear.ToString() + "/" + txtStartDay.Value.FarsiMonth.ToString() + "/" + txtStartDay.Value.FarsiDay.ToString()), txtEndDay.Value.FarsiYear.ToString() + "/" + txtEndDay.Value.FarsiMonth.ToString() + "/" + txtEndDay.Value.FarsiDay.ToString()), "هشدار", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
            {
                this.backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Downloads one service's JSON for the picked range and rebuilds it as ResultJson records.
        /// The URL is baseUrl, the start date, "&amp;to=" and the end date, so each caller's
        /// baseUrl ends with "from=". Each flattened pair is matched to a record field by a
        /// substring of its key, and every seven pairs close one record.
        /// </summary>
        private void InsertListJson(string baseUrl,out List<ResultJson> list,string serviceType)
        {
            string fromDate = "";
            string toDate = "";

            Action readFromDate = () =>
                        {
                            fromDate = txtStartDay.Value.FarsiSelectedDate;
                        };
            // The method runs on the worker thread, so the control values are read on the UI
            // thread. Invoke waits for the lambda to finish, so fromDate is set before the next
            // line runs.
            dataGridViewInvoice.Invoke(readFromDate);

            Action readToDate = () =>
            {
                toDate = txtEndDay.Value.FarsiSelectedDate;
            };
            dataGridViewInvoice.Invoke(readToDate);

            // A download failure throws out of DoWork and arrives in RunWorkerCompleted as
            // e.Error.
            WebClient webClient = new WebClient();
            string json = webClient.DownloadString(baseUrl + fromDate + "&to=" + toDate);
            var myData = JsonHelper.DeserializeAndFlatten(json).ToList();
            list = new List<ResultJson>();
            int i = 1;
            // Keys are tested with Contains, so a key holding more than one of these words sets
            // more than one field. A field with no matching key keeps its default value.
            var record = new ResultJson();
            for (int ii = 0; ii < myData.Count; ii++)
            {
                if (myData[ii].Key.Contains("time"))
                {
                    record.time = myData[ii].Value.ToString();

                }
                if (myData[ii].Key.Contains("date"))
                {
                    // Only the first ten characters of the date are kept, the length that
                    // ConvertPersianDateToMiladi reads later. A shorter value throws
                    // ArgumentOutOfRangeException.
                    record.date = myData[ii].Value.ToString().Substring(0,10);
                }
                if (myData[ii].Key.Contains("customer"))
                {
                    record.customer = (myData[ii].Value.ToString());
                }
                if (myData[ii].Key.Contains("reqId"))
                {
                    record.reqId = Convert.ToInt32(myData[ii].Value);
                }
                if (myData[ii].Key.Contains("volume"))
                {
                    record.volume = Convert.ToDouble(myData[ii].Value);
                }
                if (myData[ii].Key.Contains("fee"))
                {
                    record.fee = Convert.ToInt32(myData[ii].Value);
                }
                if (myData[ii].Key.Contains("total pay"))
                {
                    record.totalpay = Convert.ToInt32(myData[ii].Value);
                }
                // serviceType is set on every pass, so each record carries the tag passed in.
                record.serviceType = serviceType;
                // A record is closed after pairs 7, 14, 21 and so on, and the check against Count
                // / 7 keeps every full group. With 16 pairs, records close after pairs 7 and 14,
                // and the last two pairs stay in a record that is never added.
                if (ii + 1 == i * 7)
                {
                    if (!(i > (myData.Count / 7)))
                    {
                        list.Add(record);
                        record = new ResultJson();
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Books one batch for one date and service type in the accounting database. It writes one
        /// voucher with three voucher items per record, and one sales invoice with one item per
        /// record. Nothing is written when no record in the list has that date and type. Each fee
        /// is split as if it included 9% on top of its net: tax = floor(fee / 1.09 × 0.09) and net
        /// = fee − tax. A fee of 1000 gives 917.43 × 0.09 = 82.57, so tax is 82 and net is 918.
        /// </summary>
        private void TransferService(string baseUrl, string date, List<ResultJson> list, string serviceType)
        {
            // rate is always 1; it is written to each invoice item.
            int rate = 1;
            if (list.Where(a => a.date == date && a.serviceType == serviceType).Count() > 0)
            {
                // These defaults serve benzin and any other type not matched below. Each of the
                // four named types replaces the whole set, with the numbers used as they stand as
                // reference values in the accounting tables.
                int customerPartyRef = 1008;
                string customerRealName = "نمونه مشتريان";
                string description=  "بنزین";
                int slRef = 168;
                int vatSlRef = 721;
                int fromPrice = 714;
                int dlRef = 16600;
                int? fromPriceDlRef = null;
                int? vatSlRefDlRef = null;
                int saleTypeRef = 5;
                int taxTypeRef = 3;
                if (serviceType == "laun")
                {
                    customerPartyRef = 229;
                    customerRealName = "مشتريان نمونه";
                    description= "خشکشویی";
                    slRef = 168;
                    vatSlRef = 657;
                    fromPrice = 714;
                    dlRef = 6809;
                    fromPriceDlRef = 6809;
                    vatSlRefDlRef = null;
                    saleTypeRef = 8;
                    taxTypeRef = 2;
                }
                if (serviceType == "lab")
                {
                    customerPartyRef = 229;
                    customerRealName = "مشتريان نمونه";
                    description= "آزمایش";
                    slRef = 168;
                    vatSlRef = 670;
                    fromPrice = 714;
                    dlRef = 6809;
                    fromPriceDlRef = null;
                    vatSlRefDlRef = null;
                    taxTypeRef = 7;
                    saleTypeRef = 9;
                }
                if (serviceType == "fur")
                {
                    customerPartyRef = 229;
                    customerRealName = "مشتريان نمونه";
                    description= "قالي و مبل شويي";
                    slRef = 168;
                    vatSlRef = 658;
                    fromPrice = 714;
                    dlRef = 6809;
                    fromPriceDlRef = null;
                    vatSlRefDlRef = null;
                    taxTypeRef = 5;
                    saleTypeRef = 7;
                }
                if (serviceType == "clean")
                {
                    customerPartyRef = 229;
                    customerRealName = "مشتريان نمونه";
                    description= "نظافت";
                    slRef = 168;
                    vatSlRef = 656;
                    fromPrice = 714;
                    dlRef = 6809;
                    fromPriceDlRef = null;
                    vatSlRefDlRef = null;
                    taxTypeRef = 1;
                    saleTypeRef = 1;
                }
                BellevikEntities db = new BellevikEntities();
                // Always uses the first set of connection settings, whatever the fiscal id.
                ConnectionTools.ChangeDatabase(db, StaticVariable.DatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "BellevikEntities");
                var newGuid = Guid.NewGuid();
                int voucherId = 0;
                int invoiceId =0;
                // One ObjectParameter is shared by every spGetNextId call in this method. Each
                // value is read right after its call, before the next call overwrites it.
                System.Data.Entity.Core.Objects.ObjectParameter nextIdParam = new System.Data.Entity.Core.Objects.ObjectParameter("Id", typeof(int));
                db.spGetNextId("ACC.Voucher", nextIdParam, 1);
                voucherId = Convert.ToInt32(nextIdParam.Value);
                // The voucher number and reference number are one more than the current maximum in
                // the newest fiscal year, or 1 when it has no vouchers yet.
                int numberVoucher = (db.Vouchers.Where(a => a.FiscalYearRef == db.FiscalYears.Max(a => a.FiscalYearId)).Max(a => (int?)a.Number) ?? 0) + 1;
                int referenceNumberVoucher = (db.Vouchers.Where(a => a.FiscalYearRef == db.FiscalYears.Max(a => a.FiscalYearId)).Max(a => (int?)a.ReferenceNumber) ?? 0) + 1;
                db.spGetNextId("SLS.Invoice", nextIdParam, 1);
                invoiceId = Convert.ToInt32(nextIdParam.Value);
                // The invoice number follows the same rule: 1 when the newest fiscal year has no
                // invoices yet, otherwise that year's largest Number plus 1.
                int numberInvoice = db.Invoices.Where(a => a.FiscalYearRef == db.FiscalYears.Max(a => a.FiscalYearId)).Count() == 0 ? 1 : (db.Invoices.Where(a => a.FiscalYearRef == db.FiscalYears.Max(a => a.FiscalYearId)).Max(a => a.Number)) + 1;


                // The voucher and the invoice share voucherId, through the invoice's VoucherRef.
                // They also share the same GUID text, which is written to Description_En on the
                // voucher and on every item, and to Guid on the invoice, so all rows of one batch
                // can be matched. DailyNumber repeats numberVoucher, and the date is the batch
                // date converted from Persian.
                db.Vouchers.Add(new Voucher()
                {
                    VoucherId = voucherId,
                    Number = numberVoucher,
                    ReferenceNumber = referenceNumberVoucher,
                    Date = ConvertPersianDateToMiladi(date),
                    State = 1,
                    Version = 1,
                    Type = 2,
                    DailyNumber = numberVoucher,
                    Creator = 1,
                    CreationDate = DateTime.Now,
                    LastModifier = 1,
                    LastModificationDate = DateTime.Now,
                    IssuerSystem = 0,
                    FiscalYearRef = db.FiscalYears.Max(a => a.FiscalYearId),
                    Description = string.Format("بابت فاكتور شماره {0} تاريخ {1} نوع خدمات {2} ",numberInvoice,date,description),
                    Description_En =newGuid.ToString(),
                });

                // Invoice totals are worked out over the whole batch: Tax is floor(sum of fees /
                // 1.09 × 0.09), Price is the sum minus that tax, and NetPrice is the plain sum.
                // Since the items floor each fee's tax separately, the totals can differ. Two fees
                // of 1000 give item taxes of 82 + 82 = 164, while the invoice tax is floor(165.1)
                // = 165.
                db.Invoices.Add(new Invoice()
                {
                    CustomerPartyRef = customerPartyRef,
                    CustomerRealName = customerRealName,
                    CustomerRealName_En = customerRealName,
                    SaleTypeRef = saleTypeRef,
                    Number = numberInvoice,
                    Date = ConvertPersianDateToMiladi(date),
                    CurrencyRef = 1,
                    SLRef = 168,
                    DeliveryLocationRef = 1,
                    State = 1,
                    Price = list.Sum(a => a.fee) - System.Convert.ToDecimal(Math.Floor(list.Sum(a => a.fee) / 1.09 * 0.09)),
                    PriceInBaseCurrency = list.Sum(a => a.fee) - System.Convert.ToDecimal(Math.Floor(list.Sum(a => a.fee) / 1.09 * 0.09)),
                    Discount = 0,
                    DiscountInBaseCurrency = 0,
                    Addition = 0,
                    AdditionInBaseCurrency = 0,
                    Tax = System.Convert.ToDecimal(Math.Floor(list.Sum(a => a.fee) / 1.09 * 0.09)),
                    TaxInBaseCurrency = System.Convert.ToDecimal(Math.Floor(list.Sum(a => a.fee) / 1.09 * 0.09)),
                    Duty = 0,
                    DutyInBaseCurrency = 0,
                    NetPrice = list.Sum(a => a.fee),
                    Rate = 1,
                    Version = 5,
                    Creator = 1,
                    CreationDate = DateTime.Now,
                    LastModifier = 1,
                    LastModificationDate = DateTime.Now,
                    Guid = newGuid.ToString(),
                    FiscalYearRef = db.FiscalYears.Max(a => a.FiscalYearId),
                    VoucherRef = voucherId,
                    InvoiceId = invoiceId,

                });
                // The voucher and invoice rows are saved before any item row is added, so they are
                // in the database when the items that point at voucherId and invoiceId are
                // written.
                db.SaveChanges();
                int no = 0;
                // Each record adds three voucher items: a debit of the full fee to slRef, a credit
                // of the net to fromPrice, and a credit of the tax to vatSlRef. Debits therefore
                // equal credits for every record. Row numbers come in threes, so record 0 uses 1,
                // 2 and 3 and record 1 uses 4, 5 and 6. The invoice item's RowID is the record
                // index plus 1.
                foreach (var record in list.Where(a => a.date == date && a.serviceType == serviceType).ToList())
                {
                    db.spGetNextId("ACC.VoucherItem", nextIdParam, 1);
                    int voucherItemIdTopPriceAccount = Convert.ToInt32(nextIdParam.Value);
                    db.spGetNextId("ACC.VoucherItem", nextIdParam, 1);
                    int voucherItemIdFromPriceAccount = Convert.ToInt32(nextIdParam.Value);
                    db.spGetNextId("ACC.VoucherItem", nextIdParam, 1);
                    int voucherItemIdVatPriceAccount = Convert.ToInt32(nextIdParam.Value);
                    db.VoucherItems.Add(new VoucherItem()
                    {
                        VoucherItemId = voucherItemIdTopPriceAccount,
                        RowNumber = 1 + (no * 3),
                        AccountSLRef = slRef,
                        DLRef = dlRef,
                        Debit = Convert.ToDecimal(record.fee),
                        Credit = 0,
                        IssuerEntityName = "SG.Sales.InvoiceManagement.Common.DsInvoice, SG.Sales.InvoiceManagement.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null",
                        IssuerEntityRef = 20,
                        Description = string.Format("بابت فاكتور شماره {0} تاريخ {1} نوع خدمات {2} ", numberInvoice, date, description),
                        Description_En = newGuid.ToString(),
                        Version = 1,
                        VoucherRef = voucherId,
                    });
                    db.VoucherItems.Add(new VoucherItem()
                    {
                        VoucherItemId = voucherItemIdFromPriceAccount,
                        RowNumber = no * 3 + 2,
                        AccountSLRef = fromPrice,
                        DLRef = fromPriceDlRef,
                        Debit = 0,
                        Credit = record.fee - Convert.ToDecimal(Math.Floor(record.fee / 1.09 * 0.09)),
                        IssuerEntityName = "SG.Sales.InvoiceManagement.Common.DsInvoice, SG.Sales.InvoiceManagement.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null",
                        IssuerEntityRef = 20,
                        Description = string.Format("بابت فاكتور شماره {0} تاريخ {1} نوع خدمات {2} ", numberInvoice, date, description),
                        Description_En = newGuid.ToString(),
                        Version = 1,
                        VoucherRef = voucherId,
                    });
                    db.VoucherItems.Add(new VoucherItem()
                    {
                        VoucherItemId = voucherItemIdVatPriceAccount,
                        RowNumber = no * 3 + 3,
                        AccountSLRef = vatSlRef,
                        DLRef = vatSlRefDlRef,
                        Debit = 0,
                        Credit = Convert.ToDecimal(Math.Floor(record.fee / 1.09 * 0.09)),
                        IssuerEntityName = "SG.Sales.InvoiceManagement.Common.DsInvoice, SG.Sales.InvoiceManagement.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null",
                        IssuerEntityRef = 20,
                        Description = string.Format("بابت فاكتور شماره {0} تاريخ {1} نوع خدمات {2} ", numberInvoice, date, description),
                        Description_En =  newGuid.ToString(),  
                        Version = 1,
                        VoucherRef = voucherId,
                    });
                    // This save writes this record's three voucher items and the previous record's
                    // invoice item. The last invoice item is written by the save after the loop.
                    db.SaveChanges();
                    db.spGetNextId("SLS.InvoiceItem", nextIdParam, 1);
                    int invoiceItemId = Convert.ToInt32(nextIdParam.Value);
                    // For a quantity of one, Fee and Price hold the net amount, Tax holds the
                    // floored tax and NetPrice holds the full fee. ItemRef takes taxTypeRef from
                    // the service settings chosen above.
                    db.InvoiceItems.Add(new InvoiceItem()
                    {
                        InvoiceItemID = invoiceItemId,
                        RowID = no + 1,
                        ItemRef = taxTypeRef,
                        Quantity = decimal.One,
                        Fee = Convert.ToDecimal(record.fee - Math.Floor(record.fee / 1.09 * 0.09)),
                        Price = Convert.ToDecimal(record.fee - Math.Floor(record.fee / 1.09 * 0.09)),
                        PriceInBaseCurrency = Convert.ToDecimal(record.fee - Math.Floor(record.fee / 1.09 * 0.09)),
                        PriceInfoDiscountRate = decimal.Zero,
                        PriceInfoPercentDiscount =decimal.Zero,
                        PriceInfoPriceDiscount = decimal.Zero,
                        CustomerDiscount = decimal.Zero,
                        CustomerDiscountRate = decimal.Zero,
                        AggregateAmountDiscountRate = decimal.Zero,
                        AggregateAmountPercentDiscount = decimal.Zero,
                        AggregateAmountPriceDiscount = decimal.Zero,
                        Discount = 0,
                        DiscountInBaseCurrency = 0,
                        Addition = 0,
                        AdditionInBaseCurrency = 0,
                        AdditionFactorInBaseCurrency_VatEffective = 0,
                        AdditionFactorInBaseCurrency_VatIneffective = 0,
                        AdditionFactor_VatEffective = 0,
                        AdditionFactor_VatIneffective = 0,
                        Tax = Convert.ToDecimal(Math.Floor(record.fee / 1.09 * 0.09)),
                        TaxInBaseCurrency = Convert.ToDecimal(Math.Floor(record.fee / 1.09 * 0.09)),
                        Duty = 0,
                        DutyInBaseCurrency = 0,
                        NetPrice = Convert.ToDecimal(record.fee),
                        Rate = rate,
                        Description = string.Format("بابت فاكتور شماره {0} تاريخ {1} نوع خدمات {2} به {3}", numberInvoice, date,description,customerRealName),
                        Description_En =  newGuid.ToString(),
                        InvoiceRef = invoiceId,
                    });
                    no++;
                }
                db.SaveChanges();


            }
        }
        /// <summary>
        /// Runs on the worker thread, so every control access goes through Invoke. Downloads all
        /// five service lists for the range and merges them. Then, for each non-null date in
        /// ascending text order, books every service type found on that date in batches of 50
        /// records ordered by reqId. The progress bar moves one step per date and type. An
        /// exception anywhere ends the run, and RunWorkerCompleted reports it.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.Invoke(new Action(() => dataGridViewInvoice.Enabled = false));
            this.Invoke(new Action(() => uiProgressBar1.Visible = true));
            // The benzin list comes from port 8000 without a category. The other four services
            // share port 9000 and differ only by the cat parameter. The tag passed with each call
            // becomes the serviceType of its records.
            string baseUrl = StaticVariable.SalesServiceUrl + ":8000/api/?from=";
            InsertListJson(baseUrl , out List<ResultJson> records, "benzin");
            baseUrl = StaticVariable.SalesServiceUrl + ":9000/api/?cat=laun&from=";
            InsertListJson(baseUrl , out List<ResultJson> list_laun, "laun");
            baseUrl = StaticVariable.SalesServiceUrl + ":9000/api/?cat=lab&from=";
            InsertListJson(baseUrl , out List<ResultJson> list_lab, "lab");
            baseUrl = StaticVariable.SalesServiceUrl + ":9000/api/?cat=fur&from=";
            InsertListJson(baseUrl , out List<ResultJson> list_fur, "fur");
            baseUrl = StaticVariable.SalesServiceUrl + ":9000/api/?cat=clean&from=";
            InsertListJson(baseUrl , out List<ResultJson> list_clean, "clean");
            records.AddRange(list_laun);
            records.AddRange(list_lab);
            records.AddRange(list_clean);
            records.AddRange(list_fur);


            BellevikEntities db = new BellevikEntities();
            ConnectionTools.ChangeDatabase(db, StaticVariable.DatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "BellevikEntities");
            // Grouping drops records whose date was never set. The dates are strings, so OrderBy
            // sorts them as text; that matches calendar order only when every date has the same
            // zero-padded yyyy/MM/dd shape.
            var groupByDate = records.GroupBy(a => a.date).Where(a => a.Key != null).Select(a => new
            {
                date = a.Key,
                totalpay = a.Sum(a => a.totalpay),
                volume = a.Sum(a => a.volume),
                fee = a.Sum(a => a.fee),
                tax = Math.Floor((Convert.ToDouble(a.Sum(a => a.fee))) / 1.09 * 0.09),
            }).OrderBy(a=>a.date).ToList();
            // Sets the bar's maximum to the number of distinct date and service-type pairs, one
            // step for each pair.
            this.Invoke(new Action(() => uiProgressBar1.Maximum = records.GroupBy(a => new {a.date,a.serviceType}).Count()));
            foreach (var item in groupByDate.Where(a => a.date != null).ToList())
            {

                if (records.Where(a => a.date == item.date && a.serviceType == "benzin").Count() > 0)
                {
                    // The day's records are ordered by reqId, so each batch takes consecutive
                    // requests.
                    var listAdd = records.Where(a => a.date == item.date && a.serviceType == "benzin").ToList().OrderBy(a=>a.reqId).ToList();
                    // The loop runs Count / 50 + 1 times. 120 records give batches of 50, 50 and
                    // 20, and each batch becomes its own voucher and invoice. 100 records give 50,
                    // 50 and an empty third batch, which TransferService skips because it has no
                    // matching record.
                    for (int i = 0; i <= (listAdd.Count / 50); i++)
                    {
                        this.TransferService(baseUrl,item.date,listAdd.Skip(i*50).Take(50).ToList(), "benzin");
                    }
                    // The read and the write of Value both happen inside one call on the UI
                    // thread.
                    this.Invoke(new Action(() => uiProgressBar1.Value = uiProgressBar1.Value+1));

                }

                // This block and the three after it repeat the benzin block, each with its own
                // tag.
                if (records.Where(a => a.date == item.date && a.serviceType == "laun").Count() > 0)
                {
                    var listAdd = records.Where(a => a.date == item.date && a.serviceType == "laun").ToList().OrderBy(a => a.reqId).ToList();
                    for (int i = 0; i <= (listAdd.Count / 50); i++)
                    {
                        this.TransferService(baseUrl,item.date,listAdd.Skip(i*50).Take(50).ToList(), "laun");
                    }
                    this.Invoke(new Action(() => uiProgressBar1.Value = uiProgressBar1.Value+1));

                }
                if (records.Where(a => a.date == item.date && a.serviceType == "lab").Count() > 0)
                {
                    var listAdd = records.Where(a => a.date == item.date && a.serviceType == "lab").ToList().OrderBy(a => a.reqId).ToList();
                    for (int i = 0; i <= (listAdd.Count / 50); i++)
                    {
                        this.TransferService(baseUrl,item.date,listAdd.Skip(i*50).Take(50).ToList(), "lab");
                    }
                    this.Invoke(new Action(() => uiProgressBar1.Value = uiProgressBar1.Value+1));

                }
                if (records.Where(a => a.date == item.date && a.serviceType == "fur").Count() > 0)
                {
                    var listAdd = records.Where(a => a.date == item.date && a.serviceType == "fur").ToList().OrderBy(a => a.reqId).ToList();
                    for (int i = 0; i <= (listAdd.Count / 50); i++)
                    {
                        this.TransferService(baseUrl,item.date,listAdd.Skip(i*50).Take(50).ToList(), "fur");
                    }
                    this.Invoke(new Action(() => uiProgressBar1.Value = uiProgressBar1.Value+1));

                }
                if (records.Where(a => a.date == item.date && a.serviceType == "clean").Count() > 0)
                {
                    var listAdd = records.Where(a => a.date == item.date && a.serviceType == "clean").ToList().OrderBy(a => a.reqId).ToList();
                    for (int i = 0; i <= (listAdd.Count / 50); i++)
                    {
                        this.TransferService(baseUrl,item.date,listAdd.Skip(i*50).Take(50).ToList(), "clean");
                    }
                    this.Invoke(new Action(() => uiProgressBar1.Value = uiProgressBar1.Value+1));

                }

            }
        }

        private void backgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Resets the UI after DoWork ends, whether or not it finished without an error, and shows
        /// the error or the success message.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised on the UI thread that called RunWorkerAsync, so these
            // Invoke calls run there directly.
            this.Invoke(new Action(() => dataGridViewInvoice.Enabled = true));
            this.Invoke(new Action(() => uiProgressBar1.Visible = false));
            this.Invoke(new Action(() => uiProgressBar1.Value = 0));
            // e.Error holds whatever DoWork threw, and only its Message is shown.
            this.Invoke(new Action(() => MessageBox.Show(e.Error != null ? e.Error.Message : "غملیات با موفقیت انجام شد")));

        }

        /// <summary>
        /// Does the same transfer as btnSaveToPayaneh_Click, building detail lines, totals, Setm,
        /// Cap, Cop, Vop and Tvop the same way. The one difference is that Inp on the header is
        /// always 7, whatever the invoice type. The button that runs it is enabled only for the two
        /// fiscal ids checked in FrmMain_Load.
        /// </summary>
        private void btnSaveToPayanehExport_Click(object sender, EventArgs e)
        {
            try
            {
                this.dataGridViewInvoice.Enabled = false;

                PayanehForooshEntities db = new PayanehForooshEntities();
                if (StaticVariable.fiscalid.Trim().ToUpper() == StaticVariable.Torlalio.Trim().ToUpper())
                {
                    ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName, StaticVariable.UserName, StaticVariable.Password, false, "PayanehForooshEntities");
                }
                else
                {
                    ConnectionTools.ChangeDatabase(db, StaticVariable.PaynehForooshDatabaseName, StaticVariable.ServerName2, StaticVariable.UserName2, StaticVariable.Password2, false, "PayanehForooshEntities");
                }
                foreach (var item in this.dataGridViewInvoice.GetRows())
                {
                    if (System.Convert.ToBoolean(item.Cells["Chk"].Value))
                    {
                        // As in the other handler, this needs a prior search; a null list or an id
                        // missing from it throws, and the catch reports it.
                        var articleRows = (V_InvoiceArticlesPayaneDtoList.Where(a => a.InvoiceID == System.Convert.ToInt64(item.Cells["InvoiceID"].Value)).ToList());
                        V_InvoiceArticlesPayane v_InvoiceArticlesPayaneDto = articleRows.First();
                        var customerNolTaxRegistration = string.Empty;
                        var customerNationalId = v_InvoiceArticlesPayaneDto.NationalID;
                        var customerBuyPostalCode = v_InvoiceArticlesPayaneDto.CustomerPostalCode;
                        var tob = v_InvoiceArticlesPayaneDto.CustomerTypeID == 4 ? "مشارکت مدنی" : v_InvoiceArticlesPayaneDto.CustomerTypeID == 0 ? "حقیقی" : v_InvoiceArticlesPayaneDto.CustomerTypeID == 3 ? "اتباع غیر ایرانی" : "حقوقی";
                        var inty = (v_InvoiceArticlesPayaneDto.Inty == 2 ? "نوع دوم" : "نوع اول");
                        var inp = (v_InvoiceArticlesPayaneDto.InvoiceTypeID == 1 || v_InvoiceArticlesPayaneDto.InvoiceTypeID == 10 ? "فروش کالا" : (v_InvoiceArticlesPayaneDto.InvoiceTypeID == 2 ? "صادراتي" : "فروش ارزی"));
                        var ins = v_InvoiceArticlesPayaneDto.InvoiceStatus == 1 ? "اصلی" : (v_InvoiceArticlesPayaneDto.InvoiceStatus == 2 ? "اصلاحی" : "برگشت از فروش");
                        var listInvoiceDetail = new List<InvoicePayaneDetail>();
                        foreach (var singleDto in articleRows)
                        {
                            listInvoiceDetail.Add(new InvoicePayaneDetail()
                            {
                                Sstid = singleDto.Sstid,
                                Sstt = singleDto.WHArticleName + "[" + singleDto.GenArticleCode + "]",
                                Am = singleDto.InvoiceArticlesQty,
                                Mu = System.Convert.ToInt32(singleDto.GenMeasureConversion),
                                Fee = singleDto.InvoiceArticlesUnitPrice,
                                Prdis = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor(WithDecimalDigitsOf(singleDto.InvoiceArticlesQty.Value * singleDto.InvoiceArticlesUnitPrice.Value, 8)))),
                                Adis = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor(WithDecimalDigitsOf((singleDto.InvoiceArticlesQty.Value * singleDto.InvoiceArticlesUnitPrice.Value - WithDecimalDigitsOf(singleDto.InvoiceArticlesDiscount??decimal.Zero, 0)), 8)))),
                                Dis = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor((WithDecimalDigitsOf(singleDto.InvoiceArticlesDiscount??decimal.Zero, 0))))),
                                Vra = WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.HasValue ? WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.Value, 2) : decimal.Zero, 2),
                                Vam = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor(WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.HasValue ? WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.Value / 100, 2) : decimal.Zero, 2) * (decimal)singleDto.InvoiceArticleTotalPrice))),
                                Tsstam = System.Convert.ToDecimal(System.Convert.ToInt64(Math.Floor((singleDto.InvoiceTaxPercent.HasValue ? WithDecimalDigitsOf(singleDto.InvoiceTaxPercent.Value / 100, 2) : decimal.Zero) * Math.Floor((decimal)singleDto.InvoiceArticleTotalPrice)) + singleDto.InvoiceArticlesQty.Value * singleDto.InvoiceArticlesUnitPrice.Value - WithDecimalDigitsOf(singleDto.InvoiceArticlesDiscount??decimal.Zero, 0))),
                                UnitName = singleDto.GenMeasureUnitName,
                            });

                        }
                        // Inp is fixed to 7 here, so the inp label built above is not used. Every
                        // other field follows the same rules as the header in
                        // btnSaveToPayaneh_Click.
                        var invoiceHeader = new InvoicePayaneHeader
                        {
                            Inno=System.Convert.ToInt64(Math.Pow(10, 9))+System.Convert.ToInt64(v_InvoiceArticlesPayaneDto.InvoiceNo),
                            Indatim = null,
                            Taxid = null,
                            Bbc = v_InvoiceArticlesPayaneDto.CustomerName.Contains("[") ? v_InvoiceArticlesPayaneDto.CustomerName.Substring(v_InvoiceArticlesPayaneDto.CustomerName.IndexOf("[") + 1, v_InvoiceArticlesPayaneDto.CustomerName.LastIndexOf("]") - v_InvoiceArticlesPayaneDto.CustomerName.IndexOf("[") - 1) : null,
                            Irtaxid = customerNolTaxRegistration,
                            Inty = GetInty(inty),
                            Inp = 7,
                            Ins = GetIns(ins),
                            Tob = GetTob(tob),
                            Tins = StaticVariable.taxpayeid,
                            Bid = GetTob(tob) == 1 || GetTob(tob) == 4 || GetTob(tob) == 3 ? v_InvoiceArticlesPayaneDto.CustomerSSN : string.Empty,
                            Tinb = customerNationalId,
                            Bpc = customerBuyPostalCode,

                            Tprdis = listInvoiceDetail.Sum(a => a.Prdis),
                            Tdis = listInvoiceDetail.Sum(a => a.Dis),
                            Tadis = listInvoiceDetail.Sum(a => a.Adis),
                            Tvam =  listInvoiceDetail.Sum(a => a.Vam),
                            Tbill = listInvoiceDetail.Sum(a => a.Tsstam),
                            Setm=v_InvoiceArticlesPayaneDto.NesiehPrice==null?1:(v_InvoiceArticlesPayaneDto.NesiehPrice > decimal.Zero?(listInvoiceDetail.Sum(a => a.Tsstam) - listInvoiceDetail.Sum(a => a.Vam) - (v_InvoiceArticlesPayaneDto.NesiehPrice??decimal.Zero) > decimal.Zero?3:2):1),
                            InvoiceDate = v_InvoiceArticlesPayaneDto.InvoiceDate,
                            InvoiceId =   v_InvoiceArticlesPayaneDto.InvoiceID,
                            CustomerName = v_InvoiceArticlesPayaneDto.CustomerName,
                            InvoiceNo =  v_InvoiceArticlesPayaneDto.InvoiceNo.ToString(),
                            Cap = listInvoiceDetail.Sum(a => a.Tsstam) - listInvoiceDetail.Sum(a => a.Vam) - (v_InvoiceArticlesPayaneDto.NesiehPrice??decimal.Zero),
                            CustomerSaleAddress = StaticVariable.CustomerSaleAddress,
                            CustomerBuyAddress = v_InvoiceArticlesPayaneDto.CustomerBuyAddress,
                            Insp = v_InvoiceArticlesPayaneDto.NesiehPrice??decimal.Zero,
                        };
                        // Cop and Vop are spread in proportion to Tadis, as in the other handler,
                        // and a Tadis of zero throws DivideByZeroException.
                        foreach (var detail in listInvoiceDetail)
                        {
                            detail.Cop = Math.Floor((invoiceHeader.Cap * detail.Tsstam / System.Convert.ToDecimal(invoiceHeader.Tadis)).Value);
                            detail.Vop = Math.Floor((invoiceHeader.Cap * detail.Vam / System.Convert.ToDecimal(invoiceHeader.Tadis)).Value).ToString();
                        }
                        invoiceHeader.Tvop = listInvoiceDetail.Sum(a => decimal.Parse(a.Vop));
                        invoiceHeader.InvoicePayaneDetails = listInvoiceDetail;
                        db.InvoicePayaneHeaders.Add((invoiceHeader));
                        // Each invoice is saved on its own, so invoices written before a failure
                        // stay written while the form stays open to show the error.
                        db.SaveChanges();
                        this.dataGridViewInvoice.Enabled = true;
                    }
                }
                MessageBox.Show("انتقال با موفقیت انجام گردید.");
                Close();
            }
            catch (Exception ex)
            {
                this.dataGridViewInvoice.Enabled = true;
                MessageBox.Show(ex.Message);
            }
        }

        private void uiProgressBar1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void persianDatePicker1_Load(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        #endregion
    }

    #endregion
}
