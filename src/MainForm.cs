/*
 * Links a host computer on a serial line to the disk, tape, ROM and PSG dialogs of this window. A
 * background worker reads fixed 14-byte command frames that open with a 4-byte sync phrase, logs
 * each one to the list, then serves it from DiskDriveA, DiskDriveB, TapeDrive or a dialog and, for
 * most commands, writes a reply. UI work from the worker goes through Invoke wrappers (Log,
 * SetEnabled, ShowDialog, CloseDialog, SendROM), which hold the worker until the UI thread is
 * done, so commands are handled strictly one after another. The port is opened in MainForm_Shown
 * before the worker starts, and activeForm and the Send ROM menu's Enabled flag are shared between
 * toolbar handlers and the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace msxdisk
{
    public partial class MainForm : Form
    {
        // sync phrase
        private byte[] syncphrase = new byte[] { 0x7A, 0xBB, 0x82, 0xDB };
        // io buffers
        private byte[] buffer = new byte[14];
        /// <summary>
        /// Assembled command frame. Bytes 0 to 3 hold the sync phrase and bytes 4 to 13 the ten
        /// values recvInput hands out. buffer has the same length, so one Read never asks for more
        /// than the frame still needs.
        /// </summary>
        private byte[] input = new byte[14];
        // status
        private const int sleep = 1;
        /// <summary>
        /// Opened at 57600 baud in MainForm_Shown and handed to the ROM and PSGOUT dialogs as well.
        /// The worker only starts once the open has succeeded.
        /// </summary>
        private SerialPort rs232;
        // subforms
        private ChestForm frmChest = new ChestForm();
        /// <summary>
        /// The dialog that ShowDialog(Form) is showing, or null. CloseDialog reads it from the
        /// worker thread to close that dialog when the host sends a ROM or PSGOUT command.
        /// </summary>
        private Form activeForm = null;

        /// <summary>
        /// Both disk panels come from the same DiskDrive control, so only their letter labels tell
        /// them apart.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            DiskDriveA.txtDriveLetter.Text = "A:";
            DiskDriveB.txtDriveLetter.Text = "B:";
        }

        /// <summary>
        /// Blocks until a whole frame has arrived and returns its payload. Reads may return any
        /// number of bytes, so the frame is built up across as many reads as it takes, and the sync
        /// check lets the code lock back onto frame boundaries after stray bytes.
        /// </summary>
        private void recvInput(out byte x, out byte y, out byte a, out byte f, out byte b, out byte c, out byte d, out byte e, out byte h, out byte l)
        {
            // Count of frame bytes accepted so far. It is kept across reads and across retries
            // after an exception.
            int ix = 0;
            while (ix < input.Length)
            {
                try
                {
                    // Asks only for the bytes the frame still lacks, so a read never takes bytes
                    // that belong to the next frame. With ix = 6, at most 8 bytes are requested.
                    int l0 = rs232.Read(buffer, 0, input.Length - ix);
                    for (int i = 0; i < l0; i++)
                    {
                        // Only the first four positions are checked against syncphrase. Payload
                        // bytes 4 to 13 are taken as they come.
                        if (ix < syncphrase.Length)
                        {
                            if (syncphrase[ix] != buffer[i])
                            {
                                // On a mismatch the scan goes back by the number of bytes already
                                // matched, so they are looked at again as a possible start of the
                                // phrase. With ix = 2 at i = 5, i becomes 3 and the loop's i++
                                // goes on at 4. Bytes matched in an earlier read are gone from
                                // buffer, so it goes back no further than this read's first byte.
                                i = Math.Max(i - ix, -1);
                                ix = 0;
                                continue;
                            }
                        }

                        // A byte is stored only after it has matched (positions 0 to 3) or once
                        // the sync phrase is complete.
                        input[ix] = buffer[i];
                        ix++;
                    }
                }
                catch
                {
                   // Any exception from Read is swallowed and the read is tried again after 20 ms.
                   // Bytes already assembled in input are kept.
                   System.Threading.Thread.Sleep(20);
                }
            }

            // Payload bytes come in pairs, with the second-named value of each pair first: 4 is y
            // and 5 is x, 6 is f and 7 is a, 8 is c and 9 is b, 10 is e and 11 is d, 12 is l and
            // 13 is h.
            x = input[5];
            y = input[4];
            a = input[7];
            f = input[6];
            b = input[9];
            c = input[8];
            d = input[11];
            e = input[10];
            l = input[12];
            h = input[13];
        }

        /// <summary>
        /// Keeps showing the port picker until a port opens or the user leaves the picker with
        /// anything other than OK. On a failed open the error box is shown and the picker comes
        /// back.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            PortForm dlg = new PortForm();
            while (dlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    rs232 = new SerialPort(dlg.cmbPort.Text, 57600);
                    rs232.Open();
                    break;
                }
                catch
                {
                    MessageBox.Show(this, "Unable to open port " + dlg.cmbPort.Text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    continue;
                }
            }
            // Reached after a break (result OK, port open) or when the picker was left without OK,
            // in which case the window closes without starting the worker.
            if (dlg.DialogResult != DialogResult.OK)
            {
                this.Close();
                return;
            }

            // Starts the endless command loop only now, because every path in worker_DoWork uses
            // rs232.
            worker.RunWorkerAsync();
        }


        /// <summary>
        /// Serves host commands forever on the worker thread. Each pass reads one frame, builds a
        /// log row from x (device) and y (command) and logs it, then performs the command. The
        /// reply is always written before any data block that follows it, and every write is
        /// preceded by a pause of sleep milliseconds.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs ev)
        {
            // Reply header, shared by all commands. Two-byte replies send ret[0] then ret[1]; disk
            // replies add ret[2] and ret[3]. In every reply ret[0] = 0 means success and 1 means
            // failure.
            byte[] ret = new byte[4];
            byte[] buf = new byte[512];
            // One tape frame, used both for TAPIN data sent to the host and for TAPOUT data
            // received from it.
            byte[] cas = new byte[Cassette.frameSize];

            while (true)
            {
                byte y;
                byte x, a, f, b, c, d, e, h, l;
                recvInput(out x, out y, out a, out f, out b, out c, out d, out e, out h, out l);

                string time = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", DateTime.Now);
                string dev = "";
                string cmd = "";
                string drv = "";
                string opr = "";
                string cnt = "";
                string addr = "";
                // This switch only builds the text for the log row. The second switch below does
                // the work, so a command is logged before it is served.
                switch (x)
                {
                    case 1: // DISK
                        dev = "DISK";
                        switch (y)
                        {
                            case 0: // DSKCTL(1) Check Drives
                                cmd = "DRIVES?";
                                break;
                            case 1: // DSKIO(1) I/O Drive
                                cmd = "DSKIO";
                                // Drive numbers are shown as letters by adding 65: a = 0 gives
                                // "A:" and a = 1 gives "B:".
                                drv = string.Format("{0}:", (char)(a + 65));
                                opr = (f & 1) == 0 ? "READ" : "WRITE";
                                cnt = string.Format("{0:X2}", b);
                                // The start position is shown as d then e in hex, so d = 0x01 and
                                // e = 0x20 read "0120".
                                addr = string.Format("{0:X2}{1:X2}", d, e);
                                break;
                            case 2: // DSKCHG(1) Check Disk Change
                                cmd = "DSKCHG?";
                                drv = string.Format("{0}:", (char)(a + 65));
                                break;
                            case 3: // DSKCTL(4) Format Drive
                                cmd = "DSKFMT";
                                // Format takes its drive number from d, not a, and the action
                                // switch below does the same.
                                drv = string.Format("{0}:", (char)(d + 65));
                                break;
                        }
                        break;
                    case 2: // TAPE
                        dev = "TAPE";
                        switch (y)
                        {
                            case 0: // CASDEV(0) Call BIOS
                                cmd = "BIOS";
                                break;
                            case 1: // TAPION(1)
                                cmd = "TAPION";
                                break;
                            case 2: // TAPIN(2)
                                cmd = "TAPIN";
                                break;
                            case 3: // TAPIOF(3)
                                cmd = "TAPIOF";
                                break;
                            case 4: // TAPOON(4)
                                cmd = "TAPOON";
                                break;
                            case 5: // TAPOUT(5)
                                cmd = "TAPOUT";
                                break;
                            case 6: // TAPOOF(6)
                                cmd = "TAPOOF";
                                break;
                        }
                        break;
                    case 3: // ROM
                        dev = "ROM";
                        cmd = "";
                        break;
                    case 4: // PSGOUT
                        dev = "PSGOUT";
                        cmd = "";
                        break;
                    default:
                        // Codes with no name here are logged as raw hex. The 255 command handled
                        // below shows up as device "FF" and command "00".
                        dev = string.Format("{0:X2}", x);
                        cmd = string.Format("{0:X2}", y);
                        break;
                }
                Log(new string[] { time, dev, cmd, drv, opr, cnt, addr });
                switch(x)
                {
                    case 1: // DISK
                        switch (y)
                        {
                            case 0: // DSKCTL(1) Check Drives
                                // Answers 2 then 0. The value 2 matches the two drives, A and B,
                                // that the disk commands below can pick.
                                ret[1] = 0;
                                ret[0] = 2;
                                Thread.Sleep(sleep);
                                rs232.Write(ret, 0, 2);
                                break;
                            case 1: // DSKIO(1) I/O Drive
                                // Only a = 0 or 1 selects a drive. The same mapping appears in the
                                // disk-change case and, using d, in the format case.
                                DiskDrive drive = null;
                                switch (a)
                                {
                                    case 0: // Drive #1
                                        drive = DiskDriveA;
                                        break;
                                    case 1: // Drive #2
                                        drive = DiskDriveB;
                                        break;
                                }

                                try
                                {
                                    // Held for the whole exchange, including the sector transfer,
                                    // and released in finally even when serial or disk I/O throws.
                                    drive.LockDisk();

                                    if (!drive.IsReady())
                                    {
                                        ret[1] = 2;
                                        ret[0] = 1;
                                        // Error reply: ret[0] = 1 with ret[1] = 2 for not ready,
                                        // or ret[1] = 0 for write protect as in the next branch.
                                        // The count b is echoed in ret[3].
                                        ret[3] = b;
                                        ret[2] = 0;
                                        Thread.Sleep(sleep);
                                        rs232.Write(ret, 0, 4);
                                    }
                                    else
                                    if ((f & 1) != 0 && drive.IsWriteProtected())
                                    {
                                        ret[1] = 0;
                                        ret[0] = 1;
                                        ret[3] = b;
                                        ret[2] = 0;
                                        Thread.Sleep(sleep);
                                        rs232.Write(ret, 0, 4);
                                    }
                                    else
                                    {
                                        // All-zero reply means the transfer goes ahead. The host
                                        // gets this before any sector data moves in either
                                        // direction.
                                        ret[1] = 0;
                                        ret[0] = 0;
                                        ret[3] = 0;
                                        ret[2] = 0;
                                        Thread.Sleep(sleep);
                                        rs232.Write(ret, 0, 4);

                                        // The start sector is d and e joined as a 16-bit number: d
                                        // = 0x01 and e = 0x20 give 0x0120 = 288.
                                        drive.Seek(d << 8 | e);

                                        if ((f & 1) == 0)
                                        {
                                            drive.SetStatus(1);
                                            Thread.Sleep(sleep);
                                            // Sends b blocks of 512 bytes back to back with no
                                            // further header. When b is 0, only the OK reply is
                                            // sent.
                                            for (int j0 = 0; j0 < b; j0++)
                                            {
                                                drive.Read(buf);
                                                rs232.Write(buf, 0, 512);
                                            }
                                            drive.SetStatus(0);
                                        }
                                        else
                                        {
                                            drive.SetStatus(-1);
                                            for (int j0 = 0; j0 < b; j0++)
                                            {
                                                int l0 = 0;
                                                // Read may return fewer bytes than asked, so each
                                                // 512-byte sector is gathered in a loop before it is
                                                // written to the disk.
                                                while(l0 < 512)
                                                {
                                                    l0 += rs232.Read(buf, l0, 512 - l0);
                                                }
                                                drive.Write(buf);
                                            }
                                            drive.SetStatus(0);
                                        }
                                    }
                                }
                                finally
                                {
                                    drive.UnlockDisk();
                                }
                                break;
                            case 2: // DSKCHG(1) Check Disk Change
                                drive = null;
                                switch (a)
                                {
                                    case 0: // Drive #1
                                        drive = DiskDriveA;
                                        break;
                                    case 1: // Drive #2
                                        drive = DiskDriveB;
                                        break;
                                }

                                try
                                {
                                    drive.LockDisk();

                                    if (!drive.IsReady())
                                    {
                                        ret[1] = 2;
                                        ret[0] = 1;
                                        ret[3] = 0;
                                        ret[2] = 0;
                                        Thread.Sleep(sleep);
                                        rs232.Write(ret, 0, 4);
                                    }
                                    else
                                    {
                                        ret[1] = 0;
                                        ret[0] = 0;
                                        // Disk-change answer in ret[3]: 255 when IsDiskChanged
                                        // reports a change, 1 otherwise. Not-ready is reported
                                        // like the DSKIO error.
                                        ret[3] = drive.IsDiskChanged() ? (byte)255 : (byte)1;
                                        ret[2] = 0;
                                        Thread.Sleep(sleep);
                                        rs232.Write(ret, 0, 4);
                                    }
                                }
                                finally
                                {
                                    drive.UnlockDisk();
                                }
                                break;
                            case 3: // DSKCTL(4) Format Drive
                                drive = null;
                                // The drive number for format is read from d, as in the log text
                                // above.
                                switch (d)
                                {
                                    case 0: // Drive #1
                                        drive = DiskDriveA;
                                        break;
                                    case 1: // Drive #2
                                        drive = DiskDriveB;
                                        break;
                                }

                                try
                                {
                                    drive.LockDisk();

                                    if (!drive.IsReady())
                                    {
                                        ret[1] = 2; // Not ready
                                        ret[0] = 1;
                                        ret[3] = 0;
                                        ret[2] = 0;
                                        Thread.Sleep(sleep);
                                        rs232.Write(ret, 0, 4);
                                    }
                                    else
                                    if (drive.IsWriteProtected())
                                    {
                                        ret[1] = 0;
                                        ret[0] = 1; // Write protect
                                        ret[3] = 0;
                                        ret[2] = 0;
                                        Thread.Sleep(sleep);
                                        rs232.Write(ret, 0, 4);
                                    }
                                    else
                                    {
                                        FileStream file = null;
                                        try
                                        {
                                            // BLANK.DSK is opened relative to the working
                                            // directory. The disk is rewound and truncated, then
                                            // refilled with the blank image in 512-byte steps. The
                                            // reply is sent only after the whole copy is done.
                                            file = new FileStream("BLANK.DSK", FileMode.Open, FileAccess.Read);
                                            drive.Seek(0);
                                            drive.Truncate();
                                            for (int j0 = 0; j0 < file.Length; j0 += 512)
                                            {
                                                file.Read(buf, 0, 512);
                                                drive.Write(buf);
                                            }
                                            file.Close();
                                            ret[1] = 0;
                                            ret[0] = 0; // OK
                                            ret[3] = 0;
                                            ret[2] = 0;
                                            Thread.Sleep(sleep);
                                            rs232.Write(ret, 0, 4);
                                        }
                                        catch
                                        {
                                            // Any failure while copying, such as a missing
                                            // BLANK.DSK, is reported to the host as not ready.
                                            if (file != null) file.Close();
                                            ret[1] = 2;
                                            ret[0] = 1;
                                            ret[3] = 0;
                                            ret[2] = 0;
                                            Thread.Sleep(sleep);
                                            rs232.Write(ret, 0, 4); // Not ready
                                        }
                                    }
                                }
                                finally
                                {
                                    drive.UnlockDisk();
                                }
                                break;
                        }
                        break;
                    case 2: // TAPE
                        switch (y)
                        {
                            case 0: // CASDEV(0) Call BIOS
                                // The window stays disabled with a wait cursor while the 32 KiB
                                // image is received, patched and sent back.
                                SetEnabled(false);
                                byte[] rom = new byte[32768];
                                int l0 = 0;
                                // Gathers exactly 32768 bytes, however the serial reads split
                                // them.
                                while(l0 < 32768)
                                {
                                    l0 += rs232.Read(rom, l0, 32768 - l0);
                                }
                                // Overwrites twelve bytes at fixed offsets in the received image,
                                // then overlays the TAPEIO resource starting at offset 6621. The
                                // bytes are used as they stand.
                                rom[0xE2] = 0xDD;
                                rom[0xE3] = 0x19;
                                rom[0xE5] = 0xEC;
                                rom[0xE6] = 0x19;
                                rom[0xE8] = 0x1F;
                                rom[0xE9] = 0x1A;
                                rom[0xEB] = 0x2B;
                                rom[0xEC] = 0x1A;
                                rom[0xEE] = 0x3A;
                                rom[0xEF] = 0x1A;
                                rom[0xF1] = 0x80;
                                rom[0xF2] = 0x1A;
                                Properties.Resources.TAPEIO.CopyTo(rom, 6621);
                                Thread.Sleep(sleep);
                                // Returns the whole patched 32 KiB image with no reply header in
                                // front.
                                rs232.Write(rom, 0, 32768);
                                SetEnabled(true);
                                break;
                            case 1: // TAPION(1)
                                if (TapeDrive.TAPION())
                                {
                                    ret[1] = 0;
                                    ret[0] = 0;
                                    // TapeDrive.SetStatus(1) is set only when TAPION succeeds.
                                    // TAPIOF resets it to 0.
                                    TapeDrive.SetStatus(1);
                                }
                                else
                                {
                                    ret[1] = 0;
                                    ret[0] = 1;
                                }
                                Thread.Sleep(sleep);
                                rs232.Write(ret, 0, 2);
                                break;
                            case 2: // TAPIN(2)
                                if (TapeDrive.TAPIN(cas))
                                {
                                    ret[1] = 0;
                                    ret[0] = 0;
                                    Thread.Sleep(sleep);
                                    rs232.Write(ret, 0, 2);
                                    Thread.Sleep(sleep);
                                    // On success the host gets the two-byte OK followed by one
                                    // frame of Cassette.frameSize bytes. On failure it gets only
                                    // the two-byte error.
                                    rs232.Write(cas, 0, Cassette.frameSize);
                                }
                                else
                                {
                                    ret[1] = 0;
                                    ret[0] = 1;
                                    Thread.Sleep(sleep);
                                    rs232.Write(ret, 0, 2);
                                }
                                break;
                            case 3: // TAPIOF(3)
                                if (TapeDrive.TAPIOF())
                                {
                                    ret[1] = 0;
                                    ret[0] = 0;
                                    Thread.Sleep(sleep);
                                    rs232.Write(ret, 0, 2);
                                }
                                else
                                {
                                    ret[1] = 0;
                                    ret[0] = 1;
                                    Thread.Sleep(sleep);
                                    rs232.Write(ret, 0, 2);
                                }
                                // The status is reset to 0 whether or not TAPIOF succeeded.
                                TapeDrive.SetStatus(0);
                                break;
                            case 4: // TAPOON(4)
                                if (TapeDrive.TAPOON()) 
                                {
                                    // TAPOON echoes a in ret[1] in both outcomes.
                                    // TapeDrive.SetStatus(-1) is set only on success.
                                    ret[1] = a;
                                    ret[0] = 0;
                                    TapeDrive.SetStatus(-1);
                                }
                                else
                                {
                                    ret[1] = a;
                                    ret[0] = 1;
                                }
                                Thread.Sleep(sleep);
                                rs232.Write(ret, 0, 2);
                                break;
                            case 5: // TAPOUT(5)
                                if (TapeDrive.TAPOUT_OK())
                                {
                                    ret[1] = 0;
                                    ret[0] = 0;
                                    Thread.Sleep(sleep);
                                    rs232.Write(ret, 0, 2);
                                    // The host sends its frame only after receiving the OK, so the
                                    // OK must go out before this read. The frame is gathered in
                                    // full before TapeDrive.TAPOUT gets it.
                                    int l1 = 0;
                                    while(l1 < Cassette.frameSize)
                                    {
                                        l1 += rs232.Read(cas, l1, Cassette.frameSize - l1);
                                    }
                                    TapeDrive.TAPOUT(cas);
                                }
                                else
                                {
                                    ret[1] = 0;
                                    ret[0] = 1;
                                    Thread.Sleep(sleep);
                                    rs232.Write(ret, 0, 2);
                                }
                                break;
                            case 6: // TAPOOF(6)
                                if (TapeDrive.TAPOOF())
                                {
                                    ret[1] = 0;
                                    ret[0] = 0;
                                    Thread.Sleep(sleep);
                                    rs232.Write(ret, 0, 2);
                                }
                                else
                                {
                                    ret[1] = 0;
                                    ret[0] = 1;
                                    Thread.Sleep(sleep);
                                    rs232.Write(ret, 0, 2);
                                }
                                TapeDrive.SetStatus(0);
                                break;
                        }
                        break;
                    case 3: // ROM
                        // Closes any dialog opened through ShowDialog(Form), then enables and
                        // drops down the Send ROM menu. No reply is written here.
                        CloseDialog();
                        SendROM();
                        break;
                    case 4: // PSGOUT
                        CloseDialog();
                        PSGOUTForm dlg = new PSGOUTForm();
                        dlg.rs232 = rs232;
                        Thread.Sleep(sleep);
                        // Runs through Invoke, so the worker waits here until the PSGOUT dialog
                        // closes. While it is open, no frames are read from the port the dialog
                        // was given.
                        this.ShowDialog(dlg);
                        break;
                    case 255:
                        if(y == 0)
                        {
                            // Stores 32 KiB from the host as BIOS.ROM in the working directory,
                            // replacing any earlier file. Other y values and this case send no
                            // reply.
                            byte[] rom = new byte[32768];
                            int l0 = 0;
                            while(l0 < 32768)
                            {
                                l0 += rs232.Read(rom, l0, 32768 - l0);
                            }
                            FileStream file = new FileStream("BIOS.ROM", FileMode.Create, FileAccess.ReadWrite);
                            file.Write(rom, 0, 32768);
                            file.Close();
                        }
                        break;
                }
            }
        }

        private void btnChest_Click(object sender, EventArgs e)
        {
            // The wait cursor stays on until the chest and any ROM dialog it leads to have closed.
            this.UseWaitCursor = true;
            // The chest is reused, and Mono's ShowDialog keeps the OK of an earlier Mount.
            frmChest.DialogResult = DialogResult.None;
            // ShowDialog(Form) records the chest so CloseDialog can shut it if the host asks for a
            // ROM while it is open.
            if (this.ShowDialog(frmChest) == DialogResult.OK)
            {
                ChestForm.Item item = frmChest.SelectedItem;
                switch(item.type)
                {
                    case "CAS":
                        TapeDrive.SetCAS(Path.Combine("CHEST", item.file));
                        break;
                    case "DSK":
                        // DSK items always go into drive A.
                        DiskDriveA.SetDisk(Path.Combine("CHEST", item.file));
                        break;
                    case "ROM":
                        // Sending a ROM works only after the host has asked for one (device 3),
                        // which is what enables mnuSendROM.
                        if (mnuSendROM.Enabled)
                        {
                            SendROMForm dlg = new SendROMForm();
                            dlg.romfile = Path.Combine("CHEST", item.file);
                            dlg.rs232 = rs232;
                            this.ShowDialog(dlg);
                            // Once the ROM dialog reports Reset, the menu is disabled until the
                            // host asks for a ROM again.
                            if(dlg.Reset)
                            {
                                mnuSendROM.Enabled = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "MSX is not waiting for ROM.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                }
            }
            this.UseWaitCursor = false;
        }

        private void mnuPlayROMLDR_Click(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            PlayCASForm dlg = new PlayCASForm();
            // The bundled cassette images are opened by bare name, so they are found relative to
            // the working directory.
            dlg.casfile = "ROMLDR.CAS";
            this.ShowDialog(dlg);
            this.UseWaitCursor = false;
        }

        private void mnuPlayCASLDR_Click(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            PlayCASForm dlg = new PlayCASForm();
            dlg.casfile = "CASLDR.CAS";
            this.ShowDialog(dlg);
            this.UseWaitCursor = false;
        }

        private void mnuPlayPSGOUT_Click(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            PlayCASForm dlg = new PlayCASForm();
            dlg.casfile = "PSGOUT.CAS";
            this.ShowDialog(dlg);
            this.UseWaitCursor = false;
        }

        private void mnuPlayOtherCAS_Click(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            // The cassette dialog is not shown if the file picker is cancelled.
            if (ofdCAS.ShowDialog(this) == DialogResult.OK)
            {
                PlayCASForm dlg = new PlayCASForm();
                dlg.casfile = ofdCAS.FileName;
                this.ShowDialog(dlg);
            }
            this.UseWaitCursor = false;
        }

        private void mnuSendDiskROM_Click(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            SendROMForm dlg = new SendROMForm();
            // Opens DISK.ROM from the working directory. Like the other ROM paths, it disables the
            // menu once the dialog reports Reset.
            dlg.romfile = "DISK.ROM";
            dlg.rs232 = rs232;
            this.ShowDialog(dlg);
            if(dlg.Reset)
            {
                mnuSendROM.Enabled = false;
            }
            this.UseWaitCursor = false;
        }

        private void mnuSendOtherROM_Click(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;
            if (ofdROM.ShowDialog(this) == DialogResult.OK)
            {
                SendROMForm dlg = new SendROMForm();
                dlg.romfile = ofdROM.FileName;
                dlg.rs232 = rs232;
                this.ShowDialog(dlg);
                if (dlg.Reset)
                {
                    mnuSendROM.Enabled = false;
                }
            }
            this.UseWaitCursor = false;
        }

        private void btnLog_Click(object sender, EventArgs e)
        {
            // The Checked flag is flipped by hand, and the client height follows it.
            btnLog.Checked = !btnLog.Checked;
            if (btnLog.Checked)
            {
                this.ClientSize = new Size(469, 556);
            }
            else
            { 
                // A height of 315 ends where lstLog begins (its top is at y 315), so the log is
                // cut off from view.
                this.ClientSize = new Size(469, 315);
            }
        }

        /// <summary>
        /// Can be called from any thread. Calls from the worker are marshalled with a blocking
        /// Invoke. The newest row goes on top, and the list is kept to the 100 most recent rows.
        /// </summary>
        private void Log(string[] log)
        {
            if (lstLog.InvokeRequired)
            {
                LogCallback d = new LogCallback(Log);
                this.Invoke(d, new object[] { log });
            }
            else
            {
                lstLog.BeginUpdate();
                ListViewItem item = new ListViewItem(log);
                lstLog.Items.Insert(0, item);
                lstLog.EnsureVisible(0);
                // After inserting at 0, a 101st row sits at index 100, the oldest, which is then
                // removed.
                if (lstLog.Items.Count > 100) lstLog.Items.RemoveAt(100);
                lstLog.EndUpdate();
            }
        }
        /// <summary>
        /// Enables or disables the whole window and shows the wait cursor while it is disabled.
        /// Worker calls are marshalled to the UI thread.
        /// </summary>
        private void SetEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                SetEnabledCallback d = new SetEnabledCallback(SetEnabled);
                this.Invoke(d, new object[] { enabled });
            }
            else
            {
                this.Enabled = enabled;
                this.UseWaitCursor = !enabled;
            }
        }

        /// <summary>
        /// Shows a modal dialog owned by this window from either thread, recording it in activeForm
        /// for as long as it is open. When called from the worker, Invoke returns the dialog's
        /// result only after the dialog closes.
        /// </summary>
        private DialogResult ShowDialog(Form form)
        {
            if (this.InvokeRequired)
            {
                ShowDialogCallback d = new ShowDialogCallback(ShowDialog);
                return (DialogResult)this.Invoke(d, new object[] { form });
            }
            else
            {
                // Set before the modal loop and cleared after it, so CloseDialog only sees a
                // dialog that is actually on screen.
                activeForm = form;
                DialogResult result = form.ShowDialog(this);
                activeForm = null;
                return result;
            }
        }

        /// <summary>
        /// Does nothing when no dialog was opened through ShowDialog(Form). Otherwise it closes it
        /// on the UI thread, which ends that dialog's ShowDialog call.
        /// </summary>
        private void CloseDialog()
        {
            if (activeForm != null)
            {
                if (this.InvokeRequired)
                {
                    CloseDialogCallback d = new CloseDialogCallback(CloseDialog);
                    this.Invoke(d);
                }
                else
                {
                    activeForm.Close();
                }
            }
        }
        /// <summary>
        /// Lets the user pick a ROM once the host asks for one, by enabling the Send ROM menu and
        /// opening its drop-down on the UI thread.
        /// </summary>
        private void SendROM()
        {
            if (this.InvokeRequired)
            {
                SendROMCallback d = new SendROMCallback(SendROM);
                this.Invoke(d);
            }
            else
            {
                mnuSendROM.Enabled = true;
                mnuSendROM.ShowDropDown();
            }
        }

        /// <summary>
        /// Delegate types that let each wrapper re-enter itself through Invoke on the UI thread.
        /// </summary>
        private delegate void LogCallback(string[] log);
        private delegate void SetEnabledCallback(bool enabled);
        private delegate DialogResult ShowDialogCallback(Form form);
        private delegate void CloseDialogCallback();
        private delegate void SendROMCallback();
    }
}
