namespace msxdisk
{
    partial class PlayCASForm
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
            this.prbPlay = new System.Windows.Forms.ProgressBar();
            this.btnStop = new System.Windows.Forms.Button();
            this.tmrPlay = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // prbPlay
            // 
            this.prbPlay.Location = new System.Drawing.Point(12, 12);
            this.prbPlay.Name = "prbPlay";
            this.prbPlay.Size = new System.Drawing.Size(260, 23);
            this.prbPlay.TabIndex = 0;
            // 
            // btnStop
            // 
            this.btnStop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStop.Location = new System.Drawing.Point(197, 45);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            // 
            // tmrPlay
            // 
            this.tmrPlay.Interval = 100;
            this.tmrPlay.Tick += new System.EventHandler(this.tmrPlay_Tick);
            // 
            // PlayCASForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnStop;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.prbPlay);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlayCASForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Play Cassette";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PlayCASForm_FormClosing);
            this.Shown += new System.EventHandler(this.PlayCASForm_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar prbPlay;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Timer tmrPlay;
    }
}
