/*
 * Validates the invoice entered on the export form and writes every problem it finds into
 * griderror. It also colours the offending header control or grid cell pink and gives it a
 * tooltip. Header values come from text boxes and combo boxes, item lines from datagridviewBody
 * and payments from paymentDataGrid. GetInty, GetInp, GetTob and GetIns map combo labels to codes
 * before those codes are compared. The checks run in a fixed order: invoice type, pattern, header
 * fields, each item line, then each payment row. The method sets pink backgrounds and tooltips but
 * never restores them, so a field corrected since an earlier run keeps its colour unless other
 * code resets it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        /// <summary>
        /// Checks the invoice shown on the form and lists every problem in griderror, one row per
        /// problem. Column 0 holds the code (header codes "1" to "21", line-item and payment codes
        /// "b1" to "b23") and column 1 holds the message. It also turns the offending control or
        /// cell pink and gives it a tooltip. Problems accumulate, so one run can report many
        /// errors. The exception is an empty or out-of-range pattern on a type 1 invoice, which
        /// returns at once.
        /// </summary>
        private void InvoiceValidation()
        {
            char decimalSeparator =
                Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            // The error grid is emptied first so that each run lists only the problems of the
            // current state of the form.
            griderror.Rows.Clear();
            // Refresh repaints the emptied grid immediately, so rows from the previous run
            // disappear from the screen before the new rows are added.
            griderror.Refresh();
            // parsed holds the result of the most recent TryParse. Each check overwrites it just
            // before testing it, so a parse must stay directly ahead of the condition that reads
            // it.
            bool parsed = false;
            // x only receives the numeric result of each TryParse and is never read afterwards.
            // Each parse overwrites it, so its value after a call carries no meaning for the code
            // that follows.
            double x;
            // A DataGridViewRow can be added to a grid only once. Every error therefore gets its
            // own row built from griderror's column template.
            DataGridViewRow erow = new DataGridViewRow();
            // CreateCells gives the row one cell per griderror column, so griderror needs at least
            // two columns for Cells[0] and Cells[1] below. The code goes into the first cell and
            // the message into the second.
            erow.CreateCells(griderror);
            // Every check other than the type check sits in the final else branch. A blank type
            // (blank after trimming) or an out-of-range type therefore ends the run with a single
            // code 1 row, and no header, line or payment problem is listed until the type is
            // fixed.
            if (cmbinty.Text.Trim() == "")
            {
                // Each header problem is shown in three places at once: a tooltip on the control,
                // a LightPink background on it, and a row in griderror.
                toolTip1.SetToolTip(cmbinty, "نوع  صدور در صورتحساب اجباری است");
                cmbinty.BackColor = Color.LightPink;
                erow.Cells[0].Value = "1";
                erow.Cells[1].Value = "*در صورت عدم درج نوع صورتحساب امکان ارزیابی وجود ندارد";
                // Only the message cell is drawn in red. The code cell keeps the grid's default
                // style.
                erow.Cells[1].Style.ForeColor = Color.Red;
                // Rows.Add appends to the end of the grid, so errors appear in the order the
                // checks run: header codes first, then the b codes of each item line, then the
                // payment codes.
                griderror.Rows.Add(erow);
            }
            else if (GetInty(cmbinty.Text) > 3 || GetInty(cmbinty.Text) < 0)
            {
                // Only a GetInty result from 0 to 3 inclusive reaches the main checks. For
                // example, a mapped value of 4 or -1 lands here, adds one code 1 row with the
                // invalid-type message, and the method ends, because the else branch holding
                // everything else is skipped.
                toolTip1.SetToolTip(cmbinty, "نوع  صورتحساب نامعتبر  است");
                cmbinty.BackColor = Color.LightPink;
                erow.Cells[0].Value = "1";
                erow.Cells[1].Value = "*نوع صورتحساب نامعتبر است";
                erow.Cells[1].Style.ForeColor = Color.Red;
                griderror.Rows.Add(erow);
            }
            else
            {
                    // Type 1 invoices need a pattern before anything else can be judged. Both
                    // failures here return at once, so no further header, line or payment errors
                    // are listed until the pattern is fixed.
                    if (GetInty(cmbinty.Text) == 1)
                    {
                        // erow1 is shared by both pattern checks. Each branch that adds it returns
                        // immediately, so the row is never added to the grid twice.
                        DataGridViewRow erow1 = new DataGridViewRow();
                        erow1.CreateCells(griderror);
                        // Trimming makes a pattern made only of spaces count as blank. When this
                        // branch returns, its row is the only one in the grid: griderror was
                        // cleared at the start, and the type check just passed without adding a
                        // row.
                        if (cmbinp.Text.Trim() == "")
                        {
                            toolTip1.SetToolTip(cmbinp, "درج الگوی صورتحساب در صورتحساب نوع 1 الزامی است");
                            cmbinty.BackColor = Color.LightPink;
                            erow1.Cells[0].Value = "2";
                            erow1.Cells[1].Value = "*درج الگوی صورتحساب در صورتحساب نوع 1 الزامی است";
                            erow1.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(erow1);
                            return;
                        }

                        if (GetInp(cmbinp.Text) > 6 && GetInp(cmbinp.Text) < 0)
                        {
                            toolTip1.SetToolTip(cmbinp, "نوع الگوی صورتحساب نامعتبر است");
                            cmbinty.BackColor = Color.LightPink;
                            erow1.Cells[0].Value = "2";
                            erow1.Cells[1].Value = "*مقدار درج شده درالگوی صورتحساب معتبر است";
                            erow1.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(erow1);
                            return;
                        }
                    }

                    // Code 3 is shared by two independent checks, the buyer identifiers and the
                    // serial number. One run can therefore list code 3 twice, with a different
                    // message each time.
                    DataGridViewRow erow2 = new DataGridViewRow();
                    erow2.CreateCells(griderror);
                    // Either the buyer's economic number or the national ID is enough. The error
                    // appears only when both are shorter than 3 characters after trimming.
                    if (txtbid.Text.Trim().Length < 3 && txttinb.Text.Trim().Length < 3)
                    {
                        // Both identifier boxes get the pink colour and the same tooltip, because
                        // filling either one clears this error. For example, a 10-character
                        // economic number with an empty national ID passes, and so does the
                        // reverse. '12' in both boxes fails, because each value is under 3
                        // characters after trimming.
                        txttinb.BackColor = Color.LightPink;
                        txtbid.BackColor = Color.LightPink;
                        toolTip1.SetToolTip(txttinb, "درج شماره اقتصادی خریدار یا کدملی الزامی است.");
                        toolTip1.SetToolTip(txtbid, "درج شماره اقتصادی خریدار یا کدملی الزامی است.");
                        erow2.Cells[0].Value = "3";
                        erow2.Cells[1].Value = "درج شماره اقتصادی خریدار یا کدملی الزامی است.*";
                        erow2.Cells[1].Style.ForeColor = Color.Red;
                        griderror.Rows.Add(erow2);
                    }

                    // erow2 was possibly added to the grid above, so a new row is needed before
                    // reuse.
                    erow2 = new DataGridViewRow();
                    erow2.CreateCells(griderror);
                    // The serial number must be non-blank and exactly 10 characters after
                    // trimming. Its content is never examined, so any 10 characters pass. For
                    // example, 'AB12345678' passes, while a 9-digit number skips this branch and
                    // fails the length branch below.
                    if (txtinno.Text.Trim() == "")
                    {
                        txtinno.BackColor = Color.LightPink;
                        toolTip1.SetToolTip(txtinno, "درج شماره سریال الزامی است.");
                        erow2.Cells[0].Value = "3";
                        erow2.Cells[1].Value = "شماره سریال در صورتحساب اجباری است.*";
                        erow2.Cells[1].Style.ForeColor = Color.Red;
                        griderror.Rows.Add(erow2);
                    }
                    else if (txtinno.Text.Trim().Length != 10)
                    {
                        // The blank case and the wrong-length case both report code 3, but the
                        // if-else lets only one of them fire per run. A blank serial is never also
                        // reported for its length.
                        txtinno.BackColor = Color.LightPink;
                        toolTip1.SetToolTip(txtinno, "طول شماره سریال 10 کاراکتر می باشد.");
                        erow2.Cells[0].Value = "3";
                        erow2.Cells[1].Value = "طول شماره سریال 10 کاراکتر می باشد.*";
                        erow2.Cells[1].Style.ForeColor = Color.Red;
                        griderror.Rows.Add(erow2);
                    }

                    // The tax ID is tested only for blankness. Any non-blank text passes, with no
                    // length or numeric rule.
                    if (txttaxid.Text.Trim() == "")
                    {
                        // erow3 is built only inside the branch, because code 4 is used by no
                        // other check.
                        DataGridViewRow erow3 = new DataGridViewRow();
                        erow3.CreateCells(griderror);
                        toolTip1.SetToolTip(txttaxid, "درج شماره مالیاتی در صورتحساب الزامی است.");
                        erow3.Cells[0].Value = "4";
                        erow3.Cells[1].Value = "درج شماره مالیاتی در صورتحساب الزامی است.*";
                        erow3.Cells[1].Style.ForeColor = Color.Red;
                        griderror.Rows.Add(erow3);
                    }


                        // The seller's economic number is required for every invoice type that
                        // reaches here. Only emptiness is tested, although the message mentions a
                        // fixed length of 10.
                        DataGridViewRow erow4 = new DataGridViewRow();
                        erow4.CreateCells(griderror);
                        if (
                            txttins.Text.Trim() == "")
                        {
                            txttins.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttins, "شماره اقتصادی فروشنده در صورتحساب های نوع 1 اجباری و با طول ثابت 10 کاراکتر باید باشد");
                            erow4.Cells[0].Value = "5";
                            erow4.Cells[1].Value = "شماره اقتصادی فروشنده در صورتحساب های نوع 1 اجباری و با طول ثابت 10 کاراکتر باید باشد.*";
                            erow4.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(erow4);
                        }

                    // Everything in this block applies only to type 1, as GetInty maps it.
                    if (GetInty(cmbinty.Text).ToString() == "1")
                    {

                        // Pattern 6 requires the flight type. A value longer than one character is
                        // reported as an invalid format.
                        if (GetInp(cmbinp.Text).ToString() == "6")
                        {
                            // erow5 serves both flight-type branches under code 6. The two
                            // branches are exclusive, so the row is added at most once.
                            DataGridViewRow erow5 = new DataGridViewRow();
                            erow5.CreateCells(griderror);
                            if (txtft.Text.Trim() == "")
                            {
                                txtft.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txtft, "نوع پرواز در صورتحساب های الگوی ششم پرواز هواپیما الزامی است .");
                                erow5.Cells[0].Value = "6";
                                erow5.Cells[1].Value = "نوع پرواز در صورتحساب های الگوی ششم پرواز هواپیما الزامی است .*";
                                erow5.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow5);
                            }
                            else
                            {
                                // Length is taken from the untrimmed text here, so surrounding
                                // spaces count toward the one-character limit.
                                if (txtft.Text.Length > 1)
                                {
                                    // Only the length is tested in this branch. A single non-digit
                                    // character such as 'A' passes, while ' 1' fails because the
                                    // leading space makes the untrimmed length 2.
                                    txtft.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txtft, "قالب شماره نوع پرواز نامعتبر است.");
                                    erow5.Cells[0].Value = "6";
                                    erow5.Cells[1].Value = "قالب نوع پرواز باید عددی و معتبر باشد. .*";
                                    erow5.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow5);
                                }
                            }
                        }


                        // Pattern 2 requires the seller's customs file number and the customs
                        // office code.
                        if (GetInp(cmbinp.Text) == 2)
                        {
                            // The customs file number and the customs office code each have their
                            // own row, erow7 and erow8. Both can be reported in the same run, and
                            // a problem in one does not hide a problem in the other.
                            DataGridViewRow erow7 = new DataGridViewRow();
                            erow7.CreateCells(griderror);

                            // An empty or non-numeric customs file number adds a row with code 7.
                            if (txtscln.Text.Trim() == "" )
                            {
                                txtscln.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txtscln, "شماره پرونده گمرگی فروشنده برای فروش ارزی اجباری است");
                                erow7.Cells[0].Value = "7";
                                erow7.Cells[1].Value = "شماره پرونده گمرگی فروشنده برای فروش ارزی اجباری است. .*";
                                erow7.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow7);
                            }
                            else if (!double.TryParse(txtscln.Text, out x))
                            {
                                // double.TryParse without a style argument accepts leading and
                                // trailing white space, a leading sign, an exponent and the
                                // current culture's group and decimal separators. So ' 1234 ' or
                                // '1e3' count as numeric here. Only text with letters or stray
                                // symbols, such as '12A4', reaches this branch.
                                txtscln.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txtscln, "شماره پرونده گمرگی فروشنده برای فروش ارزی باید عددی باشد ");
                                erow7.Cells[0].Value = "7";
                                erow7.Cells[1].Value = "شماره پرونده گمرگی فروشنده برای فروش ارزی باید عددی باشد. . .*";
                                erow7.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow7);
                            }

                            DataGridViewRow erow8 = new DataGridViewRow();
                            erow8.CreateCells(griderror);
                            // The office code follows the same order as the file number: blankness
                            // first, then the numeric test. Only whether the text parses is
                            // checked, so a code with leading zeros such as '0123' passes, and the
                            // zeros are kept because the parsed number is never stored.
                            if (txtscc.Text.Trim() == "")
                            {
                                txtscc.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txtscc, "کدگمرگ محل اظهار برای فروش ارزی اجباری است");
                                erow8.Cells[0].Value = "8";
                                erow8.Cells[1].Value = "کدگمرک محل اظهار برای فروش ارزی اجباری باشد. *";
                                erow8.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow8);
                            }
                            else
                            {
                                // Nesting this if inside an else gives the same result as the
                                // else-if used for the file number. Non-blank text that fails to
                                // parse is the only case that adds this code 8 row.
                                if (!double.TryParse(txtscc.Text, out x))
                                {
                                    txtscc.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txtscc, "قالب کد گمرک محل اظهار برای فروش ارزی عدد است");
                                    erow8.Cells[0].Value = "8";
                                    erow8.Cells[1].Value = "قالب کد گمرک محل اظهار برای فروش ارزی عدد است. *";
                                    erow8.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow8);
                                }
                            }
                        }

                        // Pattern 4 requires the seller's contract registration ID, and it must
                        // parse as a number.
                        if (GetInp(cmbinp.Text).ToString() == "4")
                        {
                            // erow9 belongs to the contract registration ID alone, under code 9. A
                            // blank value and a non-numeric value are the two cases, and only one
                            // of them can be added.
                            DataGridViewRow erow9 = new DataGridViewRow();
                            erow9.CreateCells(griderror);
                            // The parse runs before the blank test, but the if-else still gives
                            // the blank case priority. Blank text goes to the first branch, and
                            // parsed, which is false for it, is read only in the else branch when
                            // the text is non-blank.
                            parsed = double.TryParse(txtcrn.Text, out x);
                            if (txtcrn.Text.Trim() == "")
                            {
                                txtcrn.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txtcrn, "شناسه یکتای ثبت قرارداد فروشنده اجباری است.");
                                erow9.Cells[0].Value = "9";
                                erow9.Cells[1].Value = "قالب کد گمرک محل اظهار برای فروش ارزی عدد است. *";
                                erow9.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow9);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    txtcrn.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txtcrn, "فرمت شناسه یکتای ثبت قرارداد فروشنده عددی می باشد.");
                                    erow9.Cells[0].Value = "9";
                                    erow9.Cells[1].Value = "فرمت شناسه یکتای ثبت قرارداد فروشنده عددی می باشد. *";
                                    erow9.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow9);
                                }
                            }
                        }

                        // Pattern 5 requires the subscriber or bill ID.
                        if (GetInp(cmbinp.Text) == 5)
                        {
                            // Pattern 5 follows the same order as the contract ID: parse, then
                            // blankness, then the numeric test, all under code 10.
                            DataGridViewRow erow10 = new DataGridViewRow();
                            erow10.CreateCells(griderror);
                            // A bill ID of digits only, such as '9876543210', parses and passes.
                            // One with a dash in the middle, such as '9876-543', fails the parse
                            // and reaches the second branch.
                            parsed = double.TryParse(txtbillid.Text, out x);
                            if (txtbillid.Text.Trim() == "")
                            {
                                txtbillid.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txtbillid, "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 الزامی است");
                                erow10.Cells[0].Value = "10";
                                erow10.Cells[1].Value = "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 الزامی است. *";
                                erow10.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow10);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    txtbillid.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txtbillid, "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 باید به صورت عدد باشد.");
                                    erow10.Cells[0].Value = "10";
                                    erow10.Cells[1].Value = "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 باید به صورت عدد باشد. *";
                                    erow10.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow10);
                                }
                            }
                        }

                        // Patterns 1 to 4 require a settlement method given as a single numeric
                        // character.
                        if (GetInp(cmbinp.Text) == 1 || GetInp(cmbinp.Text) == 2 || GetInp(cmbinp.Text) == 3 ||
                            GetInp(cmbinp.Text) == 4)
                        {
                            // erow11 is shared by the blank case and the format case of the
                            // settlement method. The if-else lets at most one of them add it.
                            DataGridViewRow erow11 = new DataGridViewRow();
                            erow11.CreateCells(griderror);
                            // parsed is set here from the untrimmed text, and TryParse tolerates
                            // surrounding spaces. The length test below does not: ' 3' parses as 3
                            // but still fails, because its untrimmed length is 2. Plain '3' passes
                            // both tests.
                            parsed = double.TryParse(txtsetm.Text, out x);
                            if (txtsetm.Text.Trim() == "")
                            {
                                txtsetm.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txtsetm, "درج روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                                erow11.Cells[0].Value = "11";
                                erow11.Cells[1].Value = "درج روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 الزامی است. *";
                                erow11.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow11);
                            }
                            else
                            {
                                // Either failure triggers this: text that is not numeric, or
                                // untrimmed text longer than one character. For example, "12" and
                                // "a" are both rejected.
                                if (parsed == false || txtsetm.Text.Length > 1)
                                {
                                    txtsetm.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txtsetm, "قالب روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 عددی و یک رقمی است");
                                    erow11.Cells[0].Value = "11";
                                    erow11.Cells[1].Value = "قالب روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 عددی و یک رقمی است";
                                    erow11.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow11);
                                }
                            }
                        }

                        // Patterns 1 to 5 require the three header totals: before discount,
                        // discount, and after discount. Each must parse as a number under the
                        // current culture.
                        if (GetInp(cmbinp.Text) == 1 || GetInp(cmbinp.Text) == 2 || GetInp(cmbinp.Text) == 3 ||
                            GetInp(cmbinp.Text) == 4 || GetInp(cmbinp.Text) == 5)
                        {
                            // The three header totals are parsed from the box text exactly as
                            // typed. The '.' and '/' substitution used for line items is not
                            // applied to them. Each total has its own row, so a run can report
                            // codes 12, 13 and 14 together.
                            DataGridViewRow erow12 = new DataGridViewRow();
                            erow12.CreateCells(griderror);
                            // As in every check of this block, the parse result is captured first
                            // and read only in the else branch, after the blank test has failed.
                            parsed = double.TryParse(txttprdis.Text, out x);
                            if (txttprdis.Text.Trim() == "" )
                            {
                                txttprdis.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txttprdis, "مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                                erow12.Cells[0].Value = "12";
                                erow12.Cells[1].Value = "مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 الزامی است";
                                erow12.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow12);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    txttprdis.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txttprdis, "قالب مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است");
                                    erow12.Cells[0].Value = "12";
                                    erow12.Cells[1].Value = "قالب مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است";
                                    erow12.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow12);
                                }
                            }

                            // The discount total is judged on its own. This method has no rule
                            // linking the before-discount total, the discount total and the
                            // after-discount total, so three numbers that do not add up still pass
                            // all three checks.
                            DataGridViewRow erow13 = new DataGridViewRow();
                            erow13.CreateCells(griderror);
                            parsed = double.TryParse(txttdis.Text, out x);
                            if (txttdis.Text.Trim() == "")
                            {
                                txttdis.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txttdis, "مجموع  تخیفات در الگویو5و1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                                erow13.Cells[0].Value = "13";
                                erow13.Cells[1].Value = "مجموع  تخیفات در الگویو5و1،2،3،4 برای صورتحساب نوع 1 الزامی است";
                                erow13.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow13);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    txttdis.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txttdis, "قالب مجموع مبلغ تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است");
                                    erow13.Cells[0].Value = "13";
                                    erow13.Cells[1].Value = "قالب مجموع مبلغ  تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است";
                                    erow13.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow13);
                                }
                            }
                            // The after-discount total uses the same blank-then-numeric order. For
                            // example, a blank after-discount total together with a non-numeric
                            // discount total produces two rows, code 14 and code 13.
                            DataGridViewRow erow14 = new DataGridViewRow();
                            erow14.CreateCells(griderror);
                            parsed = double.TryParse(txttadis.Text, out x);
                            if (txttadis.Text.Trim() == "")
                            {
                                txttadis.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txttadis, "مجموع مبلغ پس از کسر تخیفات در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                                erow14.Cells[0].Value = "14";
                                erow14.Cells[1].Value = "مجموع مبلغ پس از کسر تخیفات در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است";
                                erow14.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow14);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    txttadis.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txttadis, "قالب مجموع مبلغ پس از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است");
                                    erow14.Cells[0].Value = "14";
                                    erow14.Cells[1].Value = "قالب مجموع مبلغ پس از کسر  تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است";
                                    erow14.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow14);
                                }
                            }
                        }

                        // Patterns 1 to 5 also require the buyer person type as one numeric
                        // character, and the total VAT share.
                        if (GetInp(cmbinp.Text) == 1 || GetInp(cmbinp.Text) == 2 || GetInp(cmbinp.Text) == 3 ||
                            GetInp(cmbinp.Text) == 4 || GetInp(cmbinp.Text) == 5)
                        {
                            // Codes 15 and 16 use their own rows, erow15 and erow16. A problem
                            // with the buyer type and a problem with the VAT share total can both
                            // appear in one run.
                            DataGridViewRow erow15 = new DataGridViewRow();
                            erow15.CreateCells(griderror);
                            // The buyer type is parsed from the code that GetTob returns, turned
                            // into text, not from the combo's label. So any label passes if its
                            // mapped code is a single digit. A mapped code of 2 passes, while 12
                            // or -1 fails, because each is two characters long.
                            parsed = double.TryParse(GetTob(cmbtob.Text).ToString(), out x);
                            // The blank test reads the combo's own text, so the label must be
                            // non-blank before its mapped code is judged by the branch below.
                            if (cmbtob.Text.Trim() == "")
                            {
                                cmbtob.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(cmbtob, "نوع شخص خریدار در صورتحساب های نوع 1 اجباری  است");
                                erow15.Cells[0].Value = "15";
                                erow15.Cells[1].Value = "نوع شخص خریدار در صورتحساب های نوع 1 اجباری  است.*";
                                erow15.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow15);
                            }
                            else
                            {
                                // The buyer type's code, as GetTob maps the label, must be a
                                // single digit.
                                if (parsed == false || GetTob(cmbtob.Text).ToString().Length > 1)
                                {
                                    cmbtob.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(cmbtob, "فرمت شخص خریدار در صورتحساب های نوع 1 باید عدد یک رقمی باشد .");
                                    erow15.Cells[0].Value = "15";
                                    erow15.Cells[1].Value = "فرمت شخص خریدار در صورتحساب های نوع 1 باید عدد یک رقمی باشد.*";
                                    erow15.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow15);
                                }
                            }

                            // The VAT share total is required for patterns 1 to 5 and must parse.
                            // Its value is not compared with anything else here.
                            DataGridViewRow erow16 = new DataGridViewRow();
                            erow16.CreateCells(griderror);
                            // The parse reads the raw box text. Surrounding spaces are tolerated,
                            // while a value that mixes text and digits fails and is reported under
                            // code 16 in the second branch.
                            parsed = double.TryParse(txttvop.Text, out x);
                            if (txttvop.Text.Trim() == "")
                            {
                                txttvop.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txttvop, "مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                                erow16.Cells[0].Value = "16";
                                erow16.Cells[1].Value = "مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است.*";
                                erow16.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow16);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    txttvop.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txttvop, "قالب مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1  اعشاری است");
                                    erow16.Cells[0].Value = "16";
                                    erow16.Cells[1].Value = "قالب مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1  اعشاری است.*";
                                    erow16.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow16);
                                }
                            }
                        }

                        // Subject, total VAT and total other taxes are required for every type
                        // except "3".
                        if (GetInty(cmbinty.Text).ToString() != "3")
                        {
                            DataGridViewRow erow17 = new DataGridViewRow();
                            erow17.CreateCells(griderror);
                            parsed = double.TryParse(GetIns(cmbins.Text).ToString(), out x);
                            parsed = double.TryParse(GetIns(cmbins.Text).ToString(), out x);
                            // The subject check parses the code that GetIns returns, as the
                            // buyer-type check does with GetTob, but its length rule further down
                            // reads the combo's raw text instead.
                            DataGridViewRow erow18 = new DataGridViewRow();
                            erow18.CreateCells(griderror);
                            // An empty subject is reported under code 18 with the message text
                            // shown here.
                            if (cmbins.Text.Trim() == "" )
                            {
                                cmbins.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(cmbins, "موضوع در صورتحساب های نوع 1, 2 اجباری  است");
                                erow18.Cells[0].Value = "18";
                                erow18.Cells[1].Value = "قالب تاریخ صدور باید عدد باشد.*";
                                erow18.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow18);
                            }
                            else
                            {
                                // Both conditions must hold for this error: non-numeric text
                                // longer than one character. A single non-numeric character such
                                // as "a" passes this check.
                                if (parsed == false && cmbins.Text.Length > 1)
                                {
                                    // For example, if the mapped code parses, the subject passes
                                    // whatever the label's length. If the code does not parse, a
                                    // one-character label still passes and only a longer label
                                    // adds the code 18 row.
                                    cmbins.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(cmbins, "قالب موضوع به صورت عدد و کمتر از 5 باید باشد.");
                                    erow18.Cells[0].Value = "18";
                                    erow18.Cells[1].Value = "قالب موضوع به صورت عدد و کمتر از 5 باید باشد.*";
                                    erow18.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow18);
                                }
                            }

                            // The total VAT box is checked only for presence and parseability. It
                            // is not compared with the sum of the line items' VAT amounts.
                            DataGridViewRow erow19 = new DataGridViewRow();
                            erow19.CreateCells(griderror);
                            // The parse is taken from the untrimmed text. TryParse ignores
                            // surrounding spaces, so ' 90000 ' passes the numeric test.
                            parsed = double.TryParse(txttvam.Text, out x);
                            // The total VAT must be present and numeric.
                            if (txttvam.Text.Trim() == "")
                            {
                                txttvam.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txttvam, "مجموع مالیات بر ارزش افزوده در این  صورتحساب نوع 1 و2الزامی است .");
                                erow19.Cells[0].Value = "19";
                                erow19.Cells[1].Value = "مجموع مالیات بر ارزش افزوده در این  صورتحساب نوع 1 و2الزامی است.*";
                                erow19.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow19);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    txttvam.BackColor = Color.LightPink;
                                    toolTip1.SetToolTip(txttvam, "قالب مالیات بر ارزش افزوده در   صورتحساب نوع 1 و2عدد می باشد  .");
                                    erow19.Cells[0].Value = "19";
                                    erow19.Cells[1].Value = "قالب مالیات بر ارزش افزوده در   صورتحساب نوع 1 و2عدد می باشد  .*";
                                    erow19.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow19);
                                }
                            }

                            // The total of other taxes and levies, code 20, must be non-blank
                            // after trimming.
                            DataGridViewRow erow20 = new DataGridViewRow();
                            erow20.CreateCells(griderror);
                            parsed = double.TryParse(txttodam.Text, out x);
                            if (txttodam.Text.Trim() == "")
                            {
                                txttodam.BackColor = Color.LightPink;
                                toolTip1.SetToolTip(txttodam, "مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است .");
                                erow20.Cells[0].Value = "20";
                                erow20.Cells[1].Value = "مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است  .*";
                                erow20.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow20);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    if (txttodam.Text.Trim() == "")
                                    {
                                        txttodam.BackColor = Color.LightPink;
                                        toolTip1.SetToolTip(txttodam, "قالبت مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است  .");
                                        erow20.Cells[0].Value = "20";
                                        erow20.Cells[1].Value = "قالبت مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است  .*";
                                        erow20.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow20);
                                    }
                                }
                            }
                        }

                        // The buyer's economic number is required again here for type 1, on top of
                        // the either-or rule above.
                        DataGridViewRow erow21 = new DataGridViewRow();
                        erow21.CreateCells(griderror);
                        // Code 21 fails only when the value is both non-numeric and not exactly 10
                        // characters, untrimmed. '12345' passes as a number, 'ABCDEFGHIJ' passes
                        // on its length, and 'ABC' fails. Because this sits inside the type 1
                        // block, a type 1 invoice with only a national ID clears code 3 but still
                        // gets code 21.
                        parsed = double.TryParse(txttinb.Text, out x);
                        if (txttinb.Text.Trim() == "")
                        {
                            txttinb.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttinb, "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است..");
                            erow21.Cells[0].Value = "21";
                            erow21.Cells[1].Value = "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است  .*";
                            erow21.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(erow21);
                        }
                        else if (parsed == false && txttinb.Text.Length != 10)
                        {
                            // This branch adds the same tooltip, code and message as the blank
                            // branch. The user cannot tell from griderror alone whether the
                            // buyer's economic number was blank or badly formed.
                            txttinb.BackColor = Color.LightPink;
                            toolTip1.SetToolTip(txttinb, "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است..");
                            erow21.Cells[0].Value = "21";
                            erow21.Cells[1].Value = "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است  .*";
                            erow21.Cells[1].Style.ForeColor = Color.Red;
                            griderror.Rows.Add(erow21);
                        }
                    }

                    // Checks each item line. Cell values are read through ?.ToString(), so an
                    // empty cell yields a null string rather than an exception.
                    if (datagridviewBody.Rows.Count > 0)
                    {
                        // Each pass reads one item row by column name, so every column named here
                        // must exist in datagridviewBody, or Cells[name] throws. The error codes
                        // carry no row number, so two faulty lines repeat the same b codes and are
                        // told apart only by their pink cells. If the grid shows a new-row
                        // placeholder, Rows.Count includes it and its cells are checked too.
                        for (int j = 0; j < datagridviewBody.Rows.Count; j++)
                        {
                            // These normalized strings feed only the arithmetic checks further
                            // down. The format checks run TryParse on the raw trimmed cell text
                            // instead.
                            string tsstam =
                                datagridviewBody.Rows[j].Cells["tsstam"].Value?.ToString()
                                    .Replace('.', decimalSeparator);
                            // The two Replace passes turn both '.' and '/' into the culture's
                            // separator, so '1500.75' and '1500/75' become the same text. A null
                            // cell stays null through ?., and the checks that use these strings
                            // later map null to 0 through ?? "0" and Convert.
                            tsstam = tsstam?.Replace('/', decimalSeparator);
                            string vam = datagridviewBody.Rows[j].Cells["vam"].Value?.ToString()
                                .Replace('.', decimalSeparator);
                            vam = vam?.Replace('/', decimalSeparator);
                            string adis = datagridviewBody.Rows[j].Cells["adis"].Value?.ToString()
                                .Replace('.', decimalSeparator);
                            adis = adis?.Replace('/', decimalSeparator);
                            string odam = datagridviewBody.Rows[j].Cells["odam"].Value?.ToString()
                                .Replace('.', decimalSeparator);
                            odam = odam?.Replace('/', decimalSeparator);
                            string olam = datagridviewBody.Rows[j].Cells["olam"].Value?.ToString()
                                .Replace('.', decimalSeparator);
                            olam = olam?.Replace('/', decimalSeparator);
                            string vra = datagridviewBody.Rows[j].Cells["vra"].Value?.ToString()
                                .Replace('.', decimalSeparator);
                            vra = vra?.Replace('/', decimalSeparator);
                            string dis = datagridviewBody.Rows[j].Cells["dis"].Value?.ToString()
                                .Replace('.', decimalSeparator);
                            dis = dis?.Replace('/', decimalSeparator);
                            // prdis and fee are normalised because the b7 product check converts
                            // them with Convert.ToDecimal. The quantity is not normalised: that
                            // check converts the am cell's raw Value directly.
                            string prdis =
                                datagridviewBody.Rows[j].Cells["prdis"].Value?.ToString()
                                    .Replace('.', decimalSeparator);
                            prdis = prdis?.Replace('/', decimalSeparator);
                            // fee is used only by the product check. The unit-price format check
                            // further down parses the raw cell text, not this string.
                            string fee =
                                datagridviewBody.Rows[j].Cells["fee"].Value?.ToString()
                                    .Replace('.', decimalSeparator);
                            fee = fee?.Replace('/', decimalSeparator);

                            // A cell bound to DBNull gives an empty string through ToString. Such
                            // a cell therefore skips the missing branch and is reported by the
                            // format branch, where TryParse of empty text fails.
                            DataGridViewRow erow22a = new DataGridViewRow();
                            erow22a.CreateCells(griderror);
                            // Only a cell whose Value is null counts as missing in the checks
                            // below. An empty string skips the "required" branch and goes to the
                            // format branch.
                            parsed = double.TryParse(
                                datagridviewBody.Rows[j].Cells["sstid"].Value?.ToString().Trim(), out x);
                            // The item ID is required except on type 3 invoices.
                            if (datagridviewBody.Rows[j].Cells["sstid"].Value?.ToString().Trim() == null &&
                                GetInty(cmbinty.Text).ToString() != "3")
                            {
                                // On type 3 this branch is skipped even for a null item ID.
                                // Control then reaches the else below, where TryParse of null is
                                // false, so the same cell is reported as a b1 format error
                                // instead.
                                datagridviewBody.Rows[j].Cells["sstid"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["sstid"].ToolTipText =
                                    ". شناسه کالا / خدمت در صورتحساب اجباری می باشد";
                                erow22a.Cells[0].Value = "b1";
                                erow22a.Cells[1].Value = "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است  .*";
                                erow22a.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22a);
                            }
                            else
                            {
                                // The item ID must parse as a number and be exactly 13 characters
                                // after trimming.
                                if (parsed == false
                                    || datagridviewBody.Rows[j].Cells["sstid"].Value?.ToString().Trim().Length !=
                                    13)
                                {
                                    // For example, '1234567890123' passes. '123456789012', with 12
                                    // digits, fails on length, and '12345678901ab', with 13
                                    // characters, fails on the parse. Trimming means surrounding
                                    // spaces do not count toward the 13.
                                    datagridviewBody.Rows[j].Cells["sstid"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["sstid"].ToolTipText =
                                        "شناسه کالا به صورت عددی و 13 کاراکتر باید باش";
                                    erow22a.Cells[0].Value = "b1";
                                    erow22a.Cells[1].Value =
                                        " شناسه کالا به صورت عددی و 13 کاراکتر باید باشد .*";
                                    erow22a.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22a);
                                }
                            }

                            DataGridViewRow erow22b = new DataGridViewRow();
                            erow22b.CreateCells(griderror);
                            // The quantity is checked only for presence; no format check follows.
                            parsed = double.TryParse(
                                datagridviewBody.Rows[j].Cells["am"].Value?.ToString().Trim(), out x);
                            if (datagridviewBody.Rows[j].Cells["am"].Value?.ToString().Trim() == null &&
                                GetInty(cmbinty.Text).ToString() != "3")
                            {
                                // This check has no else branch, unlike b1 and b3. On type 3 a
                                // null quantity adds no row at all, and on other types any
                                // non-null text, numeric or not, passes here. The quantity is
                                // still converted later in the b7 product check.
                                datagridviewBody.Rows[j].Cells["am"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["am"].ToolTipText =
                                    "درج تعداد کالا/خدمت در صورتحساب الزامی است. ";
                                erow22b.Cells[0].Value = "b2";
                                erow22b.Cells[1].Value = " درج تعداد کالا/خدمت در صورتحساب الزامی است .*";
                                erow22b.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22b);
                            }

                            DataGridViewRow erow22c = new DataGridViewRow();
                            erow22c.CreateCells(griderror);
                            // The unit price is required except on type 3, and it must parse as a
                            // number.
                            parsed = double.TryParse(
                                datagridviewBody.Rows[j].Cells["fee"].Value?.ToString().Trim(), out x);
                            // As with the item ID, a null unit price on a type 3 invoice falls
                            // through to the format branch, because TryParse of null returns
                            // false. Only on other types is it reported as missing.
                            if (datagridviewBody.Rows[j].Cells["fee"].Value?.ToString().Trim() == null &&
                                GetInty(cmbinty.Text).ToString() != "3")
                            {
                                datagridviewBody.Rows[j].Cells["fee"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["fee"].ToolTipText =
                                    "درج قیمت واحد الزامی است. ";
                                erow22c.Cells[0].Value = "b3";
                                erow22c.Cells[1].Value = " درج قیمت واحد الزامی است.*";
                                erow22c.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22c);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    // The unit price only has to parse. For example, '250000'
                                    // passes and '250000 units' fails. Any negative or zero price
                                    // passes this check.
                                    datagridviewBody.Rows[j].Cells["fee"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["fee"].ToolTipText =
                                        "فرمت قیمت واحد درست وارد نشده است.. ";
                                    erow22c.Cells[0].Value = "b3";
                                    erow22c.Cells[1].Value = " فرمت قیمت واحد درست وارد نشده است.*";
                                    erow22c.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22c);
                                }
                            }

                            // Pattern 2 lines also need a currency amount, a currency type and an
                            // exchange rate.
                            if (GetInp(cmbinp.Text).ToString() == "2")
                            {
                                // The three currency cells have no type exception. On pattern 2 a
                                // null value is always reported as missing, whatever GetInty
                                // returns, and the pattern is read again from the combo for every
                                // line.
                                DataGridViewRow erow22d = new DataGridViewRow();
                                erow22d.CreateCells(griderror);
                                parsed = double.TryParse(
                                    datagridviewBody.Rows[j].Cells["cfee"].Value?.ToString().Trim(), out x);
                                if (datagridviewBody.Rows[j].Cells["cfee"].Value?.ToString().Trim() == null)
                                {
                                    datagridviewBody.Rows[j].Cells["cfee"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["cfee"].ToolTipText =
                                        "درج میزان ارز در صورتحساب الگوی  دوم الزامی است";
                                    erow22d.Cells[0].Value = "b4";
                                    erow22d.Cells[1].Value = " درج میزان ارز در صورتحساب الگوی  دوم الزامی است.*";
                                    erow22d.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22d);
                                }
                                else
                                {
                                    // The currency amount only has to parse. Its value is not
                                    // multiplied by the exchange rate or compared with the unit
                                    // price anywhere in this method.
                                    if (!parsed)
                                    {
                                        datagridviewBody.Rows[j].Cells["cfee"].Style.BackColor = Color.LightPink;
                                        datagridviewBody.Rows[j].Cells["cfee"].ToolTipText =
                                            "درج میزان ارز به صورت عدد اعشاری وارد شود.";
                                        erow22d.Cells[0].Value = "b4";
                                        erow22d.Cells[1].Value = " میزان ارز باید به صورت اعشاری باشد.*";
                                        erow22d.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow22d);
                                    }
                                }


                                DataGridViewRow erow22e = new DataGridViewRow();
                                erow22e.CreateCells(griderror);
                                parsed = double.TryParse(
                                    datagridviewBody.Rows[j].Cells["cut"].Value?.ToString().Trim(), out x);
                                if (datagridviewBody.Rows[j].Cells["cut"].Value?.ToString().Trim() == null)
                                {
                                    // Trimming removes surrounding spaces before the length test,
                                    // so ' 840 ' passes, while '84' or '0840' fails on length even
                                    // though both parse.
                                    datagridviewBody.Rows[j].Cells["cut"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["cut"].ToolTipText = "نوع ارز وارد نشده است.";
                                    erow22e.Cells[0].Value = "b5";
                                    erow22e.Cells[1].Value =
                                        "نوع ارز با توجه به نوع و الگوی صورتحساب الزامی است..*";
                                    erow22e.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22e);
                                }
                                else
                                {
                                    // The currency type must be numeric and exactly 3 characters
                                    // after trimming, for example "840".
                                    if (parsed == false || datagridviewBody.Rows[j].Cells["cut"].Value?.ToString()
                                            .Trim().Length != 3)
                                    {
                                        // A non-numeric 3-character value such as 'ABC' also ends
                                        // here, because the parse fails even though the length is
                                        // right.
                                        datagridviewBody.Rows[j].Cells["cut"].Style.BackColor = Color.LightPink;
                                        datagridviewBody.Rows[j].Cells["cut"].ToolTipText =
                                            "عدد وارد شده برای نوع ارز باید مطابق الگوی نوع ارز باشد.";
                                        erow22e.Cells[0].Value = "b5";
                                        erow22e.Cells[1].Value =
                                            "عدد وارد شده برای نوع ارز باید مطابق الگوی نوع ارز باشد..*";
                                        erow22e.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow22e);
                                    }
                                }

                                DataGridViewRow erow22f = new DataGridViewRow();
                                erow22f.CreateCells(griderror);
                                parsed = double.TryParse(
                                    datagridviewBody.Rows[j].Cells["exr"].Value?.ToString().Trim(), out x);
                                // The exchange rate only has to parse. As with the other pattern 2
                                // cells, a null value is reported as missing, and an empty string
                                // is reported under the format message.
                                if (datagridviewBody.Rows[j].Cells["exr"].Value?.ToString().Trim() == null)
                                {
                                    datagridviewBody.Rows[j].Cells["exr"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["exr"].ToolTipText =
                                        "درج نرخ برابری ارز با ریال در صورتحساب با الگوی دوم الزامی است.";
                                    erow22f.Cells[0].Value = "b6";
                                    erow22f.Cells[1].Value =
                                        "درج نرخ برابری ارز با ریال در صورتحساب با الگوی دوم الزامی است..*";
                                    erow22f.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22f);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        datagridviewBody.Rows[j].Cells["exr"].Style.BackColor = Color.LightPink;
                                        datagridviewBody.Rows[j].Cells["exr"].ToolTipText =
                                            "قالب نرخ برابری ارز با ریال در صورتحساب با الگوی دوم اشتباه  است.";
                                        erow22f.Cells[0].Value = "b6";
                                        erow22f.Cells[1].Value =
                                            "قالب نرخ برابری ارز با ریال در صورتحساب با الگوی دوم اشتباه است..*";
                                        erow22f.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow22f);
                                    }
                                }
                            }

                            DataGridViewRow erow22g = new DataGridViewRow();
                            erow22g.CreateCells(griderror);
                            // The amount before discount must be present and numeric, and it must
                            // equal quantity times unit price.
                            parsed = double.TryParse(
                                datagridviewBody.Rows[j].Cells["prdis"].Value?.ToString().Trim(), out x);
                            // The missing, format and calculation cases share erow22g under code
                            // b7. They form an if-else chain, so at most one b7 row is added per
                            // line.
                            if (datagridviewBody.Rows[j].Cells["prdis"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[j].Cells["prdis"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["prdis"].ToolTipText =
                                    "درج مبلغ قبل از تخفیف در صورتحساب الزامی است.";
                                erow22g.Cells[0].Value = "b7";
                                erow22g.Cells[1].Value = "درج مبلغ قبل از تخفیف در صورتحساب الزامی است..*";
                                erow22g.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22g);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    datagridviewBody.Rows[j].Cells["prdis"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["prdis"].ToolTipText =
                                        "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است.";
                                    erow22g.Cells[0].Value = "b7";
                                    erow22g.Cells[1].Value = "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است..*";
                                    erow22g.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22g);
                                }
                                else if (double.TryParse(fee ?? "0", out x) &&
                                    double.TryParse(datagridviewBody.Rows[j].Cells["am"].Value?.ToString() ?? "0", out x) &&
                                    Convert.ToInt64(Convert.ToDecimal(prdis)) !=
                                    Convert.ToInt64(Convert.ToDecimal(datagridviewBody.Rows[j].Cells["am"].Value) *
                                     Convert.ToDecimal(fee)))
                                {
                                    // This branch runs when the fee and the quantity are each null
                                    // or parseable and the product does not match. Convert.ToInt64
                                    // of a decimal rounds to the nearest whole number, halves to
                                    // the even neighbour, and both sides are rounded. For example,
                                    // quantity 2 and fee 1500.25 give 3000.5, which becomes 3000,
                                    // so a prdis of 3000 or 3000.4 passes and 3001 fails. A null
                                    // fee or quantity counts as 0, so any prdis that rounds to 0
                                    // passes.
                                    datagridviewBody.Rows[j].Cells["prdis"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["prdis"].ToolTipText =
                                        "محاسبه مبلغ قبل از تخفیف اشتباه است..";
                                    erow22g.Cells[0].Value = "b7";
                                    erow22g.Cells[1].Value = "محاسبه مبلغ قبل از تخفیف اشتباه است...*";
                                    erow22g.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22g);
                                }
                            }

                            // The discount is checked only for presence and parseability. No check
                            // compares it with the amount before discount, so a discount larger
                            // than that amount is accepted, and b9 then only requires adis to
                            // equal the difference, even when the difference is negative.
                            DataGridViewRow erow22h = new DataGridViewRow();
                            erow22h.CreateCells(griderror);
                            parsed = double.TryParse(
                                datagridviewBody.Rows[j].Cells["dis"].Value?.ToString().Trim(), out x);
                            if (datagridviewBody.Rows[j].Cells["dis"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[j].Cells["dis"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["dis"].ToolTipText =
                                    "درج مبلغ  تخفیف در صورتحساب الزامی است.";
                                erow22h.Cells[0].Value = "b8";
                                erow22h.Cells[1].Value = "درج مبلغ  تخفیف در صورتحساب الزامی است...*";
                                erow22h.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22h);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    datagridviewBody.Rows[j].Cells["dis"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["dis"].ToolTipText =
                                        "قالب مبلغ  تخفیف در صورتحساب اشتباه است.";
                                    erow22h.Cells[0].Value = "b8";
                                    erow22h.Cells[1].Value = "قالب مبلغ  تخفیف در صورتحساب اشتباه است..*";
                                    erow22h.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22h);
                                }
                            }

                            DataGridViewRow erow22i = new DataGridViewRow();
                            erow22i.CreateCells(griderror);
                            parsed = double.TryParse(
                                datagridviewBody.Rows[j].Cells["adis"].Value?.ToString().Trim(), out x);
                            // The missing and format branches for adis use erow22i. The
                            // subtraction check below builds its own row, so a line can get two b9
                            // rows, one for the format and one for the calculation.
                            if (datagridviewBody.Rows[j].Cells["adis"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[j].Cells["adis"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["adis"].ToolTipText =
                                    "درج مبلغ قبل از تخفیف در صورتحساب الزامی است.";
                                erow22i.Cells[0].Value = "b9";
                                erow22i.Cells[1].Value = "درج مبلغ قبل از تخفیف در صورتحساب الزامی است..*";
                                erow22i.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22i);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    datagridviewBody.Rows[j].Cells["adis"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["adis"].ToolTipText =
                                        "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است.";
                                    erow22i.Cells[0].Value = "b9";
                                    erow22i.Cells[1].Value = "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است..*";
                                    erow22i.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22i);
                                }
                            }

                            // The amount after discount must equal the amount before discount
                            // minus the discount, each rounded to a whole number first. For
                            // example, 1000000 - 150000 must give 850000. A null cell counts as 0;
                            // text that does not parse, already reported above, skips this check.
                            if (double.TryParse(adis ?? "0", out x) && double.TryParse(prdis ?? "0", out x) &&
                                double.TryParse(dis ?? "0", out x) &&
                                Convert.ToInt64(Convert.ToDecimal(adis)) !=
                                Convert.ToInt64(Convert.ToDecimal(prdis)) - Convert.ToInt64(Convert.ToDecimal(dis)))
                            {
                                // erow22i may already be in the grid from the format check above,
                                // so a second b9 error needs a new row.
                                erow22i = new DataGridViewRow();
                                erow22i.CreateCells(griderror);
                                datagridviewBody.Rows[j].Cells["adis"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["adis"].ToolTipText =
                                    "محاسبه مبلغ پس از تخفیف اشتباه است..";
                                erow22i.Cells[0].Value = "b9";
                                erow22i.Cells[1].Value = "محاسبه مبلغ پس از تخفیف اشتباه است...*";
                                erow22i.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22i);
                            }

                            // The VAT rate must be present and numeric.
                            DataGridViewRow erow22j = new DataGridViewRow();
                            // The rate is used as a percentage: the VAT check below divides it by
                            // 100. A rate entered as 9 therefore means 9 percent of the amount
                            // after discount, and 0.09 would make the expected VAT a hundred times
                            // smaller.
                            erow22j.CreateCells(griderror);
                            parsed = double.TryParse(
                                datagridviewBody.Rows[j].Cells["vra"].Value?.ToString().Trim(), out x);
                            if (datagridviewBody.Rows[j].Cells["vra"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[j].Cells["vra"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["vra"].ToolTipText =
                                    "درج نرخ مالیات بر ارزش افزوده در صورتحساب الزامی است.";
                                erow22j.Cells[0].Value = "b10";
                                erow22j.Cells[1].Value =
                                    "درج نرخ مالیات بر ارزش افزوده در صورتحساب الزامی است...*";
                                erow22j.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22j);
                            }
                            else if (parsed == false)
                            {
                                datagridviewBody.Rows[j].Cells["vra"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["vra"].ToolTipText =
                                    " قالب نرخ مالیات بر ارزش افزوده در صورتحساب باید اعشاری باشد  .";
                                erow22j.Cells[0].Value = "b10";
                                erow22j.Cells[1].Value =
                                    "قالب نرخ مالیات بر ارزش افزوده در صورتحساب باید اعشاری باشد ..*";
                                erow22j.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22j);
                            }

                            // The VAT amount's missing and format cases share erow22k. The
                            // calculation check further down replaces that variable with a fresh
                            // row before adding a second b11 error.
                            DataGridViewRow erow22k = new DataGridViewRow();
                            erow22k.CreateCells(griderror);
                            parsed = double.TryParse(
                                datagridviewBody.Rows[j].Cells["vam"].Value?.ToString().Trim(), out x);
                            if (datagridviewBody.Rows[j].Cells["vam"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[j].Cells["vam"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["vam"].ToolTipText =
                                    "درج مبلغ مالیات بر ارزش افزوده در صورتحساب الزامی است.";
                                erow22k.Cells[0].Value = "b11";
                                erow22k.Cells[1].Value =
                                    "درج مبلغ مالیات بر ارزش افزوده در صورتحساب الزامی   می باشد ..*";
                                erow22k.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22k);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    datagridviewBody.Rows[j].Cells["vam"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["vam"].ToolTipText =
                                        "قالب مبلغ مالیات بر ارزش افزوده در صورتحساب اعشاری است.";
                                    erow22k.Cells[0].Value = "b11";
                                    erow22k.Cells[1].Value =
                                        "قالب مبلغ مالیات بر ارزش افزوده در صورتحساب باید اعشاری باشد ..*";
                                    erow22k.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22k);
                                }
                            }

                            // The VAT amount must equal the amount after discount times rate/100,
                            // rounded down to a whole number. For example, 1234567 at a rate of 9
                            // gives 111111.03, so the expected VAT is 111111. The comparison is an
                            // exact double equality. A null cell counts as 0; text that does not
                            // parse skips the check.
                            double v = 0, p = 0;
                            if (double.TryParse(vam ?? "0", out x) && double.TryParse(adis ?? "0", out x) &&
                                double.TryParse(vra ?? "0", out x))
                            {
                                v = Convert.ToDouble(vam);
                                // Math.Floor rounds toward negative infinity. An amount after
                                // discount of -1000 at rate 9 gives exactly -90, but -1001 gives
                                // -90.09, which floors to -91.
                                p = Math.Floor((Convert.ToDouble(adis) *
                                         (Convert.ToDouble(vra) / 100)));
                            }
                            // When any of the three texts fails to parse, v and p both stay 0 and
                            // this test passes. The format rows above are then the only report for
                            // that line.
                            if (v != p)
                            {
                                // A new row is needed for the same reason as at erow22i: erow22k
                                // may already have been added by the format check.
                                erow22k = new DataGridViewRow();
                                erow22k.CreateCells(griderror);
                                datagridviewBody.Rows[j].Cells["vam"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["vam"].ToolTipText =
                                    "محاسبه مبلغ مالیات بر ارزش افزوده در صورتحساب اشتباه  است.";
                                erow22k.Cells[0].Value = "b11";
                                erow22k.Cells[1].Value =
                                    "محاسبه مبلغ مالیات بر ارزش افزوده در صورتحساب اشتباه است ..*";
                                erow22k.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22k);
                            }

                            // Pattern 3 lines also need the construction fee, the seller's profit,
                            // the commission and their total, each numeric.
                            if (GetInp(cmbinp.Text).ToString() == "3")
                            {
                                // Each of the four pattern 3 amounts is judged on its own under
                                // codes b12 to b15. No sum check ties the total in tcpbs to
                                // consfee, spro and bros.
                                DataGridViewRow erow22l = new DataGridViewRow();
                                erow22l.CreateCells(griderror);
                                parsed = double.TryParse(
                                    datagridviewBody.Rows[j].Cells["consfee"].Value?.ToString().Trim(),
                                    out x);
                                if (datagridviewBody.Rows[j].Cells["consfee"].Value?.ToString().Trim() == null)
                                {
                                    datagridviewBody.Rows[j].Cells["consfee"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["consfee"].ToolTipText =
                                        "درج اجرت ساخت در صورتحساب با الگوی 3 الزامی است.";
                                    erow22l.Cells[0].Value = "b12";
                                    erow22l.Cells[1].Value =
                                        "درج اجرت ساخت در صورتحساب با الگوی 3 الزامی است ..*";
                                    erow22l.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22l);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        datagridviewBody.Rows[j].Cells["consfee"].Style.BackColor = Color.LightPink;
                                        datagridviewBody.Rows[j].Cells["consfee"].ToolTipText =
                                            "قالب مبلغ اجرت ساخت در صورتحساب با الگوی 3 اشتباه است.";
                                        erow22l.Cells[0].Value = "b12";
                                        erow22l.Cells[1].Value =
                                            "قالب مبلغ اجرت ساخت در صورتحساب با الگوی 3 اشتباه است ..*";
                                        erow22l.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow22l);
                                    }
                                }

                                // The seller's profit follows the same order as the construction
                                // fee: null first, then the numeric test.
                                DataGridViewRow erow22m = new DataGridViewRow();
                                erow22m.CreateCells(griderror);
                                parsed = double.TryParse(
                                    datagridviewBody.Rows[j].Cells["spro"].Value?.ToString().Trim(), out x);
                                if (datagridviewBody.Rows[j].Cells["spro"].Value?.ToString().Trim() == null)
                                {
                                    datagridviewBody.Rows[j].Cells["spro"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["spro"].ToolTipText =
                                        "درج سود فروشنده در صورتحساب با الگوی 3 الزامی است.";
                                    erow22m.Cells[0].Value = "b13";
                                    erow22m.Cells[1].Value =
                                        "درج سود فروشنده در صورتحساب با الگوی 3 الزامی است ..*";
                                    erow22m.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22m);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        datagridviewBody.Rows[j].Cells["spro"].Style.BackColor = Color.LightPink;
                                        datagridviewBody.Rows[j].Cells["spro"].ToolTipText =
                                            "قالب مبلغ سود فروشنده در صورتحساب با الگوی 3 اشتباه است.";
                                        erow22m.Cells[0].Value = "b13";
                                        erow22m.Cells[1].Value =
                                            "قالب مبلغ سود فروشنده در صورتحساب با الگوی 3 اشتباه است ..*";
                                        erow22m.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow22m);
                                    }
                                }

                                // The commission is checked the same way, under code b14. A null
                                // value is always missing here, with no type exception.
                                DataGridViewRow erow22n = new DataGridViewRow();
                                erow22n.CreateCells(griderror);
                                parsed = double.TryParse(
                                    datagridviewBody.Rows[j].Cells["bros"].Value?.ToString().Trim(), out x);
                                if (datagridviewBody.Rows[j].Cells["bros"].Value?.ToString().Trim() == null)
                                {
                                    datagridviewBody.Rows[j].Cells["bros"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["bros"].ToolTipText =
                                        "درج حق العمل در صورتحساب با الگوی 3 الزامی است.";
                                    erow22n.Cells[0].Value = "b14";
                                    erow22n.Cells[1].Value =
                                        "درج حق العمل در صورتحساب با الگوی 3 الزامی است ..*";
                                    erow22n.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22n);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        datagridviewBody.Rows[j].Cells["bros"].Style.BackColor = Color.LightPink;
                                        datagridviewBody.Rows[j].Cells["bros"].ToolTipText =
                                            "قالب مبلغ حق العمل کاری در صورتحساب با الگوی 3 اشتباه است.";
                                        erow22n.Cells[0].Value = "b14";
                                        erow22n.Cells[1].Value =
                                            "قالب مبلغ حق العمل کاری در صورتحساب با الگوی 3 اشتباه است ..*";
                                        erow22n.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow22n);
                                    }
                                }

                                // The total in tcpbs only has to be present and parse. Its value
                                // is not compared with the three amounts above.
                                DataGridViewRow erow22o = new DataGridViewRow();
                                erow22o.CreateCells(griderror);
                                parsed = double.TryParse(
                                    datagridviewBody.Rows[j].Cells["tcpbs"].Value?.ToString().Trim(), out x);
                                if (datagridviewBody.Rows[j].Cells["tcpbs"].Value?.ToString().Trim() == null)
                                {
                                    datagridviewBody.Rows[j].Cells["tcpbs"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["tcpbs"].ToolTipText =
                                        "جمع کل اجرت- حق العمل و سود در صورتحساب الگوی 3 الزامی است.";
                                    erow22o.Cells[0].Value = "b15";
                                    erow22o.Cells[1].Value =
                                        "جمع کل اجرت- حق العمل و سود در صورتحساب الگوی 3 الزامی است ..*";
                                    erow22o.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22o);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        datagridviewBody.Rows[j].Cells["tcpbs"].Style.BackColor = Color.LightPink;
                                        datagridviewBody.Rows[j].Cells["tcpbs"].ToolTipText =
                                            "قالب مبلغ جمع کل اجرت- حق العمل و سود در صورتحساب با الگوی 3 اشتباه است.";
                                        erow22o.Cells[0].Value = "b15";
                                        erow22o.Cells[1].Value =
                                            "قالب مبلغ حق جمع کل اجرت- حق العمل و سود در صورتحساب با الگوی 3 اشتباه است ..*";
                                        erow22o.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow22o);
                                    }
                                }
                            }

                            // The line total must be present and numeric.
                            DataGridViewRow erow22p = new DataGridViewRow();
                            // erow22p holds the presence and format result for the line total. The
                            // sum check at the end of the line may add a second b16 row.
                            erow22p.CreateCells(griderror);
                            parsed = double.TryParse(
                                datagridviewBody.Rows[j].Cells["tsstam"].Value?.ToString().Trim(), out x);
                            if (datagridviewBody.Rows[j].Cells["tsstam"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[j].Cells["tsstam"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["tsstam"].ToolTipText =
                                    "درج کل مبلغ کالا/خدمت در صورتحساب الزامی است.";
                                erow22p.Cells[0].Value = "b16";
                                erow22p.Cells[1].Value =
                                    "درج کل مبلغ کالا/خدمت در صورتحساب الزامی است ..*";
                                erow22p.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22p);
                            }
                            else
                            {
                                if (parsed == false)
                                {
                                    datagridviewBody.Rows[j].Cells["tsstam"].Style.BackColor = Color.LightPink;
                                    datagridviewBody.Rows[j].Cells["tsstam"].ToolTipText =
                                        "قالب مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است.";
                                    erow22p.Cells[0].Value = "b16";
                                    erow22p.Cells[1].Value =
                                        "قالب مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است ..*";
                                    erow22p.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow22p);
                                }
                            }

                            // A null cell counts as 0; text that does not parse skips the sum check
                            // below, the last one of the line.
                            if (!double.TryParse(tsstam ?? "0", out x) || !double.TryParse(vam ?? "0", out x) ||
                                !double.TryParse(adis ?? "0", out x) || !double.TryParse(odam ?? "0", out x) ||
                                !double.TryParse(olam ?? "0", out x))
                                continue;
                            double tsstamcz = Convert.ToDouble(tsstam);
                            double vamcz = Convert.ToDouble(vam);
                            double adiscz = Convert.ToDouble(adis);
                            double odamcz = Convert.ToDouble(odam);
                            double olamcz = Convert.ToDouble(olam);

                            // The line total must exactly equal VAT plus the amount after discount
                            // plus the two other levy amounts. For example, 90000 + 1000000 + 0 +
                            // 0 must give 1090000. No rounding is applied here, unlike the checks
                            // above.
                            if (tsstamcz != vamcz + adiscz + odamcz + olamcz)
                            {
                                // A fresh row is built for the same reason as at erow22i and
                                // erow22k: the format branch above may already have added erow22p.
                                erow22p = new DataGridViewRow();
                                erow22p.CreateCells(griderror);
                                datagridviewBody.Rows[j].Cells["tsstam"].Style.BackColor = Color.LightPink;
                                datagridviewBody.Rows[j].Cells["tsstam"].ToolTipText =
                                    "محاسبه مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است.";
                                erow22p.Cells[0].Value = "b16";
                                erow22p.Cells[1].Value =
                                    "محاسبه مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است ..*";
                                erow22p.Cells[1].Style.ForeColor = Color.Red;
                                griderror.Rows.Add(erow22p);
                            }
                        }
                    }

                    // The payment rows are validated only on type 3 invoices. Each field must be
                    // present and numeric.
                    if (paymentDataGrid.Rows.Count > 0)
                    {
                        // Every payment row is visited whatever the type, but the type test sits
                        // inside the loop. On types other than 3 the rows are walked without any
                        // check, and GetInty is called once per row.
                        for (int j = 0;
                            j < paymentDataGrid.Rows.Count;
                            j++)
                        {
                            // Inside this block every payment field follows one rule: a null Value
                            // is reported as missing, and anything else must parse as a number. An
                            // empty string from a DBNull or cleared cell therefore gets the format
                            // message, not the missing one.
                            if (GetInty(cmbinty.Text).ToString() == "3")
                            {
                                DataGridViewRow erow21a = new DataGridViewRow();
                                erow21a.CreateCells(griderror);
                                // Each payment field has its own row, so several problems in one
                                // payment line are listed separately, with codes b17 to b23 in
                                // column order.
                                parsed = double.TryParse(
                                    paymentDataGrid.Rows[j].Cells["iinn"].Value?.ToString().Trim(), out x);
                                if (paymentDataGrid.Rows[j].Cells["iinn"].Value?.ToString().Trim() == null)
                                {
                                    // The switch number only has to parse. No length rule applies,
                                    // so '1' passes.
                                    paymentDataGrid.Rows[j].Cells["iinn"].Style.BackColor = Color.LightPink;
                                    paymentDataGrid.Rows[j].Cells["iinn"].ToolTipText =
                                        "درج شماره سوئیچ پرداخت الزامی  در صورتحساب نوع 3است..";
                                    erow21a.Cells[0].Value = "b17";
                                    erow21a.Cells[1].Value =
                                        "درج شماره سوئیچ پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                    erow21a.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow21a);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        paymentDataGrid.Rows[j].Cells["iinn"].Style.BackColor = Color.LightPink;
                                        paymentDataGrid.Rows[j].Cells["iinn"].ToolTipText =
                                            " شماره سوئیچ پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                        erow21a.Cells[0].Value = "b17";
                                        erow21a.Cells[1].Value =
                                            "شماره سوئیچ پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                        erow21a.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow21a);
                                    }
                                }

                                DataGridViewRow erow21b = new DataGridViewRow();
                                erow21b.CreateCells(griderror);
                                parsed = double.TryParse(
                                    paymentDataGrid.Rows[j].Cells["acn"].Value?.ToString().Trim(), out x);
                                // The acceptor number follows the same null-then-numeric order
                                // under code b18, with no length rule.
                                if (paymentDataGrid.Rows[j].Cells["acn"].Value?.ToString().Trim() == null)
                                {
                                    paymentDataGrid.Rows[j].Cells["acn"].Style.BackColor = Color.LightPink;
                                    paymentDataGrid.Rows[j].Cells["acn"].ToolTipText =
                                        "درج شماره پذیرنده پرداخت الزامی  در صورتحساب نوع 3است..";
                                    erow21b.Cells[0].Value = "b18";
                                    erow21b.Cells[1].Value =
                                        "درج شماره پذیرنده پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                    erow21b.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow21b);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        paymentDataGrid.Rows[j].Cells["acn"].Style.BackColor = Color.LightPink;
                                        paymentDataGrid.Rows[j].Cells["acn"].ToolTipText =
                                            " شماره پذیرنده پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                        erow21b.Cells[0].Value = "b18";
                                        erow21b.Cells[1].Value =
                                            "شماره پذیرنده پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                        erow21b.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow21b);
                                    }
                                }

                                DataGridViewRow erow21c = new DataGridViewRow();
                                erow21c.CreateCells(griderror);
                                parsed = double.TryParse(
                                    paymentDataGrid.Rows[j].Cells["trmn"].Value?.ToString().Trim(), out x);
                                // The terminal number is checked the same way under code b19. A
                                // value with letters fails, and any all-digit value passes.
                                if (paymentDataGrid.Rows[j].Cells["trmn"].Value?.ToString().Trim() == null)
                                {
                                    paymentDataGrid.Rows[j].Cells["trmn"].Style.BackColor = Color.LightPink;
                                    paymentDataGrid.Rows[j].Cells["trmn"].ToolTipText =
                                        "درج شماره پایانه پرداخت الزامی  در صورتحساب نوع 3است..";
                                    erow21c.Cells[0].Value = "b19";
                                    erow21c.Cells[1].Value =
                                        "درج شماره پایانه پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                    erow21c.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow21c);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        paymentDataGrid.Rows[j].Cells["trmn"].Style.BackColor = Color.LightPink;
                                        paymentDataGrid.Rows[j].Cells["trmn"].ToolTipText =
                                            " شماره پایانه پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                        erow21c.Cells[0].Value = "b19";
                                        erow21c.Cells[1].Value =
                                            "شماره پایانه پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                        erow21c.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow21c);
                                    }
                                }

                                DataGridViewRow erow21d = new DataGridViewRow();
                                erow21d.CreateCells(griderror);
                                parsed = double.TryParse(
                                    paymentDataGrid.Rows[j].Cells["trn"].Value?.ToString().Trim(), out x);
                                // The tracking number is checked the same way under code b20.
                                // Leading zeros pass, and they are not lost, because only the
                                // parse result is used.
                                if (paymentDataGrid.Rows[j].Cells["trn"].Value?.ToString().Trim() == null)
                                {
                                    paymentDataGrid.Rows[j].Cells["trn"].Style.BackColor = Color.LightPink;
                                    paymentDataGrid.Rows[j].Cells["trn"].ToolTipText =
                                        "درج شماره پیگیری پرداخت الزامی  در صورتحساب نوع 3است..";
                                    erow21d.Cells[0].Value = "b20";
                                    erow21d.Cells[1].Value =
                                        "درج شماره پیگیری پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                    erow21d.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow21d);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        paymentDataGrid.Rows[j].Cells["trn"].Style.BackColor = Color.LightPink;
                                        paymentDataGrid.Rows[j].Cells["trn"].ToolTipText =
                                            " شماره پیگیری پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                        erow21d.Cells[0].Value = "b20";
                                        erow21d.Cells[1].Value =
                                            "شماره پیگیری پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                        erow21d.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow21d);
                                    }
                                }

                                // The payer's card number is checked under code b21.
                                DataGridViewRow erow21e = new DataGridViewRow();
                                erow21e.CreateCells(griderror);
                                // A 16-digit card number parses as a double and passes. The same
                                // number written with dashes between the groups, such as
                                // '1111-2222-3333-4444', fails the parse and gets the format
                                // message.
                                parsed = double.TryParse(
                                    paymentDataGrid.Rows[j].Cells["pcn"].Value?.ToString().Trim(), out x);
                                if (paymentDataGrid.Rows[j].Cells["pcn"].Value?.ToString().Trim() == null)
                                {
                                    paymentDataGrid.Rows[j].Cells["pcn"].Style.BackColor = Color.LightPink;
                                    paymentDataGrid.Rows[j].Cells["pcn"].ToolTipText =
                                        "درج شماره کارت پرداخت الزامی  در صورتحساب نوع 3است..";
                                    erow21e.Cells[0].Value = "b21";
                                    erow21e.Cells[1].Value =
                                        "درج شماره کارت پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                    erow21e.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow21e);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        paymentDataGrid.Rows[j].Cells["pcn"].Style.BackColor = Color.LightPink;
                                        paymentDataGrid.Rows[j].Cells["pcn"].ToolTipText =
                                            " شماره کارت پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                        erow21e.Cells[0].Value = "b21";
                                        erow21e.Cells[1].Value =
                                            "شماره کارت پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                        erow21e.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow21e);
                                    }
                                }

                                DataGridViewRow erow21f = new DataGridViewRow();
                                erow21f.CreateCells(griderror);
                                parsed = double.TryParse(
                                    paymentDataGrid.Rows[j].Cells["pdt"].Value?.ToString().Trim(), out x);
                                if (paymentDataGrid.Rows[j].Cells["pdt"].Value?.ToString().Trim() == null)
                                {
                                    paymentDataGrid.Rows[j].Cells["pdt"].Style.BackColor = Color.LightPink;
                                    paymentDataGrid.Rows[j].Cells["pdt"].ToolTipText =
                                        "درج تاریخ  پرداخت الزامی  در صورتحساب نوع 3است..";
                                    erow21f.Cells[0].Value = "b22";
                                    erow21f.Cells[1].Value =
                                        "درج  تاریخ پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                    erow21f.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow21f);
                                }
                                else
                                {
                                    // The error needs both a non-numeric value and a length other
                                    // than 14. A numeric value of any length passes, and so does a
                                    // 14-character non-numeric value.
                                    if (parsed == false && paymentDataGrid.Rows[j].Cells["pdt"].Value.ToString().Trim().Length != 14)
                                    {
                                        // Value is dereferenced here without ?., and this branch
                                        // is reached only after the null branch above has ruled
                                        // out a null Value.
                                        paymentDataGrid.Rows[j].Cells["pdt"].Style.BackColor = Color.LightPink;
                                        paymentDataGrid.Rows[j].Cells["pdt"].ToolTipText =
                                            " شماره تاریخ پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                        erow21f.Cells[0].Value = "b22";
                                        erow21f.Cells[1].Value =
                                            "شماره تاریخ پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                        erow21f.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow21f);
                                    }
                                }

                                DataGridViewRow erow21g = new DataGridViewRow();
                                erow21g.CreateCells(griderror);
                                parsed = double.TryParse(
                                    paymentDataGrid.Rows[j].Cells["pid"].Value?.ToString().Trim(), out x);
                                // The payer's national or comprehensive ID only has to parse. No
                                // length rule applies, so IDs of any length made of digits pass,
                                // including ones with leading zeros.
                                if (paymentDataGrid.Rows[j].Cells["pid"].Value?.ToString().Trim() == null)
                                {
                                    paymentDataGrid.Rows[j].Cells["pid"].Style.BackColor = Color.LightPink;
                                    paymentDataGrid.Rows[j].Cells["pid"].ToolTipText =
                                        " درج شماره ملی/فراگیر پرداخت کننده صورتحساب الزامی است...";
                                    erow21g.Cells[0].Value = "b23";
                                    erow21g.Cells[1].Value =
                                        " درج شماره ملی/فراگیر پرداخت کننده صورتحساب الزامی است ..*";
                                    erow21g.Cells[1].Style.ForeColor = Color.Red;
                                    griderror.Rows.Add(erow21g);
                                }
                                else
                                {
                                    if (parsed == false)
                                    {
                                        // This is the last check of a payment row. A line whose
                                        // seven fields all parse adds no row, and the loop moves
                                        // on to the next payment.
                                        paymentDataGrid.Rows[j].Cells["pid"].Style.BackColor = Color.LightPink;
                                        paymentDataGrid.Rows[j].Cells["pid"].ToolTipText =
                                            " شماره ملی /کد فراگیر... پرداخت کننده کارت باید عددی باشد....";
                                        erow21g.Cells[0].Value = "b23";
                                        erow21g.Cells[1].Value =
                                            " شماره ملی /کد فراگیر... پرداخت کننده کارت باید عددی باشد ..*";
                                        erow21g.Cells[1].Style.ForeColor = Color.Red;
                                        griderror.Rows.Add(erow21g);
                                    }
                                }
                            }
                        }
                    }
            }
        }
    }
}
