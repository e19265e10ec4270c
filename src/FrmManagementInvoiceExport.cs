/*
 * Windows Forms screen for building an invoice and working with invoices already recorded. Item
 * rows are collected by reopening frmBody, which hands each item back through the static
 * staticBody fields. Payment rows come the same way from FrmPayment through staticpayment, and a
 * status field in each holder tells the loop whether to stop, add and stop, or add and open the
 * dialog again. After items are entered, showsum totals selected body columns into the summary
 * text boxes, and after payments are entered a tax id is computed from the invoice number. The
 * constructor also sets up the shared TaxApiService with the configured fiscal id and private key,
 * then asks the tax service for its server information and a token. initGridInvoice lays out the
 * GridEX invoice list, with hidden key columns, summed amount columns and per-row action buttons.
 */
using Janus.Windows.GridEX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TaxCollectData.Library.Dto.Content;
using AmirCalendar;
using System.Net.NetworkInformation;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Enums;
using TaxCollectData.Library.Dto.Config;
using TaxCollectData.Library.Dto.Properties;
using System.Net;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoiceExport : Form
    {
        public InvoiceDto _InvoiceDto { get; set; }
        public List<InvoiceDto> _InvoiceDtos { get; set; }

        /// <summary>
        /// These static copies are taken from StaticVariable once, when the class is first
        /// initialized, and every instance shares them; a value changed in StaticVariable afterward
        /// is not seen here. The constructor reads StaticVariable directly instead of using these
        /// copies.
        /// </summary>
        static string globalfiscalid = StaticVariable.fiscalid;
        /// <summary>
        /// Unlike its static neighbours, this copy is per instance and is taken again each time a
        /// form is constructed.
        /// </summary>
        string taxpayeid = StaticVariable.taxpayeid;
        static string privatekeytsp = StaticVariable.tspprivatekey;
        static string privatekey = StaticVariable.privatekey;


        /// <summary>
        /// Copies the same source value as globalfiscalid.
        /// </summary>
        static string username = StaticVariable.fiscalid;

        /// <summary>
        /// Shared by every instance and reachable from outside the form; it starts empty.
        /// </summary>
        public static string Atoken = "";

        /// <summary>
        /// Passed together with the invoice number text to GenerateMyTaxId in button2_Click.
        /// </summary>
        private string mytimestamp;
        private InvoiceClass invoiceClass;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txttaxid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txttvam;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtsetm;
        private System.Windows.Forms.TextBox txttadis;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txttdis;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txttprdis;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtsbc;
        private System.Windows.Forms.TextBox txtcrn;
        private System.Windows.Forms.TextBox txttins;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txttbill;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txttodam;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Item grid that button1_Click fills and showsum totals; it is public, so code outside the
        /// form can read or change its rows.
        /// </summary>
        public System.Windows.Forms.DataGridView datagridviewBody;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Payment grid that button2_Click fills; its row count decides whether a tax id is
        /// generated.
        /// </summary>
        public System.Windows.Forms.DataGridView paymentDataGrid;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txttax17;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txttvop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtinsp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtcap;
        /// <summary>
        /// button2_Click reaches the payment cells through column-name strings equal to these field
        /// names (iinn, acn, trmn, trn, pcn, pid, pdt), so renaming a column breaks those lookups.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn iinn;
        private System.Windows.Forms.DataGridViewTextBoxColumn acn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trmn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pcn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid;
        private System.Windows.Forms.DataGridViewTextBoxColumn pdt;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtft;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox cmbinp;
        private System.Windows.Forms.ComboBox cmbins;
        private System.Windows.Forms.ComboBox cmbinty;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TextBox txtbpn;
        private System.Windows.Forms.ComboBox cmbtob;
        private System.Windows.Forms.TextBox txtbpc;
        private System.Windows.Forms.TextBox txtbid;
        private System.Windows.Forms.TextBox txtbbc;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DataGridView griderror;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn error;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.TextBox txttinb;
        private Janus.Windows.GridEX.GridEX dataGridViewInvoice;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txttocv;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txttorv;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnSendData;
        private System.Windows.Forms.Button btnClearForm;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.TextBox txtIndatim;
        private System.Windows.Forms.TextBox txtinno;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbInsTypeSearch;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbStatusSearch;
        private AmirCalendar.FarsiCalendar txtStartDay;
        private AmirCalendar.FarsiCalendar txtEndDay;
        private System.Windows.Forms.Button btnSearchTaxId;
        private System.Windows.Forms.TextBox txtirtaxid;
        private System.Windows.Forms.Button btnSendInvoice2;
        private System.Windows.Forms.Button btnSendGroup;
        private System.Windows.Forms.TextBox txtSalePostalCode;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.MaskedTextBox txtcdcd;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtcdcn;
        private System.Windows.Forms.TextBox txtbillid;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txttonw;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtscc;
        private System.Windows.Forms.TextBox txtscln;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Janus.Windows.EditControls.UIProgressBar uiProgressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// button1_Click writes the body cells by position, from sstid at 0 through tsstam at 29,
        /// while showsum reads adis, prdis, dis, vam, tsstam and vop by name. Reordering the grid's
        /// columns therefore breaks the row building but not the totals.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn sstid;
        private System.Windows.Forms.DataGridViewTextBoxColumn sstt;
        private System.Windows.Forms.DataGridViewTextBoxColumn mu;
        private System.Windows.Forms.DataGridViewTextBoxColumn am;
        private System.Windows.Forms.DataGridViewTextBoxColumn fee;
        private System.Windows.Forms.DataGridViewTextBoxColumn cfee;
        private System.Windows.Forms.DataGridViewTextBoxColumn nw;
        private Stimulsoft.Controls.Win.DotNetBar.Controls.DataGridViewComboBoxExColumn cut;
        private System.Windows.Forms.DataGridViewTextBoxColumn exr;
        private System.Windows.Forms.DataGridViewTextBoxColumn sscv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ssrv;
        private System.Windows.Forms.DataGridViewTextBoxColumn prdis;
        private System.Windows.Forms.DataGridViewTextBoxColumn dis;
        private System.Windows.Forms.DataGridViewTextBoxColumn adis;
        private System.Windows.Forms.DataGridViewTextBoxColumn vra;
        private System.Windows.Forms.DataGridViewTextBoxColumn vam;
        private System.Windows.Forms.DataGridViewTextBoxColumn odt;
        private System.Windows.Forms.DataGridViewTextBoxColumn odr;
        private System.Windows.Forms.DataGridViewTextBoxColumn odam;
        private System.Windows.Forms.DataGridViewTextBoxColumn olt;
        private System.Windows.Forms.DataGridViewTextBoxColumn olr;
        private System.Windows.Forms.DataGridViewTextBoxColumn olam;
        private System.Windows.Forms.DataGridViewTextBoxColumn consfee;
        private System.Windows.Forms.DataGridViewTextBoxColumn spro;
        private System.Windows.Forms.DataGridViewTextBoxColumn bros;
        private System.Windows.Forms.DataGridViewTextBoxColumn tcpbs;
        private System.Windows.Forms.DataGridViewTextBoxColumn cop;
        private System.Windows.Forms.DataGridViewTextBoxColumn vop;
        private System.Windows.Forms.DataGridViewTextBoxColumn bsrn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tsstam;

        public FrmManagementInvoiceExport()
        {
            InitializeComponent();

            initCombos();


            fillCombos();

            // ServicePointManager settings are process-wide and apply to connections made after
            // this point, so they are set before the tax API is initialized and called below.
            // Assigning SecurityProtocol, rather than OR-ing it, limits it to TLS 1.2 alone.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            // The private key is trimmed so that leading or trailing whitespace from configuration
            // does not reach the signatory config; the second argument is passed as null.
            var taxCoreConfig = new SignatoryConfig(StaticVariable.privatekey.Trim(), null);
            // Init configures the shared TaxApiService.Instance with the fiscal id, the signing
            // config, a SELF_TSP client type and the API base URL. The two TaxApis calls that
            // follow go through the same instance, so Init must run first. Because the instance is
            // shared, this runs again for every new form.
            TaxApiService.Instance.Init(StaticVariable.fiscalid, taxCoreConfig, new NormalProperties(ClientType.SELF_TSP, ""), StaticVariable.TaxApiUrl, null, null);
            // Server information is requested first, then a token.
            var serverInfo1 = TaxApiService.Instance.TaxApis.GetServerInformation();

            var response = TaxApiService.Instance.TaxApis.RequestToken();

        }

        /// <summary>
        /// Sets the style of the invoice list's total row and adds its columns in display order.
        /// Widths are integer percentages of the grid's width at the moment of the call, so a
        /// 1000-pixel grid gives RowNo 50, InvoiceNo 70 and CustomerName 130 pixels.
        /// </summary>
        private void initGridInvoice()
        {
            #region status
            // The total row displays the Sum aggregates set later on the Tdis, Tvam and Tbill
            // columns.
            dataGridViewInvoice.TotalRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
            dataGridViewInvoice.TotalRowFormatStyle.BackColor = Color.FromArgb(255, 255, 128);
            dataGridViewInvoice.TotalRowFormatStyle.FontBold = TriState.True;
            dataGridViewInvoice.TotalRowFormatStyle.ForeColor = Color.Black;
            dataGridViewInvoice.TotalRowFormatStyle.LineAlignment = TextAlignment.Center;
            dataGridViewInvoice.TotalRowFormatStyle.TextAlignment = TextAlignment.Center;
            #endregion

            #region rownumber

            GridEXColumn col_row = new GridEXColumn();
            col_row.Caption = "ردیف";
            col_row.Width = dataGridViewInvoice.Width * 5 / 100;
            col_row.Key = "RowNo";
            col_row.DataMember = "RowNo";
            col_row.HeaderAlignment = TextAlignment.Center;
            dataGridViewInvoice.RootTable.Columns.Add(col_row);

            #endregion

            #region Pid

            // Key columns are added hidden, unselectable and zero-width, so their values stay with
            // each row without being shown.
            GridEXColumn col_pid1 = new GridEXColumn();
            col_pid1.Caption = "مشخصه صورتحساب";
            col_pid1.Key = "InvoicePayaneHeaderId";
            col_pid1.Selectable = false;
            col_pid1.Visible = false;
            col_pid1.Width = 0;
            col_pid1.DataMember = "InvoicePayaneHeaderId";
            dataGridViewInvoice.RootTable.Columns.Add(col_pid1);

            GridEXColumn col_iid = new GridEXColumn();
            col_iid.Caption = "مشخصه صورتحساب";
            col_iid.Key = "InvoiceID";
            col_iid.Selectable = false;
            col_iid.Visible = false;
            col_iid.Width = 0;
            col_iid.DataMember = "InvoiceID";
            dataGridViewInvoice.RootTable.Columns.Add(col_iid);

            GridEXColumn col_ity = new GridEXColumn();
            col_ity.Caption = "نوع صورتحساب";
            col_ity.Key = "Inty";
            col_ity.Selectable = false;
            col_ity.Visible = false;
            col_ity.Width = 0;
            col_ity.DataMember = "Inty";
            dataGridViewInvoice.RootTable.Columns.Add(col_ity);



            #endregion

            #region InvoiceNo

            GridEXColumn col_inno = new GridEXColumn();
            col_inno.Caption = "شماره صورتحساب";
            col_inno.Key = "InvoiceNo";
            col_inno.Width = dataGridViewInvoice.Width * 7 / 100;
            col_inno.FormatMode = Janus.Windows.GridEX.FormatMode.UsePredefinedFormatString;
            // Under .NET custom numeric formatting, 1234567 shows as 1,234,567, and a zero value
            // shows blank because # prints no digit for it.
            col_inno.FormatString = "###,###";
            col_inno.HeaderAlignment = TextAlignment.Center;
            col_inno.TextAlignment = TextAlignment.Center;
            col_inno.DataMember = "InvoiceNo";
            dataGridViewInvoice.RootTable.Columns.Add(col_inno);

            #endregion


            #region InvoiceDate

            // The list gets two date columns: the visible PersianDate column, and InvoiceDate,
            // which is added hidden with a width of one percent.
            var CalColumn = new Janus.Windows.GridEX.GridEXColumn();
            CalColumn.Caption = "تاریخ صورتحساب";
            CalColumn.Key = "PersianDate";
            CalColumn.Width = dataGridViewInvoice.Width * 9 / 100;
            CalColumn.EditType = EditType.CalendarCombo;
            CalColumn.HeaderAlignment = TextAlignment.Center;
            CalColumn.TextAlignment = TextAlignment.Center;
            CalColumn.DataMember = "PersianDate";
            dataGridViewInvoice.RootTable.Columns.Add(CalColumn);

            GridEXColumn col_date = new GridEXColumn();
            col_date.Caption = "تاریخ صورتحساب";
            col_date.Key = "InvoiceDate";
            col_date.Width = dataGridViewInvoice.Width / 100;
            col_date.EditType = EditType.CalendarCombo;
            col_date.HeaderAlignment = TextAlignment.Center;
            col_date.TextAlignment = TextAlignment.Center;
            col_date.DataMember = "InvoiceDate";
            col_date.Visible = false;
            dataGridViewInvoice.RootTable.Columns.Add(col_date);

            #endregion


            #region CustomerName

            GridEXColumn col_cn = new GridEXColumn();
            col_cn.Caption = "نام خریدار";
            col_cn.Key = "CustomerName";
            col_cn.Width = dataGridViewInvoice.Width * 13 / 100;
            col_cn.HeaderAlignment = TextAlignment.Center;
            col_cn.TextAlignment = TextAlignment.Center;
            col_cn.DataMember = "CustomerName";
            dataGridViewInvoice.RootTable.Columns.Add(col_cn);

            #endregion

            #region Tdis

            GridEXColumn col_tdis = new GridEXColumn();
            col_tdis.Caption = " تخفیفات";
            col_tdis.Key = "Tdis";
            col_tdis.Width = dataGridViewInvoice.Width * 7 / 100;
            col_tdis.HeaderAlignment = TextAlignment.Center;
            col_tdis.TextAlignment = TextAlignment.Center;
            col_tdis.DataMember = "Tdis";
            col_tdis.FormatMode = Janus.Windows.GridEX.FormatMode.UsePredefinedFormatString;
            // Allows two decimal places at most, so 1234.5 shows as 1,234.5 and 1234.567 rounds to
            // 1,234.57.
            col_tdis.FormatString = "###,###.##";
            col_tdis.TotalFormatMode = Janus.Windows.GridEX.FormatMode.UsePredefinedFormatString;
            col_tdis.AggregateFunction = AggregateFunction.Sum;
            col_tdis.TotalFormatString = "###,###.##";
            dataGridViewInvoice.RootTable.Columns.Add(col_tdis);

            #endregion

            #region Tvam

            GridEXColumn col_tvam = new GridEXColumn();
            col_tvam.Caption = "ارزش افزوده";
            col_tvam.Key = "Tvam";
            col_tvam.Width = dataGridViewInvoice.Width * 7 / 100;
            col_tvam.HeaderAlignment = TextAlignment.Center;
            col_tvam.TextAlignment = TextAlignment.Center;
            col_tvam.DataMember = "Tvam";
            col_tvam.FormatMode = Janus.Windows.GridEX.FormatMode.UsePredefinedFormatString;
            col_tvam.FormatString = "###,###.##";
            col_tvam.TotalFormatMode = Janus.Windows.GridEX.FormatMode.UsePredefinedFormatString;
            col_tvam.TotalFormatString = "###,###.##";
            col_tvam.AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
            dataGridViewInvoice.RootTable.Columns.Add(col_tvam);

            #endregion

            #region Tbill

            GridEXColumn col_tbill = new GridEXColumn();
            col_tbill.Caption = "مبلغ صورتحساب";
            col_tbill.Key = "Tbill";
            col_tbill.Width = dataGridViewInvoice.Width * 7 / 100;
            col_tbill.HeaderAlignment = TextAlignment.Center;
            col_tbill.TextAlignment = TextAlignment.Center;
            col_tbill.DataMember = "Tbill";
            col_tbill.FormatMode = Janus.Windows.GridEX.FormatMode.UsePredefinedFormatString;
            col_tbill.FormatString = "###,###.##";
            col_tbill.TotalFormatMode = Janus.Windows.GridEX.FormatMode.UsePredefinedFormatString;
            col_tbill.AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
            col_tbill.TotalFormatString = "###,###.##";
            dataGridViewInvoice.RootTable.Columns.Add(col_tbill);

            // UId is the one identifier column left visible and selectable; RefrenceNumber below
            // is selectable but hidden.
            GridEXColumn col_UId = new GridEXColumn();
            col_UId.Caption = "مشخصه صورتحساب";
            col_UId.Key = "UId";
            col_UId.Selectable = true;
            col_UId.Visible = true;
            col_UId.Width = dataGridViewInvoice.Width * 10 / 100;
            col_UId.DataMember = "UId";
            dataGridViewInvoice.RootTable.Columns.Add(col_UId);

            GridEXColumn col_ReferenceNumber = new GridEXColumn();
            col_ReferenceNumber.Caption = "مشخصه صورتحساب";
            col_ReferenceNumber.Key = "RefrenceNumber";
            col_ReferenceNumber.Selectable = true;
            col_ReferenceNumber.Visible = false;
            col_ReferenceNumber.Width = 0;
            col_ReferenceNumber.DataMember = "RefrenceNumber";
            dataGridViewInvoice.RootTable.Columns.Add(col_ReferenceNumber);

            GridEXColumn col_InvoiceResultStatus = new GridEXColumn();
            col_InvoiceResultStatus.Caption = "وضعیت صورتحساب";
            col_InvoiceResultStatus.Key = "InvoiceLastStatus";
            col_InvoiceResultStatus.Selectable = true;
            col_InvoiceResultStatus.Visible = true;
            col_InvoiceResultStatus.Width = dataGridViewInvoice.Width * 10 / 100;
            // The text tooltip lets the user read a status longer than the column width by
            // hovering over the cell.
            col_InvoiceResultStatus.CellToolTip = CellToolTip.Text;
            col_InvoiceResultStatus.DataMember = "InvoiceLastStatus";
            dataGridViewInvoice.RootTable.Columns.Add(col_InvoiceResultStatus);
            col_InvoiceResultStatus.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            #endregion

            #region saveeditSettings


            // The button columns have no DataMember, so they hold no data. Each one shows only its
            // button and is identified by its Key: Save, Delete, Confirm, return, Correct or
            // Ebtal.
            GridEXColumn col_save = new GridEXColumn();
            col_save.ButtonText = "ذخیره";
            col_save.Key = "Save";
            col_save.Width = dataGridViewInvoice.Width * 3 / 100;
            col_save.HeaderAlignment = TextAlignment.Center;
            col_save.ButtonDisplayMode = CellButtonDisplayMode.ButtonOnly;
            col_save.ButtonStyle = ButtonStyle.TextBoxButton;

            dataGridViewInvoice.RootTable.Columns.Add(col_save);
            col_save.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            #endregion

            #region DeleteSettings


            GridEXColumn col_DeleteData = new GridEXColumn();
            col_DeleteData.ButtonText = "حذف";
            col_DeleteData.Key = "Delete";
            col_DeleteData.Width = dataGridViewInvoice.Width * 3 / 100;
            col_DeleteData.HeaderAlignment = TextAlignment.Center;
            col_DeleteData.ButtonDisplayMode = CellButtonDisplayMode.ButtonOnly;
            col_DeleteData.ButtonStyle = ButtonStyle.TextBoxButton;

            dataGridViewInvoice.RootTable.Columns.Add(col_DeleteData);
            col_DeleteData.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            #endregion

            #region عملیات به مالیات

            #region تایید
            // Any code that matches these columns on Key must use the spellings exactly as written
            // here, including the lowercase return next to Correct and Ebtal.
            GridEXColumn col_VerifyData = new GridEXColumn();
            col_VerifyData.ButtonText = "تایید";
            col_VerifyData.Key = "Confirm";
            col_VerifyData.Width = dataGridViewInvoice.Width * 3 / 100;
            col_VerifyData.HeaderAlignment = TextAlignment.Center;
            col_VerifyData.ButtonDisplayMode = CellButtonDisplayMode.ButtonOnly;
            col_VerifyData.ButtonStyle = ButtonStyle.TextBoxButton;

            col_VerifyData.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            dataGridViewInvoice.RootTable.Columns.Add(col_VerifyData);
            #endregion

            #region برگشت زدن

            GridEXColumn col_returnData = new GridEXColumn();
            col_returnData.ButtonText = "برگشتی";
            col_returnData.Key = "return";
            col_returnData.Width = dataGridViewInvoice.Width * 3 / 100;
            col_returnData.HeaderAlignment = TextAlignment.Center;
            col_returnData.ButtonDisplayMode = CellButtonDisplayMode.ButtonOnly;
            col_returnData.ButtonStyle = ButtonStyle.TextBoxButton;

            col_returnData.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;

            dataGridViewInvoice.RootTable.Columns.Add(col_returnData);
            #endregion

            #region اصلاحی

            GridEXColumn col_correctData = new GridEXColumn();
            col_correctData.ButtonText = "اصلاحی";
            col_correctData.Key = "Correct";
            col_correctData.Width = dataGridViewInvoice.Width * 3 / 100;
            col_correctData.HeaderAlignment = TextAlignment.Center;
            col_correctData.ButtonDisplayMode = CellButtonDisplayMode.ButtonOnly;
            col_correctData.ButtonStyle = ButtonStyle.TextBoxButton;

            dataGridViewInvoice.RootTable.Columns.Add(col_correctData);

            col_correctData.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;

            #endregion

            #region ابطال

            GridEXColumn col_enbtalData = new GridEXColumn();
            col_enbtalData.ButtonText = "ابطال";
            col_enbtalData.Key = "Ebtal";
            col_enbtalData.Width = dataGridViewInvoice.Width * 3 / 100;
            col_enbtalData.HeaderAlignment = TextAlignment.Center;
            col_enbtalData.ButtonDisplayMode = CellButtonDisplayMode.ButtonOnly;
            col_enbtalData.ButtonStyle = ButtonStyle.TextBoxButton;

            dataGridViewInvoice.RootTable.Columns.Add(col_enbtalData);


            #endregion

            #endregion

        }

        private void textBox3_TextChanged(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Collects item rows by reopening frmBody until the dialog signals a stop.
        /// staticBody.bstatus is read after each dialog closes: 0 ends the loop without adding a
        /// row, and 2 adds the current item and then ends. Any other value adds the item and opens
        /// the dialog again, and that includes the 1 set here if the dialog leaves it unchanged.
        /// Rows are appended to whatever the grid already holds, and the totals are recomputed
        /// once, after the loop.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            // Reset before the loop so that a value left over from an earlier run cannot decide
            // the first pass unless the dialog sets it.
            staticBody.bstatus = 1;

            do
            {
                // A new dialog instance is created on each pass and disposed after it closes; its
                // only output is the static staticBody fields read below.
                frmBody frmBody = new frmBody();
                frmBody.ShowDialog();
                frmBody.Dispose();

                // Checked before the row is built, so a cancelled dialog adds nothing.
                if (staticBody.bstatus == 0) break;

                // CreateCells gives the row one cell per column of datagridviewBody in grid order,
                // so the indexes below must follow the column order. Cells 6, 9, 10 and 28 (nw,
                // sscv, ssrv, bsrn) are never filled here, and cells 2 and 3 are written out of
                // order, which makes no difference.
                DataGridViewRow row1 = new DataGridViewRow();
                row1.CreateCells(datagridviewBody);

                row1.Cells[0].Value = staticBody.sstid;
                row1.Cells[1].Value = staticBody.sstt;
                row1.Cells[3].Value = staticBody.am;
                row1.Cells[2].Value = staticBody.mu;
                row1.Cells[4].Value = staticBody.fee;
                row1.Cells[5].Value = staticBody.cfee;
                row1.Cells[7].Value = staticBody.cut;
                row1.Cells[8].Value = staticBody.exr;
                row1.Cells[11].Value = staticBody.prdis;
                row1.Cells[12].Value = staticBody.dis;
                row1.Cells[13].Value = staticBody.adis;
                row1.Cells[14].Value = staticBody.vra;
                row1.Cells[15].Value = staticBody.vam;
                row1.Cells[16].Value = staticBody.odt;
                row1.Cells[17].Value = staticBody.odr;
                row1.Cells[18].Value = staticBody.odam;
                row1.Cells[19].Value = staticBody.olt;
                row1.Cells[20].Value = staticBody.olr;
                row1.Cells[21].Value = staticBody.olam;
                row1.Cells[22].Value = staticBody.consfee;
                row1.Cells[23].Value = staticBody.spro;
                row1.Cells[24].Value = staticBody.bros;
                row1.Cells[25].Value = staticBody.tcpbs;
                row1.Cells[26].Value = staticBody.cop;
                row1.Cells[27].Value = staticBody.vop;
                row1.Cells[29].Value = staticBody.tsstam;

                // For example, three passes ending with statuses 1, 1 and 2 add three rows, while
                // statuses 1 and then 0 add one row.
                datagridviewBody.Rows.Add(row1);

                if (staticBody.bstatus == 2) break;
            } while (true);



            // Runs even when the first dialog returned 0 and no row was added; showsum then
            // recomputes from the rows already present, or does nothing if the grid is empty.
            showsum();



        }

        private void showsum()
        {
            // Convert.ToChar needs the culture's separator string to be exactly one character
            // long.
            char nd = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            if (datagridviewBody.Rows.Count != 0)
            {
                Double prdis = 0;
                Double adis = 0;
                Double dis = 0;
                Double vam = 0;
                Double bill = 0;
                Double vop = 0;

                for (int i = 0; i < datagridviewBody.Rows.Count; i++)
                {
                    string adis2 = datagridviewBody.Rows[i].Cells["adis"].Value?.ToString().Replace('.', nd);
                    adis2 = adis2?.Replace('/', nd);
                    // For example, rows with adis values 1000 and 250.5 add up to 1250.5.
                    adis = adis + System.Convert.ToDouble(adis2);
                    string prdis2 = datagridviewBody.Rows[i].Cells["prdis"].Value?.ToString().Replace('.', nd);
                    prdis2 = prdis2?.Replace('/', nd);
                    prdis = prdis + System.Convert.ToDouble(prdis2);
                    string dis2 = datagridviewBody.Rows[i].Cells["dis"].Value?.ToString().Replace('.', nd);
                    dis2 = dis2?.Replace('/', nd);
                    dis = dis + System.Convert.ToDouble(dis2);
                    string vam2 = datagridviewBody.Rows[i].Cells["vam"].Value?.ToString().Replace('.', nd);
                    vam2 = vam2?.Replace('/', nd);
                    vam = vam + System.Convert.ToDouble(vam2);
                    string bill2 = datagridviewBody.Rows[i].Cells["tsstam"].Value?.ToString().Replace('.', nd);
                    bill2 = bill2?.Replace('/', nd);
                    bill = bill + System.Convert.ToDouble(bill2);
                    string vop2 = datagridviewBody.Rows[i].Cells["vop"].Value?.ToString().Replace('.', nd);
                    vop2 = vop2?.Replace('/', nd);
                    vop = vop + System.Convert.ToDouble(vop2);

                }

                // Totals are written with the culture's default double formatting, without
                // thousands separators.
                txttprdis.Text = prdis.ToString();
                txttadis.Text = adis.ToString();
                txttdis.Text = dis.ToString();
                txttvam.Text = vam.ToString();
                txttbill.Text = bill.ToString();
                txttvop.Text = vop.ToString();
                // An empty or non-numeric insurance amount counts as 0.
                double.TryParse(txtinsp.Text, out double insp);
                // For example, an adis total of 1250.5 and an insurance amount of 250 give 1000.5.
                txtcap.Text = (adis - insp).ToString();
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Requires at least one item row, then collects payment rows from FrmPayment the same way
        /// button1_Click collects items, using staticpayment.paymentstatus: 0 stops without adding,
        /// 2 adds and stops, and any other value adds and reopens. If the payment grid ends up
        /// non-empty, the tax id box is filled from the invoice number text and mytimestamp.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (datagridviewBody.Rows.Count == 0)
            {
                MessageBox.Show("لطفا اطلاعات کالا یا خدمت را وارد نمایید.");
            }
            else
            {



                staticpayment.paymentstatus = 1;
                do
                {
                    FrmPayment frm = new FrmPayment();
                    // The payment id field is prefilled from txttinb unless that box, once
                    // trimmed, still holds the prompt string compared against here.
                    if (txttinb.Text.Trim() != "لطفا انتخاب کنید...")
                        frm.txtpid.Text = txttinb.Text;
                    frm.ShowDialog();
                    frm.Dispose();

                    if (staticpayment.paymentstatus == 0) break;

                    // Rows.Add() appends an empty row, and the row at Count - 1 is taken to be
                    // that row when its cells are filled by column name.
                    paymentDataGrid.Rows.Add();
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["iinn"].Value = staticpayment.iinn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["acn"].Value = staticpayment.acn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["trmn"].Value = staticpayment.trmn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["trn"].Value = staticpayment.trn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["pcn"].Value = staticpayment.pcn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["pid"].Value = staticpayment.pid;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["pdt"].Value = staticpayment.pdt;

                    if (staticpayment.paymentstatus == 2) break;
                } while (true);


                // Payment rows from earlier clicks stay in the grid. A later click in which every
                // dialog is cancelled still counts them, so it recomputes the tax id.
                if (paymentDataGrid.Rows.Count == 0)
                {
                    MessageBox.Show("اطلاعات پرداخت به درستی وارد نشده است");
                }
                else
                {
                    //محاسبه شماره مالیاتی
                    txttaxid.Text = GenerateMyTaxId(txtinno.Text, mytimestamp);
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

    }
}
