/*
 * Checks the invoice form and lists every broken rule as a row in griderror, with a code in the
 * first cell and a red message in the second. The offending box or grid cell turns light pink and
 * gets a tooltip. Header rules run first and depend on the type code from GetInty and the pattern
 * code from GetInp. Each goods row in datagridviewBody is then checked on its own, and payment
 * rows are checked only for type 3. The method returns nothing, so its outcome is only what
 * griderror and the highlights show.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoice : Form
    {
        #region Validation-Invoice
        /// <summary>
        /// Reads the header controls, both grids and the current culture, and writes only to
        /// griderror, control colours and tooltips; no invoice object is built or changed here.
        /// GetInty and GetInp are called again at each test instead of once, so each call must map
        /// the same combo text to the same code for the branches below to agree with each other.
        /// </summary>
        private void InvoiceValidation()
        {

            char decimalSeparator = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            // The error list is emptied first so that it only shows what this run finds. Field and
            // cell background colours and tooltips are not reset here, so earlier highlights stay
            // until something else clears them.
            griderror.Rows.Clear();
            // Refresh repaints the emptied error list at once, before any of the checks below add
            // rows to it.
            griderror.Refresh();
            // isAmount starts false, but every check assigns it from its own TryParse before
            // reading it, so the starting value never decides a branch.
            bool isAmount = false;
            double quantity;
            // CreateCells gives the row the same cells as the griderror columns. Cell 0 holds the
            // error code ("1", "b7" and so on) and cell 1 holds the message shown in red.
            DataGridViewRow gridViewRow = new DataGridViewRow();
            gridViewRow.CreateCells(griderror);
            #region Invoice Header
            // The invoice type is required. When it is empty, only this error is added and none of
            // the other header, body or payment checks run, because they all sit in the final else
            // branch.
            if (cmbinty.Text.Trim() == "")
            {
                // SetToolTip replaces any earlier tooltip on the same control, so when one control
                // fails more than one rule, the message set last is the one shown on hover.
                toolTip1.SetToolTip(cmbinty, "نوع  صدور در صورتحساب اجباری است");
                this.cmbinty.BackColor = System.Drawing.Color.LightPink;
                // Cell 0 receives the code as a string. Codes 1 to 21 belong to header rules, and
                // b1 to b23 belong to goods and payment rows, so numeric and prefixed codes share
                // one column.
                gridViewRow.Cells[0].Value = "1";
                gridViewRow.Cells[1].Value = "*در صورت عدم درج نوع صورتحساب امکان ارزیابی وجود ندارد";
                // Only the message cell is coloured red; the code cell keeps the griderror default
                // style. Every error row below follows this same layout.
                gridViewRow.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                this.griderror.Rows.Add(gridViewRow);
            }
            else if (GetInty(cmbinty.Text) > 3 || GetInty(cmbinty.Text) < 0)
            {
                // Any code GetInty returns above 3 or below 0 lands here, for example 4 or -1.
                // Like the empty case, it adds a single row and ends all checking, because every
                // other rule sits in the final else. Fixing the type can therefore reveal many new
                // errors on the next run.
                toolTip1.SetToolTip(cmbinty, "نوع  صورتحساب نامعتبر  است");
                this.cmbinty.BackColor = System.Drawing.Color.LightPink;
                // The invalid-type error reuses code "1" from the empty case, so the code alone
                // does not say which of the two happened; only the message does.
                gridViewRow.Cells[0].Value = "1";
                gridViewRow.Cells[1].Value = "*نوع صورتحساب نامعتبر است";
                gridViewRow.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                this.griderror.Rows.Add(gridViewRow);
            }
            else
            {
                // The pattern checks below apply only when GetInty maps the selected type to 1. An
                // empty or rejected pattern ends the whole validation with return, so at most this
                // one error is listed and no field or line after it is checked.
                if (GetInty(cmbinty.Text).ToString() == "1")
                {
                    // Each error needs its own row object, because a DataGridViewRow that already
                    // belongs to a grid cannot be added to it again. That is why every check below
                    // makes a fresh row and calls CreateCells on it before filling cells 0 and 1.
                    DataGridViewRow gridViewRow1 = new DataGridViewRow();
                    gridViewRow1.CreateCells(griderror);

                    // Emptiness is tested on the trimmed label, so a combo box holding only spaces
                    // counts as having no pattern.
                    if (cmbinp.Text.Trim() == "")
                    {
                        toolTip1.SetToolTip(cmbinp, "درج الگوی صورتحساب در صورتحساب نوع 1 الزامی است");
                        this.cmbinty.BackColor = System.Drawing.Color.LightPink;
                        gridViewRow1.Cells[0].Value = "2";
                        gridViewRow1.Cells[1].Value = "*درج الگوی صورتحساب در صورتحساب نوع 1 الزامی است";
                        gridViewRow1.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                        this.griderror.Rows.Add(gridViewRow1);
                        // This return stops the run, so the buyer, serial, line and payment checks
                        // are not run until a pattern is chosen.
                        return;
                    }
                    else if (GetInp(cmbinp.Text) > 6 && GetInp(cmbinp.Text) < 0)
                    {
                        toolTip1.SetToolTip(cmbinp, "نوع الگوی صورتحساب نامعتبر است");
                        this.cmbinty.BackColor = System.Drawing.Color.LightPink;
                        gridViewRow1.Cells[0].Value = "2";
                        gridViewRow1.Cells[1].Value = "*مقدار درج شده درالگوی صورتحساب معتبر است";
                        gridViewRow1.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                        this.griderror.Rows.Add(gridViewRow1);
                        return;
                    }
                }
                // From here on, the header rules apply to every type from 0 to 3, not only type 1,
                // because they sit outside the type 1 test above. Type-specific header rules come
                // later in their own type 1 block.
                DataGridViewRow gridViewRow2 = new DataGridViewRow();
                // CreateCells gives the row one cell per griderror column, so writing cells 0 and
                // 1 relies on the grid having at least two columns.
                gridViewRow2.CreateCells(griderror);
                // The buyer needs either an economic number or a national code. The error is
                // raised only when both are shorter than 3 characters after trimming, so one
                // filled field is enough to pass this check. Both fields are highlighted because
                // either one can satisfy the rule.
                if(txtbid.Text.Trim().Length < 3 && txttinb.Text.Trim().Length < 3)  
                {
                    txttinb.BackColor = System.Drawing.Color.LightPink;
                    txtbid.BackColor = System.Drawing.Color.LightPink;
                    toolTip1.SetToolTip(txttinb, "درج شماره اقتصادی خریدار یا کدملی الزامی است.");
                    toolTip1.SetToolTip(txtbid, "درج شماره اقتصادی خریدار یا کدملی الزامی است.");
                    gridViewRow2.Cells[0].Value = "3";
                    gridViewRow2.Cells[1].Value = "درج شماره اقتصادی خریدار یا کدملی الزامی است.*";
                    gridViewRow2.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                    // One row is added for the pair, even though both boxes are highlighted, so
                    // the list shows a single error for a buyer with neither number.
                    this.griderror.Rows.Add(gridViewRow2);
                }
                // gridViewRow2 may have been added above, so the serial check takes a new row.
                gridViewRow2 = new DataGridViewRow();
                gridViewRow2.CreateCells(griderror);
                // The serial number is required. The check below adds a second rule: after
                // trimming it must be exactly 10 characters, for example "0000012345". Both
                // outcomes use error code 3, the same as the buyer check above.
                if (txtinno.Text.Trim() == "")
                {
                    // An empty serial after trimming gives only the missing-value error. The
                    // length rule in the else branch is then not tested, so one serial never
                    // produces two rows.
                    txtinno.BackColor = System.Drawing.Color.LightPink;
                    toolTip1.SetToolTip(txtinno, "درج شماره سریال الزامی است.");
                    gridViewRow2.Cells[0].Value = "3";
                    gridViewRow2.Cells[1].Value = "شماره سریال در صورتحساب اجباری است.*";
                    gridViewRow2.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                    this.griderror.Rows.Add(gridViewRow2);
                }
                else if (txtinno.Text.Trim().Length != 10)
                {
                    // Length is measured after Trim, so outer spaces do not count but inner ones
                    // do: "12345 6789" has 10 characters and passes. No digit test is made, so
                    // "ABCDE12345" passes as well.
                    txtinno.BackColor = System.Drawing.Color.LightPink;
                    toolTip1.SetToolTip(txtinno, "طول شماره سریال 10 کاراکتر می باشد.");
                    gridViewRow2.Cells[0].Value = "3";
                    gridViewRow2.Cells[1].Value = "طول شماره سریال 10 کاراکتر می باشد.*";
                    gridViewRow2.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                    this.griderror.Rows.Add(gridViewRow2);
                }

                // The tax number is only checked for being present. Its format is not validated,
                // and the field is not highlighted, only given a tooltip.
                if (txttaxid.Text.Trim() == "")
                {
                    // Unlike most header checks, this row object is made only when the error is
                    // found, so nothing is created for a filled tax number.
                    DataGridViewRow gridViewRow3 = new DataGridViewRow();
                    gridViewRow3.CreateCells(griderror);
                    toolTip1.SetToolTip(txttaxid, "درج شماره مالیاتی در صورتحساب الزامی است.");
                    gridViewRow3.Cells[0].Value = "4";
                    gridViewRow3.Cells[1].Value = "درج شماره مالیاتی در صورتحساب الزامی است.*";
                    gridViewRow3.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                    this.griderror.Rows.Add(gridViewRow3);
                }

                // The seller number checked here comes from the txttins box, while
                // sendtextforsendinvoice sends StaticVariable.taxpayeid as tins, so this check
                // reads a different source from the sent value. The row is created before the test
                // and simply dropped when the box is filled.
                DataGridViewRow gridViewRow4 = new DataGridViewRow();
                gridViewRow4.CreateCells(griderror);
                // Only presence is tested here, even though the message also states a fixed length
                // of 10.
                if (txttins.Text.Trim() == "")
                {
                    // Unlike the tax number above, the seller number box is also turned pink when
                    // it is empty.
                    txttins.BackColor = System.Drawing.Color.LightPink;
                    toolTip1.SetToolTip(txttins, "شماره اقتصادی فروشنده در صورتحساب های نوع 1 اجباری و با طول ثابت 10 کاراکتر باید باشد");
                    gridViewRow4.Cells[0].Value = "5";
                    gridViewRow4.Cells[1].Value = "شماره اقتصادی فروشنده در صورتحساب های نوع 1 اجباری و با طول ثابت 10 کاراکتر باید باشد.*";
                    gridViewRow4.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                    this.griderror.Rows.Add(gridViewRow4);
                }


                // This block runs only for type 1, as GetInty maps the selected type.
                if (GetInty(cmbinty.Text).ToString() == "1")
                {
                    // Pattern 6 needs the flight type: present and no longer than one character.
                    if (GetInp(cmbinp.Text).ToString() == "6")
                    {
                        // Pattern 6 is recognised by the code GetInp returns for the label,
                        // compared as text. Flight type errors use code "6", and one row serves
                        // both branches because only one of them can run.
                        DataGridViewRow gridViewRow5 = new DataGridViewRow();
                        gridViewRow5.CreateCells(griderror);

                        // An empty flight type after trimming gives only the missing-value error;
                        // the length rule is not tested for it.
                        if (txtft.Text.Trim() == "")
                        {
                            txtft.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtft, "نوع پرواز در صورتحساب های الگوی ششم پرواز هواپیما الزامی است .");
                            gridViewRow5.Cells[0].Value = "6";
                            gridViewRow5.Cells[1].Value = "نوع پرواز در صورتحساب های الگوی ششم پرواز هواپیما الزامی است .*";
                            gridViewRow5.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow5);
                        }
                        else if (txtft.Text.Length > 1)
                        {
                            // Reached when the trimmed text is not empty but the untrimmed text is
                            // longer than one character, so " 1" fails while "1" passes. Any
                            // single character is accepted, including a letter, since no parse is
                            // made here.
                            txtft.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtft, "قالب شماره نوع پرواز نامعتبر است.");
                            gridViewRow5.Cells[0].Value = "6";
                            gridViewRow5.Cells[1].Value = "قالب نوع پرواز باید عددی و معتبر باشد. .*";
                            gridViewRow5.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow5);
                        }

                    }
                    // For pattern 2, as mapped by GetInp, the seller's customs file number and
                    // the customs office code are both examined.
                    if (GetInp(cmbinp.Text).ToString() == "2")
                    {
                        // Pattern 2 builds two separate rows, one for the customs file number with
                        // code "7" and one for the customs office code with code "8", so both
                        // problems can be listed in the same run.
                        DataGridViewRow gridViewRow6 = new DataGridViewRow();
                        gridViewRow6.CreateCells(griderror);

                        // The file number is trimmed for the empty test but parsed untrimmed
                        // below. double.TryParse allows leading and trailing white space by
                        // default, so the two readings agree on padded input.
                        if (txtscln.Text.Trim() == "")
                        {
                            txtscln.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtscln, "شماره پرونده گمرگی فروشنده برای فروش ارزی اجباری است");
                            gridViewRow6.Cells[0].Value = "7";
                            gridViewRow6.Cells[1].Value = "شماره پرونده گمرگی فروشنده برای فروش ارزی اجباری است. .*";
                            gridViewRow6.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow6);
                        }
                        else if (!double.TryParse(txtscln.Text, out quantity))
                        {
                            // double.TryParse with its default styles accepts a sign, a decimal
                            // mark, group separators and an exponent in the current culture, so
                            // entries such as "-5" or "1e3" count as numeric. Only the success of
                            // the parse is used; the value written to quantity is ignored.
                            txtscln.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtscln, "شماره پرونده گمرگی فروشنده برای فروش ارزی باید عددی باشد ");
                            gridViewRow6.Cells[0].Value = "7";
                            gridViewRow6.Cells[1].Value = "شماره پرونده گمرگی فروشنده برای فروش ارزی باید عددی باشد. . .*";
                            gridViewRow6.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow6);
                        }
                        // A new row is made even when the file number already failed, so an error
                        // on the office code is listed on its own row below it.
                        DataGridViewRow gridViewRow7 = new DataGridViewRow();
                        gridViewRow7.CreateCells(griderror);

                        if (txtscc.Text.Trim() == "")
                        {
                            txtscc.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtscc, "کدگمرگ محل اظهار برای فروش ارزی اجباری است");
                            gridViewRow7.Cells[0].Value = "8";
                            gridViewRow7.Cells[1].Value = "کدگمرک محل اظهار برای فروش ارزی اجباری باشد. *";
                            gridViewRow7.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow7);
                        }
                        else if (!double.TryParse(txtscc.Text, out quantity))
                        {
                            // The office code follows the file number rule: any text
                            // double.TryParse accepts passes, whatever its length.
                            txtscc.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtscc, "قالب کد گمرک محل اظهار برای فروش ارزی عدد است");
                            gridViewRow7.Cells[0].Value = "8";
                            gridViewRow7.Cells[1].Value = "قالب کد گمرک محل اظهار برای فروش ارزی عدد است. *";
                            gridViewRow7.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow7);
                        }

                    }
                    // Pattern 4 requires the contract registration id. It must also parse as a
                    // double under the current culture, so a value with letters is rejected. A
                    // long digit string still parses, because double accepts it even when
                    // precision is lost.
                    if (GetInp(cmbinp.Text).ToString() == "4")
                    {
                        // Contract id errors use code "9". Since GetInp yields one code per run,
                        // at most one of the single-pattern blocks for 6, 2, 4 and 5 applies. The
                        // shared blocks for patterns 1 to 4 and 1 to 5 further down run as well.
                        DataGridViewRow gridViewRow8 = new DataGridViewRow();
                        gridViewRow8.CreateCells(griderror);
                        // In all these checks the parsed number in quantity is discarded. Only the
                        // success flag isAmount is used, and it is overwritten before each field.
                        isAmount = double.TryParse(txtcrn.Text, out quantity);
                        // The parse runs first, but its result is read only after the empty test.
                        // TryParse of an empty or blank string fails, so testing the flag first
                        // would report an empty id as badly formatted rather than missing.
                        if (txtcrn.Text.Trim() == "")
                        {
                            txtcrn.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtcrn, "شناسه یکتای ثبت قرارداد فروشنده اجباری است.");
                            gridViewRow8.Cells[0].Value = "9";
                            gridViewRow8.Cells[1].Value = "قالب کد گمرک محل اظهار برای فروش ارزی عدد است. *";
                            gridViewRow8.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow8);
                        }
                        else if (!isAmount)
                        {
                            txtcrn.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtcrn, "فرمت شناسه یکتای ثبت قرارداد فروشنده عددی می باشد.");
                            gridViewRow8.Cells[0].Value = "9";
                            gridViewRow8.Cells[1].Value = "فرمت شناسه یکتای ثبت قرارداد فروشنده عددی می باشد. *";
                            gridViewRow8.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow8);
                        }
                    }
                    // Pattern 5 requires the subscription or bill id.
                    if (GetInp(cmbinp.Text).ToString() == "5")
                    {
                        // Bill id errors use code "10" and keep the same order as the contract id:
                        // missing is tested before not numeric.
                        DataGridViewRow gridViewRow9 = new DataGridViewRow();
                        gridViewRow9.CreateCells(griderror);
                        isAmount = double.TryParse(txtbillid.Text, out quantity);
                        // A bill id made only of spaces is treated as missing because of Trim,
                        // even though TryParse would also reject it. The empty branch wins because
                        // it is tested first.
                        if (txtbillid.Text.Trim() == "")
                        {
                            txtbillid.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtbillid, "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 الزامی است");
                            gridViewRow9.Cells[0].Value = "10";
                            gridViewRow9.Cells[1].Value = "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 الزامی است. *";
                            gridViewRow9.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow9);
                        }
                        else if (!isAmount)
                            {
                                txtbillid.BackColor = System.Drawing.Color.LightPink;
                                toolTip1.SetToolTip(txtbillid, "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 باید به صورت عدد باشد.");
                                gridViewRow9.Cells[0].Value = "10";
                                gridViewRow9.Cells[1].Value = "شماره اشتراک/شناسه قبض بهره بردار در صورتحساب الگوی 5 باید به صورت عدد باشد. *";
                                gridViewRow9.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow9);
                            }
                    }

                    // Patterns 1 to 4, as mapped by GetInp, need a settlement method. It must be a
                    // single character that parses as a number, for example "1". A value such as
                    // "12" fails the length test.
                    if (GetInp(cmbinp.Text).ToString() == "1" || GetInp(cmbinp.Text).ToString() == "2" || GetInp(cmbinp.Text).ToString() == "3" || GetInp(cmbinp.Text).ToString() == "4")
                    {
                        // Settlement method errors use code "11"; patterns 5 and 6 skip this rule
                        // entirely.
                        DataGridViewRow gridViewRow10 = new DataGridViewRow();
                        gridViewRow10.CreateCells(griderror);
                        isAmount = double.TryParse(txtsetm.Text, out quantity);
                        if (txtsetm.Text.Trim() == "")
                        {
                            txtsetm.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtsetm, "درج روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            gridViewRow10.Cells[0].Value = "11";
                            gridViewRow10.Cells[1].Value = "درج روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 الزامی است. *";
                            gridViewRow10.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow10);
                        }
                        else if (!isAmount || txtsetm.Text.Length > 1)
                        {
                            // A single character that parses passes, for example "7", while "a"
                            // fails the parse. The length is taken before Trim, so "1 " fails too.
                            // No set of allowed digits is checked, so any one-digit value is
                            // accepted.
                            txtsetm.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txtsetm, "قالب روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 عددی و یک رقمی است");
                            gridViewRow10.Cells[0].Value = "11";
                            gridViewRow10.Cells[1].Value = "قالب روش تسویه در الگوی 1،2،3،4 برای صورتحساب نوع 1 عددی و یک رقمی است";
                            gridViewRow10.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow10);
                        }
                    }
                    // Patterns 1 to 5 need the invoice totals: amount before discount, total
                    // discount, amount after discount, buyer type and total VAT share. Each is
                    // first tested for presence and then for being parseable as a double. The
                    // totals are not compared with each other or with the line sums here.
                    if (GetInp(cmbinp.Text).ToString() == "1" || GetInp(cmbinp.Text).ToString() == "2" || GetInp(cmbinp.Text).ToString() == "3" || GetInp(cmbinp.Text).ToString() == "4" || GetInp(cmbinp.Text).ToString() == "5")
                    {
                        #region tprdis
                        // The five totals each get their own row and a code from 12 to 16, so
                        // every missing or malformed total is listed in one run rather than
                        // stopping at the first.
                        DataGridViewRow gridViewRow11 = new DataGridViewRow();
                        gridViewRow11.CreateCells(griderror);
                        // double.TryParse uses the current culture, so the header amounts must be
                        // typed with the culture's own decimal separator. Unlike the body values,
                        // they are not rewritten.
                        isAmount = double.TryParse(txttprdis.Text, out quantity);
                        // Presence is judged on the trimmed text, so a box holding only spaces
                        // reports the missing-value error, not the format error.
                        if (txttprdis.Text.Trim() == "")
                        {
                            txttprdis.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttprdis, "مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            gridViewRow11.Cells[0].Value = "12";
                            gridViewRow11.Cells[1].Value = "مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 الزامی است";
                            gridViewRow11.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow11);
                        }
                        else if (!isAmount)
                        {
                            txttprdis.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttprdis, "قالب مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است");
                            gridViewRow11.Cells[0].Value = "12";
                            gridViewRow11.Cells[1].Value = "قالب مجموع مبلغ قبل از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است";
                            gridViewRow11.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow11);
                        }
                        #endregion
                        // The total discount uses code "13" and the same missing-then-numeric
                        // order as the amount before discount above.
                        DataGridViewRow gridViewRow12 = new DataGridViewRow();
                        gridViewRow12.CreateCells(griderror);
                        isAmount = double.TryParse(txttdis.Text, out quantity);
                        if (txttdis.Text.Trim() == "")
                        {
                            txttdis.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttdis, "مجموع  تخیفات در الگویو5و1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            gridViewRow12.Cells[0].Value = "13";
                            gridViewRow12.Cells[1].Value = "مجموع  تخیفات در الگویو5و1،2،3،4 برای صورتحساب نوع 1 الزامی است";
                            gridViewRow12.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow12);
                        }
                        else if (!isAmount)
                        {
                            txttdis.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttdis, "قالب مجموع مبلغ تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است");
                            gridViewRow12.Cells[0].Value = "13";
                            gridViewRow12.Cells[1].Value = "قالب مجموع مبلغ  تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است";
                            gridViewRow12.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow12);
                        }
                        // The amount after discount uses code "14". Both of its errors share one
                        // row object, and only one of them can fill it.
                        DataGridViewRow gridViewRow13 = new DataGridViewRow();
                        gridViewRow13.CreateCells(griderror);
                        isAmount = double.TryParse(txttadis.Text, out quantity);
                        if (txttadis.Text.Trim() == "")
                        {
                            txttadis.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttadis, "مجموع مبلغ پس از کسر تخیفات در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            gridViewRow13.Cells[0].Value = "14";
                            gridViewRow13.Cells[1].Value = "مجموع مبلغ پس از کسر تخیفات در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است";
                            gridViewRow13.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow13);
                        }
                        else if (!isAmount)
                        {
                            txttadis.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttadis, "قالب مجموع مبلغ پس از کسر تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است");
                            gridViewRow13.Cells[0].Value = "14";
                            gridViewRow13.Cells[1].Value = "قالب مجموع مبلغ پس از کسر  تخیفات در الگوی ،5,1،2،3،4 برای صورتحساب نوع 1 اعشاری است";
                            gridViewRow13.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow13);
                        }

                        // The buyer type uses code "15". The empty test reads the combo label,
                        // while the parse and length tests read the code GetTob returns for it, so
                        // a filled label can still fail here.
                        DataGridViewRow gridViewRow14 = new DataGridViewRow();
                        gridViewRow14.CreateCells(griderror);
                        // The buyer type's code, as GetTob maps the label, must be a single digit.
                        isAmount = double.TryParse(GetTob(cmbtob.Text).ToString(), out quantity);
                        if (cmbtob.Text.Trim() == "")
                        {
                            cmbtob.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(cmbtob, "نوع شخص خریدار در صورتحساب های نوع 1 اجباری  است");
                            gridViewRow14.Cells[0].Value = "15";
                            gridViewRow14.Cells[1].Value = "نوع شخص خریدار در صورتحساب های نوع 1 اجباری  است.*";
                            gridViewRow14.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow14);
                        }
                        else if (!isAmount || GetTob(cmbtob.Text).ToString().Length > 1)
                        {
                            // Reached when the label is not empty but the text of GetTob's code is
                            // longer than one character, for example 12, or -1, which is written
                            // as two characters.
                            cmbtob.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(cmbtob, "فرمت شخص خریدار در صورتحساب های نوع 1 باید عدد یک رقمی باشد .");
                            gridViewRow14.Cells[0].Value = "15";
                            gridViewRow14.Cells[1].Value = "فرمت شخص خریدار در صورتحساب های نوع 1 باید عدد یک رقمی باشد.*";
                            gridViewRow14.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow14);
                        }
                        // The total VAT share uses code "16", the last of the five totals.
                        DataGridViewRow gridViewRow15 = new DataGridViewRow();
                        gridViewRow15.CreateCells(griderror);
                        isAmount = double.TryParse(txttvop.Text, out quantity);
                        if (txttvop.Text.Trim() == "")
                        {
                            txttvop.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttvop, "مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است");
                            gridViewRow15.Cells[0].Value = "16";
                            gridViewRow15.Cells[1].Value = "مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1 الزامی است.*";
                            gridViewRow15.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow15);
                        }
                        else if (!isAmount)
                        {
                            txttvop.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttvop, "قالب مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1  اعشاری است");
                            gridViewRow15.Cells[0].Value = "16";
                            gridViewRow15.Cells[1].Value = "قالب مجموع سهم مالیات بر ارزش افزوده در الگوی و5و1،2،3،4 برای صورتحساب نوع 1  اعشاری است.*";
                            gridViewRow15.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow15);
                        }
                    }
                    // Every type except 3 needs the subject, the total VAT and the total other
                    // taxes and duties.
                    if (GetInty(cmbinty.Text).ToString() != "3")
                    {
                        // The enclosing test for a type other than 3 sits inside the block that
                        // runs only for type 1, so this block always runs whenever that block
                        // does.
                        DataGridViewRow gridViewRow17 = new DataGridViewRow();
                        gridViewRow17.CreateCells(griderror);
                        // Both parses read the same text; only the second result reaches the
                        // checks below, and gridViewRow17 is not used.
                        isAmount = double.TryParse(GetIns(cmbins.Text).ToString(), out quantity);

                        
                        isAmount = double.TryParse(GetIns(cmbins.Text).ToString(), out quantity);
                        DataGridViewRow gridViewRow18 = new DataGridViewRow();
                        gridViewRow18.CreateCells(griderror);
                        // The empty test reads the subject label itself; GetIns is used only for
                        // the parse result stored in isAmount above.
                        if (cmbins.Text.Trim() == "")
                        {
                            cmbins.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(cmbins, "موضوع در صورتحساب های نوع 1, 2 اجباری  است");
                            gridViewRow18.Cells[0].Value = "18";
                            gridViewRow18.Cells[1].Value = "قالب تاریخ صدور باید عدد باشد.*";
                            gridViewRow18.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow18);
                        }
                        else if (!isAmount && cmbins.Text.Length > 1)
                        {
                            cmbins.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(cmbins, "قالب موضوع به صورت عدد و کمتر از 5 باید باشد.");
                            gridViewRow18.Cells[0].Value = "18";
                            gridViewRow18.Cells[1].Value = "قالب موضوع به صورت عدد و کمتر از 5 باید باشد.*";
                            gridViewRow18.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow18);
                        }
                        // The total VAT uses code "19", and the total of other taxes and duties
                        // below uses code "20"; each has its own row object.
                        DataGridViewRow gridViewRow19 = new DataGridViewRow();
                        gridViewRow19.CreateCells(griderror);
                        // The total VAT must be present and must parse as a double in the current
                        // culture.
                        isAmount = double.TryParse(txttvam.Text, out quantity);
                        if (txttvam.Text.Trim() == "")
                        {
                            txttvam.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttvam, "مجموع مالیات بر ارزش افزوده در این  صورتحساب نوع 1 و2الزامی است .");
                            gridViewRow19.Cells[0].Value = "19";
                            gridViewRow19.Cells[1].Value = "مجموع مالیات بر ارزش افزوده در این  صورتحساب نوع 1 و2الزامی است.*";
                            gridViewRow19.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow19);
                        }
                        else if (!isAmount)
                        {
                            txttvam.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttvam, "قالب مالیات بر ارزش افزوده در   صورتحساب نوع 1 و2عدد می باشد  .");
                            gridViewRow19.Cells[0].Value = "19";
                            gridViewRow19.Cells[1].Value = "قالب مالیات بر ارزش افزوده در   صورتحساب نوع 1 و2عدد می باشد  .*";
                            gridViewRow19.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow19);
                        }

                        // The other taxes and duties total must be present and must parse as a
                        // double. A box holding only spaces is reported as missing.
                        DataGridViewRow gridViewRow20 = new DataGridViewRow();
                        gridViewRow20.CreateCells(griderror);
                        isAmount = double.TryParse(txttodam.Text, out quantity);
                        if (txttodam.Text.Trim() == "")
                        {
                            txttodam.BackColor = System.Drawing.Color.LightPink;
                            toolTip1.SetToolTip(txttodam, "مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است .");
                            gridViewRow20.Cells[0].Value = "20";
                            gridViewRow20.Cells[1].Value = "مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است  .*";
                            gridViewRow20.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow20);
                        }

                        else if (!isAmount)
                            {
                                txttodam.BackColor = System.Drawing.Color.LightPink;
                                toolTip1.SetToolTip(txttodam, "قالبت مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است  .");
                                gridViewRow20.Cells[0].Value = "20";
                                gridViewRow20.Cells[1].Value = "قالبت مجموع سایر مالیات، عوارض و وجوه قانونی در  صورتحساب نوع 1و 2 الزامی است  .*";
                                gridViewRow20.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow20);
                            }
                    }
                    // For type 1, a buyer economic number is required regardless of the national
                    // code accepted by the earlier either-or check.
                    DataGridViewRow gridViewRow21 = new DataGridViewRow();
                    gridViewRow21.CreateCells(griderror);
                    isAmount = double.TryParse(txttinb.Text, out quantity);
                    // When txttinb is empty and txtbid was also too short, the code "3" row above
                    // and this code "21" row both name the same box, so it is listed twice.
                    if (txttinb.Text.Trim() == "")
                    {
                        txttinb.BackColor = System.Drawing.Color.LightPink;
                        toolTip1.SetToolTip(txttinb, "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است..");
                        gridViewRow21.Cells[0].Value = "21";
                        gridViewRow21.Cells[1].Value = "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است  .*";
                        gridViewRow21.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                        this.griderror.Rows.Add(gridViewRow21);
                    }
                    else if (!isAmount && (txttinb.Text.Length != 10))
                    {
                        txttinb.BackColor = System.Drawing.Color.LightPink;
                        toolTip1.SetToolTip(txttinb, "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است..");
                        gridViewRow21.Cells[0].Value = "21";
                        gridViewRow21.Cells[1].Value = "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است  .*";
                        gridViewRow21.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                        this.griderror.Rows.Add(gridViewRow21);
                    }
                }
                #endregion Invoice Header
                #region InvoiceBody
                // Each goods line is checked on its own. Every error is added with a code from b1
                // to b16, and no line number is recorded in the error row, so only the pink cell
                // shows which line failed.
                if (datagridviewBody.Rows.Count > 0)
                {
                    // x walks every row counted by Rows.Count, in grid order. Within a line the
                    // columns are checked in a fixed order: sstid, am, fee, the pattern 2 columns,
                    // prdis, dis, adis, vra, vam, the pattern 3 columns and tsstam. A line with no
                    // values at all gets an error for each column whose check runs.
                    for (int x = 0; x < datagridviewBody.Rows.Count; x++)
                    {
                        // These nine strings are the cell texts with both '.' and '/' replaced by
                        // the culture's decimal separator; with "." as the separator, "12/5"
                        // becomes "12.5". They feed only the b7, b9, b11 and b16 calculations,
                        // while the format checks parse the raw cell text. A cell whose Value is
                        // null stays null here, which the calculations read as 0.
                        var tsstam = datagridviewBody.Rows[x].Cells["tsstam"].Value?.ToString().Replace('.', decimalSeparator).Replace('/', decimalSeparator);
                        var vam = datagridviewBody.Rows[x].Cells["vam"].Value?.ToString().Replace('.', decimalSeparator).Replace('/', decimalSeparator);
                        var adis = datagridviewBody.Rows[x].Cells["adis"].Value?.ToString().Replace('.', decimalSeparator).Replace('/', decimalSeparator);
                        var odam = datagridviewBody.Rows[x].Cells["odam"].Value?.ToString().Replace('.', decimalSeparator).Replace('/', decimalSeparator);
                        var olam = datagridviewBody.Rows[x].Cells["olam"].Value?.ToString().Replace('.', decimalSeparator).Replace('/', decimalSeparator);
                        var vra = datagridviewBody.Rows[x].Cells["vra"].Value?.ToString().Replace('.', decimalSeparator).Replace('/', decimalSeparator);
                        var dis = datagridviewBody.Rows[x].Cells["dis"].Value?.ToString().Replace('.', decimalSeparator).Replace('/', decimalSeparator);
                        var prdis = datagridviewBody.Rows[x].Cells["prdis"].Value?.ToString().Replace('.', decimalSeparator).Replace('/', decimalSeparator);
                        var fee = datagridviewBody.Rows[x].Cells["fee"].Value?.ToString().Replace('.', decimalSeparator).Replace('/', decimalSeparator);
                        // Every column check on this goods row makes its own row and calls
                        // CreateCells on it, so several failures on one goods row become several
                        // error rows in griderror.
                        DataGridViewRow gridViewRow22 = new DataGridViewRow();
                        gridViewRow22.CreateCells(griderror);
                        // The line checks test for null with "Value?.ToString().Trim() == null".
                        // That is true only when the cell has no value at all. An empty or blank
                        // string is not null, so it falls through to the parse test instead.
                        isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["sstid"].Value?.ToString().Trim(), out quantity);
                        // For type 3, a missing product id skips this branch and is then caught by
                        // the format rule below it, because that rule also tests for a null value.
                        if (datagridviewBody.Rows[x].Cells["sstid"].Value?.ToString().Trim() == null && GetInty(cmbinty.Text).ToString() != "3")
                        {
                            datagridviewBody.Rows[x].Cells["sstid"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["sstid"].ToolTipText = ". شناسه کالا / خدمت در صورتحساب اجباری می باشد";
                            gridViewRow22.Cells[0].Value = "b1";
                            gridViewRow22.Cells[1].Value = "شماره اقتصادی خریدار در صورتحساب نوع 1الزامی است  .*";
                            gridViewRow22.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow22);
                        }
                        else if (!isAmount || datagridviewBody.Rows[x].Cells["sstid"].Value == null || (datagridviewBody.Rows[x].Cells["sstid"].Value.ToString().Trim().Length != 13))
                        {
                            // The id must parse and trim to exactly 13 characters: "1234567890123"
                            // passes, while a 12-digit id or one containing a letter fails.
                            // TryParse also allows a sign or a decimal mark, so a 13-character
                            // text such as "-123456789012" passes too.
                            datagridviewBody.Rows[x].Cells["sstid"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["sstid"].ToolTipText = "شناسه کالا به صورت عددی و 13 کاراکتر باید باش";
                            gridViewRow22.Cells[0].Value = "b1";
                            gridViewRow22.Cells[1].Value = " شناسه کالا به صورت عددی و 13 کاراکتر باید باشد .*";
                            gridViewRow22.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow22);
                        }
                        // The quantity uses code b2 and has only the missing-value branch.
                        DataGridViewRow gridViewRow23 = new DataGridViewRow();
                        gridViewRow23.CreateCells(griderror);
                        // The quantity is only required to be present, and only outside type 3.
                        // Its format is not checked here; a quantity that is not a number fails
                        // the amount-before-discount product further down.
                        isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["am"].Value?.ToString().Trim(), out quantity);
                        // Under type 3, a quantity cell with no value adds no error here, because
                        // there is no format branch to catch it. The b7 calculation then reads it
                        // as 0, so any prdis on that line that does not round to 0 is flagged
                        // there.
                        if (datagridviewBody.Rows[x].Cells["am"].Value?.ToString().Trim() == null && GetInty(cmbinty.Text).ToString() != "3")
                        {
                            datagridviewBody.Rows[x].Cells["am"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["am"].ToolTipText = "درج تعداد کالا/خدمت در صورتحساب الزامی است. ";
                            gridViewRow23.Cells[0].Value = "b2";
                            gridViewRow23.Cells[1].Value = " درج تعداد کالا/خدمت در صورتحساب الزامی است .*";
                            gridViewRow23.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow23);
                        }


                        DataGridViewRow gridViewRow24 = new DataGridViewRow();
                        gridViewRow24.CreateCells(griderror);
                        // The unit price is required outside type 3 and must parse as a double in
                        // the current culture. The raw cell text is parsed here, not the
                        // separator-adjusted fee.
                        isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["fee"].Value?.ToString().Trim(), out quantity);

                        // Outside type 3, a fee cell with no value reports the missing-value
                        // error. Under type 3 the first branch is skipped, TryParse of null fails,
                        // and the format error below is reported for the same empty cell, so a
                        // type 3 line still cannot leave the fee empty.
                        if (datagridviewBody.Rows[x].Cells["fee"].Value?.ToString().Trim() == null && GetInty(cmbinty.Text).ToString() != "3")
                        {
                            datagridviewBody.Rows[x].Cells["fee"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["fee"].ToolTipText = "درج قیمت واحد الزامی است. ";
                            gridViewRow24.Cells[0].Value = "b3";
                            gridViewRow24.Cells[1].Value = " درج قیمت واحد الزامی است.*";
                            gridViewRow24.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow24);
                        }
                        else if (!isAmount)
                        {
                            datagridviewBody.Rows[x].Cells["fee"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["fee"].ToolTipText = "فرمت قیمت واحد درست وارد نشده است.. ";
                            gridViewRow24.Cells[0].Value = "b3";
                            gridViewRow24.Cells[1].Value = " فرمت قیمت واحد درست وارد نشده است.*";
                            gridViewRow24.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow24);
                        }

                        // The foreign-currency columns are required only for pattern 2: the
                        // currency amount, a 3-character numeric currency type and the exchange
                        // rate to rial.
                        if (GetInp(cmbinp.Text).ToString() == "2")
                        {
                            // These three checks run on every goods row, so a pattern 2 invoice
                            // with two lines that both lack these columns reports each of b4, b5
                            // and b6 twice.
                            DataGridViewRow gridViewRow25 = new DataGridViewRow();
                            gridViewRow25.CreateCells(griderror);
                            isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["cfee"].Value?.ToString().Trim(), out quantity);
                            // The currency amount uses code b4 and is tested only for presence and
                            // number format; it is not compared with fee or with any rial amount
                            // here.
                            if (datagridviewBody.Rows[x].Cells["cfee"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[x].Cells["cfee"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["cfee"].ToolTipText = "درج میزان ارز در صورتحساب الگوی  دوم الزامی است";
                                gridViewRow25.Cells[0].Value = "b4";
                                gridViewRow25.Cells[1].Value = " درج میزان ارز در صورتحساب الگوی  دوم الزامی است.*";
                                gridViewRow25.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow25);
                            }
                            else if (!isAmount)
                            {
                                datagridviewBody.Rows[x].Cells["cfee"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["cfee"].ToolTipText = "درج میزان ارز به صورت عدد اعشاری وارد شود.";
                                gridViewRow25.Cells[0].Value = "b4";
                                gridViewRow25.Cells[1].Value = " میزان ارز باید به صورت اعشاری باشد.*";
                                gridViewRow25.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow25);
                            }
                            DataGridViewRow gridViewRow26 = new DataGridViewRow();
                            gridViewRow26.CreateCells(griderror);
                            isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["cut"].Value?.ToString().Trim(), out quantity);

                            if (datagridviewBody.Rows[x].Cells["cut"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[x].Cells["cut"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["cut"].ToolTipText = "نوع ارز وارد نشده است.";
                                gridViewRow26.Cells[0].Value = "b5";
                                gridViewRow26.Cells[1].Value = "نوع ارز با توجه به نوع و الگوی صورتحساب الزامی است..*";
                                gridViewRow26.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow26);
                            }
                            else if (!isAmount || datagridviewBody.Rows[x].Cells["cut"].Value?.ToString().Trim().Length != 3)
                            {
                                // The currency type must parse and trim to exactly 3 characters:
                                // "123" passes, while "12" or a three-letter text fails.
                                datagridviewBody.Rows[x].Cells["cut"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["cut"].ToolTipText = "عدد وارد شده برای نوع ارز باید مطابق الگوی نوع ارز باشد.";
                                gridViewRow26.Cells[0].Value = "b5";
                                gridViewRow26.Cells[1].Value = "عدد وارد شده برای نوع ارز باید مطابق الگوی نوع ارز باشد..*";
                                gridViewRow26.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow26);
                            }
                            DataGridViewRow gridViewRow27 = new DataGridViewRow();
                            gridViewRow27.CreateCells(griderror);
                            // The exchange rate uses code b6 and is checked only for presence and
                            // number format; this method does not multiply it by cfee or compare
                            // it with any amount.
                            isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["exr"].Value?.ToString().Trim(), out quantity);
                            if (datagridviewBody.Rows[x].Cells["exr"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[x].Cells["exr"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["exr"].ToolTipText = "درج نرخ برابری ارز با ریال در صورتحساب با الگوی دوم الزامی است.";
                                gridViewRow27.Cells[0].Value = "b6";
                                gridViewRow27.Cells[1].Value = "درج نرخ برابری ارز با ریال در صورتحساب با الگوی دوم الزامی است..*";
                                gridViewRow27.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow27);
                            }
                            else if (!isAmount)
                            {
                                datagridviewBody.Rows[x].Cells["exr"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["exr"].ToolTipText = "قالب نرخ برابری ارز با ریال در صورتحساب با الگوی دوم اشتباه  است.";
                                gridViewRow27.Cells[0].Value = "b6";
                                gridViewRow27.Cells[1].Value = "قالب نرخ برابری ارز با ریال در صورتحساب با الگوی دوم اشتباه است..*";
                                gridViewRow27.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow27);
                            }
                        }

                        DataGridViewRow gridViewRow28 = new DataGridViewRow();
                        gridViewRow28.CreateCells(griderror);
                        // The amount before discount must be present and numeric. Only when it is,
                        // it is compared with quantity × unit price; a quantity or unit price that
                        // is not a number fails that comparison. A missing value counts as 0.
                        isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["prdis"].Value?.ToString().Trim(), out quantity);

                        // A prdis cell with no value gives only the missing-value error, and
                        // neither the format test nor the calculation test below runs for it.
                        if (datagridviewBody.Rows[x].Cells["prdis"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[x].Cells["prdis"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["prdis"].ToolTipText = "درج مبلغ قبل از تخفیف در صورتحساب الزامی است.";
                            gridViewRow28.Cells[0].Value = "b7";
                            gridViewRow28.Cells[1].Value = "درج مبلغ قبل از تخفیف در صورتحساب الزامی است..*";
                            gridViewRow28.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow28);
                        }
                        else if (!isAmount)
                        {
                            // A prdis that fails to parse is reported here, and the calculation
                            // branch is then skipped for this line.
                            datagridviewBody.Rows[x].Cells["prdis"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["prdis"].ToolTipText = "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است.";
                            gridViewRow28.Cells[0].Value = "b7";
                            gridViewRow28.Cells[1].Value = "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است..*";
                            gridViewRow28.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow28);
                        }
                        else if (!double.TryParse(datagridviewBody.Rows[x].Cells["am"].Value?.ToString() ?? "0", out quantity) || !double.TryParse(fee ?? "0", out quantity)
                            || Convert.ToInt64(Convert.ToDecimal(prdis)) != Convert.ToInt64((Convert.ToDecimal(datagridviewBody.Rows[x].Cells["am"].Value) * Convert.ToDecimal(fee))))
                        {
                            // Each side is rounded to a whole number with Convert.ToInt64, which
                            // sends halves to the even neighbour. For example, am 3 and fee 333.4
                            // give 1000.2, which becomes 1000, so prdis 1000 passes and 1001
                            // fails. The quantity goes to Convert.ToDecimal as the raw cell value,
                            // without the separator rewrite that fee and prdis received.
                            datagridviewBody.Rows[x].Cells["prdis"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["prdis"].ToolTipText = "محاسبه مبلغ قبل از تخفیف اشتباه است..";
                            gridViewRow28.Cells[0].Value = "b7";
                            gridViewRow28.Cells[1].Value = "محاسبه مبلغ قبل از تخفیف اشتباه است...*";
                            gridViewRow28.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow28);
                        }
                        DataGridViewRow gridViewRow30 = new DataGridViewRow();
                        gridViewRow30.CreateCells(griderror);
                        // The discount must be present and must parse as a number.
                        isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["dis"].Value?.ToString().Trim(), out quantity);
                        // The discount uses code b8 and has no calculation test of its own; it is
                        // checked against prdis and adis only through the b9 rule below.
                        if (datagridviewBody.Rows[x].Cells["dis"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[x].Cells["dis"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["dis"].ToolTipText = "درج مبلغ  تخفیف در صورتحساب الزامی است.";
                            gridViewRow30.Cells[0].Value = "b8";
                            gridViewRow30.Cells[1].Value = "درج مبلغ  تخفیف در صورتحساب الزامی است...*";
                            gridViewRow30.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow30);
                        }
                        else if (!isAmount)
                        {
                            datagridviewBody.Rows[x].Cells["dis"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["dis"].ToolTipText = "قالب مبلغ  تخفیف در صورتحساب اشتباه است.";
                            gridViewRow30.Cells[0].Value = "b8";
                            gridViewRow30.Cells[1].Value = "قالب مبلغ  تخفیف در صورتحساب اشتباه است..*";
                            gridViewRow30.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow30);
                        }
                        DataGridViewRow gridViewRow31 = new DataGridViewRow();
                        gridViewRow31.CreateCells(griderror);
                        // The amount after discount must be present and must parse as a number.
                        isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["adis"].Value?.ToString().Trim(), out quantity);
                        // The amount after discount uses code b9. Its row object is shared by the
                        // missing, format and calculation branches, and only one of them can run.
                        if (datagridviewBody.Rows[x].Cells["adis"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[x].Cells["adis"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["adis"].ToolTipText = "درج مبلغ قبل از تخفیف در صورتحساب الزامی است.";
                            gridViewRow31.Cells[0].Value = "b9";
                            gridViewRow31.Cells[1].Value = "درج مبلغ قبل از تخفیف در صورتحساب الزامی است..*";
                            gridViewRow31.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow31);
                        }
                        else if (!isAmount)
                        {
                            datagridviewBody.Rows[x].Cells["adis"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["adis"].ToolTipText = "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است.";
                            gridViewRow31.Cells[0].Value = "b9";
                            gridViewRow31.Cells[1].Value = "قالب مبلغ قبل از تخفیف در صورتحساب اشتباه است..*";
                            gridViewRow31.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow31);
                        }
                        // This runs only when the b9 checks above passed; an amount before discount
                        // or a discount that is not a number fails it. Each value is rounded to a
                        // whole number first, and then amount after discount must equal amount
                        // before discount minus discount. For example, 1000 − 150 = 850, so adis
                        // must round to 850. A missing value counts as 0.
                        else if (!double.TryParse(prdis ?? "0", out quantity) || !double.TryParse(dis ?? "0", out quantity)
                            || Convert.ToInt64(Convert.ToDecimal(adis)) != (Convert.ToInt64(Convert.ToDecimal(prdis)) - Convert.ToInt64(Convert.ToDecimal(dis))))
                        {
                            // Each value is rounded on its own before the subtraction, so the
                            // result can differ from rounding the exact difference. With prdis
                            // 1000.4, dis 150.6 and adis 850, the check computes 1000 − 151 = 849
                            // and flags the line, although 1000.4 − 150.6 is 849.8.
                            datagridviewBody.Rows[x].Cells["adis"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["adis"].ToolTipText = "محاسبه مبلغ پس از تخفیف اشتباه است..";
                            gridViewRow31.Cells[0].Value = "b9";
                            gridViewRow31.Cells[1].Value = "محاسبه مبلغ پس از تخفیف اشتباه است...*";
                            gridViewRow31.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow31);
                        }
                        DataGridViewRow gridViewRow32 = new DataGridViewRow();
                        gridViewRow32.CreateCells(griderror);
                        // The VAT rate must be present and numeric. It is read as a percentage in
                        // the VAT amount formula below.
                        isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["vra"].Value?.ToString().Trim(), out quantity);
                        // The VAT rate uses code b10 and has no range check, so 0, 9 or 150 all
                        // pass as long as they parse.
                        if (datagridviewBody.Rows[x].Cells["vra"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[x].Cells["vra"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["vra"].ToolTipText = "درج نرخ مالیات بر ارزش افزوده در صورتحساب الزامی است.";
                            gridViewRow32.Cells[0].Value = "b10";
                            gridViewRow32.Cells[1].Value = "درج نرخ مالیات بر ارزش افزوده در صورتحساب الزامی است...*";
                            gridViewRow32.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow32);
                        }
                        else if (!isAmount)
                        {
                            datagridviewBody.Rows[x].Cells["vra"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["vra"].ToolTipText = " قالب نرخ مالیات بر ارزش افزوده در صورتحساب باید اعشاری باشد  .";
                            gridViewRow32.Cells[0].Value = "b10";
                            gridViewRow32.Cells[1].Value = "قالب نرخ مالیات بر ارزش افزوده در صورتحساب باید اعشاری باشد ..*";
                            gridViewRow32.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow32);
                        }

                        DataGridViewRow gridViewRow33 = new DataGridViewRow();
                        gridViewRow33.CreateCells(griderror);
                        // The VAT amount must be present and must parse as a number.
                        isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["vam"].Value?.ToString().Trim(), out quantity);

                        // The VAT amount uses code b11. As with prdis and adis, a missing value
                        // blocks both the format test and the calculation test.
                        if (datagridviewBody.Rows[x].Cells["vam"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[x].Cells["vam"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["vam"].ToolTipText = "درج مبلغ مالیات بر ارزش افزوده در صورتحساب الزامی است.";
                            gridViewRow33.Cells[0].Value = "b11";
                            gridViewRow33.Cells[1].Value = "درج مبلغ مالیات بر ارزش افزوده در صورتحساب الزامی   می باشد ..*";
                            gridViewRow33.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow33);
                        }

                        else if (!isAmount)
                        {
                            // A VAT amount that does not parse is reported here, so the
                            // calculation below runs only for values that passed this test.
                            datagridviewBody.Rows[x].Cells["vam"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["vam"].ToolTipText = "قالب مبلغ مالیات بر ارزش افزوده در صورتحساب اعشاری است.";
                            gridViewRow33.Cells[0].Value = "b11";
                            gridViewRow33.Cells[1].Value = "قالب مبلغ مالیات بر ارزش افزوده در صورتحساب باید اعشاری باشد ..*";
                            gridViewRow33.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow33);
                        }
                        // The expected VAT is the amount after discount times the rate divided by
                        // 100, rounded down. For example, 850 × 9 / 100 = 76.5, which gives 76, so
                        // vam must be exactly 76. The comparison is exact between doubles, with no
                        // tolerance. It runs only when the b11 checks above passed; an amount after
                        // discount or a rate that is not a number fails it.
                        else if (!double.TryParse(adis ?? "0", out quantity) || !double.TryParse(vra ?? "0", out quantity)
                            || Convert.ToDouble(vam) != Math.Floor(Convert.ToDouble(adis) * (Convert.ToDouble(vra) / 100)))
                        {
                            // Math.Floor rounds toward negative infinity, so a negative product
                            // such as −76.5 gives −77. vam itself is not rounded before the
                            // comparison, so vam 76 matches an expected 76 but 76.4 does not.
                            datagridviewBody.Rows[x].Cells["vam"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["vam"].ToolTipText = "محاسبه مبلغ مالیات بر ارزش افزوده در صورتحساب اشتباه  است.";
                            gridViewRow33.Cells[0].Value = "b11";
                            gridViewRow33.Cells[1].Value = "محاسبه مبلغ مالیات بر ارزش افزوده در صورتحساب اشتباه است ..*";
                            gridViewRow33.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow33);
                        }

                        // Pattern 3 also requires the making charge, seller
                        // profit, commission and their combined total. Each is checked for
                        // presence and number format only; their sum is not compared with tcpbs
                        // here.
                        if (GetInp(cmbinp.Text).ToString() == "3")
                        {
                            // The four pattern 3 columns use codes b12 to b15 and are checked on
                            // every goods row, each on its own, so one line can report all four.
                            DataGridViewRow gridViewRow34 = new DataGridViewRow();
                            gridViewRow34.CreateCells(griderror);
                            isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["consfee"].Value?.ToString().Trim(), out quantity);
                            if (datagridviewBody.Rows[x].Cells["consfee"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[x].Cells["consfee"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["consfee"].ToolTipText = "درج اجرت ساخت در صورتحساب با الگوی 3 الزامی است.";
                                gridViewRow34.Cells[0].Value = "b12";
                                gridViewRow34.Cells[1].Value = "درج اجرت ساخت در صورتحساب با الگوی 3 الزامی است ..*";
                                gridViewRow34.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow34);
                            }
                            else if (!isAmount)
                            {
                                datagridviewBody.Rows[x].Cells["consfee"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["consfee"].ToolTipText = "قالب مبلغ اجرت ساخت در صورتحساب با الگوی 3 اشتباه است.";
                                gridViewRow34.Cells[0].Value = "b12";
                                gridViewRow34.Cells[1].Value = "قالب مبلغ اجرت ساخت در صورتحساب با الگوی 3 اشتباه است ..*";
                                gridViewRow34.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow34);
                            }
                            // Seller profit uses code b13, with the same missing-then-numeric
                            // order as the making charge above.
                            DataGridViewRow gridViewRow35 = new DataGridViewRow();
                            gridViewRow35.CreateCells(griderror);
                            isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["spro"].Value?.ToString().Trim(), out quantity);
                            if (datagridviewBody.Rows[x].Cells["spro"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[x].Cells["spro"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["spro"].ToolTipText = "درج سود فروشنده در صورتحساب با الگوی 3 الزامی است.";
                                gridViewRow35.Cells[0].Value = "b13";
                                gridViewRow35.Cells[1].Value = "درج سود فروشنده در صورتحساب با الگوی 3 الزامی است ..*";
                                gridViewRow35.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow35);
                            }
                            else if (!isAmount)
                            {
                                datagridviewBody.Rows[x].Cells["spro"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["spro"].ToolTipText = "قالب مبلغ سود فروشنده در صورتحساب با الگوی 3 اشتباه است.";
                                gridViewRow35.Cells[0].Value = "b13";
                                gridViewRow35.Cells[1].Value = "قالب مبلغ سود فروشنده در صورتحساب با الگوی 3 اشتباه است ..*";
                                gridViewRow35.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow35);
                            }
                            // The commission uses code b14 and follows the same two-step order.
                            DataGridViewRow gridViewRow36 = new DataGridViewRow();
                            gridViewRow36.CreateCells(griderror);
                            isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["bros"].Value?.ToString().Trim(), out quantity);
                            if (datagridviewBody.Rows[x].Cells["bros"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[x].Cells["bros"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["bros"].ToolTipText = "درج حق العمل در صورتحساب با الگوی 3 الزامی است.";
                                gridViewRow36.Cells[0].Value = "b14";
                                gridViewRow36.Cells[1].Value = "درج حق العمل در صورتحساب با الگوی 3 الزامی است ..*";
                                gridViewRow36.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow36);
                            }
                            else if (!isAmount)
                            {
                                datagridviewBody.Rows[x].Cells["bros"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["bros"].ToolTipText = "قالب مبلغ حق العمل کاری در صورتحساب با الگوی 3 اشتباه است.";
                                gridViewRow36.Cells[0].Value = "b14";
                                gridViewRow36.Cells[1].Value = "قالب مبلغ حق العمل کاری در صورتحساب با الگوی 3 اشتباه است ..*";
                                gridViewRow36.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow36);
                            }

                            // The combined total uses code b15, the last of the pattern 3 columns.
                            DataGridViewRow gridViewRow37 = new DataGridViewRow();
                            gridViewRow37.CreateCells(griderror);
                            isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["tcpbs"].Value?.ToString().Trim(), out quantity);
                            if (datagridviewBody.Rows[x].Cells["tcpbs"].Value?.ToString().Trim() == null)
                            {
                                datagridviewBody.Rows[x].Cells["tcpbs"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["tcpbs"].ToolTipText = "جمع کل اجرت- حق العمل و سود در صورتحساب الگوی 3 الزامی است.";
                                gridViewRow37.Cells[0].Value = "b15";
                                gridViewRow37.Cells[1].Value = "جمع کل اجرت- حق العمل و سود در صورتحساب الگوی 3 الزامی است ..*";
                                gridViewRow37.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow37);
                            }
                            else if (!isAmount)
                            {
                                datagridviewBody.Rows[x].Cells["tcpbs"].Style.BackColor = System.Drawing.Color.LightPink;
                                datagridviewBody.Rows[x].Cells["tcpbs"].ToolTipText = "قالب مبلغ جمع کل اجرت- حق العمل و سود در صورتحساب با الگوی 3 اشتباه است.";
                                gridViewRow37.Cells[0].Value = "b15";
                                gridViewRow37.Cells[1].Value = "قالب مبلغ حق جمع کل اجرت- حق العمل و سود در صورتحساب با الگوی 3 اشتباه است ..*";
                                gridViewRow37.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRow37);
                            }
                        }

                        DataGridViewRow gridViewRow38 = new DataGridViewRow();
                        gridViewRow38.CreateCells(griderror);
                        // The line total must be present and must parse as a number.
                        isAmount = double.TryParse(datagridviewBody.Rows[x].Cells["tsstam"].Value?.ToString().Trim(), out quantity);
                        // The line total uses code b16. A missing value stops both the format test
                        // and the sum test.
                        if (datagridviewBody.Rows[x].Cells["tsstam"].Value?.ToString().Trim() == null)
                        {
                            datagridviewBody.Rows[x].Cells["tsstam"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["tsstam"].ToolTipText = "درج کل مبلغ کالا/خدمت در صورتحساب الزامی است.";
                            gridViewRow38.Cells[0].Value = "b16";
                            gridViewRow38.Cells[1].Value = "درج کل مبلغ کالا/خدمت در صورتحساب الزامی است ..*";
                            gridViewRow38.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow38);
                        }
                        else if (!isAmount)
                        {
                            datagridviewBody.Rows[x].Cells["tsstam"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["tsstam"].ToolTipText = "قالب مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است.";
                            gridViewRow38.Cells[0].Value = "b16";
                            gridViewRow38.Cells[1].Value = "قالب مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است ..*";
                            gridViewRow38.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow38);
                        }
                        // When the b16 checks above passed, the line total must equal exactly the
                        // VAT amount plus the amount after discount plus the other tax and other
                        // levy amounts ("odam" and "olam"). For example, 76 + 850 + 0 + 0 = 926.
                        // Missing parts count as 0, a part that is not a number fails the check,
                        // and the double comparison has no tolerance, so a fractional amount that
                        // is off by a rounding step is flagged.
                        else if (!double.TryParse(vam ?? "0", out quantity) || !double.TryParse(adis ?? "0", out quantity) || !double.TryParse(odam ?? "0", out quantity) || !double.TryParse(olam ?? "0", out quantity)
                            || Convert.ToDouble(tsstam) != (Convert.ToDouble(vam) + Convert.ToDouble(adis) + Convert.ToDouble(odam) + Convert.ToDouble(olam)))
                        {
                            // Unlike b7 and b9, nothing is rounded here: vam 76 and adis 850.5,
                            // with no other taxes or levies, require tsstam to be exactly 926.5.
                            datagridviewBody.Rows[x].Cells["tsstam"].Style.BackColor = System.Drawing.Color.LightPink;
                            datagridviewBody.Rows[x].Cells["tsstam"].ToolTipText = "محاسبه مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است.";
                            gridViewRow38.Cells[0].Value = "b16";
                            gridViewRow38.Cells[1].Value = "محاسبه مبلغ جمع کل کالا/خدمت در صورتحساب  اشتباه است ..*";
                            gridViewRow38.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                            this.griderror.Rows.Add(gridViewRow38);
                        }
                    }
                }
                #endregion
                #region PaymentRegion
                // Payment rows are looped for every invoice, but their fields are checked only
                // for type 3. For other types the loop adds nothing.
                if (paymentDataGrid.Rows.Count > 0)
                {
                    // The type test is repeated inside the loop for each payment row rather than
                    // once before it, and it gives the same result every time.
                    for (int c = 0; c < paymentDataGrid.Rows.Count; c++)
                    {
                        // For other types, payment rows are neither checked nor highlighted here,
                        // yet sendtextforsendinvoice still copies them into payments.
                        if (GetInty(cmbinty.Text).ToString() == "3")
                        {
                            // Payment errors continue the body numbering with codes b17 to b23
                            // and, like goods errors, carry no row number; the pink cell in
                            // paymentDataGrid is what shows which payment failed.
                            DataGridViewRow gridViewRowPClosingUp = new DataGridViewRow();
                            gridViewRowPClosingUp.CreateCells(griderror);

                            // Each payment field must be present, meaning its cell value is not
                            // null, and must parse as a double in the current culture. This covers
                            // the switch number, acceptor number, terminal number, trace number,
                            // card number and payer id.
                            isAmount = double.TryParse(paymentDataGrid.Rows[c].Cells["iinn"].Value?.ToString().Trim(), out quantity);
                            if (paymentDataGrid.Rows[c].Cells["iinn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[c].Cells["iinn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["iinn"].ToolTipText = "درج شماره سوئیچ پرداخت الزامی  در صورتحساب نوع 3است..";
                                gridViewRowPClosingUp.Cells[0].Value = "b17";
                                gridViewRowPClosingUp.Cells[1].Value = "درج شماره سوئیچ پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                gridViewRowPClosingUp.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingUp);
                            }

                            else if (!isAmount)
                            {
                                paymentDataGrid.Rows[c].Cells["iinn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["iinn"].ToolTipText = " شماره سوئیچ پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                gridViewRowPClosingUp.Cells[0].Value = "b17";
                                gridViewRowPClosingUp.Cells[1].Value = "شماره سوئیچ پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                gridViewRowPClosingUp.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingUp);
                            }
                            DataGridViewRow gridViewRowPClosingUpq = new DataGridViewRow();
                            gridViewRowPClosingUpq.CreateCells(griderror);
                            // The acceptor number uses code b18, with the same
                            // missing-then-numeric order as the switch number.
                            isAmount = double.TryParse(paymentDataGrid.Rows[c].Cells["acn"].Value?.ToString().Trim(), out quantity);
                            if (paymentDataGrid.Rows[c].Cells["acn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[c].Cells["acn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["acn"].ToolTipText = "درج شماره پذیرنده پرداخت الزامی  در صورتحساب نوع 3است..";
                                gridViewRowPClosingUpq.Cells[0].Value = "b18";
                                gridViewRowPClosingUpq.Cells[1].Value = "درج شماره پذیرنده پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                gridViewRowPClosingUpq.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingUpq);
                            }

                            else if (!isAmount)
                            {
                                paymentDataGrid.Rows[c].Cells["acn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["acn"].ToolTipText = " شماره پذیرنده پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                gridViewRowPClosingUpq.Cells[0].Value = "b18";
                                gridViewRowPClosingUpq.Cells[1].Value = "شماره پذیرنده پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                gridViewRowPClosingUpq.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingUpq);
                            }
                            DataGridViewRow gridViewRowPClosingUpi = new DataGridViewRow();
                            gridViewRowPClosingUpi.CreateCells(griderror);
                            // The terminal number uses code b19; its length is not checked.
                            isAmount = double.TryParse(paymentDataGrid.Rows[c].Cells["trmn"].Value?.ToString().Trim(), out quantity);
                            if (paymentDataGrid.Rows[c].Cells["trmn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[c].Cells["trmn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["trmn"].ToolTipText = "درج شماره پایانه پرداخت الزامی  در صورتحساب نوع 3است..";
                                gridViewRowPClosingUpi.Cells[0].Value = "b19";
                                gridViewRowPClosingUpi.Cells[1].Value = "درج شماره پایانه پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                gridViewRowPClosingUpi.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingUpi);
                            }
                            else if (!isAmount)
                            {
                                paymentDataGrid.Rows[c].Cells["trmn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["trmn"].ToolTipText = " شماره پایانه پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                gridViewRowPClosingUpi.Cells[0].Value = "b19";
                                gridViewRowPClosingUpi.Cells[1].Value = "شماره پایانه پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                gridViewRowPClosingUpi.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingUpi);
                            }
                            DataGridViewRow gridViewRowPClosingUpu = new DataGridViewRow();
                            gridViewRowPClosingUpu.CreateCells(griderror);
                            // The trace number uses code b20. Any text double.TryParse accepts
                            // passes, including a decimal or signed value.
                            isAmount = double.TryParse(paymentDataGrid.Rows[c].Cells["trn"].Value?.ToString().Trim(), out quantity);
                            if (paymentDataGrid.Rows[c].Cells["trn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[c].Cells["trn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["trn"].ToolTipText = "درج شماره پیگیری پرداخت الزامی  در صورتحساب نوع 3است..";
                                gridViewRowPClosingUpu.Cells[0].Value = "b20";
                                gridViewRowPClosingUpu.Cells[1].Value = "درج شماره پیگیری پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                gridViewRowPClosingUpu.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingUpu);
                            }
                            else if (!isAmount)
                            {
                                paymentDataGrid.Rows[c].Cells["trn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["trn"].ToolTipText = " شماره پیگیری پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                gridViewRowPClosingUpu.Cells[0].Value = "b20";
                                gridViewRowPClosingUpu.Cells[1].Value = "شماره پیگیری پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                gridViewRowPClosingUpu.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingUpu);
                            }
                            // Card number of the payer ("pcn"), code b21: it must be present and
                            // numeric, like the trace number above.
                            DataGridViewRow gridViewRowPClosing = new DataGridViewRow();
                            gridViewRowPClosing.CreateCells(griderror);
                            // Only the parse flag is kept, so a long card number that a double
                            // cannot hold exactly still passes; its length and digit count are not
                            // checked.
                            isAmount = double.TryParse(paymentDataGrid.Rows[c].Cells["pcn"].Value?.ToString().Trim(), out quantity);
                            if (paymentDataGrid.Rows[c].Cells["pcn"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[c].Cells["pcn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["pcn"].ToolTipText = "درج شماره کارت پرداخت کننده الزامی  در صورتحساب نوع 3است..";
                                gridViewRowPClosing.Cells[0].Value = "b21";
                                gridViewRowPClosing.Cells[1].Value = "درج شماره کارت پرداخت کننده الزامی  در صورتحساب نوع 3است ..*";
                                gridViewRowPClosing.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosing);
                            }
                            else if (!isAmount)
                            {
                                paymentDataGrid.Rows[c].Cells["pcn"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["pcn"].ToolTipText = " شماره کارت پرداخت کننده   در صورتحساب باید به صورت عددی باشد...";
                                gridViewRowPClosing.Cells[0].Value = "b21";
                                gridViewRowPClosing.Cells[1].Value = "شماره کارت پرداخت کننده   در صورتحساب باید به صورت عددی باشد ..*";
                                gridViewRowPClosing.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosing);
                            }

                            DataGridViewRow gridViewRowPClosingpdt = new DataGridViewRow();
                            gridViewRowPClosingpdt.CreateCells(griderror);
                            // The payment date must be present. It is flagged as malformed only
                            // when it both fails to parse and is not 14 characters long. A
                            // 14-character text passes, and so does any numeric text whatever its
                            // length.
                            isAmount = double.TryParse(paymentDataGrid.Rows[c].Cells["pdt"].Value?.ToString().Trim(), out quantity);
                            if (paymentDataGrid.Rows[c].Cells["pdt"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[c].Cells["pdt"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["pdt"].ToolTipText = "درج تاریخ  پرداخت الزامی  در صورتحساب نوع 3است..";
                                gridViewRowPClosingpdt.Cells[0].Value = "b22";
                                gridViewRowPClosingpdt.Cells[1].Value = "درج  تاریخ پرداخت الزامی  در صورتحساب نوع 3است ..*";
                                gridViewRowPClosingpdt.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingpdt);
                            }

                            else if (!isAmount && (paymentDataGrid.Rows[c].Cells["pdt"].Value?.ToString().Trim().Length != 14))
                            {
                                paymentDataGrid.Rows[c].Cells["pdt"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["pdt"].ToolTipText = " شماره تاریخ پرداخت   در صورتحساب باید به صورت عددی باشد...";
                                gridViewRowPClosingpdt.Cells[0].Value = "b22";
                                gridViewRowPClosingpdt.Cells[1].Value = "شماره تاریخ پرداخت   در صورتحساب باید به صورت عددی باشد ..*";
                                gridViewRowPClosingpdt.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingpdt);
                            }


                            DataGridViewRow gridViewRowPClosingpid = new DataGridViewRow();
                            gridViewRowPClosingpid.CreateCells(griderror);
                            // The payer's national or comprehensive id must be present and must
                            // parse as a number. Its length is not checked.
                            isAmount = double.TryParse(paymentDataGrid.Rows[c].Cells["pid"].Value?.ToString().Trim(), out quantity);
                            // The payer id uses code b23 and is the last check; after it, the loop
                            // moves on to the next payment row.
                            if (paymentDataGrid.Rows[c].Cells["pid"].Value?.ToString().Trim() == null)
                            {
                                paymentDataGrid.Rows[c].Cells["pid"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["pid"].ToolTipText = " درج شماره ملی/فراگیر پرداخت کننده صورتحساب الزامی است...";
                                gridViewRowPClosingpid.Cells[0].Value = "b23";
                                gridViewRowPClosingpid.Cells[1].Value = " درج شماره ملی/فراگیر پرداخت کننده صورتحساب الزامی است ..*";
                                gridViewRowPClosingpid.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingpid);
                            }

                            else if (!isAmount)
                            {
                                paymentDataGrid.Rows[c].Cells["pid"].Style.BackColor = System.Drawing.Color.LightPink;
                                paymentDataGrid.Rows[c].Cells["pid"].ToolTipText = " شماره ملی /کد فراگیر... پرداخت کننده کارت باید عددی باشد....";
                                gridViewRowPClosingpid.Cells[0].Value = "b23";
                                gridViewRowPClosingpid.Cells[1].Value = " شماره ملی /کد فراگیر... پرداخت کننده کارت باید عددی باشد ..*";
                                gridViewRowPClosingpid.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                this.griderror.Rows.Add(gridViewRowPClosingpid);
                            }

                        }
                    }
                }
                #endregion
            }
        }
        #endregion Validation-Invoice
    }
}
