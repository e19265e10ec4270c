namespace InvoiceOnline
{
    partial class FrmPayment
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
            this.lbliinn = new System.Windows.Forms.Label();
            this.txtiinn = new System.Windows.Forms.TextBox();
            this.lblacn = new System.Windows.Forms.Label();
            this.txtacn = new System.Windows.Forms.TextBox();
            this.lbltrmn = new System.Windows.Forms.Label();
            this.txttrmn = new System.Windows.Forms.TextBox();
            this.lbltrn = new System.Windows.Forms.Label();
            this.txttrn = new System.Windows.Forms.TextBox();
            this.lblpcn = new System.Windows.Forms.Label();
            this.txtpcn = new System.Windows.Forms.TextBox();
            this.lblpid = new System.Windows.Forms.Label();
            this.txtpid = new System.Windows.Forms.TextBox();
            this.lblpdt = new System.Windows.Forms.Label();
            this.txtpdt = new System.Windows.Forms.TextBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbliinn
            // 
            this.lbliinn.Location = new System.Drawing.Point(210, 18);
            this.lbliinn.Name = "lbliinn";
            this.lbliinn.Size = new System.Drawing.Size(190, 20);
            this.lbliinn.Text = "شماره سوئیچ پرداخت";
            this.lbliinn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtiinn
            // 
            this.txtiinn.Location = new System.Drawing.Point(40, 15);
            this.txtiinn.Name = "txtiinn";
            this.txtiinn.Size = new System.Drawing.Size(165, 24);
            this.txtiinn.TabIndex = 0;
            // 
            // lblacn
            // 
            this.lblacn.Location = new System.Drawing.Point(210, 52);
            this.lblacn.Name = "lblacn";
            this.lblacn.Size = new System.Drawing.Size(190, 20);
            this.lblacn.Text = "شماره پذیرنده فروشگاهی";
            this.lblacn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtacn
            // 
            this.txtacn.Location = new System.Drawing.Point(40, 49);
            this.txtacn.Name = "txtacn";
            this.txtacn.Size = new System.Drawing.Size(165, 24);
            this.txtacn.TabIndex = 1;
            // 
            // lbltrmn
            // 
            this.lbltrmn.Location = new System.Drawing.Point(210, 86);
            this.lbltrmn.Name = "lbltrmn";
            this.lbltrmn.Size = new System.Drawing.Size(190, 20);
            this.lbltrmn.Text = "شماره پایانه";
            this.lbltrmn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txttrmn
            // 
            this.txttrmn.Location = new System.Drawing.Point(40, 83);
            this.txttrmn.Name = "txttrmn";
            this.txttrmn.Size = new System.Drawing.Size(165, 24);
            this.txttrmn.TabIndex = 2;
            // 
            // lbltrn
            // 
            this.lbltrn.Location = new System.Drawing.Point(210, 120);
            this.lbltrn.Name = "lbltrn";
            this.lbltrn.Size = new System.Drawing.Size(190, 20);
            this.lbltrn.Text = "شماره پیگیری";
            this.lbltrn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txttrn
            // 
            this.txttrn.Location = new System.Drawing.Point(40, 117);
            this.txttrn.Name = "txttrn";
            this.txttrn.Size = new System.Drawing.Size(165, 24);
            this.txttrn.TabIndex = 3;
            // 
            // lblpcn
            // 
            this.lblpcn.Location = new System.Drawing.Point(210, 154);
            this.lblpcn.Name = "lblpcn";
            this.lblpcn.Size = new System.Drawing.Size(190, 20);
            this.lblpcn.Text = "شماره کارت پرداخت‌کننده";
            this.lblpcn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtpcn
            // 
            this.txtpcn.Location = new System.Drawing.Point(40, 151);
            this.txtpcn.Name = "txtpcn";
            this.txtpcn.Size = new System.Drawing.Size(165, 24);
            this.txtpcn.TabIndex = 4;
            // 
            // lblpid
            // 
            this.lblpid.Location = new System.Drawing.Point(210, 188);
            this.lblpid.Name = "lblpid";
            this.lblpid.Size = new System.Drawing.Size(190, 20);
            this.lblpid.Text = "شناسه پرداخت‌کننده";
            this.lblpid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtpid
            // 
            this.txtpid.Location = new System.Drawing.Point(40, 185);
            this.txtpid.Name = "txtpid";
            this.txtpid.Size = new System.Drawing.Size(165, 24);
            this.txtpid.TabIndex = 5;
            // 
            // lblpdt
            // 
            this.lblpdt.Location = new System.Drawing.Point(210, 222);
            this.lblpdt.Name = "lblpdt";
            this.lblpdt.Size = new System.Drawing.Size(190, 20);
            this.lblpdt.Text = "تاریخ و زمان پرداخت";
            this.lblpdt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtpdt
            // 
            this.txtpdt.Location = new System.Drawing.Point(40, 219);
            this.txtpdt.Name = "txtpdt";
            this.txtpdt.Size = new System.Drawing.Size(165, 24);
            this.txtpdt.TabIndex = 6;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(280, 268);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(120, 32);
            this.btnContinue.TabIndex = 7;
            this.btnContinue.Text = "ثبت و ادامه";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(150, 268);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(120, 32);
            this.btnFinish.TabIndex = 8;
            this.btnFinish.Text = "ثبت و پایان";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(20, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 32);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 315);
            this.Controls.Add(this.lbliinn);
            this.Controls.Add(this.txtiinn);
            this.Controls.Add(this.lblacn);
            this.Controls.Add(this.txtacn);
            this.Controls.Add(this.lbltrmn);
            this.Controls.Add(this.txttrmn);
            this.Controls.Add(this.lbltrn);
            this.Controls.Add(this.txttrn);
            this.Controls.Add(this.lblpcn);
            this.Controls.Add(this.txtpcn);
            this.Controls.Add(this.lblpid);
            this.Controls.Add(this.txtpid);
            this.Controls.Add(this.lblpdt);
            this.Controls.Add(this.txtpdt);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPayment";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "اطلاعات پرداخت";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbliinn;
        private System.Windows.Forms.TextBox txtiinn;
        private System.Windows.Forms.Label lblacn;
        private System.Windows.Forms.TextBox txtacn;
        private System.Windows.Forms.Label lbltrmn;
        private System.Windows.Forms.TextBox txttrmn;
        private System.Windows.Forms.Label lbltrn;
        private System.Windows.Forms.TextBox txttrn;
        private System.Windows.Forms.Label lblpcn;
        private System.Windows.Forms.TextBox txtpcn;
        private System.Windows.Forms.Label lblpid;
        public System.Windows.Forms.TextBox txtpid;
        private System.Windows.Forms.Label lblpdt;
        private System.Windows.Forms.TextBox txtpdt;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnCancel;
    }
}
