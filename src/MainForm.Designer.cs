namespace msxdisk
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.btnChest = new System.Windows.Forms.ToolStripButton();
            this.mnuPlay = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuPlayROMLDR = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlayCASLDR = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlayPSGOUT = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPlayOtherCAS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendROM = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuSendDiskROM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSendOtherROM = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLog = new System.Windows.Forms.ToolStripButton();
            this.ofdROM = new System.Windows.Forms.OpenFileDialog();
            this.ofdCAS = new System.Windows.Forms.OpenFileDialog();
            this.lstLog = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.DiskDriveB = new msxdisk.DiskDrive();
            this.DiskDriveA = new msxdisk.DiskDrive();
            this.TapeDrive = new msxdisk.TapeDrive();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // worker
            // 
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            // 
            // toolbar
            // 
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnChest,
            this.mnuPlay,
            this.mnuSendROM,
            this.btnLog});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(484, 25);
            this.toolbar.TabIndex = 0;
            // 
            // btnChest
            // 
            this.btnChest.Image = ((System.Drawing.Image)(resources.GetObject("btnChest.Image")));
            this.btnChest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChest.Name = "btnChest";
            this.btnChest.Size = new System.Drawing.Size(57, 22);
            this.btnChest.Text = "Ches&t";
            this.btnChest.Click += new System.EventHandler(this.btnChest_Click);
            // 
            // mnuPlay
            // 
            this.mnuPlay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPlayROMLDR,
            this.mnuPlayCASLDR,
            this.mnuPlayPSGOUT,
            this.toolStripSeparator1,
            this.mnuPlayOtherCAS});
            this.mnuPlay.Image = ((System.Drawing.Image)(resources.GetObject("mnuPlay.Image")));
            this.mnuPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuPlay.Name = "mnuPlay";
            this.mnuPlay.Size = new System.Drawing.Size(105, 22);
            this.mnuPlay.Text = "Play Cassette";
            // 
            // mnuPlayROMLDR
            // 
            this.mnuPlayROMLDR.Image = ((System.Drawing.Image)(resources.GetObject("mnuPlayROMLDR.Image")));
            this.mnuPlayROMLDR.Name = "mnuPlayROMLDR";
            this.mnuPlayROMLDR.Size = new System.Drawing.Size(174, 22);
            this.mnuPlayROMLDR.Text = "ROM Loader";
            this.mnuPlayROMLDR.Click += new System.EventHandler(this.mnuPlayROMLDR_Click);
            // 
            // mnuPlayCASLDR
            // 
            this.mnuPlayCASLDR.Image = ((System.Drawing.Image)(resources.GetObject("mnuPlayCASLDR.Image")));
            this.mnuPlayCASLDR.Name = "mnuPlayCASLDR";
            this.mnuPlayCASLDR.Size = new System.Drawing.Size(174, 22);
            this.mnuPlayCASLDR.Text = "12X Cassette Driver";
            this.mnuPlayCASLDR.Click += new System.EventHandler(this.mnuPlayCASLDR_Click);
            // 
            // mnuPlayPSGOUT
            // 
            this.mnuPlayPSGOUT.Image = ((System.Drawing.Image)(resources.GetObject("mnuPlayPSGOUT.Image")));
            this.mnuPlayPSGOUT.Name = "mnuPlayPSGOUT";
            this.mnuPlayPSGOUT.Size = new System.Drawing.Size(174, 22);
            this.mnuPlayPSGOUT.Text = "PSGOUT";
            this.mnuPlayPSGOUT.Click += new System.EventHandler(this.mnuPlayPSGOUT_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(171, 6);
            // 
            // mnuPlayOtherCAS
            // 
            this.mnuPlayOtherCAS.Name = "mnuPlayOtherCAS";
            this.mnuPlayOtherCAS.Size = new System.Drawing.Size(174, 22);
            this.mnuPlayOtherCAS.Text = "Other CAS";
            this.mnuPlayOtherCAS.Click += new System.EventHandler(this.mnuPlayOtherCAS_Click);
            // 
            // mnuSendROM
            // 
            this.mnuSendROM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSendDiskROM,
            this.toolStripSeparator2,
            this.mnuSendOtherROM});
            this.mnuSendROM.Enabled = false;
            this.mnuSendROM.Image = ((System.Drawing.Image)(resources.GetObject("mnuSendROM.Image")));
            this.mnuSendROM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuSendROM.Name = "mnuSendROM";
            this.mnuSendROM.Size = new System.Drawing.Size(92, 22);
            this.mnuSendROM.Text = "Send ROM";
            // 
            // mnuSendDiskROM
            // 
            this.mnuSendDiskROM.Image = ((System.Drawing.Image)(resources.GetObject("mnuSendDiskROM.Image")));
            this.mnuSendDiskROM.Name = "mnuSendDiskROM";
            this.mnuSendDiskROM.Size = new System.Drawing.Size(134, 22);
            this.mnuSendDiskROM.Text = "DiskROM";
            this.mnuSendDiskROM.Click += new System.EventHandler(this.mnuSendDiskROM_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(131, 6);
            // 
            // mnuSendOtherROM
            // 
            this.mnuSendOtherROM.Name = "mnuSendOtherROM";
            this.mnuSendOtherROM.Size = new System.Drawing.Size(134, 22);
            this.mnuSendOtherROM.Text = "Other ROM";
            this.mnuSendOtherROM.Click += new System.EventHandler(this.mnuSendOtherROM_Click);
            // 
            // btnLog
            // 
            this.btnLog.Checked = true;
            this.btnLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnLog.Image = ((System.Drawing.Image)(resources.GetObject("btnLog.Image")));
            this.btnLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(47, 22);
            this.btnLog.Text = "&Log";
            this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
            // 
            // ofdROM
            // 
            this.ofdROM.Filter = "ROM Images (*.ROM)|*.ROM|All Files (*.*)|*.*";
            // 
            // ofdCAS
            // 
            this.ofdCAS.Filter = "Cassettes (*.CAS)|*.CAS|All Files (*.*)|*.*";
            // 
            // lstLog
            // 
            this.lstLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader12});
            this.lstLog.FullRowSelect = true;
            this.lstLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstLog.HideSelection = false;
            this.lstLog.Location = new System.Drawing.Point(-1, 315);
            this.lstLog.Name = "lstLog";
            this.lstLog.Size = new System.Drawing.Size(486, 242);
            this.lstLog.TabIndex = 4;
            this.lstLog.UseCompatibleStateImageBehavior = false;
            this.lstLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Date/Time";
            this.columnHeader9.Width = 160;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Dev.";
            this.columnHeader1.Width = 64;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Command";
            this.columnHeader2.Width = 72;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Dr.";
            this.columnHeader3.Width = 32;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Oper.";
            this.columnHeader4.Width = 56;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "#";
            this.columnHeader5.Width = 32;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "@";
            this.columnHeader12.Width = 48;
            // 
            // DiskDriveB
            // 
            this.DiskDriveB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DiskDriveB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DiskDriveB.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DiskDriveB.Location = new System.Drawing.Point(-1, 218);
            this.DiskDriveB.Name = "DiskDriveB";
            this.DiskDriveB.Size = new System.Drawing.Size(486, 98);
            this.DiskDriveB.TabIndex = 3;
            // 
            // DiskDriveA
            // 
            this.DiskDriveA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DiskDriveA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DiskDriveA.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DiskDriveA.Location = new System.Drawing.Point(-1, 121);
            this.DiskDriveA.Name = "DiskDriveA";
            this.DiskDriveA.Size = new System.Drawing.Size(486, 98);
            this.DiskDriveA.TabIndex = 2;
            // 
            // TapeDrive
            // 
            this.TapeDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TapeDrive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TapeDrive.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TapeDrive.Location = new System.Drawing.Point(-1, 24);
            this.TapeDrive.Name = "TapeDrive";
            this.TapeDrive.Size = new System.Drawing.Size(486, 98);
            this.TapeDrive.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 556);
            this.Controls.Add(this.toolbar);
            this.Controls.Add(this.DiskDriveB);
            this.Controls.Add(this.DiskDriveA);
            this.Controls.Add(this.lstLog);
            this.Controls.Add(this.TapeDrive);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MSXDISK 0.99.2";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DiskDrive DiskDriveA;
        private DiskDrive DiskDriveB;
        private System.ComponentModel.BackgroundWorker worker;
        private System.Windows.Forms.ToolStrip toolbar;
        private System.Windows.Forms.OpenFileDialog ofdROM;
        private System.Windows.Forms.ToolStripButton btnLog;
        private System.Windows.Forms.OpenFileDialog ofdCAS;
        private System.Windows.Forms.ListView lstLog;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private TapeDrive TapeDrive;
        private System.Windows.Forms.ToolStripButton btnChest;
        private System.Windows.Forms.ToolStripDropDownButton mnuPlay;
        private System.Windows.Forms.ToolStripMenuItem mnuPlayROMLDR;
        private System.Windows.Forms.ToolStripMenuItem mnuPlayCASLDR;
        private System.Windows.Forms.ToolStripMenuItem mnuPlayPSGOUT;
        private System.Windows.Forms.ToolStripMenuItem mnuPlayOtherCAS;
        private System.Windows.Forms.ToolStripDropDownButton mnuSendROM;
        private System.Windows.Forms.ToolStripMenuItem mnuSendDiskROM;
        private System.Windows.Forms.ToolStripMenuItem mnuSendOtherROM;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
