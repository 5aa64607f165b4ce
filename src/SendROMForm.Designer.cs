namespace msxdisk
{
    partial class SendROMForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.prbSend = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tmrSend = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // prbSend
            // 
            this.prbSend.Location = new System.Drawing.Point(12, 12);
            this.prbSend.Name = "prbSend";
            this.prbSend.Size = new System.Drawing.Size(260, 23);
            this.prbSend.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tmrSend
            // 
            this.tmrSend.Interval = 10;
            this.tmrSend.Tick += new System.EventHandler(this.tmrSend_Tick);
            // 
            // SendROMForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.prbSend);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendROMForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send ROM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SendROMForm_FormClosing);
            this.Shown += new System.EventHandler(this.SendROMForm_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar prbSend;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer tmrSend;
    }
}
