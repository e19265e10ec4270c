namespace InvoiceOnline
{
    partial class FrmResultSending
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
            this.lblrefrenceid = new System.Windows.Forms.Label();
            this.txtrefrenceid = new System.Windows.Forms.TextBox();
            this.lbluid = new System.Windows.Forms.Label();
            this.txtuid = new System.Windows.Forms.TextBox();
            this.btnInquiry = new System.Windows.Forms.Button();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblrefrenceid
            // 
            this.lblrefrenceid.Location = new System.Drawing.Point(460, 18);
            this.lblrefrenceid.Name = "lblrefrenceid";
            this.lblrefrenceid.Size = new System.Drawing.Size(130, 20);
            this.lblrefrenceid.Text = "شماره مرجع";
            this.lblrefrenceid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtrefrenceid
            // 
            this.txtrefrenceid.Location = new System.Drawing.Point(20, 15);
            this.txtrefrenceid.Name = "txtrefrenceid";
            this.txtrefrenceid.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtrefrenceid.Size = new System.Drawing.Size(430, 24);
            this.txtrefrenceid.TabIndex = 0;
            // 
            // lbluid
            // 
            this.lbluid.Location = new System.Drawing.Point(460, 53);
            this.lbluid.Name = "lbluid";
            this.lbluid.Size = new System.Drawing.Size(130, 20);
            this.lbluid.Text = "شناسه یکتا";
            this.lbluid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtuid
            // 
            this.txtuid.Location = new System.Drawing.Point(20, 50);
            this.txtuid.Name = "txtuid";
            this.txtuid.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtuid.Size = new System.Drawing.Size(430, 24);
            this.txtuid.TabIndex = 1;
            // 
            // btnInquiry
            // 
            this.btnInquiry.Location = new System.Drawing.Point(470, 85);
            this.btnInquiry.Name = "btnInquiry";
            this.btnInquiry.Size = new System.Drawing.Size(120, 32);
            this.btnInquiry.TabIndex = 2;
            this.btnInquiry.Text = "استعلام";
            this.btnInquiry.Click += new System.EventHandler(this.btnInquiry_Click);
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(20, 125);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResult.Size = new System.Drawing.Size(570, 260);
            this.txtResult.TabIndex = 3;
            // 
            // FrmResultSending
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 400);
            this.Controls.Add(this.lblrefrenceid);
            this.Controls.Add(this.txtrefrenceid);
            this.Controls.Add(this.lbluid);
            this.Controls.Add(this.txtuid);
            this.Controls.Add(this.btnInquiry);
            this.Controls.Add(this.txtResult);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmResultSending";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "نتیجه ارسال صورتحساب";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblrefrenceid;
        public System.Windows.Forms.TextBox txtrefrenceid;
        private System.Windows.Forms.Label lbluid;
        public System.Windows.Forms.TextBox txtuid;
        private System.Windows.Forms.Button btnInquiry;
        private System.Windows.Forms.TextBox txtResult;
    }
}
