/*
 * Checks the invoice typed on the form against required-field, format and arithmetic rules and
 * reports each failure, reading the header boxes and grid columns that initGridInvoice names and
 * sendtextforsendinvoice packs. Header rules come first, chosen by the invoice type and, for type
 * 1, by the pattern. Item rows follow one at a time, and payment rows come last. Format tests use
 * Double.TryParse in the current culture. The item arithmetic works on copies whose '.' and '/'
 * become that culture's decimal separator, and the header total boxes checked are the ones showsum
 * fills.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InvoiceOnline
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Validates the invoice on screen and lists every problem in griderror: header fields,
        /// then each line item in datagridviewBody, then each payment row in paymentDataGrid. Each
        /// problem adds a row to griderror with a code in cell 0 (plain numbers for header fields,
        /// "b" numbers for line items and payments) and a red Persian message in cell 1. The
        /// offending text box or cell is also turned light pink and given a tooltip. This method
        /// never resets colours or tooltips, so a field stays pink from an earlier run until
        /// something else clears it. Nothing is returned. The only outcome is the contents of
        /// griderror and the marked controls.
        /// </summary>
        private void InvoiceValidation()
        {
            // Read once per run from the current culture and used only when the item-row
            // arithmetic copies below rewrite '.' and '/'. The header checks never use it.
            var decimalseperator = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat
                .NumberDecimalSeparator);
            // griderror is cleared first so each run lists only the problems found now, not ones
            // left over from an earlier run.
            griderror.Rows.Clear();
            // Refresh repaints the emptied grid at once, before the checks below start adding
            // rows.
            griderror.Refresh();

            // dc holds the result of the most recent Double.TryParse. It is overwritten before
            // every check that reads it, so it never carries a value from one field to the next.
            var dc = false;
            Double result;
            // This one row is shared by the two invoice-type checks below. They are mutually
            // exclusive, so at most one of them adds it.
            var errorrow = new DataGridViewRow();
            // CreateCells builds one cell per griderror column, so Cells[0] and Cells[1] exist
            // only while griderror has at least two columns. The same holds for every error row
            // built below.
            errorrow.CreateCells(griderror);


            /***************************************Header Validation************************/
            #region Header Validation

            if (txtinty.Text.Trim() == "")
            {
                // Every later check, including the item and payment rows, sits inside the final
                // else of this chain. An empty or out-of-range type therefore lists just this one
                // error and leaves the rest of the invoice unchecked.
                toolTip1.SetToolTip(txtinty, "نوع  صدور در صورتحساب اجباری است");
                txtinty.BackColor = Color.LightPink;
                errorrow.Cells[0].Value = "1";
                errorrow.Cells[1].Value = "*در صورت عدم درج نوع صورتحساب امکان ارزیابی وجود ندارد";
                errorrow.Cells[1].Style.ForeColor = Color.Red;
                // A DataGridViewRow object can be added to a grid only once, and adding it again
                // throws InvalidOperationException. Each check therefore builds its own row, or
                // shares one only between branches that cannot both run.
                griderror.Rows.Add(errorrow);
            }
            else if (GetInty(txtinty.Text) > 3 || GetInty(txtinty.Text) < 0)
            {
                // GetInty is called on the raw box text. A result from 0 to 3 passes, while
                // results such as 4 or -1 reach this branch and give the invalid-type error.
                toolTip1.SetToolTip(txtinty, "نوع  صورتحساب نامعتبر  است");
                txtinty.BackColor = Color.LightPink;
                errorrow.Cells[0].Value = "1";
                errorrow.Cells[1].Value = "*نوع صورتحساب نامعتبر است";
                errorrow.Cells[1].Style.ForeColor = Color.Red;
                // The else if keeps the shared errorrow to a single Rows.Add per run, so the
                // second add that would throw never happens.
                griderror.Rows.Add(errorrow);
            }

            else
            {
                // Pattern checks apply only when GetInty gives 1. For other types the pattern box
                // is not read here.
                if (GetInty(txtinty.Text).ToString() == "1")
                {
                    // One row serves both pattern errors. Because the empty-pattern branch
                    // returns, the range branch is reached only when that row has not yet been
                    // added.
                    var errorrowinp = new DataGridViewRow();
                    errorrowinp.CreateCells(griderror);
                    // A missing pattern on a type 1 invoice ends validation at once with a return.
                    // Body and payment rows are then not checked at all, so griderror shows only
                    // this one error.
                    if (txtinp.Text.Trim() == "")
                    {
                        toolTip1.SetToolTip(txtinp, "درج الگوی صورتحساب در صورتحساب نوع 1 الزامی است");
                        txtinty.BackColor = Color.LightPink;
                        errorrowinp.Cells[0].Value = "2";
                        errorrowinp.Cells[1].Value = "*درج الگوی صورتحساب در صورتحساب نوع 1 الزامی است";
                        errorrowinp.Cells[1].Style.ForeColor = Color.Red;
                        // The row is added before the return, so this error still shows even
                        // though the rest of the method is skipped.
                        griderror.Rows.Add(errorrowinp);
                        return;
                    }

                    // The pattern is accepted only when GetInp gives 0 to 6 inclusive. As with an
                    // empty pattern, an out-of-range value returns immediately and skips every
                    // later check.
                    if (GetInp(txtinp.Text) > 6 || GetInp(txtinp.Text) < 0)
                    {
                        // SetToolTip replaces any earlier tooltip text for the control, so the
                        // message from the newest run is the one shown on hover.
                        toolTip1.SetToolTip(txtinp, "نوع الگوی صورتحساب نامعتبر است");
                        txtinty.BackColor = Color.LightPink;
                        errorrowinp.Cells[0].Value = "2";
                        errorrowinp.Cells[1].Value = "*مقدار درج شده درالگوی صورتحساب معتبر است";
                        errorrowinp.Cells[1].Style.ForeColor = Color.Red;
                        griderror.Rows.Add(errorrowinp);
                        return;
                    }


                }

                // The serial number must be present and exactly 10 characters after trimming. Its
                // content is not checked, so "ABCDEFGHIJ" passes and "123456789" (9 characters)
                // fails.
                var inorowerror = new DataGridViewRow();
                inorowerror.CreateCells(griderror);
                if (txtinno.Text.Trim() == "")
                {
                    // txtinno is marked in both branches. The single inorowerror row is added by
                    // at most one of them, because the length test sits in the else of the
                    // emptiness test.
                    txtinno.BackColor = Color.LightPink;
                    toolTip1.SetToolTip(txtinno, "درج شماره سریال الزامی است.");
                    inorowerror.Cells[0].Value = "3";
                    inorowerror.Cells[1].Value = "شماره سریال در صورتحساب اجباری است.*";
                    inorowerror.Cells[1].Style.ForeColor = Color.Red;
                    griderror.Rows.Add(inorowerror);
                }
                else
                {
                    // The length is measured after Trim, so surrounding spaces do not count: "
                    // 0123456789 " passes and "012345678" is reported.
                    if (txtinno.Text.Trim().Length != 10)
                    {
                        txtinno.BackColor = Color.LightPink;
                        toolTip1.SetToolTip(txtinno, "طول شماره سریال 10 کاراکتر می باشد.");
                        inorowerror.Cells[0].Value = "3";
                        inorowerror.Cells[1].Value = "طول شماره سریال 10 کاراکتر می باشد.*";
                        inorowerror.Cells[1].Style.ForeColor = Color.Red;
                        griderror.Rows.Add(inorowerror);
                    }
                }

                // Only emptiness is checked for the tax id. No colour is set on txttaxid, so this
                // error shows only in griderror and the tooltip.
                if (txttaxid.Text.Trim() == "")
                {
                    // Unlike most checks here, this row is built only when the error is certain,
                    // inside the branch that adds it.
                    var taxidrowerror = new DataGridViewRow();
                    taxidrowerror.CreateCells(griderror);

                    toolTip1.SetToolTip(txttaxid, "درج شماره مالیاتی در صورتحساب الزامی است.");
                    taxidrowerror.Cells[0].Value = "4";
                    taxidrowerror.Cells[1].Value = "درج شماره مالیاتی در صورتحساب الزامی است.*";
                    taxidrowerror.Cells[1].Style.ForeColor = Color.Red;
                    griderror.Rows.Add(taxidrowerror);
                }

                var tinsrowerror = new DataGridViewRow();
                tinsrowerror.CreateCells(griderror);
                // Only emptiness is checked for the seller's economic number, although the message
                // also mentions a fixed length of 10.
                if (txttins.Text.Trim() == "")
                {
                    // txttins is coloured here, so unlike the tax id this error is also visible on
                    // the box itself and not only in griderror.
                    txttins.BackColor = Color.LightPink;
                    toolTip1.SetToolTip(txttins,
                        "شماره اقتصادی فروشنده در صورتحساب های نوع 1 اجباری و با طول ثابت 10 کاراکتر باید باشد");
                    tinsrowerror.Cells[0].Value = "5";
                    tinsrowerror.Cells[1].Value =
                        "شماره اقتصادی فروشنده در صورتحساب های نوع 1 اجباری و با طول ثابت 10 کاراکتر باید باشد.*";
                    tinsrowerror.Cells[1].Style.ForeColor = Color.Red;
                    griderror.Rows.Add(tinsrowerror);
                }

                // Everything from here to the end of the header region applies only when the type
                // text, after trimming, is literally "1". This is compared as typed, not through
                // GetInty.
                if (txtinty.Text.Trim() == "1")
                {
                    // Flight type is required for pattern "6", matched on the trimmed text. Any
                    // non-empty value longer than one character is rejected. The length is
                    // measured on the untrimmed text, so "3 " counts as two characters and fails.
                    if (txtinp.Text.Trim() == "6")
                    {
                        // One row serves both flight-type branches, and the else if keeps it to
                        // one add.
                        var toorowerror = new DataGridViewRow();
                        toorowerror.CreateCells(griderror);
                        if (txtft.Text.Trim() == "")
                        {
                            txtft.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtft,
                                "نوع پرواز در صورتحساب های الگوی ششم پرواز هواپیما الزامی است .");
                            toorowerror.Cells[0].Value = "6";
                            toorowerror.Cells[1].Value =
                                "نوع پرواز در صورتحساب های الگوی ششم پرواز هواپیما الزامی است .*";
                            toorowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(toorowerror);
                        }
                        else if (txtft.Text.Length > 1)
                        {
                            txtft.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtft, "قالب شماره نوع پرواز نامعتبر است.");
                            toorowerror.Cells[0].Value = "6";
                            toorowerror.Cells[1].Value = "قالب نوع پرواز باید عددی و معتبر باشد. .*";
                            toorowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(toorowerror);
                        }
                    }


                    // Pattern 2 requires the customs file number (code 7) and the customs office
                    // code (code 8). Each must be non-empty and must parse as a double, so "1,200"
                    // can fail or pass depending on the culture's group separator.
                    if (GetInp(txtinp.Text).ToString() == "2")
                    {
                        // Shared by the two code 7 branches, which exclude each other, so the row
                        // is added at most once.
                        var exporowerror = new DataGridViewRow();
                        exporowerror.CreateCells(griderror);
                        if (txtscln.Text.Trim() == "")
                        {
                            txtscln.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtscln,
                                "شماره پرونده گمرگی فروشنده برای فروش ارزی اجباری است");
                            exporowerror.Cells[0].Value = "7";
                            exporowerror.Cells[1].Value =
                                "شماره پرونده گمرگی فروشنده برای فروش ارزی اجباری است. .*";
                            exporowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(exporowerror);
                        }
                        else if (!Double.TryParse(txtscln.Text, out result))
                        {
                            // With default styles, Double.TryParse allows surrounding spaces, a
                            // decimal point and an exponent, so " 123 " and "1e3" both count as
                            // numeric here, while "12A34" does not.
                            txtscln.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtscln,
                                "شماره پرونده گمرگی فروشنده برای فروش ارزی باید عددی باشد ");
                            exporowerror.Cells[0].Value = "7";
                            exporowerror.Cells[1].Value =
                                "شماره پرونده گمرگی فروشنده برای فروش ارزی باید عددی باشد. . .*";
                            exporowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(exporowerror);
                        }


                        // This second pattern-2 check uses its own row, so code 8 can be listed
                        // alongside code 7 for the same invoice.
                        var sccrowerror = new DataGridViewRow();
                        sccrowerror.CreateCells(griderror);
                        if (txtscc.Text.Trim() == "")
                        {
                            txtscc.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtscc,
                                "کدگمرگ محل اظهار برای فروش ارزی اجباری است");
                            sccrowerror.Cells[0].Value = "8";
                            sccrowerror.Cells[1].Value =
                                "کدگمرک محل اظهار برای فروش ارزی اجباری باشد. *";
                            sccrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(sccrowerror);
                        }
                        else if (!Double.TryParse(txtscc.Text, out result))
                        {
                            // The customs office code follows the same parse rules as code 7, so
                            // "50100" passes and "5A100" is reported as a format error.
                            txtscc.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtscc,
                                "قالب کد گمرک محل اظهار برای فروش ارزی عدد است");
                            sccrowerror.Cells[0].Value = "8";
                            sccrowerror.Cells[1].Value =
                                "قالب کد گمرک محل اظهار برای فروش ارزی عدد است. *";
                            sccrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(sccrowerror);
                        }


                    }

                    // Pattern "4", matched on the trimmed text, requires the contract registration
                    // id (code 9). It must be non-empty and must parse as a double.
                    if (txtinp.Text.Trim() == "4")
                    {
                        // Shared by the empty and format branches for code 9.
                        var crnrowerror = new DataGridViewRow();
                        crnrowerror.CreateCells(griderror);
                        // Parsed before the emptiness test so the else branch can use the result.
                        // An empty box is caught first by the emptiness test, so it is never
                        // reported as a format error.
                        dc = Double.TryParse(txtcrn.Text, out result);
                        // Emptiness is tested on the trimmed text, so a box holding only spaces
                        // gets the missing-value error. TryParse also fails on spaces, but the
                        // else if is then not reached, so only one error is listed.
                        if (txtcrn.Text.Trim() == "")
                        {
                            txtcrn.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtcrn, "شناسه یکتای ثبت قرارداد فروشنده اجباری است.");
                            crnrowerror.Cells[0].Value = "9";
                            crnrowerror.Cells[1].Value =
                                "قالب کد گمرک محل اظهار برای فروش ارزی عدد است. *";
                            crnrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(crnrowerror);
                        }
                        else if (!dc)
                        {
                            txtcrn.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtcrn, "فرمت شناسه یکتای ثبت قرارداد فروشنده عددی می باشد.");
                            crnrowerror.Cells[0].Value = "9";
                            crnrowerror.Cells[1].Value =
                                "فرمت شناسه یکتای ثبت قرارداد فروشنده عددی می باشد. *";
                            crnrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(crnrowerror);
                        }
                    }

                    // Pattern 5 requires the subscription or bill id (code 10), which must parse
                    // as a double.
                    if (GetInp(txtinp.Text).ToString() == "5")
                    {
                        // Shared by the two code 10 branches.
                        var billidrowerror = new DataGridViewRow();
                        billidrowerror.CreateCells(griderror);
                        // Parsed before the emptiness test, as for code 9. "12345" passes, while
                        // "12A45" is reported as a format error.
                        dc = Double.TryParse(txtbillid.Text, out result);
                        if (txtbillid.Text.Trim() == "")
                        {
                            txtbillid.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtbillid,
                                "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 الزامی است");
                            billidrowerror.Cells[0].Value = "10";
                            billidrowerror.Cells[1].Value =
                                "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 الزامی است. *";
                            billidrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(billidrowerror);
                        }
                        else if (!dc)
                        {
                            txtbillid.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtbillid,
                                "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 باید به صورت عدد باشد.");
                            billidrowerror.Cells[0].Value = "10";
                            billidrowerror.Cells[1].Value =
                                "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 باید به صورت عدد باشد. *";
                            billidrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(billidrowerror);
                        }
                    }

                    // Settlement method (code 11) is required for patterns 1 to 4. It must parse
                    // and be a single character, so "1" passes while "12" or "a" fail.
                    if (GetInp(txtinp.Text).ToString() == "1" || GetInp(txtinp.Text).ToString() == "2" ||
                        GetInp(txtinp.Text).ToString() == "3" || GetInp(txtinp.Text).ToString() == "4")
                    {
                        // Shared by the two code 11 branches.
                        var setmrowerror = new DataGridViewRow();
                        setmrowerror.CreateCells(griderror);
                        // A single character parses only when it is a digit, so together with the
                        // length test below the settlement method in effect accepts "0" to "9".
                        dc = Double.TryParse(txtsetm.Text, out result);
                        if (txtsetm.Text.Trim() == "")
                        {
                            txtsetm.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtsetm,
                                "درج روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            setmrowerror.Cells[0].Value = "11";
                            setmrowerror.Cells[1].Value =
                                "درج روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 الزامی است. *";
                            setmrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(setmrowerror);
                        }
                        else if (!dc || txtsetm.Text.Length > 1)
                        {
                            // The length test uses the untrimmed text, so "1 " counts as two
                            // characters and fails even though it parses.
                            txtsetm.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtsetm,
                                "قالب روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 عددی و یک رقمی است");
                            setmrowerror.Cells[0].Value = "11";
                            setmrowerror.Cells[1].Value =
                                "قالب روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 عددی و یک رقمی است";
                            setmrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(setmrowerror);
                        }
                    }

                    // For patterns 1 to 5 the header totals are required and must parse as
                    // doubles: total before discount (12), total discount (13), total after
                    // discount (14), buyer type (15, which must also be one character) and total
                    // VAT (16). Only their format is checked here. They are not compared with the
                    // line items.
                    if (GetInp(txtinp.Text).ToString() == "1" || GetInp(txtinp.Text).ToString() == "2" ||
                        GetInp(txtinp.Text).ToString() == "3" || GetInp(txtinp.Text).ToString() == "4" ||
                        GetInp(txtinp.Text).ToString() == "5")
                    {
                        // Each of the five totals gets its own row, so one run can list all of
                        // codes 12 to 16 together.
                        var tprdisrowerror = new DataGridViewRow();
                        tprdisrowerror.CreateCells(griderror);
                        // showsum writes these boxes with ToString in the current culture, and
                        // TryParse reads them back in that same culture, so totals it filled pass
                        // this format check. Text typed by hand must follow the culture's
                        // separator.
                        dc = Double.TryParse(txttprdis.Text, out result);
                        if (txttprdis.Text.Trim() == "")
                        {
                            txttprdis.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttprdis,
                                "مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            tprdisrowerror.Cells[0].Value = "12";
                            tprdisrowerror.Cells[1].Value =
                                "مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 الزامی است";
                            tprdisrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tprdisrowerror);
                        }
                        else if (!dc)
                        {
                            txttprdis.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttprdis,
                                "قالب مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است");
                            tprdisrowerror.Cells[0].Value = "12";
                            tprdisrowerror.Cells[1].Value =
                                "قالب مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است";
                            tprdisrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tprdisrowerror);
                        }

                        // Total discount, code 13, follows the same order as code 12: an emptiness
                        // test on the trimmed text first, then the parse result.
                        var tdisrowerror = new DataGridViewRow();
                        tdisrowerror.CreateCells(griderror);
                        dc = Double.TryParse(txttdis.Text, out result);
                        if (txttdis.Text.Trim() == "")
                        {
                            txttdis.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttdis,
                                "مجموع  تخیفات در الگویو5و1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            tdisrowerror.Cells[0].Value = "13";
                            tdisrowerror.Cells[1].Value =
                                "مجموع  تخیفات در الگویو5و1،2،3،4 برای صورتحساب نوع 1 الزامی است";
                            tdisrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tdisrowerror);
                        }
                        else if (!dc)
                        {
                            txttdis.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttdis,
                                "قالب مجموع مبلغ تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است");
                            tdisrowerror.Cells[0].Value = "13";
                            tdisrowerror.Cells[1].Value =
                                "قالب مجموع مبلغ  تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است";
                            tdisrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tdisrowerror);
                        }


                        // Total after discount, code 14, is checked in the same order. Its value
                        // is not compared with totals 12 and 13, so 5000, 500 and 4000 are all
                        // accepted together.
                        var tadisrowerror = new DataGridViewRow();
                        tadisrowerror.CreateCells(griderror);
                        dc = Double.TryParse(txttadis.Text, out result);
                        if (txttadis.Text.Trim() == "")
                        {
                            txttadis.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttadis,
                                "مجموع مبلغ پس از کسر تخیفات در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            tadisrowerror.Cells[0].Value = "14";
                            tadisrowerror.Cells[1].Value =
                                "مجموع مبلغ پس از کسر تخیفات در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است";
                            tadisrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tadisrowerror);
                        }
                        else if (!dc)
                        {
                            txttadis.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttadis,
                                "قالب مجموع مبلغ پس از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است");
                            tadisrowerror.Cells[0].Value = "14";
                            tadisrowerror.Cells[1].Value =
                                "قالب مجموع مبلغ پس از کسر  تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است";
                            tadisrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tadisrowerror);
                        }

                        // The buyer type passes only when it is one character that parses as a
                        // number, for example "1". Both "11" and "x" are rejected.
                        var tobrowerror = new DataGridViewRow();
                        // A box of spaces fails the trimmed emptiness test. " 1" parses but fails
                        // the untrimmed length test, so it is reported as a format error.
                        tobrowerror.CreateCells(griderror);
                        dc = Double.TryParse(txttob.Text, out result);
                        if (txttob.Text.Trim() == "")
                        {
                            txttob.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttob,
                                "نوع شخص خریدار در صورتحساب های نوع 1 اجباری  است");
                            tobrowerror.Cells[0].Value = "15";
                            tobrowerror.Cells[1].Value =
                                "نوع شخص خریدار در صورتحساب های نوع 1 اجباری  است.*";
                            tobrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tobrowerror);
                        }
                        else if (!dc || txttob.Text.Length > 1)
                        {
                            txttob.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttob,
                                "فرمت شخص خریدار در صورتحساب های نوع 1 باید عدد یک رقمی باشد .");
                            tobrowerror.Cells[0].Value = "15";
                            tobrowerror.Cells[1].Value =
                                "فرمت شخص خریدار در صورتحساب های نوع 1 باید عدد یک رقمی باشد.*";
                            tobrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tobrowerror);
                        }


                        // Total VAT share, code 16: only emptiness and the parse are checked, so
                        // any number such as "0" or "1e9" passes.
                        var tvoprowerror = new DataGridViewRow();
                        tvoprowerror.CreateCells(griderror);
                        dc = Double.TryParse(txttvop.Text, out result);
                        if (txttvop.Text.Trim() == "")
                        {
                            txttvop.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttvop,
                                "مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            tvoprowerror.Cells[0].Value = "16";
                            tvoprowerror.Cells[1].Value =
                                "مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است.*";
                            tvoprowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tvoprowerror);
                        }
                        else if (!dc)
                        {
                            txttvop.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttvop,
                                "قالب مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1  اعشاری است");
                            tvoprowerror.Cells[0].Value = "16";
                            tvoprowerror.Cells[1].Value =
                                "قالب مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1  اعشاری است.*";
                            tvoprowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tvoprowerror);
                        }
                    }

                    // This block is nested inside the type "1" branch, so the trimmed type text is
                    // already "1" here and the test does not exclude anything further.
                    if (txtinty.Text.Trim() != "3")
                    {
                        // The subject field (code 18) is reported as a format error only when it
                        // does not parse and is longer than one character. So a single non-numeric
                        // character such as "a" passes, and so does any number such as "12".
                        dc = Double.TryParse(txtins.Text, out result);
                        // Built for code 18 and added by at most one of the two branches below.
                        var insrowerror = new DataGridViewRow();
                        insrowerror.CreateCells(griderror);
                        if (txtins.Text.Trim() == "")
                        {
                            txtins.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtins,
                                "موضوع در صورتحساب های نوع 1, 2 اجباری  است");
                            insrowerror.Cells[0].Value = "18";
                            insrowerror.Cells[1].Value =
                                "قالب تاریخ صدور باید عدد باشد.*";
                            insrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(insrowerror);
                        }
                        else if (!dc && txtins.Text.Length > 1)
                        {
                            // The length here is taken on the untrimmed text, so " a" counts as
                            // two characters, does not parse, and is reported, and so is "ab".
                            txtins.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txtins,
                                "قالب موضوع به صورت عدد و کمتر از 5 باید باشد.");
                            insrowerror.Cells[0].Value = "18";
                            insrowerror.Cells[1].Value =
                                "قالب موضوع به صورت عدد و کمتر از 5 باید باشد.*";
                            insrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(insrowerror);
                        }

                        // Total VAT (19) and total other taxes and levies (20) must be present and
                        // must parse as doubles.
                        var tvamrowerror = new DataGridViewRow();
                        tvamrowerror.CreateCells(griderror);
                        // As with the other header totals, any parsable number passes, including
                        // one written with an exponent such as "9e1".
                        dc = Double.TryParse(txttvam.Text, out result);
                        if (txttvam.Text.Trim() == "")
                        {
                            txttvam.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttvam,
                                "مجموع مالیات بر ارزش افزوده در این  صورتحساب نوع 1 و2الزامی است .");
                            tvamrowerror.Cells[0].Value = "19";
                            tvamrowerror.Cells[1].Value =
                                "مجموع مالیات بر ارزش افزوده در این  صورتحساب نوع 1 و2الزامی است.*";
                            tvamrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tvamrowerror);
                        }
                        else if (!dc)
                        {
                            txttvam.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttvam,
                                "قالب مالیات بر ارزش افزوده در   صورتحساب نوع 1 و2عدد می باشد  .");
                            tvamrowerror.Cells[0].Value = "19";
                            tvamrowerror.Cells[1].Value =
                                "قالب مالیات بر ارزش افزوده در   صورتحساب نوع 1 و2عدد می باشد  .*";
                            tvamrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tvamrowerror);
                        }

                        // Code 20 gets its own row, so it can be listed together with code 19 for
                        // the same invoice.
                        var todamrowerror = new DataGridViewRow();
                        todamrowerror.CreateCells(griderror);
                        dc = Double.TryParse(txttodam.Text, out result);
                        if (txttodam.Text.Trim() == "")
                        {
                            txttodam.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttodam,
                                "مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است .");
                            todamrowerror.Cells[0].Value = "20";
                            todamrowerror.Cells[1].Value =
                                "مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است  .*";
                            todamrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(todamrowerror);
                        }
                        else if (!dc)
                        {
                            txttodam.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttodam,
                                "قالبت مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است  .");
                            todamrowerror.Cells[0].Value = "20";
                            todamrowerror.Cells[1].Value =
                                "قالبت مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است  .*";
                            todamrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(todamrowerror);
                        }
                    }

                    // The buyer's economic number (code 21) must be present. A value that parses
                    // as a number passes at any length. A value that does not parse is flagged
                    // only when its length is not 10, so "ABCDEFGHIJ" passes.
                    var tinbrowerror = new DataGridViewRow();
                    // This check sits outside the != "3" block but inside the type "1" branch, so
                    // it runs for every type 1 invoice whatever the pattern.
                    tinbrowerror.CreateCells(griderror);
                    dc = Double.TryParse(txttinb.Text, out result);
                    if (txttinb.Text.Trim() == "")
                    {
                        txttinb.BackColor = Color.LightPink;
                        toolTip1.SetToolTip(txttinb,
                            "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است..");
                        tinbrowerror.Cells[0].Value = "21";
                        tinbrowerror.Cells[1].Value =
                            "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است  .*";
                        tinbrowerror.Cells[1].Style.ForeColor = Color.Red;
                        griderror.Rows.Add(tinbrowerror);
                    }
                    else if (!dc)
                    {
                        // The length is measured on the untrimmed text, so "ABCDEFGHI " counts as
                        // 10 characters and is not reported.
                        if (txttinb.Text.Length != 10)
                        {
                            txttinb.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttinb,
                                "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است..");
                            tinbrowerror.Cells[0].Value = "21";
                            tinbrowerror.Cells[1].Value =
                                "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است  .*";
                            tinbrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tinbrowerror);
                        }
                    }
                }

                #endregion

                /******************************************Body***********************************/
                #region Body

                if (datagridviewBody.Rows.Count > 0)
                    for (int r1 = 0; r1 < datagridviewBody.Rows.Count; r1++)
                    {
                        // The grid's new-row placeholder is no line of the invoice.
                        if (datagridviewBody.Rows[r1].IsNewRow)
                            continue;
                        // These copies have '.' and '/' replaced by the culture separator and feed
                        // only the arithmetic checks further down. The TryParse format checks read
                        // the raw cell text instead. For example, "10/5" is reported as a format
                        // error by TryParse, yet it is still used as 10.5 in the sums.
                        var tsstam = datagridviewBody.Rows[r1].Cells["tsstam"].Value?.ToString()
                            .Replace('.', decimalseperator);
                        // A null cell leaves each copy null through the ?. chain, so no exception
                        // arises here. Later code turns null into 0 or skips a check.
                        tsstam = tsstam?.Replace('/', decimalseperator);

                        // tvam comes from the row's vam column, the line's VAT amount, not from
                        // the header's total VAT box.
                        string tvam = datagridviewBody.Rows[r1].Cells["vam"].Value?.ToString()
                            .Replace('.', decimalseperator);
                        tvam = tvam?.Replace('/', decimalseperator);

                        string adis = datagridviewBody.Rows[r1].Cells["adis"].Value?.ToString()
                            .Replace('.', decimalseperator);
                        adis = adis?.Replace('/', decimalseperator);

                        // odam and olam stay null when their cells are null. The b16 sum check
                        // relies on this and counts them as 0.
                        string odam = datagridviewBody.Rows[r1].Cells["odam"].Value?.ToString()
                            .Replace('.', decimalseperator);
                        odam = odam?.Replace('/', decimalseperator);

                        string olam = datagridviewBody.Rows[r1].Cells["olam"].Value?.ToString()
                            .Replace('.', decimalseperator);
                        olam = olam?.Replace('/', decimalseperator);

                        // vra is used as a percentage in the b11 check, so a rate of 9 means 9/100
                        // of the after-discount amount.
                        string vra = datagridviewBody.Rows[r1].Cells["vra"].Value?.ToString()
                            .Replace('.', decimalseperator);
                        vra = vra?.Replace('/', decimalseperator);

                        string dis = datagridviewBody.Rows[r1].Cells["dis"].Value?.ToString()
                            .Replace('.', decimalseperator);
                        dis = dis?.Replace('/', decimalseperator);

                        string prdis = datagridviewBody.Rows[r1].Cells["prdis"].Value?.ToString()
                            .Replace('.', decimalseperator);
                        prdis = prdis?.Replace('/', decimalseperator);

                        string fee = datagridviewBody.Rows[r1].Cells["fee"].Value?.ToString()
                            .Replace('.', decimalseperator);
                        fee = fee?.Replace('/', decimalseperator);

                        // Rows are checked in grid order and each row's checks run from b1 to b16.
                        // The codes in griderror carry no row number, so two rows with the same
                        // problem give the same code twice, and only the pink cell shows which row
                        // is meant.
                        var sstidrowerror = new DataGridViewRow();
                        sstidrowerror.CreateCells(griderror);
                        // For every body and payment cell check, "Value?.ToString().Trim() ==
                        // null" is true only when the cell Value itself is null. A cell holding an
                        // empty string is not null, so it skips the "required" branch and is
                        // caught by the TryParse format branch instead.
                        dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["sstid"].Value?.ToString().Trim(), out result);
                        // The "required" branch for the goods or service id is skipped when the
                        // type text is "3". In that case a null id falls through to the check
                        // below and is reported there as a format error.
                        if (datagridviewBody.Rows[r1].Cells["sstid"].Value?.ToString().Trim() == null && txtinty.Text.Trim() != "3")
                        {
                            // The mark goes on the cell itself through Style.BackColor and
                            // ToolTipText. The griderror row carries only the code and message.
                            datagridviewBody.Rows[r1].Cells["sstid"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["sstid"].ToolTipText =
                                ". شناسه کالا / خدمت در صورتحساب اجباری می باشد";
                            sstidrowerror.Cells[0].Value = "b1";
                            // Line-item codes carry a "b" prefix, so "b1" and the header code "1"
                            // appear as different values in griderror.
                            sstidrowerror.Cells[1].Value =
                                "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است  .*";
                            sstidrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(sstidrowerror);
                        }
                        else
                        {
                            // The goods or service id must parse as a number and be exactly 13
                            // characters after trimming. For example, "1234567890123" passes and
                            // "123456789012" fails.
                            if (!dc || datagridviewBody.Rows[r1].Cells["sstid"].Value == null || datagridviewBody.Rows[r1].Cells["sstid"].Value.ToString().Trim().Length != 13)
                            {
                                datagridviewBody.Rows[r1].Cells["sstid"].Style.BackColor=Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["sstid"].ToolTipText =
                                    "شناسه کالا به صورت عددی و 13 کاراکتر باید باش";
                                sstidrowerror.Cells[0].Value = "b1";
                                sstidrowerror.Cells[1].Value =
                                    " شناسه کالا به صورت عددی و 13 کاراکتر باید باشد .*";
                                sstidrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(sstidrowerror);
                            }
                        }


                        // Quantity (b2) must be present, except for type "3", and must parse. It
                        // is read again, without separator replacement, in the before-discount
                        // calculation below.
                        var amrowerror = new DataGridViewRow();
                        amrowerror.CreateCells(griderror);
                        // Quantity is parsed from the trimmed cell text. The result feeds only the
                        // format branch. The b7 product parses the cell again without trimming.
                        dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["am"].Value?.ToString().Trim(), out result);
                        if (datagridviewBody.Rows[r1].Cells["am"].Value?.ToString().Trim() == null && txtinty.Text.Trim() != "3")
                        {
                            datagridviewBody.Rows[r1].Cells["am"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["am"].ToolTipText =
                                "درج تعداد کالا/خدمت در صورتحساب الزامی است. ";
                            amrowerror.Cells[0].Value = "b2";
                            amrowerror.Cells[1].Value =
                                " درج تعداد کالا/خدمت در صورتحساب الزامی است .*";
                            amrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(amrowerror);
                        }
                        else if (!dc && datagridviewBody.Rows[r1].Cells["am"].Value != null)
                        {
                            // Unlike b1 and b3, this branch also needs a non-null Value. A null
                            // quantity on a type 3 invoice therefore raises no error at all, while
                            // on other types the branch above catches it.
                            datagridviewBody.Rows[r1].Cells["am"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["am"].ToolTipText =
                                "فرمت تعداد کالا/خدمت درست وارد نشده است.. ";
                            amrowerror.Cells[0].Value = "b2";
                            amrowerror.Cells[1].Value =
                                " فرمت تعداد کالا/خدمت درست وارد نشده است.*";
                            amrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(amrowerror);
                        }

                        var feerowerror = new DataGridViewRow();
                        feerowerror.CreateCells(griderror);
                        // Unit price (b3) must be present, except for type "3", and must parse. A
                        // null price on a type 3 invoice skips the "required" branch. It is then
                        // reported as a format error because TryParse of null fails.
                        dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["fee"].Value?.ToString().Trim(), out result);
                        if (datagridviewBody.Rows[r1].Cells["fee"].Value?.ToString().Trim() == null && txtinty.Text.Trim() != "3")
                        {
                            datagridviewBody.Rows[r1].Cells["fee"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["fee"].ToolTipText =
                                "درج قیمت واحد الزامی است. ";
                            feerowerror.Cells[0].Value = "b3";
                            feerowerror.Cells[1].Value =
                                " درج قیمت واحد الزامی است.*";
                            feerowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(feerowerror);
                        }
                        else if (!dc)
                        {
                            datagridviewBody.Rows[r1].Cells["fee"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["fee"].ToolTipText =
                                "فرمت قیمت واحد درست وارد نشده است.. ";
                            feerowerror.Cells[0].Value = "b3";
                            feerowerror.Cells[1].Value =
                                " فرمت قیمت واحد درست وارد نشده است.*";
                            feerowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(feerowerror);
                        }



                        // Currency columns are checked only when the pattern text is literally
                        // "2". They are currency amount (b4), currency type (b5) and exchange rate
                        // (b6).
                        if (txtinp.Text.Trim() == "2")
                        {

                            // Row for code b4, shared by the currency amount's two exclusive
                            // branches.
                            var cfeerowerror = new DataGridViewRow();
                            cfeerowerror.CreateCells(griderror);
                            dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["cfee"].Value?.ToString().Trim(),
                                out result);
                            // This required test has no type exemption, so a null currency amount
                            // on pattern "2" is reported whatever the invoice type.
                            if (datagridviewBody.Rows[r1].Cells["cfee"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[r1].Cells["cfee"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["cfee"].ToolTipText =
                                    "درج میزان ارز در صورتحساب الگوی  دوم الزامی است";
                                cfeerowerror.Cells[0].Value = "b4";
                                cfeerowerror.Cells[1].Value =
                                    " درج میزان ارز در صورتحساب الگوی  دوم الزامی است.*";
                                cfeerowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(cfeerowerror);
                            }
                            else if (!dc)
                            {
                                datagridviewBody.Rows[r1].Cells["cfee"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["cfee"].ToolTipText =
                                    "درج میزان ارز به صورت عدد اعشاری وارد شود.";
                                cfeerowerror.Cells[0].Value = "b4";
                                cfeerowerror.Cells[1].Value =
                                    " میزان ارز باید به صورت اعشاری باشد.*";
                                cfeerowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(cfeerowerror);
                            }

                            var cutrowerror = new DataGridViewRow();
                            cutrowerror.CreateCells(griderror);
                            // The currency type is parsed from the trimmed text, and the
                            // 3-character test below also trims, so " 978 " passes.
                            dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["cut"].Value?.ToString().Trim(),
                                out result);
                            // Like the currency amount, a null currency type is reported on
                            // pattern "2" for every invoice type.
                            if (datagridviewBody.Rows[r1].Cells["cut"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[r1].Cells["cut"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["cut"].ToolTipText =
                                    "نوع ارز وارد نشده است.";
                                cutrowerror.Cells[0].Value = "b5";
                                cutrowerror.Cells[1].Value =
                                    "نوع ارز با توجه به نوع و الگوی صورتحساب الزامی است..*";
                                cutrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(cutrowerror);
                            }
                            else
                            {
                                // The currency type must parse as a number and be exactly 3
                                // characters. For example, "978" passes, while "EUR" or "97" fail.
                                if (!dc || datagridviewBody.Rows[r1].Cells["cut"].Value == null || datagridviewBody.Rows[r1].Cells["cut"].Value.ToString().Trim().Length != 3)
                                {
                                    datagridviewBody.Rows[r1].Cells["cut"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[r1].Cells["cut"].ToolTipText =
                                        "عدد وارد شده برای نوع ارز باید مطابق الگوی نوع ارز باشد.";
                                    cutrowerror.Cells[0].Value = "b5";
                                    cutrowerror.Cells[1].Value =
                                        "عدد وارد شده برای نوع ارز باید مطابق الگوی نوع ارز باشد..*";
                                    cutrowerror.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(cutrowerror);
                                }
                            }


                            var exrrowerror = new DataGridViewRow();
                            exrrowerror.CreateCells(griderror);
                            // Exchange rate to rial, b6: the cell must be present and parse.
                            // Values such as "500000" or "5e5" pass.
                            dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["exr"].Value?.ToString().Trim(),
                                out result);
                            if (datagridviewBody.Rows[r1].Cells["exr"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[r1].Cells["exr"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["exr"].ToolTipText =
                                    "درج نرخ برابری ارز با ریال در صورتحساب با الگوی دوم الزامی است.";
                                exrrowerror.Cells[0].Value = "b6";
                                exrrowerror.Cells[1].Value =
                                    "درج نرخ برابری ارز با ریال در صورتحساب با الگوی دوم الزامی است..*";
                                exrrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(exrrowerror);
                            }
                            else if (!dc)
                            {
                                datagridviewBody.Rows[r1].Cells["exr"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["exr"].ToolTipText =
                                    "قالب نرخ برابری ارز با ریال در صورتحساب با الگوی دوم اشتباه  است.";
                                exrrowerror.Cells[0].Value = "b6";
                                exrrowerror.Cells[1].Value =
                                    "قالب نرخ برابری ارز با ریال در صورتحساب با الگوی دوم اشتباه است..*";
                                exrrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(exrrowerror);
                            }
                        }

                        // Amount before discount (b7). The product check runs only when the cell
                        // parses, so a missing or malformed value is reported once, not twice.
                        var prodrowerror = new DataGridViewRow();
                        prodrowerror.CreateCells(griderror);
                        // Parsed from the raw trimmed cell. The separator-replaced prdis copy is
                        // used only in the product branch below, so a value may fail here yet
                        // still be read through the copy there.
                        dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["prdis"].Value?.ToString().Trim(),
                            out result);
                        if (datagridviewBody.Rows[r1].Cells["prdis"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[r1].Cells["prdis"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["prdis"].ToolTipText =
                                "درج مبلغ قبل از تخفیف در صورتحساب الزامی است.";
                            prodrowerror.Cells[0].Value = "b7";
                            prodrowerror.Cells[1].Value =
                                "درج مبلغ قبل از تخفیف در صورتحساب الزامی است..*";
                            prodrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(prodrowerror);
                        }
                        else if (!dc)
                        {
                            datagridviewBody.Rows[r1].Cells["prdis"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["prdis"].ToolTipText =
                                "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است.";
                            prodrowerror.Cells[0].Value = "b7";
                            prodrowerror.Cells[1].Value =
                                "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است..*";
                            prodrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(prodrowerror);
                        }
                        else
                        {
                            // Runs only when quantity and unit price parse (else they are reported
                            // above). The product is rounded to a whole number, as is prdis, and
                            // Convert.ToInt64 of a decimal rounds halves to even. For example, am
                            // 2.5, fee 1000 and prdis 2500 pass; am 3, fee 1000.4 and prdis 3001
                            // pass.
                            if (Double.TryParse(datagridviewBody.Rows[r1].Cells["am"].Value?.ToString(), out result) &&
                                Double.TryParse(fee, out result) &&
                                Convert.ToInt64(Convert.ToDecimal(prdis)) !=
                                Convert.ToInt64(Convert.ToDecimal(datagridviewBody.Rows[r1].Cells["am"].Value) *
                                Convert.ToDecimal(fee)))
                            {
                                // prodrowerror is reused here. The three b7 branches exclude each
                                // other, so it is added at most once.
                                datagridviewBody.Rows[r1].Cells["prdis"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["prdis"].ToolTipText =
                                    "محاسبه مبلغ قبل از تخفیف اشتباه است..";
                                prodrowerror.Cells[0].Value = "b7";
                                prodrowerror.Cells[1].Value =
                                    "محاسبه مبلغ قبل از تخفیف اشتباه است...*";
                                prodrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(prodrowerror);
                            }
                        }

                        // Discount amount (b8) must be present and must parse. It is not compared
                        // with anything except through the after-discount check below.
                        var disrowerror = new DataGridViewRow();
                        disrowerror.CreateCells(griderror);
                        // The discount is read from the trimmed raw text. "0" passes, and an
                        // empty-string cell, which is not null, is reported as a format error.
                        dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["dis"].Value?.ToString().Trim(),
                            out result);
                        if (datagridviewBody.Rows[r1].Cells["dis"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[r1].Cells["dis"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["dis"].ToolTipText =
                                "درج مبلغ  تخفیف در صورتحساب الزامی است.";
                            disrowerror.Cells[0].Value = "b8";
                            disrowerror.Cells[1].Value =
                                "درج مبلغ  تخفیف در صورتحساب الزامی است...*";
                            disrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(disrowerror);
                        }
                        else if (!dc)
                        {
                            datagridviewBody.Rows[r1].Cells["dis"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["dis"].ToolTipText =
                                "قالب مبلغ  تخفیف در صورتحساب اشتباه است.";
                            disrowerror.Cells[0].Value = "b8";
                            disrowerror.Cells[1].Value =
                                "قالب مبلغ  تخفیف در صورتحساب اشتباه است..*";
                            disrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(disrowerror);
                        }

                        // The amount-after-discount cell (b9) uses the same messages as the
                        // before-discount field.
                        var adisrowerror = new DataGridViewRow();
                        adisrowerror.CreateCells(griderror);
                        // The b9 format checks read the raw text, while the calculation branch
                        // further down reads the separator-replaced copies of adis, prdis and dis.
                        dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["adis"].Value?.ToString().Trim(),
                            out result);
                        if (datagridviewBody.Rows[r1].Cells["adis"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[r1].Cells["adis"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["adis"].ToolTipText =
                                "درج مبلغ قبل از تخفیف در صورتحساب الزامی است.";
                            adisrowerror.Cells[0].Value = "b9";
                            adisrowerror.Cells[1].Value =
                                "درج مبلغ قبل از تخفیف در صورتحساب الزامی است..*";
                            adisrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(adisrowerror);
                        }
                        else if (!dc)
                        {
                            datagridviewBody.Rows[r1].Cells["adis"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["adis"].ToolTipText =
                                "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است.";
                            adisrowerror.Cells[0].Value = "b9";
                            adisrowerror.Cells[1].Value =
                                "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است..*";
                            adisrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(adisrowerror);
                        }

                        // This check runs only when b9 found the cell right and before-discount
                        // and discount parse (else they are reported above), so each error is
                        // listed once. The rule is adis = prdis - dis, each rounded to a whole
                        // number. For example, 5000 - 500 = 4500 passes and 4499.6 rounds to 4500
                        // and also passes.
                        else if (Double.TryParse(adis, out result) && Double.TryParse(prdis, out result) &&
                            Double.TryParse(dis, out result) &&
                            Convert.ToInt64(Convert.ToDecimal(adis)) !=
                            Convert.ToInt64(Convert.ToDecimal(prdis)) - Convert.ToInt64(Convert.ToDecimal(dis)))
                        {
                            // This is the same row object as the b9 format branches. The else-if
                            // chain keeps it to one add.
                            datagridviewBody.Rows[r1].Cells["adis"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["adis"].ToolTipText =
                                "محاسبه مبلغ پس از تخفیف اشتباه است..";
                            adisrowerror.Cells[0].Value = "b9";
                            adisrowerror.Cells[1].Value =
                                "محاسبه مبلغ پس از تخفیف اشتباه است...*";
                            adisrowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(adisrowerror);
                        }

                        // The VAT rate (b10) must be present and must parse as a double.
                        var vrarowerror = new DataGridViewRow();
                        vrarowerror.CreateCells(griderror);
                        dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["vra"].Value?.ToString().Trim(), out result);
                        // A null rate is reported as missing. Values such as "9" or "9.0" parse
                        // and pass this stage.
                        if (datagridviewBody.Rows[r1].Cells["vra"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[r1].Cells["vra"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["vra"].ToolTipText =
                                "درج نرخ مالیات بر ارزش افزوده در صورتحساب الزامی است.";
                            vrarowerror.Cells[0].Value = "b10";
                            vrarowerror.Cells[1].Value =
                                "درج نرخ مالیات بر ارزش افزوده در صورتحساب الزامی است...*";
                            vrarowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(vrarowerror);
                        }
                        else if (!dc)
                        {
                            datagridviewBody.Rows[r1].Cells["vra"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["vra"].ToolTipText =
                                " قالب نرخ مالیات بر ارزش افزوده در صورتحساب باید اعشاری باشد  .";
                            vrarowerror.Cells[0].Value = "b10";
                            vrarowerror.Cells[1].Value =
                                "قالب نرخ مالیات بر ارزش افزوده در صورتحساب باید اعشاری باشد ..*";
                            vrarowerror.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(vrarowerror);
                        }


                        // One row serves the three b11 branches, which exclude each other:
                        // missing, bad format and wrong calculation.
                        var vamrowerror1 = new DataGridViewRow();
                        vamrowerror1.CreateCells(griderror);
                        dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["vam"].Value?.ToString().Trim(), out result);
                        if (datagridviewBody.Rows[r1].Cells["vam"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[r1].Cells["vam"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["vam"].ToolTipText =
                                "درج مبلغ مالیات بر ارزش افزوده در صورتحساب الزامی است.";
                            vamrowerror1.Cells[0].Value = "b11";
                            vamrowerror1.Cells[1].Value =
                                "درج مبلغ مالیات بر ارزش افزوده در صورتحساب الزامی   می باشد ..*";
                            vamrowerror1.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(vamrowerror1);
                        }
                        else if (!dc)
                        {
                            datagridviewBody.Rows[r1].Cells["vam"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["vam"].ToolTipText =
                                "قالب مبلغ مالیات بر ارزش افزوده در صورتحساب اعشاری است.";
                            vamrowerror1.Cells[0].Value = "b11";
                            vamrowerror1.Cells[1].Value =
                                "قالب مبلغ مالیات بر ارزش افزوده در صورتحساب باید اعشاری باشد ..*";
                            vamrowerror1.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(vamrowerror1);
                        }
                        // Runs only when b11 found the cell right and the after-discount amount
                        // and the rate parse. The VAT amount must equal the after-discount amount
                        // times the rate as a percentage, rounded down, as the other forms and
                        // the transfer compute it: adis 1000 with vra 9 needs vam 90, adis 850
                        // with vra 9 needs vam 76.
                        else if (Double.TryParse(tvam, out result) && Double.TryParse(adis, out result) &&
                            Double.TryParse(vra, out result) &&
                            Convert.ToDouble(tvam) != Math.Floor(Convert.ToDouble(adis) * Convert.ToDouble(vra) / 100))
                        {
                            // A vam with a fractional part can never match, because Math.Floor
                            // always yields a whole number. For example, adis 850 with vra 9 gives
                            // 76, so "76.5" is reported.
                            datagridviewBody.Rows[r1].Cells["vam"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["vam"].ToolTipText =
                                "محاسبه مبلغ مالیات بر ارزش افزوده در صورتحساب اشتباه  است.";
                            vamrowerror1.Cells[0].Value = "b11";
                            vamrowerror1.Cells[1].Value =
                                "محاسبه مبلغ مالیات بر ارزش افزوده در صورتحساب اشتباه است ..*";
                            vamrowerror1.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(vamrowerror1);
                        }

                        // Pattern "3" rows also need construction fee (b12), seller profit (b13),
                        // commission (b14) and their total (b15). Each must be present and must
                        // parse. Their sum is not checked.
                        if (txtinp.Text.Trim() == "3")
                        {
                            // consfee (b12) through tcpbs (b15) each get their own row, so all
                            // four can be listed for one line item.
                            var consfeerowerror = new DataGridViewRow();
                            consfeerowerror.CreateCells(griderror);
                            dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["consfee"].Value?.ToString().Trim(),
                                out result);
                            if (datagridviewBody.Rows[r1].Cells["consfee"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[r1].Cells["consfee"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["consfee"].ToolTipText =
                                    "درج اجرت ساخت در صورتحساب با الگوی 3 الزامی است.";
                                consfeerowerror.Cells[0].Value = "b12";
                                consfeerowerror.Cells[1].Value =
                                    "درج اجرت ساخت در صورتحساب با الگوی 3 الزامی است ..*";
                                consfeerowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(consfeerowerror);
                            }
                            else if (!dc)
                            {
                                datagridviewBody.Rows[r1].Cells["consfee"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["consfee"].ToolTipText =
                                    "قالب مبلغ اجرت ساخت در صورتحساب با الگوی 3 اشتباه است.";
                                consfeerowerror.Cells[0].Value = "b12";
                                consfeerowerror.Cells[1].Value =
                                    "قالب مبلغ اجرت ساخت در صورتحساب با الگوی 3 اشتباه است ..*";
                                consfeerowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(consfeerowerror);
                            }

                            var sprorowerror = new DataGridViewRow();
                            sprorowerror.CreateCells(griderror);
                            // Seller profit, b13: present and parsable, under the same rules as
                            // b12.
                            dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["spro"].Value?.ToString().Trim(),
                                out result);
                            if (datagridviewBody.Rows[r1].Cells["spro"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[r1].Cells["spro"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["spro"].ToolTipText =
                                    "درج سود فروشنده در صورتحساب با الگوی 3 الزامی است.";
                                sprorowerror.Cells[0].Value = "b13";
                                sprorowerror.Cells[1].Value =
                                    "درج سود فروشنده در صورتحساب با الگوی 3 الزامی است ..*";
                                sprorowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(sprorowerror);
                            }
                            else if (!dc)
                            {
                                datagridviewBody.Rows[r1].Cells["spro"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["spro"].ToolTipText =
                                    "قالب مبلغ سود فروشنده در صورتحساب با الگوی 3 اشتباه است.";
                                sprorowerror.Cells[0].Value = "b13";
                                sprorowerror.Cells[1].Value =
                                    "قالب مبلغ سود فروشنده در صورتحساب با الگوی 3 اشتباه است ..*";
                                sprorowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(sprorowerror);
                            }

                            var brosrowerror = new DataGridViewRow();
                            brosrowerror.CreateCells(griderror);
                            // Commission, b14: present and parsable. A null cell is missing, and
                            // an empty-string cell is a format error.
                            dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["bros"].Value?.ToString().Trim(),
                                out result);
                            if (datagridviewBody.Rows[r1].Cells["bros"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[r1].Cells["bros"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["bros"].ToolTipText =
                                    "درج حق العمل در صورتحساب با الگوی 3 الزامی است.";
                                brosrowerror.Cells[0].Value = "b14";
                                brosrowerror.Cells[1].Value =
                                    "درج حق العمل در صورتحساب با الگوی 3 الزامی است ..*";
                                brosrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(brosrowerror);
                            }
                            else if (!dc)
                            {
                                datagridviewBody.Rows[r1].Cells["bros"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["bros"].ToolTipText =
                                    "قالب مبلغ حق العمل کاری در صورتحساب با الگوی 3 اشتباه است.";
                                brosrowerror.Cells[0].Value = "b14";
                                brosrowerror.Cells[1].Value =
                                    "قالب مبلغ حق العمل کاری در صورتحساب با الگوی 3 اشتباه است ..*";
                                brosrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(brosrowerror);
                            }

                            var tcpbsrowerror = new DataGridViewRow();
                            tcpbsrowerror.CreateCells(griderror);
                            // b15 reads the tcpbs column. A null cell counts as missing, and an
                            // empty string or text such as "1 000" that fails TryParse counts as a
                            // format error.
                            dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["tcpbs"].Value?.ToString().Trim(),
                                out result);
                            if (datagridviewBody.Rows[r1].Cells["tcpbs"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[r1].Cells["tcpbs"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["tcpbs"].ToolTipText =
                                    "جمع کل اجرت- حق العمل و سود در صورتحساب الگوی 3 الزامی است.";
                                tcpbsrowerror.Cells[0].Value = "b15";
                                tcpbsrowerror.Cells[1].Value =
                                    "جمع کل اجرت- حق العمل و سود در صورتحساب الگوی 3 الزامی است ..*";
                                tcpbsrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(tcpbsrowerror);
                            }
                            else if (!dc)
                            {
                                datagridviewBody.Rows[r1].Cells["tcpbs"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[r1].Cells["tcpbs"].ToolTipText =
                                    "قالب مبلغ جمع کل اجرت- حق العمل و سود در صورتحساب با الگوی 3 اشتباه است.";
                                tcpbsrowerror.Cells[0].Value = "b15";
                                tcpbsrowerror.Cells[1].Value =
                                    "قالب مبلغ حق جمع کل اجرت- حق العمل و سود در صورتحساب با الگوی 3 اشتباه است ..*";
                                tcpbsrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(tcpbsrowerror);
                            }
                        }

                        // Total line amount (b16) must be present and must parse.
                        var tsstamrowerror1 = new DataGridViewRow();
                        tsstamrowerror1.CreateCells(griderror);
                        // Parsed from the raw trimmed text. The sum branch below uses the
                        // separator-replaced copies instead.
                        dc = Double.TryParse(datagridviewBody.Rows[r1].Cells["tsstam"].Value?.ToString().Trim(), out result);
                        if (datagridviewBody.Rows[r1].Cells["tsstam"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[r1].Cells["tsstam"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["tsstam"].ToolTipText =
                                "درج کل مبلغ کالا/خدمت در صورتحساب الزامی است.";
                            tsstamrowerror1.Cells[0].Value = "b16";
                            tsstamrowerror1.Cells[1].Value =
                                "درج کل مبلغ کالا/خدمت در صورتحساب الزامی است ..*";
                            tsstamrowerror1.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tsstamrowerror1);
                        }
                        else if (!dc)
                        {
                            datagridviewBody.Rows[r1].Cells["tsstam"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["tsstam"].ToolTipText =
                                "قالب مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است.";
                            tsstamrowerror1.Cells[0].Value = "b16";
                            tsstamrowerror1.Cells[1].Value =
                                "قالب مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است ..*";
                            tsstamrowerror1.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tsstamrowerror1);
                        }

                        // Runs only when b16 found the cell right and the amounts parse; the
                        // total is after-discount amount, VAT and the other tax and levy amounts
                        // (a missing one counts as 0).
                        else if (Double.TryParse(tsstam, out result) && Double.TryParse(tvam, out result) &&
                            Double.TryParse(adis, out result) &&
                            (odam == null || Double.TryParse(odam, out result)) && (olam == null || Double.TryParse(olam, out result)) &&
                            Convert.ToDouble(tsstam) != Convert.ToDouble(tvam) + Convert.ToDouble(adis) +
                            Convert.ToDouble(odam) + Convert.ToDouble(olam))
                        {
                            // For example, adis 1000, vam 90, odam 10 and a null olam give 1100,
                            // so tsstam "1100" passes and "1101" is reported. An odam or olam
                            // holding an empty string is not null and fails TryParse, which skips
                            // this whole comparison.
                            datagridviewBody.Rows[r1].Cells["tsstam"].Style.BackColor = Color.LightPink;
                            datagridviewBody.Rows[r1].Cells["tsstam"].ToolTipText =
                                "محاسبه مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است.";
                            tsstamrowerror1.Cells[0].Value = "b16";
                            tsstamrowerror1.Cells[1].Value =
                                "محاسبه مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است ..*";
                            tsstamrowerror1.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(tsstamrowerror1);
                        }
                    }

                #endregion

                /*********************************Payment***************************/
                #region Payment

                if (paymentDataGrid.Rows.Count > 0)
                    for (int r1 = 0; r1 < paymentDataGrid.Rows.Count; r1++)
                    {
                        // Skips the grid's placeholder row for a new payment. The payment loop
                        // runs after every item row, so payment errors always follow item errors
                        // in griderror.
                        if (paymentDataGrid.Rows[r1].IsNewRow)
                            continue;
                        // Payment fields use the "b" codes b17 to b23. They are switch number,
                        // acceptor number, terminal number, tracking number (b20), card number
                        // (b21), date and payer id. Each must be present and must parse as a
                        // double.
                        if (txtinty.Text.Trim() == "3")
                        {
                            // Each payment field gets its own row, so all of b17 to b23 can be
                            // listed for one payment row.
                            var iinnrowerror = new DataGridViewRow();
                            iinnrowerror.CreateCells(griderror);
                            // Only the parse result is kept, not the number, so leading zeros such
                            // as "0123" pass, as does any digit string.
                            dc = Double.TryParse(paymentDataGrid.Rows[r1].Cells["iinn"].Value?.ToString().Trim(), out result);
                            if (paymentDataGrid.Rows[r1].Cells["iinn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[r1].Cells["iinn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["iinn"].ToolTipText =
                                    "درج شماره سوئیچ پرداخت الزامی  در صورتحساب نوع 3است..";
                                iinnrowerror.Cells[0].Value = "b17";
                                iinnrowerror.Cells[1].Value =
                                    "درج شماره سوئیچ پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                iinnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(iinnrowerror);
                            }
                            else if (!dc)
                            {
                                paymentDataGrid.Rows[r1].Cells["iinn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["iinn"].ToolTipText =
                                    " شماره سوئیچ پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                iinnrowerror.Cells[0].Value = "b17";
                                iinnrowerror.Cells[1].Value =
                                    "شماره سوئیچ پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                iinnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(iinnrowerror);
                            }


                            var acnrowerror = new DataGridViewRow();
                            acnrowerror.CreateCells(griderror);
                            // Acceptor number, b18: present and parsable. A null cell is missing,
                            // and an empty string is a format error.
                            dc = Double.TryParse(paymentDataGrid.Rows[r1].Cells["acn"].Value?.ToString().Trim(),
                                out result);
                            if (paymentDataGrid.Rows[r1].Cells["acn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[r1].Cells["acn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["acn"].ToolTipText =
                                    "درج شماره پذیرنده پرداخت الزامی  در صورتحساب نوع 3است..";
                                acnrowerror.Cells[0].Value = "b18";
                                acnrowerror.Cells[1].Value =
                                    "درج شماره پذیرنده پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                acnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(acnrowerror);
                            }
                            else if (!dc)
                            {
                                paymentDataGrid.Rows[r1].Cells["acn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["acn"].ToolTipText =
                                    " شماره پذیرنده پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                acnrowerror.Cells[0].Value = "b18";
                                acnrowerror.Cells[1].Value =
                                    "شماره پذیرنده پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                acnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(acnrowerror);
                            }

                            var trmnrowerror = new DataGridViewRow();
                            trmnrowerror.CreateCells(griderror);
                            // Terminal number, b19: present and parsable, under the same rules as
                            // b18.
                            dc = Double.TryParse(paymentDataGrid.Rows[r1].Cells["trmn"].Value?.ToString().Trim(),
                                out result);
                            if (paymentDataGrid.Rows[r1].Cells["trmn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[r1].Cells["trmn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["trmn"].ToolTipText =
                                    "درج شماره پایانه پرداخت الزامی  در صورتحساب نوع 3است..";
                                trmnrowerror.Cells[0].Value = "b19";
                                trmnrowerror.Cells[1].Value =
                                    "درج شماره پایانه پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                trmnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(trmnrowerror);
                            }
                            else if (!dc)
                            {
                                paymentDataGrid.Rows[r1].Cells["trmn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["trmn"].ToolTipText =
                                    " شماره پایانه پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                trmnrowerror.Cells[0].Value = "b19";
                                trmnrowerror.Cells[1].Value =
                                    "شماره پایانه پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                trmnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(trmnrowerror);
                            }

                            var trnrowerror = new DataGridViewRow();
                            trnrowerror.CreateCells(griderror);
                            // Tracking number, b20: same rules, so "000123" passes and "12A3" is
                            // reported as a format error.
                            dc = Double.TryParse(paymentDataGrid.Rows[r1].Cells["trn"].Value?.ToString().Trim(),
                                out result);
                            if (paymentDataGrid.Rows[r1].Cells["trn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[r1].Cells["trn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["trn"].ToolTipText =
                                    "درج شماره پیگیری پرداخت الزامی  در صورتحساب نوع 3است..";
                                trnrowerror.Cells[0].Value = "b20";
                                trnrowerror.Cells[1].Value =
                                    "درج شماره پیگیری پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                trnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(trnrowerror);
                            }
                            else if (!dc)
                            {
                                paymentDataGrid.Rows[r1].Cells["trn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["trn"].ToolTipText =
                                    " شماره پیگیری پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                trnrowerror.Cells[0].Value = "b20";
                                trnrowerror.Cells[1].Value =
                                    "شماره پیگیری پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                trnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(trnrowerror);
                            }

                            var pcnrowerror = new DataGridViewRow();
                            pcnrowerror.CreateCells(griderror);
                            // The payer's card number (b21) must be present and must parse.
                            dc = Double.TryParse(paymentDataGrid.Rows[r1].Cells["pcn"].Value?.ToString().Trim(),
                                out result);
                            // A number typed with dashes, such as "1234-5678", fails the parse and
                            // is reported. Leading and trailing spaces are allowed.
                            if (paymentDataGrid.Rows[r1].Cells["pcn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[r1].Cells["pcn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["pcn"].ToolTipText =
                                    "درج شماره کارت پرداخت کننده الزامی  در صورتحساب نوع 3است..";
                                pcnrowerror.Cells[0].Value = "b21";
                                pcnrowerror.Cells[1].Value =
                                    "درج شماره کارت پرداخت کننده الزامی  در صورتحساب نوع 3است ..*";
                                pcnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(pcnrowerror);
                            }
                            else if (!dc)
                            {
                                paymentDataGrid.Rows[r1].Cells["pcn"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["pcn"].ToolTipText =
                                    " شماره کارت پرداخت کننده   در صورتحساب باید به صورت عددی باشد...";
                                pcnrowerror.Cells[0].Value = "b21";
                                pcnrowerror.Cells[1].Value =
                                    "شماره کارت پرداخت کننده   در صورتحساب باید به صورت عددی باشد ..*";
                                pcnrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(pcnrowerror);
                            }

                            var pdtrowerror = new DataGridViewRow();
                            pdtrowerror.CreateCells(griderror);
                            // The date is parsed from trimmed text, so a digits-only value such as
                            // "12345678901234" parses and passes without any length test.
                            dc = Double.TryParse(paymentDataGrid.Rows[r1].Cells["pdt"].Value?.ToString().Trim(),
                                out result);
                            if (paymentDataGrid.Rows[r1].Cells["pdt"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[r1].Cells["pdt"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["pdt"].ToolTipText =
                                    "درج تاریخ  پرداخت الزامی  در صورتحساب نوع 3است..";
                                pdtrowerror.Cells[0].Value = "b22";
                                pdtrowerror.Cells[1].Value =
                                    "درج  تاریخ پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                pdtrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(pdtrowerror);
                            }
                            else if (!dc)
                            {
                                // A payment date that parses as a number passes at any length. One
                                // that does not parse is flagged only when its trimmed length is
                                // not 14.
                                if (paymentDataGrid.Rows[r1].Cells["pdt"].Value?.ToString().Trim().Length != 14)
                                {
                                    // The length is also taken after trimming. "abcdefghijklmn"
                                    // (14 characters) does not parse but is not reported, while
                                    // "ab-cd" is.
                                    paymentDataGrid.Rows[r1].Cells["pdt"].Style.BackColor = Color.LightPink;
                                    paymentDataGrid.Rows[r1].Cells["pdt"].ToolTipText =
                                        " شماره تاریخ پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                    pdtrowerror.Cells[0].Value = "b22";
                                    pdtrowerror.Cells[1].Value =
                                        "شماره تاریخ پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                    pdtrowerror.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(pdtrowerror);
                                }
                            }

                            var pdrowerror = new DataGridViewRow();
                            pdrowerror.CreateCells(griderror);
                            // The payer national id or universal code (b23) must be present and
                            // must parse. Its length is not checked.
                            dc = Double.TryParse(paymentDataGrid.Rows[r1].Cells["pid"].Value?.ToString().Trim(),
                                out result);
                            // A null pid is reported as missing. "0012345678" parses and passes,
                            // because leading zeros do not affect TryParse.
                            if (paymentDataGrid.Rows[r1].Cells["pid"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[r1].Cells["pid"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["pid"].ToolTipText =
                                    " درج شماره ملی/فراگیر پرداخت کننده صورتحساب الزامی است...";
                                pdrowerror.Cells[0].Value = "b23";
                                pdrowerror.Cells[1].Value =
                                    " درج شماره ملی/فراگیر پرداخت کننده صورتحساب الزامی است ..*";
                                pdrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(pdrowerror);
                            }
                            else if (!dc)
                            {
                                paymentDataGrid.Rows[r1].Cells["pid"].Style.BackColor = Color.LightPink;
                                paymentDataGrid.Rows[r1].Cells["pid"].ToolTipText =
                                    " شماره ملی /کد فراگیر... پرداخت کننده کارت باید عددی باشد....";
                                pdrowerror.Cells[0].Value = "b23";
                                pdrowerror.Cells[1].Value =
                                    " شماره ملی /کد فراگیر... پرداخت کننده کارت باید عددی باشد ..*";
                                pdrowerror.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(pdrowerror);
                            }
                        }
                    }

                #endregion
            }
        }
    }
}
