/*
 * Lets the user browse, filter, add, edit and delete entries of a catalogue kept in CHEST/_.CSV,
 * whose rows hold seven columns (type, file, title, year, developer, command, notes) for ROM, DSK
 * and CAS files stored in the CHEST folder. A BackgroundWorker re-reads the CSV on first show and
 * whenever a search is applied, cleared or synced, filling the list and the filter drop-downs
 * through Invoke-marshalled helpers while the form is locked. Saving and deleting rewrite the
 * whole CSV, copying the header row and every row they do not change. Mount stores the chosen
 * entry in SelectedItem and closes the dialog with OK so the caller can read it.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace msxdisk {
  public partial class ChestForm: Form {
    /// <summary>
    /// One catalogue row, kept in its ListViewItem's Tag; the selection handler fills the detail
    /// boxes from it and Save updates it after writing the CSV.
    /// </summary>
    public class Item {
      /// <summary>
      /// Existing rows have both a CSV row and a file; Deleted marks a CSV row whose file is absent
      /// from CHEST (pink); New marks a file with no CSV row yet, found by Sync or copied in by New
      /// (light green).
      /// </summary>
      public enum Status {
        New, Existing, Deleted
      }
      public string type;
      /// <summary>
      /// For a row added by New this stays empty until Save; btnCancel_Click uses the empty value
      /// to recognise an unsaved entry.
      /// </summary>
      public string file;
      public string title;
      public string year;
      public string developer;
      public string command;
      public string notes;
      public Status status = Status.Existing;
    }
    /// <summary>
    /// Control that gets focus back when a reload ends without selecting a list row: the control
    /// active when a search button fired, or the Type box on first show.
    /// </summary>
    Control searchControl;
    /// <summary>
    /// Snapshots of the four search boxes, taken on the UI thread before the worker starts, so
    /// worker_DoWork filters without reading the controls from its own thread.
    /// </summary>
    string cmbSearchType_Text;
    string cmbSearchTitle_Text;
    string cmbSearchYear_Text;
    string cmbSearchDeveloper_Text;
    /// <summary>
    /// When false the worker only refills the drop-downs and adds no list rows.
    /// </summary>
    bool apply;
    /// <summary>
    /// When true the worker lists only mismatches between the CSV and the folder and leaves the
    /// drop-downs empty.
    /// </summary>
    bool sync;
    /// <summary>
    /// Only btnMount_Click assigns this.
    /// </summary>
    public Item SelectedItem;
    public ChestForm() {
      InitializeComponent();
    }
    /// <summary>
    /// First load runs with apply and sync both false, so the list stays empty and only the filter
    /// drop-downs are filled until a search is applied.
    /// </summary>
    void ChestForm_Shown(object sender, System.EventArgs e) {
      this.searchControl = this.cmbSearchType;
      this.cmbSearchType_Text = this.cmbSearchType.Text;
      this.cmbSearchTitle_Text = this.cmbSearchTitle.Text;
      this.cmbSearchYear_Text = this.cmbSearchYear.Text;
      this.cmbSearchDeveloper_Text = this.cmbSearchDeveloper.Text;
      this.worker.RunWorkerAsync();
    }
    /// <summary>
    /// KeyPreview sends every key here first; the action depends on which group holds focus, and
    /// SuppressKeyPress is set only when a key was acted on, so other keys still reach the control.
    /// </summary>
    void ChestForm_KeyDown(object sender, KeyEventArgs e) {
      if (this.ActiveControl.Parent == this.pnlSearch) {
        switch (e.KeyCode) {
          case Keys.Return:
            this.btnSearchApply.PerformClick();
            e.SuppressKeyPress = true;
            break;
          case Keys.Escape:
            this.btnSearchCancel.PerformClick();
            e.SuppressKeyPress = true;
            break;
          case Keys.F5:
            this.btnSearchSync.PerformClick();
            e.SuppressKeyPress = true;
            break;
        }
      } else if (this.ActiveControl == this.lstChest) {
        switch (e.KeyCode) {
          case Keys.Return:
            if (this.btnMount.Enabled) {
              this.btnMount.PerformClick();
              e.SuppressKeyPress = true;
            }
            break;
          case Keys.Escape:
            // Escape closes the form only while its control box is shown; editing and loading hide
            // it.
            if (this.ControlBox) {
              this.Close();
              e.SuppressKeyPress = true;
            }
            break;
        }
      } else if (this.ActiveControl.Parent == this.pnlDetails) {
        switch (e.KeyCode) {
          case Keys.Return:
            // Enter in the multiline Notes box is left alone so it can insert a line break.
            if (this.ActiveControl != this.txtNotes && this.btnSave.Enabled) {
              this.btnSave.PerformClick();
              e.SuppressKeyPress = true;
            }
            break;
          case Keys.Escape:
            if (this.btnCancel.Enabled) {
              this.btnCancel.PerformClick();
              e.SuppressKeyPress = true;
            }
            break;
        }
      }
    }
    void ChestForm_FormClosed(object sender, FormClosedEventArgs e) {
      // Besides the list, this empties the filter drop-downs and blanks the detail boxes through
      // the selection handler.
      this.Clear();
    }
    /// <summary>
    /// Takes fresh snapshots of the filter text and reloads, listing every row that matches them.
    /// </summary>
    void btnSearchApply_Click(object sender, EventArgs e) {
      this.searchControl = this.ActiveControl;
      this.cmbSearchType_Text = this.cmbSearchType.Text;
      this.cmbSearchTitle_Text = this.cmbSearchTitle.Text;
      this.cmbSearchYear_Text = this.cmbSearchYear.Text;
      this.cmbSearchDeveloper_Text = this.cmbSearchDeveloper.Text;
      this.apply = true;
      this.sync = false;
      this.worker.RunWorkerAsync();
    }
    /// <summary>
    /// Blanks the filters and reloads with apply false, so the list ends up empty and the
    /// drop-downs are refilled.
    /// </summary>
    void btnSearchCancel_Click(object sender, EventArgs e) {
      this.searchControl = this.ActiveControl;
      this.cmbSearchType.Text = "";
      this.cmbSearchTitle.Text = "";
      this.cmbSearchYear.Text = "";
      this.cmbSearchDeveloper.Text = "";
      this.cmbSearchType_Text = this.cmbSearchType.Text;
      this.cmbSearchTitle_Text = this.cmbSearchTitle.Text;
      this.cmbSearchYear_Text = this.cmbSearchYear.Text;
      this.cmbSearchDeveloper_Text = this.cmbSearchDeveloper.Text;
      this.apply = false;
      this.sync = false;
      this.worker.RunWorkerAsync();
    }
    /// <summary>
    /// Blanks the filters so every CSV row is checked, and reloads in sync mode, which lists only
    /// rows whose file is missing and files that no row names.
    /// </summary>
    void btnSearchSync_Click(object sender, EventArgs e) {
      this.searchControl = this.ActiveControl;
      this.cmbSearchType.Text = "";
      this.cmbSearchTitle.Text = "";
      this.cmbSearchYear.Text = "";
      this.cmbSearchDeveloper.Text = "";
      this.cmbSearchType_Text = this.cmbSearchType.Text;
      this.cmbSearchTitle_Text = this.cmbSearchTitle.Text;
      this.cmbSearchYear_Text = this.cmbSearchYear.Text;
      this.cmbSearchDeveloper_Text = this.cmbSearchDeveloper.Text;
      this.apply = true;
      this.sync = true;
      this.worker.RunWorkerAsync();
    }
    /// <summary>
    /// Also called directly after Clear and Cancel; with anything but exactly one selected row it
    /// blanks the details and disables Mount, Edit and Delete.
    /// </summary>
    void lstChest_SelectedIndexChanged(object sender, System.EventArgs e) {
      if (this.lstChest.SelectedItems.Count == 1) {
        Item item = (Item)this.lstChest.SelectedItems[0].Tag;
        this.txtType.Text = item.type;
        this.txtFile.Text = item.file;
        this.txtTitle.Text = item.title;
        this.txtYear.Text = item.year;
        this.txtDeveloper.Text = item.developer;
        this.txtCommand.Text = item.command;
        this.txtNotes.Text = item.notes;
        this.btnMount.Enabled = true;
        this.btnEdit.Enabled = true;
        this.btnDelete.Enabled = true;
      } else {
        this.txtType.Text = "";
        this.txtFile.Text = "";
        this.txtTitle.Text = "";
        this.txtYear.Text = "";
        this.txtDeveloper.Text = "";
        this.txtCommand.Text = "";
        this.txtNotes.Text = "";
        this.btnMount.Enabled = false;
        this.btnEdit.Enabled = false;
        this.btnDelete.Enabled = false;
      }
    }
    void btnMount_Click(object sender, System.EventArgs e) {
      // The item is taken before DialogResult OK closes the form (Mono closes a modal form as
      // soon as DialogResult is set, and closing clears the list). The caller reads SelectedItem
      // afterwards.
      this.SelectedItem = (Item)this.lstChest.SelectedItems[0].Tag;
      this.DialogResult = DialogResult.OK;
    }
    /// <summary>
    /// Copies a picked file into CHEST under a free name, adds a blank New row for it and opens the
    /// editor on it.
    /// </summary>
    void btnNew_Click(object sender, System.EventArgs e) {
      this.ofd.FileName = "";
      if (this.ofd.ShowDialog(this) == DialogResult.OK) {
        // Resolved against the current working directory, like the other relative CHEST paths in
        // this form.
        string chest = Path.GetFullPath("CHEST");
        string file;
        string extension;
        try {
          // An exact string comparison of the picked file's directory with the full CHEST path.
          if (Path.GetDirectoryName(this.ofd.FileName) == chest) {
            throw new Exception("File is already in CHEST directory.");
          }
          string filenameWithoutExt = Path.GetFileNameWithoutExtension(this.ofd.FileName);
          string filename;
          extension = Path.GetExtension(this.ofd.FileName);
          // Tries the plain name, then name (2), name (3) and so on until one is free; e.g. with
          // game.rom and game (2).rom present, the copy becomes game (3).rom.
          for (int count = 1; ; count++) {
            filename = Path.Combine(chest, filenameWithoutExt + (count == 1 ? "" : " (" + count + ")") + extension);
            if (!File.Exists(filename)) {
              break;
            }
          }
          File.Copy(this.ofd.FileName, filename);
          file = Path.GetFileName(filename);
        } catch (Exception exception) {
          this.Error(exception.Message);
          return;
        }
        ListViewItem listItem = new ListViewItem(new string[] { "", "", "", "" });
        Item item = new Item();
        // Type is the extension without its dot, upper-cased, e.g. .rom gives ROM; the file field
        // stays empty to mark the entry as unsaved.
        item.type = extension.StartsWith(".") ? extension.Substring(1).ToUpper() : "";
        item.file = "";
        item.title = "";
        item.year = "";
        item.developer = "";
        item.command = "";
        item.notes = "";
        item.status = Item.Status.New;
        listItem.Tag = item;
        this.lstChest.Items.Add(listItem);
        foreach (ListViewItem selectedListItem in this.lstChest.SelectedItems) {
          selectedListItem.Selected = false;
        }
        listItem.Selected = true;
        listItem.EnsureVisible();
        // Set after selecting, because the selection handler fills txtFile from item.file, which
        // is still empty here; Save writes this text as the row's file column.
        this.txtFile.Text = file;
        this.btnEdit.PerformClick();
      }
    }
    /// <summary>
    /// Locks everything except the editable detail boxes, Save and Cancel; Type and File stay
    /// read-only.
    /// </summary>
    void btnEdit_Click(object sender, System.EventArgs e) {
      this.ControlBox = false;
      this.pnlSearch.Enabled = false;
      this.lstChest.Enabled = false;
      this.btnNew.Enabled = false;
      this.btnEdit.Enabled = false;
      this.btnDelete.Enabled = false;
      this.txtTitle.ReadOnly = false;
      this.txtYear.ReadOnly = false;
      this.txtDeveloper.ReadOnly = false;
      this.txtCommand.ReadOnly = false;
      this.txtNotes.ReadOnly = false;
      this.btnSave.Enabled = true;
      this.btnCancel.Enabled = true;
      this.txtYear.Focus();
    }
    /// <summary>
    /// Asks for confirmation with Cancel as the default button, deletes the file, then rewrites the
    /// CSV without any row naming that file.
    /// </summary>
    void btnDelete_Click(object sender, System.EventArgs e) {
      ListViewItem listItem = this.lstChest.SelectedItems[0];
      Item item = (Item)listItem.Tag;
      DialogResult dlgResult = MessageBox.Show(this, "You are about to delete:\r\n" + item.title, "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
      if (dlgResult == DialogResult.OK) {
        try {
          // File.Delete does not throw for a missing file, so rows shown as Deleted can be removed
          // too; an exception here or in the rewrite shows a message and leaves the list row in
          // place.
          File.Delete(Path.Combine("CHEST", item.file));
          var text = FileHelper.ReadFile(Path.Combine("CHEST", "_.CSV"));
          // Initial capacity only, 10% over the old text; e.g. 2000 characters give 2200.
          var sb = new StringBuilder(System.Convert.ToInt32(text.Length * 1.1));
          int startIndex = 0;
          bool eof = false;
          // The first row is the header and is copied through unchanged.
          var values = FileHelper.GetCsvValues(text, ref startIndex, out eof);
          sb.Append(FileHelper.ToCsvValue(values[0]));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(values[1]));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(values[2]));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(values[3]));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(values[4]));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(values[5]));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(values[6]));
          sb.Append("\r\n");
          while (!eof) {
            values = FileHelper.GetCsvValues(text, ref startIndex, out eof);
            // Every row whose file column matches is dropped, duplicates included.
            if (values[1] != item.file) {
              sb.Append(FileHelper.ToCsvValue(values[0]));
              sb.Append(',');
              sb.Append(FileHelper.ToCsvValue(values[1]));
              sb.Append(',');
              sb.Append(FileHelper.ToCsvValue(values[2]));
              sb.Append(',');
              sb.Append(FileHelper.ToCsvValue(values[3]));
              sb.Append(',');
              sb.Append(FileHelper.ToCsvValue(values[4]));
              sb.Append(',');
              sb.Append(FileHelper.ToCsvValue(values[5]));
              sb.Append(',');
              sb.Append(FileHelper.ToCsvValue(values[6]));
              sb.Append("\r\n");
            }
          }
          FileHelper.WriteFile(Path.Combine("CHEST", "_.CSV"), sb.ToString());
        } catch (Exception ex) {
          this.Error(ex.Message);
          return;
        }
        listItem.Remove();
      }
    }
    /// <summary>
    /// Rewrites the CSV with the detail boxes' values in the row whose file column matches the
    /// entry, then copies the values into the list row and the Item and leaves edit mode.
    /// </summary>
    void btnSave_Click(object sender, System.EventArgs e) {
      ListViewItem listItem = this.lstChest.SelectedItems[0];
      Item item = (Item)listItem.Tag;
      try {
        var text = FileHelper.ReadFile(Path.Combine("CHEST", "_.CSV"));
        var sb = new StringBuilder(System.Convert.ToInt32(text.Length * 1.1));
        int startIndex = 0;
        bool eof = false;
        var values = FileHelper.GetCsvValues(text, ref startIndex, out eof);
        sb.Append(FileHelper.ToCsvValue(values[0]));
        sb.Append(',');
        sb.Append(FileHelper.ToCsvValue(values[1]));
        sb.Append(',');
        sb.Append(FileHelper.ToCsvValue(values[2]));
        sb.Append(',');
        sb.Append(FileHelper.ToCsvValue(values[3]));
        sb.Append(',');
        sb.Append(FileHelper.ToCsvValue(values[4]));
        sb.Append(',');
        sb.Append(FileHelper.ToCsvValue(values[5]));
        sb.Append(',');
        sb.Append(FileHelper.ToCsvValue(values[6]));
        sb.Append("\r\n");
        bool found = false;
        while (!eof) {
          values = FileHelper.GetCsvValues(text, ref startIndex, out eof);
          if (values[1] == item.file) { // Update
            found = true;
            sb.Append(FileHelper.ToCsvValue(this.txtType.Text));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(this.txtFile.Text));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(this.txtTitle.Text));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(this.txtYear.Text));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(this.txtDeveloper.Text));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(this.txtCommand.Text));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(this.txtNotes.Text));
          } else { // Read
            sb.Append(FileHelper.ToCsvValue(values[0]));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(values[1]));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(values[2]));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(values[3]));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(values[4]));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(values[5]));
            sb.Append(',');
            sb.Append(FileHelper.ToCsvValue(values[6]));
          }
          sb.Append("\r\n");
        }
        // No row matched, as for an entry from New or Sync, so the values are appended as a new
        // row.
        if (!found) {  // Create
          sb.Append(FileHelper.ToCsvValue(this.txtType.Text));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(this.txtFile.Text));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(this.txtTitle.Text));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(this.txtYear.Text));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(this.txtDeveloper.Text));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(this.txtCommand.Text));
          sb.Append(',');
          sb.Append(FileHelper.ToCsvValue(this.txtNotes.Text));
          sb.Append("\r\n");
        }
        FileHelper.WriteFile(Path.Combine("CHEST", "_.CSV"), sb.ToString());
      } catch (Exception ex) {
        this.Error(ex.Message);
        return;
      }
      // SubItem order follows the column creation order (Title, Type, Year, Developer), not the
      // on-screen order where Type comes first.
      listItem.SubItems[0].Text = this.txtTitle.Text;
      listItem.SubItems[1].Text = this.txtType.Text;
      listItem.SubItems[2].Text = this.txtYear.Text;
      listItem.SubItems[3].Text = this.txtDeveloper.Text;
      item.type = this.txtType.Text;
      item.file = this.txtFile.Text;
      item.title = this.txtTitle.Text;
      item.year = this.txtYear.Text;
      item.developer = this.txtDeveloper.Text;
      item.command = this.txtCommand.Text;
      item.notes = this.txtNotes.Text;
      // A saved New entry becomes a normal one and loses its green background.
      if (item.status == Item.Status.New) { // New
        item.status = Item.Status.Existing;
        listItem.BackColor = System.Drawing.SystemColors.Window;
      }
      this.ControlBox = true;
      this.pnlSearch.Enabled = true;
      this.lstChest.Enabled = true;
      this.btnNew.Enabled = true;
      this.btnEdit.Enabled = true;
      this.btnDelete.Enabled = true;
      this.txtFile.ReadOnly = true;
      this.txtTitle.ReadOnly = true;
      this.txtYear.ReadOnly = true;
      this.txtDeveloper.ReadOnly = true;
      this.txtCommand.ReadOnly = true;
      this.txtNotes.ReadOnly = true;
      this.btnSave.Enabled = false;
      this.btnCancel.Enabled = false;
      this.lstChest.Focus();
    }
    /// <summary>
    /// Discards the edit. An entry whose file field is still empty came from New and was never
    /// saved, so its copied file is deleted and its row removed; otherwise the selection handler
    /// reloads the boxes from the unchanged Item.
    /// </summary>
    void btnCancel_Click(object sender, System.EventArgs e) {
      ListViewItem item = this.lstChest.SelectedItems[0];
      if (((Item)item.Tag).file == "") { // New
        try {
          // An error deleting the file is reported, but the row is still removed.
          File.Delete(Path.Combine("CHEST", this.txtFile.Text));
        } catch (Exception ex) {
          this.Error(ex.Message);
        }
        item.Remove();
        if (this.lstChest.Items.Count > 0) {
          this.lstChest.Items[0].Selected = true;
        }
      }
      this.ControlBox = true;
      this.pnlSearch.Enabled = true;
      this.lstChest.Enabled = true;
      this.btnNew.Enabled = true;
      // Restores the detail boxes and the Mount, Edit and Delete buttons from the current
      // selection.
      this.lstChest_SelectedIndexChanged(this.lstChest, new System.EventArgs());
      this.txtFile.ReadOnly = true;
      this.txtTitle.ReadOnly = true;
      this.txtYear.ReadOnly = true;
      this.txtDeveloper.ReadOnly = true;
      this.txtCommand.ReadOnly = true;
      this.txtNotes.ReadOnly = true;
      this.btnSave.Enabled = false;
      this.btnCancel.Enabled = false;
      this.lstChest.Focus();
    }
    /// <summary>
    /// Runs on a worker thread, so every control access goes through SetEnabled, Clear, AddItem and
    /// Error, each of which re-invokes itself on the UI thread when needed.
    /// </summary>
    void worker_DoWork(object sender, DoWorkEventArgs e) {
      this.SetEnabled(false);
      this.Clear();
      try {
        string text = FileHelper.ReadFile(Path.Combine("CHEST", "_.CSV"));
        int startIndex = 0;
        bool eof = false;
        // Maps each ROM, DSK or CAS file name in CHEST (extension checked case-insensitively) to
        // whether a matching CSV row has claimed it.
        var rdFiles = new Dictionary<string, bool>();
        foreach (var file in Directory.GetFiles("CHEST")) {
          string name = Path.GetFileName(file);
          string nameExt = Path.GetExtension(file).ToUpper();
          if (nameExt == ".ROM" || nameExt == ".DSK" || nameExt == ".CAS") {
            rdFiles[name] = false;
          }
        }
        // Reads and discards the header row.
        var values = FileHelper.GetCsvValues(text, ref startIndex, out eof);
        while (!eof) {
          values = FileHelper.GetCsvValues(text, ref startIndex, out eof);
          string type = values[0];
          string file = values[1];
          string title = values[2];
          string year = values[3];
          string developer = values[4];
          string command = values[5];
          string notes = values[6];
          // Each filter matches when empty or when it occurs anywhere in the field, ignoring case;
          // e.g. a year filter of 8 matches 1985 and 1988.
          if (cmbSearchType_Text == "" || type.IndexOf(cmbSearchType_Text, StringComparison.OrdinalIgnoreCase) >= 0) {
            if (cmbSearchTitle_Text == "" || title.IndexOf(cmbSearchTitle_Text, StringComparison.OrdinalIgnoreCase) >= 0) {
              if (cmbSearchYear_Text == "" || year.IndexOf(cmbSearchYear_Text, StringComparison.OrdinalIgnoreCase) >= 0) {
                if (cmbSearchDeveloper_Text == "" || developer.IndexOf(cmbSearchDeveloper_Text, StringComparison.OrdinalIgnoreCase) >= 0) {
                  if (rdFiles.ContainsKey(file)) {
                    rdFiles[file] = true;
                    // In sync mode rows with a present file are only marked as claimed, not
                    // listed.
                    if (!this.sync) {
                      this.AddItem(type, file, title, year, developer, command, notes, ChestForm.Item.Status.Existing, this.apply, this.sync);
                    }
                  } else {
                    // A row whose file is not in CHEST is listed as Deleted in every mode.
                    this.AddItem(type, file, title, year, developer, command, notes, ChestForm.Item.Status.Deleted, this.apply, this.sync);
                  }
                }
              }
            }
          }
        }
        // Files no matching row claimed become New entries titled with their file name; in sync
        // mode the filters are blank, so these are files without any CSV row.
        if (this.sync) { // Synchronize
          // Add new files
          foreach (var x in rdFiles) {
            if (!x.Value) {
              string upperCaseExt = "";
              string ext = Path.GetExtension(x.Key);
              if (ext.StartsWith(".")) {
                upperCaseExt = ext.Substring(1).ToUpper();
              }
              this.AddItem(upperCaseExt, x.Key, x.Key, "", "", "", "", ChestForm.Item.Status.New, this.apply, this.sync);
            }
          }
        }
      } catch (Exception ex) {
        this.Error(ex.Message);
      }
      // Reached after an error too, so the form is always unlocked again.
      this.SetEnabled(true);
    }
    delegate void SetEnabledCallback(bool enabled);
    /// <summary>
    /// Locks or unlocks the form around a reload; while locked the list is frozen with BeginUpdate,
    /// auto-completion is off, and focus is parked on the off-screen txtDummy before the search
    /// panel and list are disabled.
    /// </summary>
    void SetEnabled(bool enabled) {
      if (this.InvokeRequired) {
        SetEnabledCallback d = new SetEnabledCallback(this.SetEnabled);
        this.Invoke(d, new object[] { enabled });
      } else {
        if (enabled) {
          this.cmbSearchType.AutoCompleteMode = AutoCompleteMode.Append;
          this.cmbSearchTitle.AutoCompleteMode = AutoCompleteMode.Append;
          this.cmbSearchYear.AutoCompleteMode = AutoCompleteMode.Append;
          this.cmbSearchDeveloper.AutoCompleteMode = AutoCompleteMode.Append;
          // Switching to ascending and straight back sorts the loaded rows by title once, while
          // rows added later by New stay at the end.
          this.lstChest.Sorting = SortOrder.Ascending;
          this.lstChest.Sorting = SortOrder.None;
          // Pairs with the BeginUpdate in the locking branch, so each SetEnabled(false) needs a
          // following SetEnabled(true).
          this.lstChest.EndUpdate();
        } else {
          this.cmbSearchType.AutoCompleteMode = AutoCompleteMode.None;
          this.cmbSearchTitle.AutoCompleteMode = AutoCompleteMode.None;
          this.cmbSearchYear.AutoCompleteMode = AutoCompleteMode.None;
          this.cmbSearchDeveloper.AutoCompleteMode = AutoCompleteMode.None;
          this.lstChest.BeginUpdate();
        }
        if (!enabled) {
          this.txtDummy.Focus();
        }
        this.ControlBox = enabled;
        this.pnlSearch.Enabled = enabled;
        this.lstChest.Enabled = enabled;
        this.btnNew.Enabled = enabled;
        if (enabled) {
          // After an applied search with results the first row is selected; otherwise focus
          // returns to the control that started the reload.
          if (this.apply && this.lstChest.Items.Count > 0) {
            this.lstChest.Focus();
            this.lstChest.Items[0].Selected = true;
          } else {
            this.searchControl.Focus();
          }
        }
        this.UseWaitCursor = !enabled;
      }
    }
    delegate void ClearCallback();
    /// <summary>
    /// Empties the list and the four drop-downs, then lets the selection handler blank the details.
    /// </summary>
    void Clear() {
      if (this.InvokeRequired) {
        ClearCallback d = new ClearCallback(this.Clear);
        Invoke(d, new object[] { });
      } else {
        this.lstChest.Items.Clear();
        this.cmbSearchType.Items.Clear();
        this.cmbSearchTitle.Items.Clear();
        this.cmbSearchYear.Items.Clear();
        this.cmbSearchDeveloper.Items.Clear();
        this.lstChest_SelectedIndexChanged(this.lstChest, new System.EventArgs());
      }
    }
    delegate void AddItemCallback(string type, string file, string title, string year, string developer, string command, string notes, ChestForm.Item.Status status, bool apply, bool sync);
    /// <summary>
    /// When not syncing, adds each distinct non-empty field to its drop-down, which is sorted; when
    /// apply is set, also adds a list row coloured by status, with a new Item in its Tag.
    /// </summary>
    void AddItem(string type, string file, string title, string year, string developer, string command, string notes, ChestForm.Item.Status status, bool apply, bool sync) {
      if (this.InvokeRequired) {
        AddItemCallback d = new AddItemCallback(this.AddItem);
        this.Invoke(d, new object[] { type, file, title, year, developer, command, notes, status, apply, sync });
      } else {
        if (!sync) {
          if (type   != "" && !this.cmbSearchType.Items.Contains(type))          this.cmbSearchType.Items.Add(type);
          if (title  != "" && !this.cmbSearchTitle.Items.Contains(title))        this.cmbSearchTitle.Items.Add(title);
          if (year   != "" && !this.cmbSearchYear.Items.Contains(year))          this.cmbSearchYear.Items.Add(year);
          if (developer != "" && !this.cmbSearchDeveloper.Items.Contains(developer)) this.cmbSearchDeveloper.Items.Add(developer);
        }
        if (apply) {
          ListViewItem listItem = new ListViewItem(new string[] {
            title,
            type,
            year,
            developer
          });
          // The final White branch is reached only for a status outside the three enum values.
          listItem.BackColor = status == Item.Status.Existing ? SystemColors.Window : status == Item.Status.New ? Color.LightGreen : status == Item.Status.Deleted ? Color.Pink : Color.White;
          Item item = new Item();
          item.type = type;
          item.file = file;
          item.title = title;
          item.year = year;
          item.developer = developer;
          item.command = command;
          item.notes = notes;
          item.status = status;
          listItem.Tag = item;
          this.lstChest.Items.Add(listItem);
        }
      }
    }
    delegate void ErrorCallback(string message);
    /// <summary>
    /// Shows a modal error box on the UI thread; a call from the worker waits in Invoke until the
    /// box is dismissed.
    /// </summary>
    void Error(string message) {
      if (this.InvokeRequired) {
        ErrorCallback d = new ErrorCallback(this.Error);
        this.Invoke(d, new object[] { message });
      } else {
        MessageBox.Show(this, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
  }
}
