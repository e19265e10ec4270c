namespace InvoiceOnline
{
    partial class FrmManagementInvoice
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            AmirCalendar.FarsiDate txtStartDay_Value = new AmirCalendar.FarsiDate();
            AmirCalendar.FarsiDate txtEndDay_Value = new AmirCalendar.FarsiDate();
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.دریافتفایلصورتحسابToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.پاککردنکنترلهاToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ارسالصورتحسابToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.خروجToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStartDay = new AmirCalendar.FarsiCalendar();
            this.txtEndDay = new AmirCalendar.FarsiCalendar();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbInsTypeSearch = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbStatusSearch = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnSendData = new System.Windows.Forms.Button();
            this.btnSendGroup = new System.Windows.Forms.Button();
            this.btnClearForm = new System.Windows.Forms.Button();
            this.btnSearchTaxId = new System.Windows.Forms.Button();
            this.btnSendInvoice2 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.uiProgressBar1 = new Janus.Windows.EditControls.UIProgressBar();
            this.dataGridViewInvoice = new Janus.Windows.GridEX.GridEX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txttaxid = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtinno = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtIndatim = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbinty = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbinp = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbins = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtirtaxid = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txttins = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtsbc = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbtob = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txttinb = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtbid = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtbpc = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtbbc = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtbpn = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtSalePostalCode = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtsetm = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtft = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtscln = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtscc = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtcrn = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtbillid = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtcdcn = new System.Windows.Forms.TextBox();
            this.txtcdcd = new System.Windows.Forms.MaskedTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txttprdis = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txttdis = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txttadis = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txttvam = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txttodam = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txttbill = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtcap = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtinsp = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txttvop = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txttax17 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txttonw = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txttorv = new System.Windows.Forms.TextBox();
            this.txttocv = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.datagridviewBody = new System.Windows.Forms.DataGridView();
            this.sstid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sstt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.am = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cfee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prdis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.adis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.odt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.odr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.odam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.olt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.olr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.olam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.consfee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.spro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bros = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tcpbs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsrn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsstam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel5 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.paymentDataGrid = new System.Windows.Forms.DataGridView();
            this.iinn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.acn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trmn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pcn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pdt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel8 = new System.Windows.Forms.Panel();
            this.griderror = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.error = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridviewBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.griderror)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.دریافتفایلصورتحسابToolStripMenuItem,
            this.پاککردنکنترلهاToolStripMenuItem,
            this.ارسالصورتحسابToolStripMenuItem,
            this.خروجToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.menuStrip1.Size = new System.Drawing.Size(1280, 24);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            // 
            // دریافتفایلصورتحسابToolStripMenuItem
            // 
            this.دریافتفایلصورتحسابToolStripMenuItem.Text = "دریافت فایل صورتحساب";
            this.دریافتفایلصورتحسابToolStripMenuItem.Click += new System.EventHandler(this.دریافتفایلصورتحسابToolStripMenuItem_Click);
            this.دریافتفایلصورتحسابToolStripMenuItem.Name = "دریافتفایلصورتحسابToolStripMenuItem";
            // 
            // پاککردنکنترلهاToolStripMenuItem
            // 
            this.پاککردنکنترلهاToolStripMenuItem.Text = "پاک کردن کنترلها";
            this.پاککردنکنترلهاToolStripMenuItem.Click += new System.EventHandler(this.پاککردنکنترلهاToolStripMenuItem_Click);
            this.پاککردنکنترلهاToolStripMenuItem.Name = "پاککردنکنترلهاToolStripMenuItem";
            // 
            // ارسالصورتحسابToolStripMenuItem
            // 
            this.ارسالصورتحسابToolStripMenuItem.Text = "ارسال صورتحساب";
            this.ارسالصورتحسابToolStripMenuItem.Click += new System.EventHandler(this.ارسالصورتحسابToolStripMenuItem_Click);
            this.ارسالصورتحسابToolStripMenuItem.Name = "ارسالصورتحسابToolStripMenuItem";
            // 
            // خروجToolStripMenuItem
            // 
            this.خروجToolStripMenuItem.Text = "خروج";
            this.خروجToolStripMenuItem.Click += new System.EventHandler(this.خروجToolStripMenuItem_Click);
            this.خروجToolStripMenuItem.Name = "خروجToolStripMenuItem";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel7, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewInvoice, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 226F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1280, 676);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.LemonChiffon;
            this.panel7.Controls.Add(this.panel9);
            this.panel7.Controls.Add(this.label1);
            this.panel7.Controls.Add(this.txtStartDay);
            this.panel7.Controls.Add(this.txtEndDay);
            this.panel7.Controls.Add(this.label38);
            this.panel7.Controls.Add(this.cmbInsTypeSearch);
            this.panel7.Controls.Add(this.label39);
            this.panel7.Controls.Add(this.cmbStatusSearch);
            this.panel7.Controls.Add(this.btnSearch);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Size = new System.Drawing.Size(1274, 70);
            this.panel7.Name = "panel7";
            this.panel7.TabIndex = 2;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.btnSendData);
            this.panel9.Controls.Add(this.btnSendGroup);
            this.panel9.Controls.Add(this.btnClearForm);
            this.panel9.Controls.Add(this.btnSearchTaxId);
            this.panel9.Controls.Add(this.btnSendInvoice2);
            this.panel9.Controls.Add(this.button12);
            this.panel9.Controls.Add(this.button5);
            this.panel9.Controls.Add(this.btnClose);
            this.panel9.Controls.Add(this.uiProgressBar1);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(0, 34);
            this.panel9.Size = new System.Drawing.Size(1274, 36);
            this.panel9.Name = "panel9";
            this.panel9.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(1196, 10);
            this.label1.Size = new System.Drawing.Size(70, 17);
            this.label1.Text = "بازه تاریخ:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Name = "label1";
            this.label1.TabIndex = 4;
            // 
            // txtStartDay
            // 
            this.txtStartDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStartDay.Location = new System.Drawing.Point(1082, 8);
            this.txtStartDay.Size = new System.Drawing.Size(110, 21);
            txtStartDay_Value.FarsiSelectedDate = "1404/04/19";
            txtStartDay_Value.Format = AmirCalendar.DateFormat.Short;
            txtStartDay_Value.Theme = AmirCalendar.CalendarTheme.Classic;
            this.txtStartDay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtStartDay.Value = txtStartDay_Value;
            this.txtStartDay.Name = "txtStartDay";
            this.txtStartDay.TabIndex = 5;
            // 
            // txtEndDay
            // 
            this.txtEndDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEndDay.Location = new System.Drawing.Point(964, 8);
            this.txtEndDay.Size = new System.Drawing.Size(110, 21);
            txtEndDay_Value.FarsiSelectedDate = "1404/04/19";
            txtEndDay_Value.Format = AmirCalendar.DateFormat.Short;
            txtEndDay_Value.Theme = AmirCalendar.CalendarTheme.Classic;
            this.txtEndDay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtEndDay.Value = txtEndDay_Value;
            this.txtEndDay.Name = "txtEndDay";
            this.txtEndDay.TabIndex = 6;
            // 
            // label38
            // 
            this.label38.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label38.Location = new System.Drawing.Point(844, 10);
            this.label38.Size = new System.Drawing.Size(100, 17);
            this.label38.Text = "موضوع صورتحساب:";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label38.Name = "label38";
            this.label38.TabIndex = 7;
            // 
            // cmbInsTypeSearch
            // 
            this.cmbInsTypeSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInsTypeSearch.Location = new System.Drawing.Point(710, 8);
            this.cmbInsTypeSearch.Size = new System.Drawing.Size(130, 21);
            this.cmbInsTypeSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInsTypeSearch.Name = "cmbInsTypeSearch";
            this.cmbInsTypeSearch.TabIndex = 8;
            // 
            // label39
            // 
            this.label39.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label39.Location = new System.Drawing.Point(610, 10);
            this.label39.Size = new System.Drawing.Size(80, 17);
            this.label39.Text = "وضعیت ارسال:";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label39.Name = "label39";
            this.label39.TabIndex = 9;
            // 
            // cmbStatusSearch
            // 
            this.cmbStatusSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStatusSearch.Location = new System.Drawing.Point(496, 8);
            this.cmbStatusSearch.Size = new System.Drawing.Size(110, 21);
            this.cmbStatusSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatusSearch.SelectionChangeCommitted += new System.EventHandler(this.cmbInvoiceStatus_SelectedIndexChanged);
            this.cmbStatusSearch.Name = "cmbStatusSearch";
            this.cmbStatusSearch.TabIndex = 10;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(386, 4);
            this.btnSearch.Size = new System.Drawing.Size(90, 28);
            this.btnSearch.Text = "جستجو";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.TabIndex = 11;
            // 
            // btnSendData
            // 
            this.btnSendData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendData.Location = new System.Drawing.Point(1116, 4);
            this.btnSendData.Size = new System.Drawing.Size(150, 28);
            this.btnSendData.Text = "ارسال صورتحساب انتخابی";
            this.btnSendData.UseVisualStyleBackColor = true;
            this.btnSendData.Click += new System.EventHandler(this.btnSendData_Click);
            this.btnSendData.Name = "btnSendData";
            this.btnSendData.TabIndex = 12;
            // 
            // btnSendGroup
            // 
            this.btnSendGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendGroup.Location = new System.Drawing.Point(998, 4);
            this.btnSendGroup.Size = new System.Drawing.Size(110, 28);
            this.btnSendGroup.Text = "ارسال گروهی";
            this.btnSendGroup.UseVisualStyleBackColor = true;
            this.btnSendGroup.Click += new System.EventHandler(this.btnSend_Click);
            this.btnSendGroup.Name = "btnSendGroup";
            this.btnSendGroup.TabIndex = 13;
            // 
            // btnClearForm
            // 
            this.btnClearForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearForm.Location = new System.Drawing.Point(880, 4);
            this.btnClearForm.Size = new System.Drawing.Size(110, 28);
            this.btnClearForm.Text = "پاک کردن فرم";
            this.btnClearForm.UseVisualStyleBackColor = true;
            this.btnClearForm.Click += new System.EventHandler(this.btnClearForm_Click);
            this.btnClearForm.Name = "btnClearForm";
            this.btnClearForm.TabIndex = 14;
            // 
            // btnSearchTaxId
            // 
            this.btnSearchTaxId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchTaxId.Location = new System.Drawing.Point(8, 4);
            this.btnSearchTaxId.Size = new System.Drawing.Size(130, 28);
            this.btnSearchTaxId.Text = "جستجوی شماره مرجع";
            this.btnSearchTaxId.UseVisualStyleBackColor = true;
            this.btnSearchTaxId.Visible = false;
            this.btnSearchTaxId.Name = "btnSearchTaxId";
            this.btnSearchTaxId.TabIndex = 15;
            // 
            // btnSendInvoice2
            // 
            this.btnSendInvoice2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendInvoice2.Location = new System.Drawing.Point(8, 4);
            this.btnSendInvoice2.Size = new System.Drawing.Size(110, 28);
            this.btnSendInvoice2.Text = "ارسال نوع دوم";
            this.btnSendInvoice2.UseVisualStyleBackColor = true;
            this.btnSendInvoice2.Visible = false;
            this.btnSendInvoice2.Name = "btnSendInvoice2";
            this.btnSendInvoice2.TabIndex = 16;
            // 
            // button12
            // 
            this.button12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button12.Location = new System.Drawing.Point(792, 4);
            this.button12.Size = new System.Drawing.Size(80, 28);
            this.button12.Text = "خروج";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            this.button12.Name = "button12";
            this.button12.TabIndex = 17;
            // 
            // button5
            // 
            this.button5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button5.Location = new System.Drawing.Point(704, 4);
            this.button5.Size = new System.Drawing.Size(80, 28);
            this.button5.Text = "بازگشت";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.button5.Name = "button5";
            this.button5.TabIndex = 18;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(616, 4);
            this.btnClose.Size = new System.Drawing.Size(80, 28);
            this.btnClose.Text = "بستن";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 19;
            // 
            // uiProgressBar1
            // 
            this.uiProgressBar1.Location = new System.Drawing.Point(8, 6);
            this.uiProgressBar1.Size = new System.Drawing.Size(400, 24);
            this.uiProgressBar1.Visible = false;
            this.uiProgressBar1.Name = "uiProgressBar1";
            this.uiProgressBar1.TabIndex = 20;
            // 
            // dataGridViewInvoice
            // 
            this.dataGridViewInvoice.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dataGridViewInvoice.AlternatingColors = true;
            this.dataGridViewInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewInvoice.GroupByBoxVisible = false;
            this.dataGridViewInvoice.Size = new System.Drawing.Size(1274, 170);
            this.dataGridViewInvoice.SelectionChanged += new System.EventHandler(this.dataGridViewInvoice_SelectionChanged);
            this.dataGridViewInvoice.Click += new System.EventHandler(this.dataGridViewInvoice_Click);
            this.dataGridViewInvoice.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.dataGridViewInvoice_RowDoubleClick);
            this.dataGridViewInvoice.Name = "dataGridViewInvoice";
            this.dataGridViewInvoice.TabIndex = 21;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Size = new System.Drawing.Size(1274, 220);
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 22;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Size = new System.Drawing.Size(824, 220);
            this.groupBox2.Text = "مشخصات صورتحساب";
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 23;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.txttaxid);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.txtinno);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.txtIndatim);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.cmbinty);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.cmbinp);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.cmbins);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.txtirtaxid);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.txttins);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtsbc);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.cmbtob);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txttinb);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.txtbid);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtbpc);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.txtbbc);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.txtbpn);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.txtSalePostalCode);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtsetm);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.txtft);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.txtscln);
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.txtscc);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.txtcrn);
            this.panel2.Controls.Add(this.label24);
            this.panel2.Controls.Add(this.txtbillid);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.txtcdcn);
            this.panel2.Controls.Add(this.txtcdcd);
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Location = new System.Drawing.Point(3, 17);
            this.panel2.Size = new System.Drawing.Size(818, 200);
            this.panel2.Name = "panel2";
            this.panel2.TabIndex = 24;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.panel3);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox4.Size = new System.Drawing.Size(450, 220);
            this.groupBox4.Text = "مبالغ صورتحساب";
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabIndex = 25;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label26);
            this.panel3.Controls.Add(this.txttprdis);
            this.panel3.Controls.Add(this.label27);
            this.panel3.Controls.Add(this.txttdis);
            this.panel3.Controls.Add(this.label28);
            this.panel3.Controls.Add(this.txttadis);
            this.panel3.Controls.Add(this.label29);
            this.panel3.Controls.Add(this.txttvam);
            this.panel3.Controls.Add(this.label30);
            this.panel3.Controls.Add(this.txttodam);
            this.panel3.Controls.Add(this.label31);
            this.panel3.Controls.Add(this.txttbill);
            this.panel3.Controls.Add(this.label32);
            this.panel3.Controls.Add(this.txtcap);
            this.panel3.Controls.Add(this.label33);
            this.panel3.Controls.Add(this.txtinsp);
            this.panel3.Controls.Add(this.label34);
            this.panel3.Controls.Add(this.txttvop);
            this.panel3.Controls.Add(this.label35);
            this.panel3.Controls.Add(this.txttax17);
            this.panel3.Controls.Add(this.label36);
            this.panel3.Controls.Add(this.txttonw);
            this.panel3.Controls.Add(this.label37);
            this.panel3.Controls.Add(this.txttorv);
            this.panel3.Controls.Add(this.txttocv);
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Location = new System.Drawing.Point(3, 17);
            this.panel3.Size = new System.Drawing.Size(438, 200);
            this.panel3.Name = "panel3";
            this.panel3.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(680, 9);
            this.label2.Size = new System.Drawing.Size(130, 17);
            this.label2.Text = "شماره مالیاتی";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Name = "label2";
            this.label2.TabIndex = 27;
            // 
            // txttaxid
            // 
            this.txttaxid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttaxid.Location = new System.Drawing.Point(556, 6);
            this.txttaxid.Size = new System.Drawing.Size(120, 20);
            this.txttaxid.Name = "txttaxid";
            this.txttaxid.TabIndex = 28;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(416, 9);
            this.label3.Size = new System.Drawing.Size(130, 17);
            this.label3.Text = "شماره سریال";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Name = "label3";
            this.label3.TabIndex = 29;
            // 
            // txtinno
            // 
            this.txtinno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtinno.Location = new System.Drawing.Point(292, 6);
            this.txtinno.Size = new System.Drawing.Size(120, 20);
            this.txtinno.Name = "txtinno";
            this.txtinno.TabIndex = 30;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(152, 9);
            this.label5.Size = new System.Drawing.Size(130, 17);
            this.label5.Text = "تاریخ صدور";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Name = "label5";
            this.label5.TabIndex = 31;
            // 
            // txtIndatim
            // 
            this.txtIndatim.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIndatim.Location = new System.Drawing.Point(28, 6);
            this.txtIndatim.Size = new System.Drawing.Size(120, 20);
            this.txtIndatim.Name = "txtIndatim";
            this.txtIndatim.TabIndex = 32;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(680, 33);
            this.label6.Size = new System.Drawing.Size(130, 17);
            this.label6.Text = "نوع صورتحساب";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Name = "label6";
            this.label6.TabIndex = 33;
            // 
            // cmbinty
            // 
            this.cmbinty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbinty.Location = new System.Drawing.Point(556, 30);
            this.cmbinty.Size = new System.Drawing.Size(120, 20);
            this.cmbinty.FormattingEnabled = true;
            this.cmbinty.Name = "cmbinty";
            this.cmbinty.TabIndex = 34;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Location = new System.Drawing.Point(416, 33);
            this.label7.Size = new System.Drawing.Size(130, 17);
            this.label7.Text = "الگوی صورتحساب";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Name = "label7";
            this.label7.TabIndex = 35;
            // 
            // cmbinp
            // 
            this.cmbinp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbinp.Location = new System.Drawing.Point(292, 30);
            this.cmbinp.Size = new System.Drawing.Size(120, 20);
            this.cmbinp.FormattingEnabled = true;
            this.cmbinp.Name = "cmbinp";
            this.cmbinp.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.Location = new System.Drawing.Point(152, 33);
            this.label8.Size = new System.Drawing.Size(130, 17);
            this.label8.Text = "موضوع صورتحساب";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Name = "label8";
            this.label8.TabIndex = 37;
            // 
            // cmbins
            // 
            this.cmbins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbins.Location = new System.Drawing.Point(28, 30);
            this.cmbins.Size = new System.Drawing.Size(120, 20);
            this.cmbins.FormattingEnabled = true;
            this.cmbins.Name = "cmbins";
            this.cmbins.TabIndex = 38;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.Location = new System.Drawing.Point(680, 57);
            this.label9.Size = new System.Drawing.Size(130, 17);
            this.label9.Text = "شماره مالیاتی مرجع";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Name = "label9";
            this.label9.TabIndex = 39;
            // 
            // txtirtaxid
            // 
            this.txtirtaxid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtirtaxid.Location = new System.Drawing.Point(556, 54);
            this.txtirtaxid.Size = new System.Drawing.Size(120, 20);
            this.txtirtaxid.Name = "txtirtaxid";
            this.txtirtaxid.TabIndex = 40;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.Location = new System.Drawing.Point(416, 57);
            this.label10.Size = new System.Drawing.Size(130, 17);
            this.label10.Text = "شماره اقتصادی فروشنده";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Name = "label10";
            this.label10.TabIndex = 41;
            // 
            // txttins
            // 
            this.txttins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttins.Location = new System.Drawing.Point(292, 54);
            this.txttins.Size = new System.Drawing.Size(120, 20);
            this.txttins.Name = "txttins";
            this.txttins.TabIndex = 42;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.Location = new System.Drawing.Point(152, 57);
            this.label11.Size = new System.Drawing.Size(130, 17);
            this.label11.Text = "کد شعبه فروشنده";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Name = "label11";
            this.label11.TabIndex = 43;
            // 
            // txtsbc
            // 
            this.txtsbc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtsbc.Location = new System.Drawing.Point(28, 54);
            this.txtsbc.Size = new System.Drawing.Size(120, 20);
            this.txtsbc.Name = "txtsbc";
            this.txtsbc.TabIndex = 44;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.Location = new System.Drawing.Point(680, 81);
            this.label12.Size = new System.Drawing.Size(130, 17);
            this.label12.Text = "نوع خریدار";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label12.Name = "label12";
            this.label12.TabIndex = 45;
            // 
            // cmbtob
            // 
            this.cmbtob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbtob.Location = new System.Drawing.Point(556, 78);
            this.cmbtob.Size = new System.Drawing.Size(120, 20);
            this.cmbtob.FormattingEnabled = true;
            this.cmbtob.Name = "cmbtob";
            this.cmbtob.TabIndex = 46;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.Location = new System.Drawing.Point(416, 81);
            this.label13.Size = new System.Drawing.Size(130, 17);
            this.label13.Text = "شماره اقتصادی خریدار";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label13.Name = "label13";
            this.label13.TabIndex = 47;
            // 
            // txttinb
            // 
            this.txttinb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttinb.Location = new System.Drawing.Point(292, 78);
            this.txttinb.Size = new System.Drawing.Size(120, 20);
            this.txttinb.Name = "txttinb";
            this.txttinb.TabIndex = 48;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.Location = new System.Drawing.Point(152, 81);
            this.label14.Size = new System.Drawing.Size(130, 17);
            this.label14.Text = "شناسه ملی خریدار";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label14.Name = "label14";
            this.label14.TabIndex = 49;
            // 
            // txtbid
            // 
            this.txtbid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtbid.Location = new System.Drawing.Point(28, 78);
            this.txtbid.Size = new System.Drawing.Size(120, 20);
            this.txtbid.Name = "txtbid";
            this.txtbid.TabIndex = 50;
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.Location = new System.Drawing.Point(680, 105);
            this.label15.Size = new System.Drawing.Size(130, 17);
            this.label15.Text = "کد پستی خریدار";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.Name = "label15";
            this.label15.TabIndex = 51;
            // 
            // txtbpc
            // 
            this.txtbpc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtbpc.Location = new System.Drawing.Point(556, 102);
            this.txtbpc.Size = new System.Drawing.Size(120, 20);
            this.txtbpc.Name = "txtbpc";
            this.txtbpc.TabIndex = 52;
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.Location = new System.Drawing.Point(416, 105);
            this.label16.Size = new System.Drawing.Size(130, 17);
            this.label16.Text = "کد شعبه خریدار";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label16.Name = "label16";
            this.label16.TabIndex = 53;
            // 
            // txtbbc
            // 
            this.txtbbc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtbbc.Location = new System.Drawing.Point(292, 102);
            this.txtbbc.Size = new System.Drawing.Size(120, 20);
            this.txtbbc.Name = "txtbbc";
            this.txtbbc.TabIndex = 54;
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.Location = new System.Drawing.Point(152, 105);
            this.label17.Size = new System.Drawing.Size(130, 17);
            this.label17.Text = "شماره گذرنامه خریدار";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label17.Name = "label17";
            this.label17.TabIndex = 55;
            // 
            // txtbpn
            // 
            this.txtbpn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtbpn.Location = new System.Drawing.Point(28, 102);
            this.txtbpn.Size = new System.Drawing.Size(120, 20);
            this.txtbpn.Name = "txtbpn";
            this.txtbpn.TabIndex = 56;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.Location = new System.Drawing.Point(680, 129);
            this.label18.Size = new System.Drawing.Size(130, 17);
            this.label18.Text = "کد پستی فروشنده";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label18.Name = "label18";
            this.label18.TabIndex = 57;
            // 
            // txtSalePostalCode
            // 
            this.txtSalePostalCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSalePostalCode.Location = new System.Drawing.Point(556, 126);
            this.txtSalePostalCode.Size = new System.Drawing.Size(120, 20);
            this.txtSalePostalCode.Name = "txtSalePostalCode";
            this.txtSalePostalCode.TabIndex = 58;
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.Location = new System.Drawing.Point(416, 129);
            this.label19.Size = new System.Drawing.Size(130, 17);
            this.label19.Text = "روش تسویه";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label19.Name = "label19";
            this.label19.TabIndex = 59;
            // 
            // txtsetm
            // 
            this.txtsetm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtsetm.Location = new System.Drawing.Point(292, 126);
            this.txtsetm.Size = new System.Drawing.Size(120, 20);
            this.txtsetm.Name = "txtsetm";
            this.txtsetm.TabIndex = 60;
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.Location = new System.Drawing.Point(152, 129);
            this.label20.Size = new System.Drawing.Size(130, 17);
            this.label20.Text = "نوع پرواز";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label20.Name = "label20";
            this.label20.TabIndex = 61;
            // 
            // txtft
            // 
            this.txtft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtft.Location = new System.Drawing.Point(28, 126);
            this.txtft.Size = new System.Drawing.Size(120, 20);
            this.txtft.Name = "txtft";
            this.txtft.TabIndex = 62;
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label21.Location = new System.Drawing.Point(680, 153);
            this.label21.Size = new System.Drawing.Size(130, 17);
            this.label21.Text = "شماره پروانه گمرکی";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label21.Name = "label21";
            this.label21.TabIndex = 63;
            // 
            // txtscln
            // 
            this.txtscln.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtscln.Location = new System.Drawing.Point(556, 150);
            this.txtscln.Size = new System.Drawing.Size(120, 20);
            this.txtscln.Name = "txtscln";
            this.txtscln.TabIndex = 64;
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.Location = new System.Drawing.Point(416, 153);
            this.label22.Size = new System.Drawing.Size(130, 17);
            this.label22.Text = "کد گمرک محل اظهار";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label22.Name = "label22";
            this.label22.TabIndex = 65;
            // 
            // txtscc
            // 
            this.txtscc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtscc.Location = new System.Drawing.Point(292, 150);
            this.txtscc.Size = new System.Drawing.Size(120, 20);
            this.txtscc.Name = "txtscc";
            this.txtscc.TabIndex = 66;
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.Location = new System.Drawing.Point(152, 153);
            this.label23.Size = new System.Drawing.Size(130, 17);
            this.label23.Text = "شناسه ثبت قرارداد";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label23.Name = "label23";
            this.label23.TabIndex = 67;
            // 
            // txtcrn
            // 
            this.txtcrn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtcrn.Location = new System.Drawing.Point(28, 150);
            this.txtcrn.Size = new System.Drawing.Size(120, 20);
            this.txtcrn.Name = "txtcrn";
            this.txtcrn.TabIndex = 68;
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.Location = new System.Drawing.Point(680, 177);
            this.label24.Size = new System.Drawing.Size(130, 17);
            this.label24.Text = "شناسه قبض";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label24.Name = "label24";
            this.label24.TabIndex = 69;
            // 
            // txtbillid
            // 
            this.txtbillid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtbillid.Location = new System.Drawing.Point(556, 174);
            this.txtbillid.Size = new System.Drawing.Size(120, 20);
            this.txtbillid.Name = "txtbillid";
            this.txtbillid.TabIndex = 70;
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label25.Location = new System.Drawing.Point(416, 177);
            this.label25.Size = new System.Drawing.Size(130, 17);
            this.label25.Text = "شماره / تاریخ کوتاژ";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label25.Name = "label25";
            this.label25.TabIndex = 71;
            // 
            // txtcdcn
            // 
            this.txtcdcn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtcdcn.Location = new System.Drawing.Point(354, 174);
            this.txtcdcn.Size = new System.Drawing.Size(58, 20);
            this.txtcdcn.Name = "txtcdcn";
            this.txtcdcn.TabIndex = 72;
            // 
            // txtcdcd
            // 
            this.txtcdcd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtcdcd.Location = new System.Drawing.Point(292, 174);
            this.txtcdcd.Size = new System.Drawing.Size(58, 20);
            this.txtcdcd.Mask = "0000/00/00";
            this.txtcdcd.Name = "txtcdcd";
            this.txtcdcd.TabIndex = 73;
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.Location = new System.Drawing.Point(312, 9);
            this.label26.Size = new System.Drawing.Size(118, 17);
            this.label26.Text = "مبلغ قبل از تخفیف";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label26.Name = "label26";
            this.label26.TabIndex = 74;
            // 
            // txttprdis
            // 
            this.txttprdis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttprdis.Location = new System.Drawing.Point(220, 6);
            this.txttprdis.Size = new System.Drawing.Size(88, 20);
            this.txttprdis.Name = "txttprdis";
            this.txttprdis.TabIndex = 75;
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label27.Location = new System.Drawing.Point(92, 9);
            this.label27.Size = new System.Drawing.Size(118, 17);
            this.label27.Text = "مجموع تخفیفات";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label27.Name = "label27";
            this.label27.TabIndex = 76;
            // 
            // txttdis
            // 
            this.txttdis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttdis.Location = new System.Drawing.Point(0, 6);
            this.txttdis.Size = new System.Drawing.Size(88, 20);
            this.txttdis.Name = "txttdis";
            this.txttdis.TabIndex = 77;
            // 
            // label28
            // 
            this.label28.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label28.Location = new System.Drawing.Point(312, 33);
            this.label28.Size = new System.Drawing.Size(118, 17);
            this.label28.Text = "مبلغ پس از تخفیف";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label28.Name = "label28";
            this.label28.TabIndex = 78;
            // 
            // txttadis
            // 
            this.txttadis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttadis.Location = new System.Drawing.Point(220, 30);
            this.txttadis.Size = new System.Drawing.Size(88, 20);
            this.txttadis.Name = "txttadis";
            this.txttadis.TabIndex = 79;
            // 
            // label29
            // 
            this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label29.Location = new System.Drawing.Point(92, 33);
            this.label29.Size = new System.Drawing.Size(118, 17);
            this.label29.Text = "مجموع ارزش افزوده";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label29.Name = "label29";
            this.label29.TabIndex = 80;
            // 
            // txttvam
            // 
            this.txttvam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttvam.Location = new System.Drawing.Point(0, 30);
            this.txttvam.Size = new System.Drawing.Size(88, 20);
            this.txttvam.Name = "txttvam";
            this.txttvam.TabIndex = 81;
            // 
            // label30
            // 
            this.label30.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label30.Location = new System.Drawing.Point(312, 57);
            this.label30.Size = new System.Drawing.Size(118, 17);
            this.label30.Text = "سایر مالیات و عوارض";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label30.Name = "label30";
            this.label30.TabIndex = 82;
            // 
            // txttodam
            // 
            this.txttodam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttodam.Location = new System.Drawing.Point(220, 54);
            this.txttodam.Size = new System.Drawing.Size(88, 20);
            this.txttodam.Name = "txttodam";
            this.txttodam.TabIndex = 83;
            // 
            // label31
            // 
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label31.Location = new System.Drawing.Point(92, 57);
            this.label31.Size = new System.Drawing.Size(118, 17);
            this.label31.Text = "مجموع صورتحساب";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label31.Name = "label31";
            this.label31.TabIndex = 84;
            // 
            // txttbill
            // 
            this.txttbill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttbill.Location = new System.Drawing.Point(0, 54);
            this.txttbill.Size = new System.Drawing.Size(88, 20);
            this.txttbill.Name = "txttbill";
            this.txttbill.TabIndex = 85;
            // 
            // label32
            // 
            this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label32.Location = new System.Drawing.Point(312, 81);
            this.label32.Size = new System.Drawing.Size(118, 17);
            this.label32.Text = "مبلغ نقدی";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label32.Name = "label32";
            this.label32.TabIndex = 86;
            // 
            // txtcap
            // 
            this.txtcap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtcap.Location = new System.Drawing.Point(220, 78);
            this.txtcap.Size = new System.Drawing.Size(88, 20);
            this.txtcap.Name = "txtcap";
            this.txtcap.TabIndex = 87;
            // 
            // label33
            // 
            this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label33.Location = new System.Drawing.Point(92, 81);
            this.label33.Size = new System.Drawing.Size(118, 17);
            this.label33.Text = "مبلغ نسیه";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label33.Name = "label33";
            this.label33.TabIndex = 88;
            // 
            // txtinsp
            // 
            this.txtinsp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtinsp.Location = new System.Drawing.Point(0, 78);
            this.txtinsp.Size = new System.Drawing.Size(88, 20);
            this.txtinsp.Name = "txtinsp";
            this.txtinsp.TabIndex = 89;
            // 
            // label34
            // 
            this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label34.Location = new System.Drawing.Point(312, 105);
            this.label34.Size = new System.Drawing.Size(118, 17);
            this.label34.Text = "ارزش افزوده پرداختی";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label34.Name = "label34";
            this.label34.TabIndex = 90;
            // 
            // txttvop
            // 
            this.txttvop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttvop.Location = new System.Drawing.Point(220, 102);
            this.txttvop.Size = new System.Drawing.Size(88, 20);
            this.txttvop.Name = "txttvop";
            this.txttvop.TabIndex = 91;
            // 
            // label35
            // 
            this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label35.Location = new System.Drawing.Point(92, 105);
            this.label35.Size = new System.Drawing.Size(118, 17);
            this.label35.Text = "مالیات موضوع ماده ۱۷";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label35.Name = "label35";
            this.label35.TabIndex = 92;
            // 
            // txttax17
            // 
            this.txttax17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttax17.Location = new System.Drawing.Point(0, 102);
            this.txttax17.Size = new System.Drawing.Size(88, 20);
            this.txttax17.Name = "txttax17";
            this.txttax17.TabIndex = 93;
            // 
            // label36
            // 
            this.label36.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label36.Location = new System.Drawing.Point(312, 129);
            this.label36.Size = new System.Drawing.Size(118, 17);
            this.label36.Text = "وزن خالص";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label36.Name = "label36";
            this.label36.TabIndex = 94;
            // 
            // txttonw
            // 
            this.txttonw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttonw.Location = new System.Drawing.Point(220, 126);
            this.txttonw.Size = new System.Drawing.Size(88, 20);
            this.txttonw.Name = "txttonw";
            this.txttonw.TabIndex = 95;
            // 
            // label37
            // 
            this.label37.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label37.Location = new System.Drawing.Point(92, 129);
            this.label37.Size = new System.Drawing.Size(118, 17);
            this.label37.Text = "ارزش ریالی / ارزی";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label37.Name = "label37";
            this.label37.TabIndex = 96;
            // 
            // txttorv
            // 
            this.txttorv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttorv.Location = new System.Drawing.Point(46, 126);
            this.txttorv.Size = new System.Drawing.Size(42, 20);
            this.txttorv.Name = "txttorv";
            this.txttorv.TabIndex = 97;
            // 
            // txttocv
            // 
            this.txttocv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txttocv.Location = new System.Drawing.Point(0, 126);
            this.txttocv.Size = new System.Drawing.Size(42, 20);
            this.txttocv.Name = "txttocv";
            this.txttocv.TabIndex = 98;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel8, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1274, 200);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.TabIndex = 99;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.datagridviewBody);
            this.panel4.Controls.Add(this.button1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.panel4.TabIndex = 100;
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Top;
            this.button1.Size = new System.Drawing.Size(200, 28);
            this.button1.Text = "افزودن کالا / خدمت";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.Name = "button1";
            this.button1.TabIndex = 101;
            // 
            // datagridviewBody
            // 
            this.datagridviewBody.AllowUserToAddRows = false;
            this.datagridviewBody.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridviewBody.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sstid,
            this.sstt,
            this.mu,
            this.am,
            this.fee,
            this.cfee,
            this.cut,
            this.exr,
            this.prdis,
            this.dis,
            this.adis,
            this.vra,
            this.vam,
            this.odt,
            this.odr,
            this.odam,
            this.olt,
            this.olr,
            this.olam,
            this.consfee,
            this.spro,
            this.bros,
            this.tcpbs,
            this.cop,
            this.vop,
            this.bsrn,
            this.tsstam});
            this.datagridviewBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datagridviewBody.RowHeadersWidth = 24;
            this.datagridviewBody.Name = "datagridviewBody";
            this.datagridviewBody.TabIndex = 102;
            // 
            // sstid
            // 
            this.sstid.HeaderText = "شناسه کالا/خدمت";
            this.sstid.Name = "sstid";
            this.sstid.Width = 90;
            // 
            // sstt
            // 
            this.sstt.HeaderText = "شرح کالا/خدمت";
            this.sstt.Name = "sstt";
            this.sstt.Width = 90;
            // 
            // mu
            // 
            this.mu.HeaderText = "واحد اندازه گیری";
            this.mu.Name = "mu";
            this.mu.Width = 90;
            // 
            // am
            // 
            this.am.HeaderText = "تعداد/مقدار";
            this.am.Name = "am";
            this.am.Width = 90;
            // 
            // fee
            // 
            this.fee.HeaderText = "مبلغ واحد";
            this.fee.Name = "fee";
            this.fee.Width = 90;
            // 
            // cfee
            // 
            this.cfee.HeaderText = "میزان ارز";
            this.cfee.Name = "cfee";
            this.cfee.Width = 90;
            // 
            // cut
            // 
            this.cut.HeaderText = "نوع ارز";
            this.cut.Name = "cut";
            this.cut.Width = 90;
            // 
            // exr
            // 
            this.exr.HeaderText = "نرخ برابری ارز";
            this.exr.Name = "exr";
            this.exr.Width = 90;
            // 
            // prdis
            // 
            this.prdis.HeaderText = "مبلغ قبل از تخفیف";
            this.prdis.Name = "prdis";
            this.prdis.Width = 90;
            // 
            // dis
            // 
            this.dis.HeaderText = "مبلغ تخفیف";
            this.dis.Name = "dis";
            this.dis.Width = 90;
            // 
            // adis
            // 
            this.adis.HeaderText = "مبلغ پس از تخفیف";
            this.adis.Name = "adis";
            this.adis.Width = 90;
            // 
            // vra
            // 
            this.vra.HeaderText = "نرخ ارزش افزوده";
            this.vra.Name = "vra";
            this.vra.Width = 90;
            // 
            // vam
            // 
            this.vam.HeaderText = "مبلغ ارزش افزوده";
            this.vam.Name = "vam";
            this.vam.Width = 90;
            // 
            // odt
            // 
            this.odt.HeaderText = "موضوع سایر مالیات";
            this.odt.Name = "odt";
            this.odt.Width = 90;
            // 
            // odr
            // 
            this.odr.HeaderText = "نرخ سایر مالیات";
            this.odr.Name = "odr";
            this.odr.Width = 90;
            // 
            // odam
            // 
            this.odam.HeaderText = "مبلغ سایر مالیات";
            this.odam.Name = "odam";
            this.odam.Width = 90;
            // 
            // olt
            // 
            this.olt.HeaderText = "موضوع سایر وجوه";
            this.olt.Name = "olt";
            this.olt.Width = 90;
            // 
            // olr
            // 
            this.olr.HeaderText = "نرخ سایر وجوه";
            this.olr.Name = "olr";
            this.olr.Width = 90;
            // 
            // olam
            // 
            this.olam.HeaderText = "مبلغ سایر وجوه";
            this.olam.Name = "olam";
            this.olam.Width = 90;
            // 
            // consfee
            // 
            this.consfee.HeaderText = "اجرت ساخت";
            this.consfee.Name = "consfee";
            this.consfee.Width = 90;
            // 
            // spro
            // 
            this.spro.HeaderText = "سود فروشنده";
            this.spro.Name = "spro";
            this.spro.Width = 90;
            // 
            // bros
            // 
            this.bros.HeaderText = "حق العمل";
            this.bros.Name = "bros";
            this.bros.Width = 90;
            // 
            // tcpbs
            // 
            this.tcpbs.HeaderText = "جمع اجرت، حق العمل و سود";
            this.tcpbs.Name = "tcpbs";
            this.tcpbs.Width = 90;
            // 
            // cop
            // 
            this.cop.HeaderText = "سهم نقدی از پرداخت";
            this.cop.Name = "cop";
            this.cop.Width = 90;
            // 
            // vop
            // 
            this.vop.HeaderText = "سهم ارزش افزوده از پرداخت";
            this.vop.Name = "vop";
            this.vop.Width = 90;
            // 
            // bsrn
            // 
            this.bsrn.HeaderText = "شناسه قرارداد حق العمل";
            this.bsrn.Name = "bsrn";
            this.bsrn.Width = 90;
            // 
            // tsstam
            // 
            this.tsstam.HeaderText = "مبلغ کل کالا/خدمت";
            this.tsstam.Name = "tsstam";
            this.tsstam.Width = 90;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.paymentDataGrid);
            this.panel5.Controls.Add(this.button2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.panel5.TabIndex = 103;
            // 
            // button2
            // 
            this.button2.Dock = System.Windows.Forms.DockStyle.Top;
            this.button2.Size = new System.Drawing.Size(200, 28);
            this.button2.Text = "افزودن پرداخت و صدور شماره مالیاتی";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button2.Name = "button2";
            this.button2.TabIndex = 104;
            // 
            // paymentDataGrid
            // 
            this.paymentDataGrid.AllowUserToAddRows = false;
            this.paymentDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.paymentDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iinn,
            this.acn,
            this.trmn,
            this.trn,
            this.pcn,
            this.pid,
            this.pdt});
            this.paymentDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paymentDataGrid.RowHeadersWidth = 24;
            this.paymentDataGrid.Name = "paymentDataGrid";
            this.paymentDataGrid.TabIndex = 105;
            // 
            // iinn
            // 
            this.iinn.HeaderText = "شماره سوئیچ پرداخت";
            this.iinn.Name = "iinn";
            this.iinn.Width = 90;
            // 
            // acn
            // 
            this.acn.HeaderText = "شماره پذیرنده";
            this.acn.Name = "acn";
            this.acn.Width = 90;
            // 
            // trmn
            // 
            this.trmn.HeaderText = "شماره پایانه";
            this.trmn.Name = "trmn";
            this.trmn.Width = 90;
            // 
            // trn
            // 
            this.trn.HeaderText = "شماره پیگیری";
            this.trn.Name = "trn";
            this.trn.Width = 90;
            // 
            // pcn
            // 
            this.pcn.HeaderText = "شماره کارت پرداخت کننده";
            this.pcn.Name = "pcn";
            this.pcn.Width = 90;
            // 
            // pid
            // 
            this.pid.HeaderText = "شناسه ملی پرداخت کننده";
            this.pid.Name = "pid";
            this.pid.Width = 90;
            // 
            // pdt
            // 
            this.pdt.HeaderText = "تاریخ پرداخت";
            this.pdt.Name = "pdt";
            this.pdt.Width = 90;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.griderror);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Name = "panel8";
            this.panel8.TabIndex = 106;
            // 
            // griderror
            // 
            this.griderror.AllowUserToAddRows = false;
            this.griderror.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.griderror.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.error});
            this.griderror.Dock = System.Windows.Forms.DockStyle.Fill;
            this.griderror.RowHeadersWidth = 24;
            this.griderror.ReadOnly = true;
            this.griderror.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.griderror.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.griderror_CellContentDoubleClick);
            this.griderror.Name = "griderror";
            this.griderror.TabIndex = 107;
            // 
            // id
            // 
            this.id.HeaderText = "کد";
            this.id.Name = "id";
            this.id.Width = 40;
            // 
            // error
            // 
            this.error.HeaderText = "شرح خطا";
            this.error.Name = "error";
            this.error.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // toolTip1
            // 
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "فایل صورتحساب (*.json)|*.json|همه فایلها (*.*)|*.*";
            // 
            // backgroundWorker
            // 
            // 
            // backgroundWorker1
            // 
            // 
            // FrmManagementInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1280, 700);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmManagementInvoice";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "مدیریت صورتحساب ها";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmManagementInvoice_Load);
            this.panel8.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datagridviewBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.griderror)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem دریافتفایلصورتحسابToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem پاککردنکنترلهاToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ارسالصورتحسابToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem خروجToolStripMenuItem;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button btnClose;
    }
}
