/*
 * Builds one invoice on screen and shows a grid of invoices. Goods or service lines are gathered
 * one at a time through a modal frmBody dialog into datagridviewBody, and payments through
 * FrmPayment into paymentDataGrid. Each dialog hands its values back through a static holder class
 * (staticBody or staticpayment) with a status flag: 0 adds nothing and stops, 1 adds a row and
 * opens the dialog again, 2 adds a row and stops. After body lines are entered, showsum adds up
 * the discount, VAT, bill and other columns into the header text boxes, and a finished payment
 * entry produces a tax id from the invoice number and mytimestamp. The constructor sets up TLS and
 * the shared TaxApiService before any request, and the Load handler builds the Janus invoice
 * grid's columns.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Properties;
using TaxCollectData.Library.Enums;

namespace InvoiceOnline
{
    public partial class FrmManagementInvoice : Form
    {
        /// <summary>
        /// Timestamp passed with the invoice number to FrmManagementInvoiceExport.GenerateMyTaxId
        /// in button2_Click; it sits beside txtinno.Text as the second input of the tax id.
        /// </summary>
        private string mytimestamp;
        private InvoiceClass invoiceClass;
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
        /// button1_Click writes each new row's cells by position (0 to 24 and 26), while showsum
        /// reads them by column name, so the column order must stay as the sstid to tsstam fields
        /// below list it or values land under the wrong names.
        /// </summary>
        public System.Windows.Forms.DataGridView datagridviewBody;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Filled by button2_Click by column name (iinn, acn, trmn, trn, pcn, pid, pdt), so here
        /// the column order does not matter, but those names must exist.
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
        private System.Windows.Forms.DataGridViewTextBoxColumn iinn;
        private System.Windows.Forms.DataGridViewTextBoxColumn acn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trmn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pcn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid;
        private System.Windows.Forms.DataGridViewTextBoxColumn pdt;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtft;
        /// <summary>
        /// The body grid's columns in the position order button1_Click relies on: sstid is cell 0,
        /// sstt 1, mu 2, am 3 and so on up to tsstam at 26; bsrn at 25 is the one cell
        /// button1_Click leaves unset.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn sstid;
        private System.Windows.Forms.DataGridViewTextBoxColumn sstt;
        private System.Windows.Forms.DataGridViewTextBoxColumn mu;
        private System.Windows.Forms.DataGridViewTextBoxColumn am;
        private System.Windows.Forms.DataGridViewTextBoxColumn fee;
        private System.Windows.Forms.DataGridViewTextBoxColumn cfee;
        private System.Windows.Forms.DataGridViewTextBoxColumn cut;
        private System.Windows.Forms.DataGridViewTextBoxColumn exr;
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
        /// <summary>
        /// Janus grid whose columns are added in code by initGridInvoice rather than by the
        /// designer; its total row sums the Tdis, Tvam and Tbill columns.
        /// </summary>
        private Janus.Windows.GridEX.GridEX dataGridViewInvoice;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txttocv;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txttorv;
        private System.Windows.Forms.Panel panel7;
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
        private System.Windows.Forms.Label label2;
        private AmirCalendar.FarsiCalendar txtEndDay;
        private AmirCalendar.FarsiCalendar txtStartDay;

        public TaxCollectData.Library.Dto.Content.InvoiceDto _InvoiceDto { get; set; }
        public List<InvoiceDto> _InvoiceDtos { get; set; }

        /// <summary>
        /// Field initializers run when the form is constructed, so these copies hold the
        /// StaticVariable values of that moment; a later change to StaticVariable is not seen
        /// through these fields.
        /// </summary>
        string globalfiscalid = StaticVariable.fiscalid;
        string taxpayeid = StaticVariable.taxpayeid;

        string privatekeytsp = StaticVariable.tspprivatekey;

        string privatekey = StaticVariable.privatekey;
        /// <summary>
        /// Holds the same fiscal id value as globalfiscalid.
        /// </summary>
        string username = StaticVariable.fiscalid;
        public string Atoken = "";
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sets up the form, then prepares the tax API client, so by the time the constructor
        /// returns the service has been initialised and a token request has been made.
        /// </summary>
        public FrmManagementInvoice()
        {
            // Runs first so the designer-created controls exist before the combo boxes are set up
            // by the two calls after it.
            InitializeComponent();
            initCombos();
            fillCombos();
            // ServicePointManager settings are process-wide and apply to requests made after them,
            // so they are set before TaxApiService sends anything below; TLS 1.2 is forced for
            // these connections.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The signing config is built from the private key in StaticVariable, trimmed so
            // leading or trailing spaces or line breaks around the pasted key are dropped before
            // it is used.
            var signatoryConfig = new TaxCollectData.Library.Dto.Config.SignatoryConfig(StaticVariable.privatekey.Trim(), null);
            // Initialises the shared TaxApiService singleton with the fiscal id, the signing
            // config, the SELF_TSP client type and the API address from StaticVariable; every
            // TaxApis call, including the two below, must come after this.
            TaxApiService.Instance.Init(StaticVariable.fiscalid, signatoryConfig, new NormalProperties(ClientType.SELF_TSP, ""), StaticVariable.TaxApiUrl, null, null);

            // Both requests run synchronously on the UI thread inside the constructor, so the form
            // is not shown until the server information and token calls return; their results are
            // kept only in these locals.
            var serverInfoResult = TaxApiService.Instance.TaxApis.GetServerInformation();
            var Tokenresult = TaxApiService.Instance.TaxApis.RequestToken();
      }

        /// <summary>
        /// Builds the invoice grid's columns when the form loads, once the grid has the width
        /// the column widths are taken from.
        /// </summary>
        private void FrmManagementInvoice_Load(object sender, EventArgs e)
        {
            initGridInvoice();
        }

        /// <summary>
        /// Appends every invoice grid column in display order, each width being a share of the
        /// grid's current width with integer division. For a grid 1000 pixels wide RowNo gets 50,
        /// InvoiceNo 70, PersianDate 90, CustomerName 130 and each button column 30. Columns are
        /// only added here, never cleared, and the one call shown is from the Load handler.
        /// </summary>
        private void initGridInvoice()
        {        
            // Styles the total row, which shows the sums produced by the columns below that set
            // AggregateFunction.Sum (Tdis, Tvam and Tbill).
            dataGridViewInvoice.TotalRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.FilledEmbossed;
            dataGridViewInvoice.TotalRowFormatStyle.BackColor = Color.FromArgb(255, 255, 128);
            dataGridViewInvoice.TotalRowFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            dataGridViewInvoice.TotalRowFormatStyle.ForeColor = Color.Black;
            dataGridViewInvoice.TotalRowFormatStyle.LineAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            dataGridViewInvoice.TotalRowFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            Janus.Windows.GridEX.GridEXColumn column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "ردیف";
            // Five percent of the grid width, e.g. 1200 pixels wide gives (1200 * 5) / 100 = 60;
            // integer division drops any fraction, so 1190 gives 59.
            column.Width = (dataGridViewInvoice.Width * 5) / 100;
            column.Key = "RowNo";
            column.DataMember = "RowNo";
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            dataGridViewInvoice.RootTable.Columns.Add(column);

            // InvoicePayaneHeaderId, InvoiceID and Inty are bound through DataMember so each row
            // carries them, but they are hidden, not selectable and zero wide.
            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "مشخصه صورتحساب";
            column.Key = "InvoicePayaneHeaderId";
            column.Selectable = false;
            column.Visible = false;
            column.Width = 0;
            column.DataMember = "InvoicePayaneHeaderId";
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "مشخصه صورتحساب";
            column.Key = "InvoiceID";
            column.Selectable = false;
            column.Visible = false;
            column.Width = 0;
            column.DataMember = "InvoiceID";
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "نوع صورتحساب";
            column.Key = "Inty";
            column.Selectable = false;
            column.Visible = false;
            column.Width = 0;
            column.DataMember = "Inty";
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "شماره صورتحساب";
            column.Key = "InvoiceNo";
            column.Width = (dataGridViewInvoice.Width * 7) / 100;
            // The thousands separator format has no decimal places, so invoice numbers show as
            // whole numbers grouped by thousands.
            column.FormatMode = Janus.Windows.GridEX.FormatMode.UseThousandsSeparator;
            column.FormatString = "###,###";
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.DataMember = "InvoiceNo";
            dataGridViewInvoice.RootTable.Columns.Add(column);

          
            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "تاریخ صورتحساب";
            column.Key = "PersianDate";
            column.Width = (dataGridViewInvoice.Width * 9) / 100;
            column.EditType = Janus.Windows.GridEX.EditType.MaskEdit;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.DataMember = "PersianDate";
            dataGridViewInvoice.RootTable.Columns.Add(column);

            // InvoiceDate is bound but hidden with a one percent width; PersianDate above is the
            // date column the user sees.
            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "تاریخ صورتحساب";
            column.Key = "InvoiceDate";
            column.Width = (dataGridViewInvoice.Width) / 100;
            column.EditType = Janus.Windows.GridEX.EditType.MaskEdit;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.DataMember = "InvoiceDate";
            column.Visible = false;
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "نام خریدار";
            column.Key = "CustomerName";
            column.Width = (dataGridViewInvoice.Width * 13) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.DataMember = "CustomerName";
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            // Summed into the total row; the "###,###.##" pattern groups thousands and shows up to
            // two decimals, e.g. 1234.5 shows as 1,234.5 and the same pattern formats the total.
            column.Caption = " تخفیفات";
            column.Key = "Tdis";
            column.Width = (dataGridViewInvoice.Width * 7) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.DataMember = "Tdis";
            column.FormatMode = Janus.Windows.GridEX.FormatMode.UseThousandsSeparator;
            column.FormatString = "###,###.##";
            column.TotalFormatMode = Janus.Windows.GridEX.FormatMode.UseThousandsSeparator;
            column.AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
            column.TotalFormatString = "###,###.##";
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "ارزش افزوده";
            column.Key = "Tvam";
            column.Width = (dataGridViewInvoice.Width * 7) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.DataMember = "Tvam";
            column.FormatMode = Janus.Windows.GridEX.FormatMode.UseThousandsSeparator;
            column.FormatString = "###,###.##";
            column.TotalFormatMode = Janus.Windows.GridEX.FormatMode.UseThousandsSeparator;
            column.TotalFormatString = "###,###.##";
            column.AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "مبلغ صورتحساب";
            column.Key = "Tbill";
            column.Width = (dataGridViewInvoice.Width * 7) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.DataMember = "Tbill";
            column.FormatMode = Janus.Windows.GridEX.FormatMode.UseThousandsSeparator;
            column.FormatString = "###,###.##";
            column.TotalFormatMode = Janus.Windows.GridEX.FormatMode.UseThousandsSeparator;
            column.AggregateFunction = Janus.Windows.GridEX.AggregateFunction.Sum;
            column.TotalFormatString = "###,###.##";
            dataGridViewInvoice.RootTable.Columns.Add(column);

            // UId is visible and selectable at ten percent of the width, unlike the hidden id
            // columns above.
            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "مشخصه صورتحساب";
            column.Key = "UId";
            column.Selectable = true;
            column.Visible = true;
            column.Width = (dataGridViewInvoice.Width * 10) / 100;
            column.DataMember = "UId";
            dataGridViewInvoice.RootTable.Columns.Add(column);

            // RefrenceNumber is bound and selectable but hidden and zero wide, so it is available
            // on the row without being shown.
            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "مشخصه صورتحساب";
            column.Key = "RefrenceNumber";
            column.Selectable = true;
            column.Visible = false;
            column.Width = 0;
            column.DataMember = "RefrenceNumber";
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.Caption = "وضعیت صورتحساب";
            column.Key = "InvoiceLastStatus";
            column.Selectable = true;
            column.Visible = true;
            column.Width = (dataGridViewInvoice.Width * 10) / 100;
            // Tooltips for this column are limited to its header.
            column.CellToolTip = Janus.Windows.GridEX.CellToolTip.ColumnHeadersOnly;
               column.DataMember = "InvoiceLastStatus";
            dataGridViewInvoice.RootTable.Columns.Add(column);
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;

            // The button columns (Print, Delete, Confirm, return, Correct, Ebtal and, for some
            // fiscal ids, Export) have no DataMember, so they carry no data and are told apart by
            // Key; AllCellsOfCurrentRow shows the buttons only on the current row.
            column = new Janus.Windows.GridEX.GridEXColumn();
            column.ButtonText = "چاپ";
            column.Key = "Print";
            column.Width = (dataGridViewInvoice.Width * 3) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.ButtonDisplayMode = Janus.Windows.GridEX.CellButtonDisplayMode.AllCellsOfCurrentRow;
            column.ButtonStyle = Janus.Windows.GridEX.ButtonStyle.TextOnly;
            dataGridViewInvoice.RootTable.Columns.Add(column);
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.ButtonText = "حذف";
            column.Key = "Delete";
            column.Width = (dataGridViewInvoice.Width * 3) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.ButtonDisplayMode = Janus.Windows.GridEX.CellButtonDisplayMode.AllCellsOfCurrentRow;
            column.ButtonStyle = Janus.Windows.GridEX.ButtonStyle.TextOnly;
            dataGridViewInvoice.RootTable.Columns.Add(column);
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;


            column = new Janus.Windows.GridEX.GridEXColumn();
            column.ButtonText = "تایید";
            column.Key = "Confirm";
            column.Width = (dataGridViewInvoice.Width * 3) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.ButtonDisplayMode = Janus.Windows.GridEX.CellButtonDisplayMode.AllCellsOfCurrentRow;
            column.ButtonStyle = Janus.Windows.GridEX.ButtonStyle.TextOnly;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.ButtonText = "برگشتی";
            column.Key = "return";
            column.Width = (dataGridViewInvoice.Width * 3) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.ButtonDisplayMode = Janus.Windows.GridEX.CellButtonDisplayMode.AllCellsOfCurrentRow;
            column.ButtonStyle = Janus.Windows.GridEX.ButtonStyle.TextOnly;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            dataGridViewInvoice.RootTable.Columns.Add(column);

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.ButtonText = "اصلاحی";
            column.Key = "Correct";
            column.Width = (dataGridViewInvoice.Width * 3) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.ButtonDisplayMode = Janus.Windows.GridEX.CellButtonDisplayMode.AllCellsOfCurrentRow;
            column.ButtonStyle = Janus.Windows.GridEX.ButtonStyle.TextOnly;
            dataGridViewInvoice.RootTable.Columns.Add(column);
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;

            column = new Janus.Windows.GridEX.GridEXColumn();
            column.ButtonText = "ابطال";
            column.Key = "Ebtal";
            column.Width = (dataGridViewInvoice.Width * 3) / 100;
            column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            column.ButtonDisplayMode = Janus.Windows.GridEX.CellButtonDisplayMode.AllCellsOfCurrentRow;
            column.ButtonStyle = Janus.Windows.GridEX.ButtonStyle.TextOnly;
            dataGridViewInvoice.RootTable.Columns.Add(column);
            // The Export button column is added only when StaticVariable.fiscalid equals one of
            // these two fixed values, so for any other fiscal id the grid has one column fewer;
            // the check reads StaticVariable at load time, not the globalfiscalid copy.
            if (StaticVariable.fiscalid == "A13G7O" || StaticVariable.fiscalid == "A13TRT")
            {
                column = new Janus.Windows.GridEX.GridEXColumn();
                column.ButtonText = "صادرات";
                column.Key = "Export";
                column.Width = (dataGridViewInvoice.Width * 3) / 100;
                column.HeaderAlignment = Janus.Windows.GridEX.TextAlignment.Center;
                column.ButtonDisplayMode = Janus.Windows.GridEX.CellButtonDisplayMode.AllCellsOfCurrentRow;
                column.ButtonStyle = Janus.Windows.GridEX.ButtonStyle.TextOnly;
                dataGridViewInvoice.RootTable.Columns.Add(column);
            }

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
        /// Lets the user enter any number of goods or service lines through frmBody, adding one
        /// body row for each accepted dialog, then refreshes the totals.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // staticBody is static and keeps its values between uses, so the status is set to 1
            // before the first dialog of this run.
            staticBody.bstatus = 1;
            while (true)
            {

                // A new dialog is created for each line and disposed right after ShowDialog
                // returns, since a form shown with ShowDialog is not disposed when it closes; the
                // entered values survive because they live in staticBody, not in the dialog.
                frmBody frmB = new frmBody();
               
                
                frmB.ShowDialog();
                frmB.Dispose();
                // Status 0 ends the loop without adding a row, so any rows already added in
                // earlier passes stay.
                if (staticBody.bstatus == 0)
                {
                    break;
                }
                else
                {
                    // CreateCells gives the row one cell per column of datagridviewBody, which is
                    // why the cells can then be set by index.
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(datagridviewBody);
                    row.Cells[0].Value = staticBody.sstid;
                    row.Cells[1].Value = staticBody.sstt;
                    // Cell 3 is am and cell 2 is mu, matching the column order of the body grid
                    // even though they are set out of sequence here.
                    row.Cells[3].Value = staticBody.am;
                    row.Cells[2].Value = staticBody.mu;
                    row.Cells[4].Value = staticBody.fee;
                    row.Cells[5].Value = staticBody.cfee;
                    row.Cells[6].Value = staticBody.cut;
                    row.Cells[7].Value = staticBody.exr;

                    row.Cells[8].Value = staticBody.prdis;
                    row.Cells[9].Value = staticBody.dis;
                    row.Cells[10].Value = staticBody.adis;
                    row.Cells[11].Value = staticBody.vra;
                    row.Cells[12].Value = staticBody.vam;
                    row.Cells[13].Value = staticBody.odt;
                    row.Cells[14].Value = staticBody.odr;
                    row.Cells[15].Value = staticBody.odam;

                    row.Cells[16].Value = staticBody.olt;
                    row.Cells[17].Value = staticBody.olr;
                    row.Cells[18].Value = staticBody.olam;
                    row.Cells[19].Value = staticBody.consfee;
                    row.Cells[20].Value = staticBody.spro;
                    row.Cells[21].Value = staticBody.bros;
                    row.Cells[22].Value = staticBody.tcpbs;
                    row.Cells[23].Value = staticBody.cop;
                    row.Cells[24].Value = staticBody.vop;
                    // Index 25 (bsrn) is skipped and stays empty.
                    row.Cells[26].Value = staticBody.tsstam;
                    datagridviewBody.Rows.Add(row);
                    // Status 2 means the row just added was the last one; status 1 loops and opens
                    // a fresh dialog for the next line.
                    if (staticBody.bstatus == 2)
                    {
                        break;
                    }

                }
            }

            // Runs once after the loop, even when the first dialog returned 0, so the totals are
            // recomputed from all rows now in the grid.
            showsum();


        }

        /// <summary>
        /// Adds up the adis, prdis, dis, vam, tsstam and vop cells of every body row and writes
        /// each sum to its header text box, then sets txtcap to the adis sum minus the insurance
        /// amount. With no rows it returns without touching the text boxes, so earlier totals stay.
        /// Example: adis cells "1000.5" and "2000" with txtinsp "500" give txttadis 3000.5 and
        /// txtcap 2500.5.
        /// </summary>
        void showsum()
        {
            char decimalSep = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (datagridviewBody.Rows.Count != 0)
            {
                double sumprdis = 0;
                double sumadis = 0;
                double sumdis = 0;
                double sumvam = 0;
                double sumtsstam = 0;
                double sumvop = 0;
                double sumsettlement = 0;
                for (int x = 0; x < datagridviewBody.Rows.Count; x++)
                {
                    string adis = datagridviewBody.Rows[x].Cells["adis"].Value?.ToString().Replace('.', decimalSep);
                    adis = adis?.Replace('/', decimalSep);
                    sumadis = sumadis + Convert.ToDouble(adis);
                    string prdis = datagridviewBody.Rows[x].Cells["prdis"].Value?.ToString().Replace('.', decimalSep);
                    prdis = prdis?.Replace('/', decimalSep);
                    sumprdis = sumprdis + Convert.ToDouble(prdis);
                   
                    string dis = datagridviewBody.Rows[x].Cells["dis"].Value?.ToString().Replace('.', decimalSep);
                    dis = dis?.Replace('/', decimalSep);
                    sumdis = sumdis + Convert.ToDouble(dis);

                    string vam = datagridviewBody.Rows[x].Cells["vam"].Value?.ToString().Replace('.', decimalSep);
                    vam = vam?.Replace('/', decimalSep);
                    sumvam = sumvam + Convert.ToDouble(vam);

                    string tsstam = datagridviewBody.Rows[x].Cells["tsstam"].Value?.ToString().Replace('.', decimalSep);
                    tsstam = tsstam?.Replace('/', decimalSep);
                    sumtsstam = sumtsstam + Convert.ToDouble(tsstam);

                    string vop = datagridviewBody.Rows[x].Cells["vop"].Value?.ToString().Replace('.', decimalSep);
                    vop = vop?.Replace('/', decimalSep);
                    sumvop = sumvop + Convert.ToDouble(vop);

                   
                }
                // double.ToString uses the current culture as well, so the totals are written with
                // the same decimal separator the parsing above used.
                txttprdis.Text = sumprdis.ToString();
                txttadis.Text = sumadis.ToString();
                txttdis.Text = sumdis.ToString();
                txttvam.Text = sumvam.ToString();
                txttbill.Text = sumtsstam.ToString();
                txttvop.Text = sumvop.ToString();
                // An empty or non-numeric insurance amount counts as 0.
                double.TryParse(txtinsp.Text, out double insp);
                // Only the adis total is reduced by the insurance amount; the other totals are
                // written unchanged.
                txtcap.Text = (sumadis - insp).ToString();
                
            }
                
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Collects payment rows through FrmPayment in the same status loop as the body lines,
        /// then, if any payment rows exist, fills txttaxid with a generated tax id.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

            // Payments can only be entered once at least one goods or service line exists.
            if (datagridviewBody.Rows.Count == 0)
            {
                MessageBox.Show("لطفا اطلاعات کالا یا خدمت را وارد نمایید.");
                return;
            }
            staticpayment.paymentstatus = 1;
            while (true)
            {

                FrmPayment framePayment = new FrmPayment();
                // The payment dialog's pid box is filled from txttinb unless txttinb still holds
                // the placeholder prompt text, compared after trimming.
                if (txttinb.Text.Trim() != "لطفا انتخاب کنید...")
                 framePayment.txtpid.Text = txttinb.Text;


                framePayment.ShowDialog();
                framePayment.Dispose();
                if (staticpayment.paymentstatus == 0)
                {
                    break;
                }
                else
                {

                    // Rows.Add() appends an empty row and its index is Rows.Count - 1, so each of
                    // the following lines writes into that new last row by column name.
                    paymentDataGrid.Rows.Add();
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["iinn"].Value = staticpayment.iinn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["acn"].Value = staticpayment.acn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["trmn"].Value = staticpayment.trmn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["trn"].Value = staticpayment.trn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["pcn"].Value = staticpayment.pcn;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["pid"].Value = staticpayment.pid;
                    paymentDataGrid.Rows[paymentDataGrid.Rows.Count - 1].Cells["pdt"].Value = staticpayment.pdt;

                    // Status 2 ends entry after this payment; status 1 opens the dialog again for
                    // another payment.
                    if (staticpayment.paymentstatus == 2)
                    {
                        break;
                    }

                }
            }


            // Counts every row in the payment grid, including rows from earlier clicks, so the
            // check fails only if no payment has ever been added.
            if (paymentDataGrid.Rows.Count == 0)
            {
                MessageBox.Show("اطلاعات پرداخت به درستی وارد نشده است");
                return;
            }
            else
            {
                // The tax id comes from the static GenerateMyTaxId on FrmManagementInvoiceExport,
                // fed with the invoice number text and mytimestamp; it is generated again each
                // time this handler gets past the check above, replacing the earlier value in
                // txttaxid.
                txttaxid.Text = FrmManagementInvoiceExport.GenerateMyTaxId(txtinno.Text, mytimestamp);
            }

        }
        

        private void button3_Click(object sender, EventArgs e)
        {

        }

    }
}
