namespace msxdisk
{
    partial class PSGOUTForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSGOUTForm));
            this.trbVolume = new System.Windows.Forms.TrackBar();
            this.trbSpeed = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.chkSpeedAuto = new System.Windows.Forms.CheckBox();
            this.prbQLength = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.prbLevel = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.trbVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // trbVolume
            // 
            this.trbVolume.LargeChange = 20;
            this.trbVolume.Location = new System.Drawing.Point(14, 48);
            this.trbVolume.Maximum = 200;
            this.trbVolume.Name = "trbVolume";
            this.trbVolume.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trbVolume.Size = new System.Drawing.Size(45, 105);
            this.trbVolume.SmallChange = 5;
            this.trbVolume.TabIndex = 2;
            this.trbVolume.TickFrequency = 20;
            this.trbVolume.Value = 100;
            this.trbVolume.Scroll += new System.EventHandler(this.trbVolume_Scroll);
            // 
            // trbSpeed
            // 
            this.trbSpeed.LargeChange = 20;
            this.trbSpeed.Location = new System.Drawing.Point(73, 48);
            this.trbSpeed.Maximum = 1100;
            this.trbSpeed.Minimum = 900;
            this.trbSpeed.Name = "trbSpeed";
            this.trbSpeed.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trbSpeed.Size = new System.Drawing.Size(45, 105);
            this.trbSpeed.TabIndex = 6;
            this.trbSpeed.TickFrequency = 20;
            this.trbSpeed.Value = 1000;
            this.trbSpeed.Scroll += new System.EventHandler(this.trbSpeed_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Volume";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(70, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Speed";
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new System.Drawing.Point(11, 156);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(40, 13);
            this.lblVolume.TabIndex = 3;
            this.lblVolume.Text = "100%";
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(71, 156);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(47, 13);
            this.lblSpeed.TabIndex = 7;
            this.lblSpeed.Text = "1.000X";
            // 
            // chkSpeedAuto
            // 
            this.chkSpeedAuto.AutoSize = true;
            this.chkSpeedAuto.Location = new System.Drawing.Point(73, 28);
            this.chkSpeedAuto.Name = "chkSpeedAuto";
            this.chkSpeedAuto.Size = new System.Drawing.Size(52, 17);
            this.chkSpeedAuto.TabIndex = 5;
            this.chkSpeedAuto.Text = "Auto";
            this.chkSpeedAuto.UseVisualStyleBackColor = true;
            // 
            // prbQLength
            // 
            this.prbQLength.Location = new System.Drawing.Point(11, 237);
            this.prbQLength.Maximum = 10;
            this.prbQLength.Name = "prbQLength";
            this.prbQLength.Size = new System.Drawing.Size(107, 23);
            this.prbQLength.Step = 1;
            this.prbQLength.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 221);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Delay";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Level";
            // 
            // prbLevel
            // 
            this.prbLevel.Location = new System.Drawing.Point(11, 195);
            this.prbLevel.Maximum = 127;
            this.prbLevel.Name = "prbLevel";
            this.prbLevel.Size = new System.Drawing.Size(107, 23);
            this.prbLevel.Step = 1;
            this.prbLevel.TabIndex = 11;
            // 
            // PSGOUTForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(132, 273);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.prbLevel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.prbQLength);
            this.Controls.Add(this.chkSpeedAuto);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trbSpeed);
            this.Controls.Add(this.trbVolume);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PSGOUTForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PSGOUT";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PSGOUTForm_FormClosing);
            this.Load += new System.EventHandler(this.frmPSGOUT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trbVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TrackBar trbVolume;
        private System.Windows.Forms.TrackBar trbSpeed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.CheckBox chkSpeedAuto;
        private System.Windows.Forms.ProgressBar prbQLength;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ProgressBar prbLevel;
    }
}
