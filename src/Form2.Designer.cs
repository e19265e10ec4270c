namespace InvoiceOnline
{
    partial class Form2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.دریافتفایلصورتحسابToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ارسالصورتحسابToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.پاککردنکنترلهاToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.خروجToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtinno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIndatim = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txttaxid = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtinty = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtinp = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtins = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtirtaxid = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txttins = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtsbc = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txttob = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txttinb = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtbid = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtbpc = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtbpn = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtbbc = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtft = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtscln = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtscc = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtcrn = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtbillid = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtsetm = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtcap = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtinsp = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txttprdis = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txttdis = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txttadis = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txttvam = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txttodam = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txttbill = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txttvop = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txttax17 = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.datagridviewBody = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.paymentDataGrid = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.extdatagrid = new System.Windows.Forms.DataGridView();
            this.extkey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.extvalue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.griderror = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.error = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSendData = new System.Windows.Forms.Button();
            this.btnClearForm = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagridviewBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extdatagrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.griderror)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.دریافتفایلصورتحسابToolStripMenuItem,
            this.ارسالصورتحسابToolStripMenuItem,
            this.پاککردنکنترلهاToolStripMenuItem,
            this.خروجToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1280, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // دریافتفایلصورتحسابToolStripMenuItem
            // 
            this.دریافتفایلصورتحسابToolStripMenuItem.Name = "دریافتفایلصورتحسابToolStripMenuItem";
            this.دریافتفایلصورتحسابToolStripMenuItem.Text = "دریافت فایل صورتحساب";
            this.دریافتفایلصورتحسابToolStripMenuItem.Click += new System.EventHandler(this.دریافتفایلصورتحسابToolStripMenuItem_Click);
            // 
            // ارسالصورتحسابToolStripMenuItem
            // 
            this.ارسالصورتحسابToolStripMenuItem.Name = "ارسالصورتحسابToolStripMenuItem";
            this.ارسالصورتحسابToolStripMenuItem.Text = "ارسال صورتحساب";
            this.ارسالصورتحسابToolStripMenuItem.Click += new System.EventHandler(this.ارسالصورتحسابToolStripMenuItem_Click);
            // 
            // پاککردنکنترلهاToolStripMenuItem
            // 
            this.پاککردنکنترلهاToolStripMenuItem.Name = "پاککردنکنترلهاToolStripMenuItem";
            this.پاککردنکنترلهاToolStripMenuItem.Text = "پاک کردن کنترل‌ها";
            this.پاککردنکنترلهاToolStripMenuItem.Click += new System.EventHandler(this.پاککردنکنترلهاToolStripMenuItem_Click);
            // 
            // خروجToolStripMenuItem
            // 
            this.خروجToolStripMenuItem.Name = "خروجToolStripMenuItem";
            this.خروجToolStripMenuItem.Text = "خروج";
            this.خروجToolStripMenuItem.Click += new System.EventHandler(this.خروجToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1280, 260);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "مشخصات صورتحساب";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtinno, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtIndatim, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.txttaxid, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.button6, 6, 0);
            this.tableLayoutPanel1.SetColumnSpan(this.button6, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtinty, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtinp, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label6, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtins, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.label7, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtirtaxid, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txttins, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label9, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtsbc, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.label10, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.txttob, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.label11, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.txttinb, 7, 2);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtbid, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label13, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtbpc, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.label14, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtbpn, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.label15, 6, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtbbc, 7, 3);
            this.tableLayoutPanel1.Controls.Add(this.label16, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtft, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label17, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtscln, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.label18, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtscc, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.label19, 6, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtcrn, 7, 4);
            this.tableLayoutPanel1.Controls.Add(this.label20, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtbillid, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label21, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtsetm, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.label22, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtcap, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.label23, 6, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtinsp, 7, 5);
            this.tableLayoutPanel1.Controls.Add(this.label24, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txttprdis, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label25, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.txttdis, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.label26, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.txttadis, 5, 6);
            this.tableLayoutPanel1.Controls.Add(this.label27, 6, 6);
            this.tableLayoutPanel1.Controls.Add(this.txttvam, 7, 6);
            this.tableLayoutPanel1.Controls.Add(this.label28, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txttodam, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label29, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.txttbill, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.label30, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.txttvop, 5, 7);
            this.tableLayoutPanel1.Controls.Add(this.label31, 6, 7);
            this.tableLayoutPanel1.Controls.Add(this.txttax17, 7, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1274, 240);
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "شماره صورتحساب";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtinno
            // 
            this.txtinno.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtinno.Name = "txtinno";
            this.txtinno.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "تاریخ صدور";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIndatim
            // 
            this.txtIndatim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIndatim.Name = "txtIndatim";
            this.txtIndatim.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "شماره منحصربه‌فرد مالیاتی";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttaxid
            // 
            this.txttaxid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttaxid.Name = "txttaxid";
            this.txttaxid.TabIndex = 5;
            // 
            // button6
            // 
            this.button6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button6.Name = "button6";
            this.button6.TabIndex = 6;
            this.button6.Text = "صدور شماره مالیاتی";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "نوع صورتحساب";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtinty
            // 
            this.txtinty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtinty.Name = "txtinty";
            this.txtinty.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "الگوی صورتحساب";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtinp
            // 
            this.txtinp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtinp.Name = "txtinp";
            this.txtinp.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Name = "label6";
            this.label6.TabIndex = 11;
            this.label6.Text = "موضوع صورتحساب";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtins
            // 
            this.txtins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtins.Name = "txtins";
            this.txtins.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Name = "label7";
            this.label7.TabIndex = 13;
            this.label7.Text = "شماره مالیاتی مرجع";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtirtaxid
            // 
            this.txtirtaxid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtirtaxid.Name = "txtirtaxid";
            this.txtirtaxid.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Name = "label8";
            this.label8.TabIndex = 15;
            this.label8.Text = "شماره اقتصادی فروشنده";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttins
            // 
            this.txttins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttins.Name = "txttins";
            this.txttins.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Name = "label9";
            this.label9.TabIndex = 17;
            this.label9.Text = "کد شعبه فروشنده";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsbc
            // 
            this.txtsbc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtsbc.Name = "txtsbc";
            this.txtsbc.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Name = "label10";
            this.label10.TabIndex = 19;
            this.label10.Text = "نوع خریدار";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttob
            // 
            this.txttob.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttob.Name = "txttob";
            this.txttob.TabIndex = 20;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Name = "label11";
            this.label11.TabIndex = 21;
            this.label11.Text = "شماره اقتصادی خریدار";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttinb
            // 
            this.txttinb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttinb.Name = "txttinb";
            this.txttinb.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Name = "label12";
            this.label12.TabIndex = 23;
            this.label12.Text = "شناسه ملی خریدار";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtbid
            // 
            this.txtbid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtbid.Name = "txtbid";
            this.txtbid.TabIndex = 24;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Name = "label13";
            this.label13.TabIndex = 25;
            this.label13.Text = "کد پستی خریدار";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtbpc
            // 
            this.txtbpc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtbpc.Name = "txtbpc";
            this.txtbpc.TabIndex = 26;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Name = "label14";
            this.label14.TabIndex = 27;
            this.label14.Text = "شماره گذرنامه خریدار";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtbpn
            // 
            this.txtbpn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtbpn.Name = "txtbpn";
            this.txtbpn.TabIndex = 28;
            // 
            // label15
            // 
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Name = "label15";
            this.label15.TabIndex = 29;
            this.label15.Text = "کد شعبه خریدار";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtbbc
            // 
            this.txtbbc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtbbc.Name = "txtbbc";
            this.txtbbc.TabIndex = 30;
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Name = "label16";
            this.label16.TabIndex = 31;
            this.label16.Text = "نوع پرواز";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtft
            // 
            this.txtft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtft.Name = "txtft";
            this.txtft.TabIndex = 32;
            // 
            // label17
            // 
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.Name = "label17";
            this.label17.TabIndex = 33;
            this.label17.Text = "شماره پروانه گمرکی";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtscln
            // 
            this.txtscln.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtscln.Name = "txtscln";
            this.txtscln.TabIndex = 34;
            // 
            // label18
            // 
            this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.Name = "label18";
            this.label18.TabIndex = 35;
            this.label18.Text = "کد گمرک محل اظهار";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtscc
            // 
            this.txtscc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtscc.Name = "txtscc";
            this.txtscc.TabIndex = 36;
            // 
            // label19
            // 
            this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label19.Name = "label19";
            this.label19.TabIndex = 37;
            this.label19.Text = "شناسه ثبت قرارداد";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtcrn
            // 
            this.txtcrn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtcrn.Name = "txtcrn";
            this.txtcrn.TabIndex = 38;
            // 
            // label20
            // 
            this.label20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label20.Name = "label20";
            this.label20.TabIndex = 39;
            this.label20.Text = "شماره اشتراک/شناسه قبض";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtbillid
            // 
            this.txtbillid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtbillid.Name = "txtbillid";
            this.txtbillid.TabIndex = 40;
            // 
            // label21
            // 
            this.label21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label21.Name = "label21";
            this.label21.TabIndex = 41;
            this.label21.Text = "روش تسویه";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsetm
            // 
            this.txtsetm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtsetm.Name = "txtsetm";
            this.txtsetm.TabIndex = 42;
            // 
            // label22
            // 
            this.label22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label22.Name = "label22";
            this.label22.TabIndex = 43;
            this.label22.Text = "مبلغ پرداختی نقدی";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtcap
            // 
            this.txtcap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtcap.Name = "txtcap";
            this.txtcap.TabIndex = 44;
            // 
            // label23
            // 
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Name = "label23";
            this.label23.TabIndex = 45;
            this.label23.Text = "مبلغ پرداختی نسیه";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtinsp
            // 
            this.txtinsp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtinsp.Name = "txtinsp";
            this.txtinsp.TabIndex = 46;
            // 
            // label24
            // 
            this.label24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label24.Name = "label24";
            this.label24.TabIndex = 47;
            this.label24.Text = "جمع مبلغ قبل از تخفیف";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttprdis
            // 
            this.txttprdis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttprdis.Name = "txttprdis";
            this.txttprdis.TabIndex = 48;
            // 
            // label25
            // 
            this.label25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label25.Name = "label25";
            this.label25.TabIndex = 49;
            this.label25.Text = "جمع تخفیف";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttdis
            // 
            this.txttdis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttdis.Name = "txttdis";
            this.txttdis.TabIndex = 50;
            // 
            // label26
            // 
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Name = "label26";
            this.label26.TabIndex = 51;
            this.label26.Text = "جمع مبلغ پس از تخفیف";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttadis
            // 
            this.txttadis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttadis.Name = "txttadis";
            this.txttadis.TabIndex = 52;
            // 
            // label27
            // 
            this.label27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label27.Name = "label27";
            this.label27.TabIndex = 53;
            this.label27.Text = "جمع ارزش افزوده";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttvam
            // 
            this.txttvam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttvam.Name = "txttvam";
            this.txttvam.TabIndex = 54;
            // 
            // label28
            // 
            this.label28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label28.Name = "label28";
            this.label28.TabIndex = 55;
            this.label28.Text = "جمع سایر مالیات و عوارض";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttodam
            // 
            this.txttodam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttodam.Name = "txttodam";
            this.txttodam.TabIndex = 56;
            // 
            // label29
            // 
            this.label29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label29.Name = "label29";
            this.label29.TabIndex = 57;
            this.label29.Text = "جمع کل صورتحساب";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttbill
            // 
            this.txttbill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttbill.Name = "txttbill";
            this.txttbill.TabIndex = 58;
            // 
            // label30
            // 
            this.label30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label30.Name = "label30";
            this.label30.TabIndex = 59;
            this.label30.Text = "جمع سهم ارزش افزوده از پرداخت";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttvop
            // 
            this.txttvop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttvop.Name = "txttvop";
            this.txttvop.TabIndex = 60;
            // 
            // label31
            // 
            this.label31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label31.Name = "label31";
            this.label31.TabIndex = 61;
            this.label31.Text = "مالیات موضوع ماده ۱۷";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txttax17
            // 
            this.txttax17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txttax17.Name = "txttax17";
            this.txttax17.TabIndex = 62;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel2.SetColumnSpan(this.groupBox2, 3);
            this.tableLayoutPanel2.Controls.Add(this.groupBox3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox4, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox5, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 284);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1280, 434);
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.datagridviewBody);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "اقلام صورتحساب";
            // 
            // datagridviewBody
            // 
            this.datagridviewBody.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridviewBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datagridviewBody.Name = "datagridviewBody";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.paymentDataGrid);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "پرداخت‌ها";
            // 
            // paymentDataGrid
            // 
            this.paymentDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.paymentDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paymentDataGrid.Name = "paymentDataGrid";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.extdatagrid);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "اطلاعات الحاقی";
            // 
            // extdatagrid
            // 
            this.extdatagrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.extkey,
            this.extvalue});
            this.extdatagrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.extdatagrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extdatagrid.Name = "extdatagrid";
            // 
            // extkey
            // 
            this.extkey.HeaderText = "کلید";
            this.extkey.Name = "key";
            // 
            // extvalue
            // 
            this.extvalue.HeaderText = "مقدار";
            this.extvalue.Name = "value";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.griderror);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "خطاهای صورتحساب";
            // 
            // griderror
            // 
            this.griderror.AllowUserToAddRows = false;
            this.griderror.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.error});
            this.griderror.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.griderror.Dock = System.Windows.Forms.DockStyle.Fill;
            this.griderror.Name = "griderror";
            this.griderror.MultiSelect = false;
            this.griderror.ReadOnly = true;
            this.griderror.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.griderror.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.griderror_CellContentDoubleClick);
            // 
            // id
            // 
            this.id.HeaderText = "کد";
            this.id.Name = "id";
            this.id.Width = 50;
            // 
            // error
            // 
            this.error.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.error.HeaderText = "شرح خطا";
            this.error.Name = "error";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnSendData);
            this.flowLayoutPanel1.Controls.Add(this.btnClearForm);
            this.flowLayoutPanel1.Controls.Add(this.btnClose);
            this.flowLayoutPanel1.Controls.Add(this.button5);
            this.flowLayoutPanel1.Controls.Add(this.button12);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 718);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1280, 42);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // btnSendData
            // 
            this.btnSendData.Name = "btnSendData";
            this.btnSendData.Size = new System.Drawing.Size(130, 32);
            this.btnSendData.TabIndex = 0;
            this.btnSendData.Text = "ارسال صورتحساب";
            this.btnSendData.UseVisualStyleBackColor = true;
            this.btnSendData.Click += new System.EventHandler(this.btnSendData_Click);
            // 
            // btnClearForm
            // 
            this.btnClearForm.Name = "btnClearForm";
            this.btnClearForm.Size = new System.Drawing.Size(130, 32);
            this.btnClearForm.TabIndex = 1;
            this.btnClearForm.Text = "پاک کردن فرم";
            this.btnClearForm.UseVisualStyleBackColor = true;
            this.btnClearForm.Click += new System.EventHandler(this.btnClearForm_Click);
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(130, 32);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "بستن";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // button5
            // 
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(130, 32);
            this.button5.TabIndex = 3;
            this.button5.Text = "خروج";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button12
            // 
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(130, 32);
            this.button12.TabIndex = 4;
            this.button12.Text = "بازگشت";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "JSON|*.json|All files|*.*";
            // 
            // Form2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form2";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "ثبت دستی صورتحساب";
            this.Load += new System.EventHandler(this.Form2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.datagridviewBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paymentDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extdatagrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.griderror)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem دریافتفایلصورتحسابToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ارسالصورتحسابToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem پاککردنکنترلهاToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem خروجToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtinno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtIndatim;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txttaxid;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtinty;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtinp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtins;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtirtaxid;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txttins;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtsbc;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txttob;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txttinb;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtbid;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtbpc;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtbpn;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtbbc;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtft;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtscln;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtscc;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtcrn;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtbillid;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtsetm;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtcap;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtinsp;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txttprdis;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txttdis;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txttadis;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txttvam;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txttodam;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txttbill;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txttvop;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txttax17;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView datagridviewBody;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView paymentDataGrid;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridView extdatagrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn extkey;
        private System.Windows.Forms.DataGridViewTextBoxColumn extvalue;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView griderror;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn error;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnSendData;
        private System.Windows.Forms.Button btnClearForm;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
