namespace InvoiceOnline
{
    partial class frmBody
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
            this.lblsstid = new System.Windows.Forms.Label();
            this.txtsstid = new System.Windows.Forms.TextBox();
            this.lblsstt = new System.Windows.Forms.Label();
            this.txtsstt = new System.Windows.Forms.TextBox();
            this.lblmu = new System.Windows.Forms.Label();
            this.txtmu = new System.Windows.Forms.TextBox();
            this.lblam = new System.Windows.Forms.Label();
            this.txtam = new System.Windows.Forms.TextBox();
            this.lblfee = new System.Windows.Forms.Label();
            this.txtfee = new System.Windows.Forms.TextBox();
            this.lblcfee = new System.Windows.Forms.Label();
            this.txtcfee = new System.Windows.Forms.TextBox();
            this.lblcut = new System.Windows.Forms.Label();
            this.txtcut = new System.Windows.Forms.TextBox();
            this.lblexr = new System.Windows.Forms.Label();
            this.txtexr = new System.Windows.Forms.TextBox();
            this.lblprdis = new System.Windows.Forms.Label();
            this.txtprdis = new System.Windows.Forms.TextBox();
            this.lbldis = new System.Windows.Forms.Label();
            this.txtdis = new System.Windows.Forms.TextBox();
            this.lbladis = new System.Windows.Forms.Label();
            this.txtadis = new System.Windows.Forms.TextBox();
            this.lblvra = new System.Windows.Forms.Label();
            this.txtvra = new System.Windows.Forms.TextBox();
            this.lblvam = new System.Windows.Forms.Label();
            this.txtvam = new System.Windows.Forms.TextBox();
            this.lblodt = new System.Windows.Forms.Label();
            this.txtodt = new System.Windows.Forms.TextBox();
            this.lblodr = new System.Windows.Forms.Label();
            this.txtodr = new System.Windows.Forms.TextBox();
            this.lblodam = new System.Windows.Forms.Label();
            this.txtodam = new System.Windows.Forms.TextBox();
            this.lblolt = new System.Windows.Forms.Label();
            this.txtolt = new System.Windows.Forms.TextBox();
            this.lblolr = new System.Windows.Forms.Label();
            this.txtolr = new System.Windows.Forms.TextBox();
            this.lblolam = new System.Windows.Forms.Label();
            this.txtolam = new System.Windows.Forms.TextBox();
            this.lblconsfee = new System.Windows.Forms.Label();
            this.txtconsfee = new System.Windows.Forms.TextBox();
            this.lblspro = new System.Windows.Forms.Label();
            this.txtspro = new System.Windows.Forms.TextBox();
            this.lblbros = new System.Windows.Forms.Label();
            this.txtbros = new System.Windows.Forms.TextBox();
            this.lbltcpbs = new System.Windows.Forms.Label();
            this.txttcpbs = new System.Windows.Forms.TextBox();
            this.lblcop = new System.Windows.Forms.Label();
            this.txtcop = new System.Windows.Forms.TextBox();
            this.lblvop = new System.Windows.Forms.Label();
            this.txtvop = new System.Windows.Forms.TextBox();
            this.lbltsstam = new System.Windows.Forms.Label();
            this.txttsstam = new System.Windows.Forms.TextBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblsstid
            // 
            this.lblsstid.Location = new System.Drawing.Point(570, 18);
            this.lblsstid.Name = "lblsstid";
            this.lblsstid.Size = new System.Drawing.Size(190, 20);
            this.lblsstid.Text = "شناسه کالا/خدمت";
            this.lblsstid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtsstid
            // 
            this.txtsstid.Location = new System.Drawing.Point(400, 15);
            this.txtsstid.Name = "txtsstid";
            this.txtsstid.Size = new System.Drawing.Size(165, 24);
            this.txtsstid.TabIndex = 0;
            // 
            // lblsstt
            // 
            this.lblsstt.Location = new System.Drawing.Point(570, 52);
            this.lblsstt.Name = "lblsstt";
            this.lblsstt.Size = new System.Drawing.Size(190, 20);
            this.lblsstt.Text = "شرح کالا/خدمت";
            this.lblsstt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtsstt
            // 
            this.txtsstt.Location = new System.Drawing.Point(400, 49);
            this.txtsstt.Name = "txtsstt";
            this.txtsstt.Size = new System.Drawing.Size(165, 24);
            this.txtsstt.TabIndex = 1;
            // 
            // lblmu
            // 
            this.lblmu.Location = new System.Drawing.Point(570, 86);
            this.lblmu.Name = "lblmu";
            this.lblmu.Size = new System.Drawing.Size(190, 20);
            this.lblmu.Text = "واحد اندازه‌گیری";
            this.lblmu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtmu
            // 
            this.txtmu.Location = new System.Drawing.Point(400, 83);
            this.txtmu.Name = "txtmu";
            this.txtmu.Size = new System.Drawing.Size(165, 24);
            this.txtmu.TabIndex = 2;
            // 
            // lblam
            // 
            this.lblam.Location = new System.Drawing.Point(570, 120);
            this.lblam.Name = "lblam";
            this.lblam.Size = new System.Drawing.Size(190, 20);
            this.lblam.Text = "تعداد/مقدار";
            this.lblam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtam
            // 
            this.txtam.Location = new System.Drawing.Point(400, 117);
            this.txtam.Name = "txtam";
            this.txtam.Size = new System.Drawing.Size(165, 24);
            this.txtam.TabIndex = 3;
            // 
            // lblfee
            // 
            this.lblfee.Location = new System.Drawing.Point(570, 154);
            this.lblfee.Name = "lblfee";
            this.lblfee.Size = new System.Drawing.Size(190, 20);
            this.lblfee.Text = "مبلغ واحد";
            this.lblfee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtfee
            // 
            this.txtfee.Location = new System.Drawing.Point(400, 151);
            this.txtfee.Name = "txtfee";
            this.txtfee.Size = new System.Drawing.Size(165, 24);
            this.txtfee.TabIndex = 4;
            // 
            // lblcfee
            // 
            this.lblcfee.Location = new System.Drawing.Point(570, 188);
            this.lblcfee.Name = "lblcfee";
            this.lblcfee.Size = new System.Drawing.Size(190, 20);
            this.lblcfee.Text = "میزان ارز";
            this.lblcfee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtcfee
            // 
            this.txtcfee.Location = new System.Drawing.Point(400, 185);
            this.txtcfee.Name = "txtcfee";
            this.txtcfee.Size = new System.Drawing.Size(165, 24);
            this.txtcfee.TabIndex = 5;
            // 
            // lblcut
            // 
            this.lblcut.Location = new System.Drawing.Point(570, 222);
            this.lblcut.Name = "lblcut";
            this.lblcut.Size = new System.Drawing.Size(190, 20);
            this.lblcut.Text = "نوع ارز";
            this.lblcut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtcut
            // 
            this.txtcut.Location = new System.Drawing.Point(400, 219);
            this.txtcut.Name = "txtcut";
            this.txtcut.Size = new System.Drawing.Size(165, 24);
            this.txtcut.TabIndex = 6;
            // 
            // lblexr
            // 
            this.lblexr.Location = new System.Drawing.Point(570, 256);
            this.lblexr.Name = "lblexr";
            this.lblexr.Size = new System.Drawing.Size(190, 20);
            this.lblexr.Text = "نرخ برابری ارز با ریال";
            this.lblexr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtexr
            // 
            this.txtexr.Location = new System.Drawing.Point(400, 253);
            this.txtexr.Name = "txtexr";
            this.txtexr.Size = new System.Drawing.Size(165, 24);
            this.txtexr.TabIndex = 7;
            // 
            // lblprdis
            // 
            this.lblprdis.Location = new System.Drawing.Point(570, 290);
            this.lblprdis.Name = "lblprdis";
            this.lblprdis.Size = new System.Drawing.Size(190, 20);
            this.lblprdis.Text = "مبلغ قبل از تخفیف";
            this.lblprdis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtprdis
            // 
            this.txtprdis.Location = new System.Drawing.Point(400, 287);
            this.txtprdis.Name = "txtprdis";
            this.txtprdis.Size = new System.Drawing.Size(165, 24);
            this.txtprdis.TabIndex = 8;
            // 
            // lbldis
            // 
            this.lbldis.Location = new System.Drawing.Point(570, 324);
            this.lbldis.Name = "lbldis";
            this.lbldis.Size = new System.Drawing.Size(190, 20);
            this.lbldis.Text = "مبلغ تخفیف";
            this.lbldis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtdis
            // 
            this.txtdis.Location = new System.Drawing.Point(400, 321);
            this.txtdis.Name = "txtdis";
            this.txtdis.Size = new System.Drawing.Size(165, 24);
            this.txtdis.TabIndex = 9;
            // 
            // lbladis
            // 
            this.lbladis.Location = new System.Drawing.Point(570, 358);
            this.lbladis.Name = "lbladis";
            this.lbladis.Size = new System.Drawing.Size(190, 20);
            this.lbladis.Text = "مبلغ بعد از تخفیف";
            this.lbladis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtadis
            // 
            this.txtadis.Location = new System.Drawing.Point(400, 355);
            this.txtadis.Name = "txtadis";
            this.txtadis.Size = new System.Drawing.Size(165, 24);
            this.txtadis.TabIndex = 10;
            // 
            // lblvra
            // 
            this.lblvra.Location = new System.Drawing.Point(570, 392);
            this.lblvra.Name = "lblvra";
            this.lblvra.Size = new System.Drawing.Size(190, 20);
            this.lblvra.Text = "نرخ ارزش افزوده";
            this.lblvra.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtvra
            // 
            this.txtvra.Location = new System.Drawing.Point(400, 389);
            this.txtvra.Name = "txtvra";
            this.txtvra.Size = new System.Drawing.Size(165, 24);
            this.txtvra.TabIndex = 11;
            // 
            // lblvam
            // 
            this.lblvam.Location = new System.Drawing.Point(570, 426);
            this.lblvam.Name = "lblvam";
            this.lblvam.Size = new System.Drawing.Size(190, 20);
            this.lblvam.Text = "مبلغ ارزش افزوده";
            this.lblvam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtvam
            // 
            this.txtvam.Location = new System.Drawing.Point(400, 423);
            this.txtvam.Name = "txtvam";
            this.txtvam.Size = new System.Drawing.Size(165, 24);
            this.txtvam.TabIndex = 12;
            // 
            // lblodt
            // 
            this.lblodt.Location = new System.Drawing.Point(190, 18);
            this.lblodt.Name = "lblodt";
            this.lblodt.Size = new System.Drawing.Size(190, 20);
            this.lblodt.Text = "موضوع سایر مالیات و عوارض";
            this.lblodt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtodt
            // 
            this.txtodt.Location = new System.Drawing.Point(20, 15);
            this.txtodt.Name = "txtodt";
            this.txtodt.Size = new System.Drawing.Size(165, 24);
            this.txtodt.TabIndex = 13;
            // 
            // lblodr
            // 
            this.lblodr.Location = new System.Drawing.Point(190, 52);
            this.lblodr.Name = "lblodr";
            this.lblodr.Size = new System.Drawing.Size(190, 20);
            this.lblodr.Text = "نرخ سایر مالیات و عوارض";
            this.lblodr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtodr
            // 
            this.txtodr.Location = new System.Drawing.Point(20, 49);
            this.txtodr.Name = "txtodr";
            this.txtodr.Size = new System.Drawing.Size(165, 24);
            this.txtodr.TabIndex = 14;
            // 
            // lblodam
            // 
            this.lblodam.Location = new System.Drawing.Point(190, 86);
            this.lblodam.Name = "lblodam";
            this.lblodam.Size = new System.Drawing.Size(190, 20);
            this.lblodam.Text = "مبلغ سایر مالیات و عوارض";
            this.lblodam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtodam
            // 
            this.txtodam.Location = new System.Drawing.Point(20, 83);
            this.txtodam.Name = "txtodam";
            this.txtodam.Size = new System.Drawing.Size(165, 24);
            this.txtodam.TabIndex = 15;
            // 
            // lblolt
            // 
            this.lblolt.Location = new System.Drawing.Point(190, 120);
            this.lblolt.Name = "lblolt";
            this.lblolt.Size = new System.Drawing.Size(190, 20);
            this.lblolt.Text = "موضوع سایر وجوه قانونی";
            this.lblolt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtolt
            // 
            this.txtolt.Location = new System.Drawing.Point(20, 117);
            this.txtolt.Name = "txtolt";
            this.txtolt.Size = new System.Drawing.Size(165, 24);
            this.txtolt.TabIndex = 16;
            // 
            // lblolr
            // 
            this.lblolr.Location = new System.Drawing.Point(190, 154);
            this.lblolr.Name = "lblolr";
            this.lblolr.Size = new System.Drawing.Size(190, 20);
            this.lblolr.Text = "نرخ سایر وجوه قانونی";
            this.lblolr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtolr
            // 
            this.txtolr.Location = new System.Drawing.Point(20, 151);
            this.txtolr.Name = "txtolr";
            this.txtolr.Size = new System.Drawing.Size(165, 24);
            this.txtolr.TabIndex = 17;
            // 
            // lblolam
            // 
            this.lblolam.Location = new System.Drawing.Point(190, 188);
            this.lblolam.Name = "lblolam";
            this.lblolam.Size = new System.Drawing.Size(190, 20);
            this.lblolam.Text = "مبلغ سایر وجوه قانونی";
            this.lblolam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtolam
            // 
            this.txtolam.Location = new System.Drawing.Point(20, 185);
            this.txtolam.Name = "txtolam";
            this.txtolam.Size = new System.Drawing.Size(165, 24);
            this.txtolam.TabIndex = 18;
            // 
            // lblconsfee
            // 
            this.lblconsfee.Location = new System.Drawing.Point(190, 222);
            this.lblconsfee.Name = "lblconsfee";
            this.lblconsfee.Size = new System.Drawing.Size(190, 20);
            this.lblconsfee.Text = "اجرت ساخت";
            this.lblconsfee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtconsfee
            // 
            this.txtconsfee.Location = new System.Drawing.Point(20, 219);
            this.txtconsfee.Name = "txtconsfee";
            this.txtconsfee.Size = new System.Drawing.Size(165, 24);
            this.txtconsfee.TabIndex = 19;
            // 
            // lblspro
            // 
            this.lblspro.Location = new System.Drawing.Point(190, 256);
            this.lblspro.Name = "lblspro";
            this.lblspro.Size = new System.Drawing.Size(190, 20);
            this.lblspro.Text = "سود فروشنده";
            this.lblspro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtspro
            // 
            this.txtspro.Location = new System.Drawing.Point(20, 253);
            this.txtspro.Name = "txtspro";
            this.txtspro.Size = new System.Drawing.Size(165, 24);
            this.txtspro.TabIndex = 20;
            // 
            // lblbros
            // 
            this.lblbros.Location = new System.Drawing.Point(190, 290);
            this.lblbros.Name = "lblbros";
            this.lblbros.Size = new System.Drawing.Size(190, 20);
            this.lblbros.Text = "حق‌العمل";
            this.lblbros.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtbros
            // 
            this.txtbros.Location = new System.Drawing.Point(20, 287);
            this.txtbros.Name = "txtbros";
            this.txtbros.Size = new System.Drawing.Size(165, 24);
            this.txtbros.TabIndex = 21;
            // 
            // lbltcpbs
            // 
            this.lbltcpbs.Location = new System.Drawing.Point(190, 324);
            this.lbltcpbs.Name = "lbltcpbs";
            this.lbltcpbs.Size = new System.Drawing.Size(190, 20);
            this.lbltcpbs.Text = "جمع اجرت، حق‌العمل و سود";
            this.lbltcpbs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txttcpbs
            // 
            this.txttcpbs.Location = new System.Drawing.Point(20, 321);
            this.txttcpbs.Name = "txttcpbs";
            this.txttcpbs.Size = new System.Drawing.Size(165, 24);
            this.txttcpbs.TabIndex = 22;
            // 
            // lblcop
            // 
            this.lblcop.Location = new System.Drawing.Point(190, 358);
            this.lblcop.Name = "lblcop";
            this.lblcop.Size = new System.Drawing.Size(190, 20);
            this.lblcop.Text = "سهم نقدی از پرداخت";
            this.lblcop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtcop
            // 
            this.txtcop.Location = new System.Drawing.Point(20, 355);
            this.txtcop.Name = "txtcop";
            this.txtcop.Size = new System.Drawing.Size(165, 24);
            this.txtcop.TabIndex = 23;
            // 
            // lblvop
            // 
            this.lblvop.Location = new System.Drawing.Point(190, 392);
            this.lblvop.Name = "lblvop";
            this.lblvop.Size = new System.Drawing.Size(190, 20);
            this.lblvop.Text = "سهم ارزش افزوده از پرداخت";
            this.lblvop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtvop
            // 
            this.txtvop.Location = new System.Drawing.Point(20, 389);
            this.txtvop.Name = "txtvop";
            this.txtvop.Size = new System.Drawing.Size(165, 24);
            this.txtvop.TabIndex = 24;
            // 
            // lbltsstam
            // 
            this.lbltsstam.Location = new System.Drawing.Point(190, 426);
            this.lbltsstam.Name = "lbltsstam";
            this.lbltsstam.Size = new System.Drawing.Size(190, 20);
            this.lbltsstam.Text = "مبلغ کل کالا/خدمت";
            this.lbltsstam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txttsstam
            // 
            this.txttsstam.Location = new System.Drawing.Point(20, 423);
            this.txttsstam.Name = "txttsstam";
            this.txttsstam.Size = new System.Drawing.Size(165, 24);
            this.txttsstam.TabIndex = 25;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(640, 472);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(120, 32);
            this.btnContinue.TabIndex = 26;
            this.btnContinue.Text = "ثبت و ادامه";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(510, 472);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(120, 32);
            this.btnFinish.TabIndex = 27;
            this.btnFinish.Text = "ثبت و پایان";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(380, 472);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 32);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 519);
            this.Controls.Add(this.lblsstid);
            this.Controls.Add(this.txtsstid);
            this.Controls.Add(this.lblsstt);
            this.Controls.Add(this.txtsstt);
            this.Controls.Add(this.lblmu);
            this.Controls.Add(this.txtmu);
            this.Controls.Add(this.lblam);
            this.Controls.Add(this.txtam);
            this.Controls.Add(this.lblfee);
            this.Controls.Add(this.txtfee);
            this.Controls.Add(this.lblcfee);
            this.Controls.Add(this.txtcfee);
            this.Controls.Add(this.lblcut);
            this.Controls.Add(this.txtcut);
            this.Controls.Add(this.lblexr);
            this.Controls.Add(this.txtexr);
            this.Controls.Add(this.lblprdis);
            this.Controls.Add(this.txtprdis);
            this.Controls.Add(this.lbldis);
            this.Controls.Add(this.txtdis);
            this.Controls.Add(this.lbladis);
            this.Controls.Add(this.txtadis);
            this.Controls.Add(this.lblvra);
            this.Controls.Add(this.txtvra);
            this.Controls.Add(this.lblvam);
            this.Controls.Add(this.txtvam);
            this.Controls.Add(this.lblodt);
            this.Controls.Add(this.txtodt);
            this.Controls.Add(this.lblodr);
            this.Controls.Add(this.txtodr);
            this.Controls.Add(this.lblodam);
            this.Controls.Add(this.txtodam);
            this.Controls.Add(this.lblolt);
            this.Controls.Add(this.txtolt);
            this.Controls.Add(this.lblolr);
            this.Controls.Add(this.txtolr);
            this.Controls.Add(this.lblolam);
            this.Controls.Add(this.txtolam);
            this.Controls.Add(this.lblconsfee);
            this.Controls.Add(this.txtconsfee);
            this.Controls.Add(this.lblspro);
            this.Controls.Add(this.txtspro);
            this.Controls.Add(this.lblbros);
            this.Controls.Add(this.txtbros);
            this.Controls.Add(this.lbltcpbs);
            this.Controls.Add(this.txttcpbs);
            this.Controls.Add(this.lblcop);
            this.Controls.Add(this.txtcop);
            this.Controls.Add(this.lblvop);
            this.Controls.Add(this.txtvop);
            this.Controls.Add(this.lbltsstam);
            this.Controls.Add(this.txttsstam);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBody";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "اطلاعات کالا/خدمت";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblsstid;
        private System.Windows.Forms.TextBox txtsstid;
        private System.Windows.Forms.Label lblsstt;
        private System.Windows.Forms.TextBox txtsstt;
        private System.Windows.Forms.Label lblmu;
        private System.Windows.Forms.TextBox txtmu;
        private System.Windows.Forms.Label lblam;
        private System.Windows.Forms.TextBox txtam;
        private System.Windows.Forms.Label lblfee;
        private System.Windows.Forms.TextBox txtfee;
        private System.Windows.Forms.Label lblcfee;
        private System.Windows.Forms.TextBox txtcfee;
        private System.Windows.Forms.Label lblcut;
        private System.Windows.Forms.TextBox txtcut;
        private System.Windows.Forms.Label lblexr;
        private System.Windows.Forms.TextBox txtexr;
        private System.Windows.Forms.Label lblprdis;
        private System.Windows.Forms.TextBox txtprdis;
        private System.Windows.Forms.Label lbldis;
        private System.Windows.Forms.TextBox txtdis;
        private System.Windows.Forms.Label lbladis;
        private System.Windows.Forms.TextBox txtadis;
        private System.Windows.Forms.Label lblvra;
        private System.Windows.Forms.TextBox txtvra;
        private System.Windows.Forms.Label lblvam;
        private System.Windows.Forms.TextBox txtvam;
        private System.Windows.Forms.Label lblodt;
        private System.Windows.Forms.TextBox txtodt;
        private System.Windows.Forms.Label lblodr;
        private System.Windows.Forms.TextBox txtodr;
        private System.Windows.Forms.Label lblodam;
        private System.Windows.Forms.TextBox txtodam;
        private System.Windows.Forms.Label lblolt;
        private System.Windows.Forms.TextBox txtolt;
        private System.Windows.Forms.Label lblolr;
        private System.Windows.Forms.TextBox txtolr;
        private System.Windows.Forms.Label lblolam;
        private System.Windows.Forms.TextBox txtolam;
        private System.Windows.Forms.Label lblconsfee;
        private System.Windows.Forms.TextBox txtconsfee;
        private System.Windows.Forms.Label lblspro;
        private System.Windows.Forms.TextBox txtspro;
        private System.Windows.Forms.Label lblbros;
        private System.Windows.Forms.TextBox txtbros;
        private System.Windows.Forms.Label lbltcpbs;
        private System.Windows.Forms.TextBox txttcpbs;
        private System.Windows.Forms.Label lblcop;
        private System.Windows.Forms.TextBox txtcop;
        private System.Windows.Forms.Label lblvop;
        private System.Windows.Forms.TextBox txtvop;
        private System.Windows.Forms.Label lbltsstam;
        private System.Windows.Forms.TextBox txttsstam;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnCancel;
    }
}
