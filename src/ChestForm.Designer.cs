namespace msxdisk {
    partial class ChestForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChestForm));
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.lstChest = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.btnSearchSync = new System.Windows.Forms.Button();
            this.btnSearchCancel = new System.Windows.Forms.Button();
            this.btnSearchApply = new System.Windows.Forms.Button();
            this.cmbSearchDeveloper = new System.Windows.Forms.ComboBox();
            this.cmbSearchYear = new System.Windows.Forms.ComboBox();
            this.cmbSearchTitle = new System.Windows.Forms.ComboBox();
            this.cmbSearchType = new System.Windows.Forms.ComboBox();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.txtType = new System.Windows.Forms.TextBox();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDeveloper = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtYear = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.btnMount = new System.Windows.Forms.Button();
            this.txtDummy = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlSearch.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // worker
            // 
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            // 
            // lstChest
            // 
            this.lstChest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4});
            this.lstChest.FullRowSelect = true;
            this.lstChest.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstChest.HideSelection = false;
            this.lstChest.Location = new System.Drawing.Point(12, 36);
            this.lstChest.MultiSelect = false;
            this.lstChest.Name = "lstChest";
            this.lstChest.ShowItemToolTips = true;
            this.lstChest.Size = new System.Drawing.Size(600, 198);
            this.lstChest.TabIndex = 1;
            this.lstChest.UseCompatibleStateImageBehavior = false;
            this.lstChest.View = System.Windows.Forms.View.Details;
            this.lstChest.SelectedIndexChanged += new System.EventHandler(this.lstChest_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.DisplayIndex = 1;
            this.columnHeader2.Text = "Title";
            this.columnHeader2.Width = 280;
            // 
            // columnHeader1
            // 
            this.columnHeader1.DisplayIndex = 0;
            this.columnHeader1.Text = "Type";
            this.columnHeader1.Width = 48;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Year";
            this.columnHeader3.Width = 56;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Developer";
            this.columnHeader4.Width = 144;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.btnSearchSync);
            this.pnlSearch.Controls.Add(this.btnSearchCancel);
            this.pnlSearch.Controls.Add(this.btnSearchApply);
            this.pnlSearch.Controls.Add(this.cmbSearchDeveloper);
            this.pnlSearch.Controls.Add(this.cmbSearchYear);
            this.pnlSearch.Controls.Add(this.cmbSearchTitle);
            this.pnlSearch.Controls.Add(this.cmbSearchType);
            this.pnlSearch.Location = new System.Drawing.Point(12, 12);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(600, 21);
            this.pnlSearch.TabIndex = 0;
            // 
            // btnSearchSync
            // 
            this.btnSearchSync.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchSync.Image = ((System.Drawing.Image)(resources.GetObject("btnSearchSync.Image")));
            this.btnSearchSync.Location = new System.Drawing.Point(576, 0);
            this.btnSearchSync.Name = "btnSearchSync";
            this.btnSearchSync.Size = new System.Drawing.Size(24, 21);
            this.btnSearchSync.TabIndex = 6;
            this.toolTip.SetToolTip(this.btnSearchSync, "Sync (F5)");
            this.btnSearchSync.UseVisualStyleBackColor = true;
            this.btnSearchSync.Click += new System.EventHandler(this.btnSearchSync_Click);
            // 
            // btnSearchCancel
            // 
            this.btnSearchCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnSearchCancel.Image")));
            this.btnSearchCancel.Location = new System.Drawing.Point(552, 0);
            this.btnSearchCancel.Name = "btnSearchCancel";
            this.btnSearchCancel.Size = new System.Drawing.Size(24, 21);
            this.btnSearchCancel.TabIndex = 5;
            this.toolTip.SetToolTip(this.btnSearchCancel, "Clear Search (Esc)");
            this.btnSearchCancel.UseVisualStyleBackColor = true;
            this.btnSearchCancel.Click += new System.EventHandler(this.btnSearchCancel_Click);
            // 
            // btnSearchApply
            // 
            this.btnSearchApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchApply.Image = ((System.Drawing.Image)(resources.GetObject("btnSearchApply.Image")));
            this.btnSearchApply.Location = new System.Drawing.Point(529, 0);
            this.btnSearchApply.Name = "btnSearchApply";
            this.btnSearchApply.Size = new System.Drawing.Size(24, 21);
            this.btnSearchApply.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnSearchApply, "Apply Search (Enter)");
            this.btnSearchApply.UseVisualStyleBackColor = true;
            this.btnSearchApply.Click += new System.EventHandler(this.btnSearchApply_Click);
            // 
            // cmbSearchDeveloper
            // 
            this.cmbSearchDeveloper.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSearchDeveloper.FormattingEnabled = true;
            this.cmbSearchDeveloper.Location = new System.Drawing.Point(385, 0);
            this.cmbSearchDeveloper.Name = "cmbSearchDeveloper";
            this.cmbSearchDeveloper.Size = new System.Drawing.Size(145, 21);
            this.cmbSearchDeveloper.Sorted = true;
            this.cmbSearchDeveloper.TabIndex = 3;
            // 
            // cmbSearchYear
            // 
            this.cmbSearchYear.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSearchYear.FormattingEnabled = true;
            this.cmbSearchYear.Location = new System.Drawing.Point(329, 0);
            this.cmbSearchYear.Name = "cmbSearchYear";
            this.cmbSearchYear.Size = new System.Drawing.Size(57, 21);
            this.cmbSearchYear.Sorted = true;
            this.cmbSearchYear.TabIndex = 2;
            // 
            // cmbSearchTitle
            // 
            this.cmbSearchTitle.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSearchTitle.FormattingEnabled = true;
            this.cmbSearchTitle.Location = new System.Drawing.Point(49, 0);
            this.cmbSearchTitle.Name = "cmbSearchTitle";
            this.cmbSearchTitle.Size = new System.Drawing.Size(281, 21);
            this.cmbSearchTitle.Sorted = true;
            this.cmbSearchTitle.TabIndex = 1;
            // 
            // cmbSearchType
            // 
            this.cmbSearchType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSearchType.FormattingEnabled = true;
            this.cmbSearchType.Location = new System.Drawing.Point(0, 0);
            this.cmbSearchType.Name = "cmbSearchType";
            this.cmbSearchType.Size = new System.Drawing.Size(50, 21);
            this.cmbSearchType.Sorted = true;
            this.cmbSearchType.TabIndex = 0;
            // 
            // pnlDetails
            // 
            this.pnlDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetails.Controls.Add(this.txtType);
            this.pnlDetails.Controls.Add(this.txtFile);
            this.pnlDetails.Controls.Add(this.label6);
            this.pnlDetails.Controls.Add(this.txtNotes);
            this.pnlDetails.Controls.Add(this.txtCommand);
            this.pnlDetails.Controls.Add(this.label5);
            this.pnlDetails.Controls.Add(this.txtDeveloper);
            this.pnlDetails.Controls.Add(this.label4);
            this.pnlDetails.Controls.Add(this.txtYear);
            this.pnlDetails.Controls.Add(this.label3);
            this.pnlDetails.Controls.Add(this.txtTitle);
            this.pnlDetails.Controls.Add(this.label2);
            this.pnlDetails.Controls.Add(this.label1);
            this.pnlDetails.Location = new System.Drawing.Point(12, 238);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(600, 163);
            this.pnlDetails.TabIndex = 2;
            // 
            // txtType
            // 
            this.txtType.Location = new System.Drawing.Point(89, 16);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new System.Drawing.Size(50, 21);
            this.txtType.TabIndex = 1;
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(89, 124);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(256, 21);
            this.txtFile.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 124);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 21);
            this.label6.TabIndex = 10;
            this.label6.Text = "File";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(351, 15);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(236, 130);
            this.txtNotes.TabIndex = 12;
            // 
            // txtCommand
            // 
            this.txtCommand.Location = new System.Drawing.Point(89, 97);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.ReadOnly = true;
            this.txtCommand.Size = new System.Drawing.Size(256, 21);
            this.txtCommand.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 21);
            this.label5.TabIndex = 8;
            this.label5.Text = "Command";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDeveloper
            // 
            this.txtDeveloper.Location = new System.Drawing.Point(89, 70);
            this.txtDeveloper.Name = "txtDeveloper";
            this.txtDeveloper.ReadOnly = true;
            this.txtDeveloper.Size = new System.Drawing.Size(256, 21);
            this.txtDeveloper.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 21);
            this.label4.TabIndex = 6;
            this.label4.Text = "Developer";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtYear
            // 
            this.txtYear.Location = new System.Drawing.Point(288, 16);
            this.txtYear.Name = "txtYear";
            this.txtYear.ReadOnly = true;
            this.txtYear.Size = new System.Drawing.Size(57, 21);
            this.txtYear.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(202, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 21);
            this.label3.TabIndex = 2;
            this.label3.Text = "Year";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(89, 43);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(256, 21);
            this.txtTitle.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 21);
            this.label2.TabIndex = 4;
            this.label2.Text = "Title";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "Type";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.Location = new System.Drawing.Point(184, 405);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(80, 24);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "     &Edit";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(446, 405);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 24);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "     &Save";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.Enabled = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(532, 405);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "     &Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNew
            // 
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNew.Location = new System.Drawing.Point(98, 405);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 24);
            this.btnNew.TabIndex = 4;
            this.btnNew.Text = "     &New";
            this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(270, 405);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(80, 24);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "     &Delete";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ofd
            // 
            this.ofd.Filter = "All supported files (*.cas; *.rom; *.dsk)|*.cas;*.rom;*.dsk|Cassettes (*.cas)|*.cas|ROM Images (*.rom)|*.rom|Disk Images (*.dsk)|*.dsk";
            // 
            // btnMount
            // 
            this.btnMount.Enabled = false;
            this.btnMount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMount.Image = ((System.Drawing.Image)(resources.GetObject("btnMount.Image")));
            this.btnMount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMount.Location = new System.Drawing.Point(12, 405);
            this.btnMount.Name = "btnMount";
            this.btnMount.Size = new System.Drawing.Size(80, 24);
            this.btnMount.TabIndex = 3;
            this.btnMount.Text = "     &Mount";
            this.btnMount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMount.UseVisualStyleBackColor = true;
            this.btnMount.Click += new System.EventHandler(this.btnMount_Click);
            // 
            // txtDummy
            // 
            this.txtDummy.Location = new System.Drawing.Point(12, -100);
            this.txtDummy.Name = "txtDummy";
            this.txtDummy.ReadOnly = true;
            this.txtDummy.Size = new System.Drawing.Size(50, 21);
            this.txtDummy.TabIndex = 9;
            this.txtDummy.TabStop = false;
            // 
            // ChestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.txtDummy);
            this.Controls.Add(this.btnMount);
            this.Controls.Add(this.lstChest);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlSearch);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ChestForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chest";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChestForm_FormClosed);
            this.Shown += new System.EventHandler(this.ChestForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChestForm_KeyDown);
            this.pnlSearch.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.BackgroundWorker worker;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.Button btnSearchCancel;
        private System.Windows.Forms.Button btnSearchApply;
        private System.Windows.Forms.ComboBox cmbSearchTitle;
        private System.Windows.Forms.ComboBox cmbSearchType;
        private System.Windows.Forms.ComboBox cmbSearchYear;
        private System.Windows.Forms.ComboBox cmbSearchDeveloper;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDeveloper;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtYear;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSearchSync;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.Button btnMount;
        public System.Windows.Forms.ListView lstChest;
        private System.Windows.Forms.TextBox txtDummy;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
