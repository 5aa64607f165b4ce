namespace msxdisk
{
    partial class DiskDrive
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiskDrive));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelLED = new System.Windows.Forms.Panel();
            this.txtDisk = new System.Windows.Forms.TextBox();
            this.txtDriveLetter = new System.Windows.Forms.TextBox();
            this.btnEject = new System.Windows.Forms.Button();
            this.pnlDisk = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ofdDisk = new System.Windows.Forms.OpenFileDialog();
            this.tmrStatus = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panelLED);
            this.panel1.Controls.Add(this.txtDisk);
            this.panel1.Controls.Add(this.txtDriveLetter);
            this.panel1.Controls.Add(this.btnEject);
            this.panel1.Controls.Add(this.pnlDisk);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 92);
            this.panel1.TabIndex = 0;
            // 
            // panelLED
            // 
            this.panelLED.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLED.BackColor = System.Drawing.Color.DarkGreen;
            this.panelLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLED.Location = new System.Drawing.Point(356, 67);
            this.panelLED.Name = "panelLED";
            this.panelLED.Size = new System.Drawing.Size(46, 20);
            this.panelLED.TabIndex = 4;
            // 
            // txtDisk
            // 
            this.txtDisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDisk.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtDisk.BackColor = System.Drawing.SystemColors.Control;
            this.txtDisk.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDisk.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDisk.Location = new System.Drawing.Point(3, 67);
            this.txtDisk.Name = "txtDisk";
            this.txtDisk.Size = new System.Drawing.Size(184, 20);
            this.txtDisk.TabIndex = 3;
            this.txtDisk.TabStop = false;
            // 
            // txtDriveLetter
            // 
            this.txtDriveLetter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtDriveLetter.BackColor = System.Drawing.SystemColors.Control;
            this.txtDriveLetter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDriveLetter.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDriveLetter.Location = new System.Drawing.Point(3, 3);
            this.txtDriveLetter.Name = "txtDriveLetter";
            this.txtDriveLetter.Size = new System.Drawing.Size(147, 20);
            this.txtDriveLetter.TabIndex = 0;
            this.txtDriveLetter.TabStop = false;
            // 
            // btnEject
            // 
            this.btnEject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEject.Image = ((System.Drawing.Image)(resources.GetObject("btnEject.Image")));
            this.btnEject.Location = new System.Drawing.Point(408, 63);
            this.btnEject.Name = "btnEject";
            this.btnEject.Size = new System.Drawing.Size(51, 24);
            this.btnEject.TabIndex = 5;
            this.btnEject.UseVisualStyleBackColor = true;
            this.btnEject.Click += new System.EventHandler(this.btnEject_Click);
            // 
            // pnlDisk
            // 
            this.pnlDisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDisk.BackColor = System.Drawing.Color.Black;
            this.pnlDisk.Location = new System.Drawing.Point(3, 36);
            this.pnlDisk.Name = "pnlDisk";
            this.pnlDisk.Size = new System.Drawing.Size(456, 18);
            this.pnlDisk.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel3.Location = new System.Drawing.Point(193, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(98, 84);
            this.panel3.TabIndex = 2;
            // 
            // ofdDisk
            // 
            this.ofdDisk.Filter = "Disk Images (*.DSK)|*.DSK|All Files (*.*)|*.*";
            // 
            // tmrStatus
            // 
            this.tmrStatus.Enabled = true;
            this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
            // 
            // DiskDrive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DiskDrive";
            this.Size = new System.Drawing.Size(471, 98);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtDisk;
        private System.Windows.Forms.Button btnEject;
        private System.Windows.Forms.Panel pnlDisk;
        private System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.TextBox txtDriveLetter;
        public System.Windows.Forms.OpenFileDialog ofdDisk;
        private System.Windows.Forms.Panel panelLED;
        private System.Windows.Forms.Timer tmrStatus;
    }
}
