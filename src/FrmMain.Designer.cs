namespace InvoiceOnline
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            Janus.Windows.GridEX.GridEXLayout dataGridViewInvoice_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
            AmirCalendar.FarsiDate txtStartDay_Value = new AmirCalendar.FarsiDate();
            AmirCalendar.FarsiDate txtEndDay_Value = new AmirCalendar.FarsiDate();
            this.btnSaveToPayaneh = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewInvoice = new Janus.Windows.GridEX.GridEX();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtEndDay = new AmirCalendar.FarsiCalendar();
            this.txtStartDay = new AmirCalendar.FarsiCalendar();
            this.uiProgressBar1 = new Janus.Windows.EditControls.UIProgressBar();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnReadJson = new System.Windows.Forms.Button();
            this.btnSaveToPayanehExport = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInvoice)).BeginInit();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSaveToPayaneh
            // 
            this.btnSaveToPayaneh.BackgroundImage = global::InvoiceOnline.Properties.Resources.Blue;
            this.btnSaveToPayaneh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSaveToPayaneh.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnSaveToPayaneh.ForeColor = System.Drawing.Color.Black;
            this.btnSaveToPayaneh.Location = new System.Drawing.Point(201, 8);
            this.btnSaveToPayaneh.Margin = new System.Windows.Forms.Padding(4);
            this.btnSaveToPayaneh.Name = "btnSaveToPayaneh";
            this.btnSaveToPayaneh.Size = new System.Drawing.Size(137, 37);
            this.btnSaveToPayaneh.TabIndex = 1;
            this.btnSaveToPayaneh.Text = "انتـقــال صورتحســاب";
            this.btnSaveToPayaneh.UseVisualStyleBackColor = true;
            this.btnSaveToPayaneh.Click += new System.EventHandler(this.btnSaveToPayaneh_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewInvoice, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel7, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.230769F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60.61538F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1350, 650);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // dataGridViewInvoice
            // 
            this.dataGridViewInvoice.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dataGridViewInvoice.AlternatingColors = true;
            dataGridViewInvoice_Layout_0.LayoutString = "<GridEXLayoutData><RootTable><GroupCondition /></RootTable></GridEXLayoutData>";
            this.dataGridViewInvoice.DesignTimeLayout = dataGridViewInvoice_Layout_0;
            this.dataGridViewInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewInvoice.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dataGridViewInvoice.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.dataGridViewInvoice.GroupByBoxVisible = false;
            this.dataGridViewInvoice.Location = new System.Drawing.Point(3, 86);
            this.dataGridViewInvoice.Name = "dataGridViewInvoice";
            this.dataGridViewInvoice.Size = new System.Drawing.Size(1344, 540);
            this.dataGridViewInvoice.TabIndex = 18;
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.BackColor = System.Drawing.Color.LemonChiffon;
            this.panel7.Controls.Add(this.txtEndDay);
            this.panel7.Controls.Add(this.txtStartDay);
            this.panel7.Controls.Add(this.uiProgressBar1);
            this.panel7.Controls.Add(this.btnSaveToPayaneh);
            this.panel7.Controls.Add(this.btnSearch);
            this.panel7.Controls.Add(this.btnReadJson);
            this.panel7.Controls.Add(this.btnSaveToPayanehExport);
            this.panel7.Controls.Add(this.label1);
            this.panel7.Location = new System.Drawing.Point(4, 4);
            this.panel7.Margin = new System.Windows.Forms.Padding(4);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1342, 58);
            this.panel7.TabIndex = 17;
            // 
            // txtEndDay
            // 
            this.txtEndDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEndDay.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtEndDay.Location = new System.Drawing.Point(1049, 12);
            this.txtEndDay.Name = "txtEndDay";
            this.txtEndDay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtEndDay.Size = new System.Drawing.Size(106, 21);
            this.txtEndDay.TabIndex = 72;
            txtEndDay_Value.FarsiSelectedDate = "1404/04/19";
            txtEndDay_Value.Format = AmirCalendar.DateFormat.Short;
            txtEndDay_Value.Theme = AmirCalendar.CalendarTheme.Classic;
            this.txtEndDay.Value = txtEndDay_Value;
            // 
            // txtStartDay
            // 
            this.txtStartDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStartDay.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtStartDay.Location = new System.Drawing.Point(1228, 12);
            this.txtStartDay.Name = "txtStartDay";
            this.txtStartDay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtStartDay.Size = new System.Drawing.Size(106, 21);
            this.txtStartDay.TabIndex = 71;
            txtStartDay_Value.FarsiSelectedDate = "1404/04/19";
            txtStartDay_Value.Format = AmirCalendar.DateFormat.Short;
            txtStartDay_Value.Theme = AmirCalendar.CalendarTheme.Classic;
            this.txtStartDay.Value = txtStartDay_Value;
            // 
            // uiProgressBar1
            // 
            this.uiProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiProgressBar1.Location = new System.Drawing.Point(3, 3);
            this.uiProgressBar1.Name = "uiProgressBar1";
            this.uiProgressBar1.ShowPercentage = true;
            this.uiProgressBar1.Size = new System.Drawing.Size(534, 52);
            this.uiProgressBar1.TabIndex = 19;
            this.uiProgressBar1.Visible = false;
            this.uiProgressBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Windows7;
            this.uiProgressBar1.ValueChanged += new System.EventHandler(this.uiProgressBar1_ValueChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = global::InvoiceOnline.Properties.Resources.Orange;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSearch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnSearch.ForeColor = System.Drawing.Color.Black;
            this.btnSearch.Location = new System.Drawing.Point(346, 7);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(4);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(113, 37);
            this.btnSearch.TabIndex = 34;
            this.btnSearch.Text = "نمایش اطلاعات";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnReadJson
            // 
            this.btnReadJson.BackgroundImage = global::InvoiceOnline.Properties.Resources.Orange;
            this.btnReadJson.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReadJson.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnReadJson.ForeColor = System.Drawing.Color.Black;
            this.btnReadJson.Location = new System.Drawing.Point(467, 7);
            this.btnReadJson.Margin = new System.Windows.Forms.Padding(4);
            this.btnReadJson.Name = "btnReadJson";
            this.btnReadJson.Size = new System.Drawing.Size(70, 37);
            this.btnReadJson.TabIndex = 58;
            this.btnReadJson.Text = "انتقال از وب سرویس ";
            this.btnReadJson.UseVisualStyleBackColor = true;
            this.btnReadJson.Visible = false;
            this.btnReadJson.Click += new System.EventHandler(this.btnReadJson_Click);
            // 
            // btnSaveToPayanehExport
            // 
            this.btnSaveToPayanehExport.BackgroundImage = global::InvoiceOnline.Properties.Resources.Blue;
            this.btnSaveToPayanehExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSaveToPayanehExport.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnSaveToPayanehExport.ForeColor = System.Drawing.Color.Black;
            this.btnSaveToPayanehExport.Location = new System.Drawing.Point(10, 7);
            this.btnSaveToPayanehExport.Margin = new System.Windows.Forms.Padding(4);
            this.btnSaveToPayanehExport.Name = "btnSaveToPayanehExport";
            this.btnSaveToPayanehExport.Size = new System.Drawing.Size(188, 37);
            this.btnSaveToPayanehExport.TabIndex = 59;
            this.btnSaveToPayanehExport.Text = "انتـقــال صورتحسـاب صادرات";
            this.btnSaveToPayanehExport.UseVisualStyleBackColor = true;
            this.btnSaveToPayanehExport.Click += new System.EventHandler(this.btnSaveToPayanehExport_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("B Koodak", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label1.Location = new System.Drawing.Point(1178, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 24);
            this.label1.TabIndex = 52;
            this.label1.Text = "الی";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1350, 650);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmMain";
            this.Text = "FrmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInvoice)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnSaveToPayaneh;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnSearch;
        private Janus.Windows.GridEX.GridEX dataGridViewInvoice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnReadJson;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private Janus.Windows.EditControls.UIProgressBar uiProgressBar1;
        private System.Windows.Forms.Button btnSaveToPayanehExport;
        private AmirCalendar.FarsiCalendar txtEndDay;
        private AmirCalendar.FarsiCalendar txtStartDay;
    }
}
