namespace msxdisk
{
    partial class TapeDrive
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TapeDrive));
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtPosition = new System.Windows.Forms.TextBox();
            this.btnRewind = new System.Windows.Forms.Button();
            this.panelLED = new System.Windows.Forms.Panel();
            this.txtCAS = new System.Windows.Forms.TextBox();
            this.txtDriveLetter = new System.Windows.Forms.TextBox();
            this.btnEject = new System.Windows.Forms.Button();
            this.pnlCAS = new System.Windows.Forms.Panel();
            this.ofdCAS = new System.Windows.Forms.OpenFileDialog();
            this.tmrCAS = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtPosition);
            this.panel1.Controls.Add(this.btnRewind);
            this.panel1.Controls.Add(this.panelLED);
            this.panel1.Controls.Add(this.txtCAS);
            this.panel1.Controls.Add(this.txtDriveLetter);
            this.panel1.Controls.Add(this.btnEject);
            this.panel1.Controls.Add(this.pnlCAS);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(393, 94);
            this.panel1.TabIndex = 0;
            // 
            // txtPosition
            // 
            this.txtPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPosition.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtPosition.BackColor = System.Drawing.SystemColors.Control;
            this.txtPosition.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPosition.Location = new System.Drawing.Point(141, 3);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Size = new System.Drawing.Size(133, 23);
            this.txtPosition.TabIndex = 1;
            this.txtPosition.TabStop = false;
            this.txtPosition.Text = "0:00:00 / 0:00:00";
            this.txtPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnRewind
            // 
            this.btnRewind.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnRewind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRewind.Image = ((System.Drawing.Image)(resources.GetObject("btnRewind.Image")));
            this.btnRewind.Location = new System.Drawing.Point(337, 29);
            this.btnRewind.Name = "btnRewind";
            this.btnRewind.Size = new System.Drawing.Size(51, 34);
            this.btnRewind.TabIndex = 4;
            this.btnRewind.UseVisualStyleBackColor = true;
            this.btnRewind.Click += new System.EventHandler(this.btnRewind_Click);
            // 
            // panelLED
            // 
            this.panelLED.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLED.BackColor = System.Drawing.Color.DarkGreen;
            this.panelLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLED.Location = new System.Drawing.Point(228, 69);
            this.panelLED.Name = "panelLED";
            this.panelLED.Size = new System.Drawing.Size(46, 20);
            this.panelLED.TabIndex = 6;
            // 
            // txtCAS
            // 
            this.txtCAS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCAS.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtCAS.BackColor = System.Drawing.SystemColors.Control;
            this.txtCAS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCAS.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCAS.Location = new System.Drawing.Point(3, 69);
            this.txtCAS.Name = "txtCAS";
            this.txtCAS.Size = new System.Drawing.Size(219, 20);
            this.txtCAS.TabIndex = 5;
            this.txtCAS.TabStop = false;
            // 
            // txtDriveLetter
            // 
            this.txtDriveLetter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtDriveLetter.BackColor = System.Drawing.SystemColors.Control;
            this.txtDriveLetter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDriveLetter.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriveLetter.Location = new System.Drawing.Point(3, 3);
            this.txtDriveLetter.Name = "txtDriveLetter";
            this.txtDriveLetter.Size = new System.Drawing.Size(132, 20);
            this.txtDriveLetter.TabIndex = 0;
            this.txtDriveLetter.TabStop = false;
            this.txtDriveLetter.Text = "CAS:";
            // 
            // btnEject
            // 
            this.btnEject.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnEject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEject.Image = ((System.Drawing.Image)(resources.GetObject("btnEject.Image")));
            this.btnEject.Location = new System.Drawing.Point(280, 29);
            this.btnEject.Name = "btnEject";
            this.btnEject.Size = new System.Drawing.Size(51, 34);
            this.btnEject.TabIndex = 3;
            this.btnEject.UseVisualStyleBackColor = true;
            this.btnEject.Click += new System.EventHandler(this.btnEject_Click);
            // 
            // pnlCAS
            // 
            this.pnlCAS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCAS.BackColor = System.Drawing.Color.Black;
            this.pnlCAS.Location = new System.Drawing.Point(3, 29);
            this.pnlCAS.Name = "pnlCAS";
            this.pnlCAS.Size = new System.Drawing.Size(271, 34);
            this.pnlCAS.TabIndex = 2;
            // 
            // ofdCAS
            // 
            this.ofdCAS.Filter = "Cassettes (*.CAS)|*.CAS|All Files (*.*)|*.*";
            // 
            // tmrCAS
            // 
            this.tmrCAS.Enabled = true;
            this.tmrCAS.Tick += new System.EventHandler(this.tmrCAS_Tick);
            // 
            // TapeDrive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TapeDrive";
            this.Size = new System.Drawing.Size(400, 100);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtCAS;
        private System.Windows.Forms.Button btnEject;
        private System.Windows.Forms.Panel pnlCAS;
        public System.Windows.Forms.TextBox txtDriveLetter;
        public System.Windows.Forms.OpenFileDialog ofdCAS;
        private System.Windows.Forms.Panel panelLED;
        private System.Windows.Forms.Button btnRewind;
        public System.Windows.Forms.TextBox txtPosition;
        private System.Windows.Forms.Timer tmrCAS;
    }
}
