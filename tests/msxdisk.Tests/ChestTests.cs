/*
 * Drives the program's Chest window through its controls and checks the catalogue list against a
 * known _.CSV and the image files beside it in the CHEST folder. Open seeds that folder, opens the
 * Chest from the toolbar and waits for its background worker to go idle. Click and Search wait the
 * same way after each button, so every assertion sees finished work. The tests cover searching,
 * syncing with the folder, adding, editing, cancelling, deleting and mounting items, and the last
 * one checks the CSV field writer and reader directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace msxdisk.Tests
{
    public class ChestTests
    {
        /// <summary>
        /// Three rows, one per type. The DSK row's title holds a comma, and its notes hold a CR LF
        /// and doubled quotes, so reading it back exercises the quoted-field rules. Each row ends
        /// in CR LF, and tests compare whole files against this text.
        /// </summary>
        const string csv = "Type,File,Title,Year,Developer,Command,Notes\r\n"
            + "ROM,game.rom,Space Game,1985,Acme,,\r\n"
            + "DSK,disk.dsk,\"Disk, Vol 1\",1986,Beta Soft,,\"first line\r\nsecond \"\"line\"\"\"\r\n"
            + "CAS,tape.cas,Tape Title,1987,Acme,,\r\n";

        /// <summary>
        /// With again set, the folder is left as earlier steps made it, so the Chest is reopened
        /// over the current files rather than a fresh seed.
        /// </summary>
        internal static ChestForm Open(Session program, bool again = false)
        {
            if (!again)
            {
                File.WriteAllText(Path.Combine("CHEST", "_.CSV"), csv);
                foreach (var file in new[] { "game.rom", "disk.dsk", "tape.cas" })
                {
                    File.WriteAllText(Path.Combine("CHEST", file), "image");
                }
            }
            // Posted rather than run through Ui, so the test is not held while the toolbar's
            // handler shows the Chest.
            program.Post(() => program.Control<ToolStrip>("toolbar").Items["btnChest"].PerformClick());
            var chest = program.Find<ChestForm>();
            // Three entries match the three types in the seeded CSV, so a filled combo marks the
            // catalogue as loaded.
            Session.Until(() => program.Ui(() => Session.Child<ComboBox>(chest, "pnlSearch", "cmbSearchType").Items.Count) == 3);
            Idle(program, chest);
            return chest;
        }

        static void Idle(Session program, ChestForm chest)
        {
            // The worker is private, so it is reached by reflection on the field named worker.
            var worker = (BackgroundWorker)typeof(ChestForm).GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chest);
            Session.Until(() => !program.Ui(() => worker.IsBusy));
        }

        static void Click(Session program, ChestForm chest, params string[] button)
        {
            program.Ui(() => Session.Child<Button>(chest, button).PerformClick());
            Idle(program, chest);
        }

        internal static void Search(Session program, ChestForm chest, string combo, string text, string button = "btnSearchApply")
        {
            // Sets the combo's text, not its selected item, so any text can be searched for,
            // including an empty one.
            program.Ui(() => Session.Child<ComboBox>(chest, "pnlSearch", combo).Text = text);
            Click(program, chest, "pnlSearch", button);
        }

        static string[] Rows(Session program, ChestForm chest)
        {
            // An item's text is its title column, so rows compare by title in list order.
            return program.Ui(() => chest.lstChest.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }

        internal static void Select(Session program, ChestForm chest, string title)
        {
            // First throws when no listed row has the title, so selecting a row a search has
            // hidden fails at once.
            program.Ui(() => chest.lstChest.Items.Cast<ListViewItem>().First(i => i.Text == title).Selected = true);
        }

        /// <summary>Makes a file in the working folder and picks it with New's file dialog.</summary>
        static void New(Session program, ChestForm chest, string file, string text)
        {
            // The file is written in the working folder, outside CHEST, as the source New copies
            // from.
            File.WriteAllText(file, text);
            program.Post(() => Session.Child<Button>(chest, "btnNew").PerformClick());
            program.OpenFile(Path.GetFullPath(file));
        }

        static void Details(Session program, ChestForm chest, string title, string year)
        {
            program.Ui(() =>
            {
                Session.Child<TextBox>(chest, "pnlDetails", "txtTitle").Text = title;
                Session.Child<TextBox>(chest, "pnlDetails", "txtYear").Text = year;
            });
        }

        static string Csv()
        {
            return File.ReadAllText(Path.Combine("CHEST", "_.CSV"));
        }

        [Fact]
        public void OpeningFillsTheSearchListsButNotTheRows()
        {
            using (var program = new Session())
            {
                var chest = Open(program);
                // Opening fills only the search lists; rows appear after a search.
                Assert.Empty(Rows(program, chest));
                // Acme heads two rows but is listed once.
                Assert.Equal(new object[] { "Acme", "Beta Soft" }, program.Ui(() => Session.Child<ComboBox>(chest, "pnlSearch", "cmbSearchDeveloper").Items.Cast<object>().ToArray()));
            }
        }

        [Fact]
        public void ApplyListsTheMatchingRowsAndAnEmptySearchListsAll()
        {
            using (var program = new Session())
            {
                var chest = Open(program);
                // Upper-case GAME finds Space Game, so title matching ignores case.
                Search(program, chest, "cmbSearchTitle", "GAME");
                Assert.Equal(new[] { "Space Game" }, Rows(program, chest));
                Search(program, chest, "cmbSearchTitle", "");
                // All three come back ordered by title, not in their CSV order.
                Assert.Equal(new[] { "Disk, Vol 1", "Space Game", "Tape Title" }, Rows(program, chest));
                Select(program, chest, "Disk, Vol 1");
                // The notes come back with the line break kept and the doubled quotes undone.
                Assert.Equal("first line\r\nsecond \"line\"", program.Ui(() => Session.Child<TextBox>(chest, "pnlDetails", "txtNotes").Text));
            }
        }

        [Fact]
        public void SyncListsNewFilesAndDeletedRows()
        {
            using (var program = new Session())
            {
                var chest = Open(program);
                File.Delete(Path.Combine("CHEST", "tape.cas"));
                File.WriteAllText(Path.Combine("CHEST", "new.rom"), "new");
                Click(program, chest, "pnlSearch", "btnSearchSync");
                var rows = program.Ui(() => chest.lstChest.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.BackColor.Name).ToArray());
                // Only differences are listed: the new file with no row shows its file name on
                // green, and the row whose file is gone shows its title on pink. The two rows that
                // still match are left out.
                Assert.Equal(new[] { "new.rom LightGreen", "Tape Title Pink" }, rows);
            }
        }

        [Fact]
        public void NewCopiesTheFileUnderAFreeNameAndSaveWritesItsRow()
        {
            using (var program = new Session())
            {
                var chest = Open(program);
                // game.rom already sits in CHEST, so the copy takes the name game (2).rom.
                New(program, chest, "game.rom", "another game");
                // Save turns on once the copy is made, which is what this waits on.
                Session.Until(() => program.Ui(() => Session.Child<Button>(chest, "btnSave").Enabled));
                Assert.Equal("another game", File.ReadAllText(Path.Combine("CHEST", "game (2).rom")));
                Details(program, chest, "Second, Game", "1990");
                Click(program, chest, "btnSave");
                // The new row is appended after the existing ones with type ROM and its title
                // quoted for the comma; fields not filled in stay empty.
                Assert.Equal(csv + "ROM,game (2).rom,\"Second, Game\",1990,,,\r\n", Csv());
            }
        }

        [Fact]
        public void EditThenSaveRewritesOneRow()
        {
            using (var program = new Session())
            {
                var chest = Open(program);
                Search(program, chest, "cmbSearchTitle", "");
                Select(program, chest, "Space Game");
                Click(program, chest, "btnEdit");
                Details(program, chest, "Space Game II", "1988");
                Click(program, chest, "btnSave");
                // Only the edited row changes and it keeps its place; the rest of the file is the
                // same text.
                Assert.Equal(csv.Replace("Space Game,1985", "Space Game II,1988"), Csv());
                Assert.Equal(new[] { "Disk, Vol 1", "Space Game II", "Tape Title" }, Rows(program, chest));
            }
        }

        [Fact]
        public void CancelOfANewItemDeletesItsCopy()
        {
            using (var program = new Session())
            {
                var chest = Open(program);
                New(program, chest, "extra.cas", "extra");
                // Waits for the copy to appear in CHEST and for Cancel to be enabled before
                // pressing it.
                Session.Until(() => File.Exists(Path.Combine("CHEST", "extra.cas")) && program.Ui(() => Session.Child<Button>(chest, "btnCancel").Enabled));
                Click(program, chest, "btnCancel");
                Assert.False(File.Exists(Path.Combine("CHEST", "extra.cas")));
                // The CSV is untouched, as the new item was never saved.
                Assert.Equal(csv, Csv());
            }
        }

        [Fact]
        public void DeleteRemovesTheFileAndEveryRowNamingIt()
        {
            using (var program = new Session())
            {
                var chest = Open(program);
                // A second row naming game.rom, so one file now belongs to two rows.
                File.AppendAllText(Path.Combine("CHEST", "_.CSV"), "ROM,game.rom,Space Game (copy),1985,Acme,,\r\n");
                Search(program, chest, "cmbSearchTitle", "Space");
                Select(program, chest, "Space Game");
                program.Post(() => Session.Child<Button>(chest, "btnDelete").PerformClick());
                // The confirmation names only the selected title, though two rows go.
                Assert.Equal("You are about to delete:\r\nSpace Game", program.Answer("OK"));
                Session.Until(() => !File.Exists(Path.Combine("CHEST", "game.rom")));
                // The expected text is the seeded CSV without the original row and without the
                // appended one, so every row naming game.rom is removed.
                Session.Until(() => Csv() == csv.Replace("ROM,game.rom,Space Game,1985,Acme,,\r\n", ""));
            }
        }

        [Fact]
        public void MountHandsTheItemToMainForm()
        {
            using (var program = new Session())
            {
                var chest = Open(program);
                // Each pass mounts one kind: Space Game is a ROM, Tape Title a cassette and Disk,
                // Vol 1 a disk.
                foreach (var title in new[] { "Space Game", "Tape Title", "Disk, Vol 1" })
                {
                    if (title != "Space Game")
                    {
                        // Mount hides the Chest, so later passes reopen the same form, and again
                        // keeps the folder as it is.
                        Open(program, again: true);
                    }
                    Search(program, chest, "cmbSearchTitle", "");
                    Select(program, chest, title);
                    program.Ui(() => Session.Child<Button>(chest, "btnMount").PerformClick());
                    Session.Until(() => !program.Ui(() => chest.Visible));
                    if (title == "Space Game")
                    {
                        // No frame has asked for a ROM, so mounting one gives this message instead
                        // of sending it.
                        Assert.Equal("MSX is not waiting for ROM.", program.Answer("OK"));
                    }
                }
                Func<string> diskA = () => program.Ui(() => program.Control<TextBox>("DiskDriveA", "panel1", "txtDisk").Text);
                // The cassette and the disk each land in their drive's text box under their file
                // name.
                Assert.Equal("tape.cas", program.Ui(() => program.Control<TextBox>("TapeDrive", "panel1", "txtCAS").Text));
                Assert.Equal("disk.dsk", diskA());

                // Closing the reused Chest without Mount leaves A: with the disk put there since.
                File.WriteAllText("other.dsk", "image");
                program.Ui(() => program.Control<DiskDrive>("DiskDriveA").SetDisk("other.dsk"));
                Open(program, again: true);
                program.Ui(() => chest.Close());
                // The main form's wait cursor clears once the Chest's handler has ended, and only
                // then is drive A read.
                Session.Until(() => !program.Ui(() => program.Form.UseWaitCursor));
                Assert.Equal("other.dsk", diskA());
            }
        }

        [Fact]
        public void CsvFieldsRoundTripAndEofComesAfterTheLastRecord()
        {
            var fields = new[] { "plain", "a,b", "say \"hi\"", "two\r\nlines", "lf\nonly", "" };
            var line = string.Join(",", fields.Select(FileHelper.ToCsvValue));
            Assert.Equal("plain,\"a,b\",\"say \"\"hi\"\"\",\"two\r\nlines\",\"lf\nonly\",", line);
            foreach (var end in new[] { "\r\n", "\n", "" })
            {
                var text = line + "\r\n" + line + end;
                int start = 0;
                bool eof;
                Assert.Equal(fields, FileHelper.GetCsvValues(text, ref start, out eof));
                Assert.False(eof);
                Assert.Equal(fields, FileHelper.GetCsvValues(text, ref start, out eof));
                Assert.True(eof);
            }
        }
    }
}
