/*
 * A user control that holds one disk image file open for exclusive access and reads or writes it
 * in 512-byte sectors. SetDisk closes any current image, flags a disk change and opens the new
 * file read-write, falling back to read-only when access is denied. The eject button empties the
 * drive and then offers a file dialog. Callers position with Seek before Read, Write or Truncate,
 * and can bracket a sequence with LockDisk/UnlockDisk, the same monitor SetDisk holds while
 * swapping images. A timer repaints the LED panel from the status code last passed to SetStatus.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace msxdisk
{
    public partial class DiskDrive : UserControl
    {
        /// <summary>
        /// Monitor object taken by SetDisk and by external LockDisk callers, so an image cannot be
        /// swapped while a caller holds it.
        /// </summary>
        private object lockDisk = new object();
        private FileStream fsDisk;
        private int status;
        /// <summary>
        /// Starts true so the first IsDiskChanged query reports a change.
        /// </summary>
        private bool dskchg = true;

        public DiskDrive()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Monitor.Enter is reentrant on one thread, but each LockDisk must be matched by an
        /// UnlockDisk on the same thread.
        /// </summary>
        public void LockDisk()
        {
            Monitor.Enter(lockDisk);
        }

        public void UnlockDisk()
        {
            Monitor.Exit(lockDisk);
        }

        public void SetStatus(int status)
        {
            this.status = status;
        }

        public void SetDisk(string disk)
        {
            try
            {
                LockDisk();

                if (fsDisk != null)
                {
                    fsDisk.Close();
                }
                // Cleared before the new open so a failed open leaves the drive not ready.
                fsDisk = null;

                // Flagged even for an eject or a failed open, not only for a successful insert.
                dskchg = true;
                pnlDisk.BackColor = Color.Black;
                txtDisk.Text = "";

                if (disk != null)
                {
                    try
                    {
                        fsDisk = new FileStream(disk, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Access denied, as for a read-only file, retries read-only, and
                        // IsWriteProtected then reports true.
                        try
                        {
                            fsDisk = new FileStream(disk, FileMode.Open, FileAccess.Read, FileShare.None);
                        }
                        catch
                        {
                            MessageBox.Show(this, "Unable to open disk " + Path.GetFileName(disk), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The return still runs the finally block, releasing the lock.
                            return;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(this, "Unable to open disk " + Path.GetFileName(disk), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    pnlDisk.BackColor = Color.Blue;
                    txtDisk.Text = Path.GetFileName(disk);
                }
            }
            finally
            {
                UnlockDisk();
            }
        }

        public bool IsReady()
        {
            return fsDisk != null;
        }

        /// <summary>
        /// Call only when IsReady is true, since it dereferences the stream.
        /// </summary>
        public bool IsWriteProtected()
        {
            return !fsDisk.CanWrite;
        }

        /// <summary>
        /// Read-and-clear: a change is reported once, then false until the next SetDisk.
        /// </summary>
        public bool IsDiskChanged()
        {
            bool dskchg = this.dskchg;
            this.dskchg = false;
            return dskchg;
        }

        public void Seek(int sector)
        {
            // Byte offset is sector times 512, so sector 3 starts at 1536.
            fsDisk.Seek(sector * 512, SeekOrigin.Begin);
        }

        public void Truncate()
        {
            // Cuts the file at the current position, so Seek(n) then Truncate leaves exactly n
            // sectors.
            fsDisk.SetLength(fsDisk.Position);
        }

        /// <summary>
        /// The array must hold 512 bytes; the position advances, so repeated calls walk consecutive
        /// sectors.
        /// </summary>
        public void Read(byte[] sector)
        {
            fsDisk.Read(sector, 0, 512);
        }

        public void Write(byte[] sector)
        {
            fsDisk.Write(sector, 0, 512);
        }

        private void btnEject_Click(object sender, EventArgs e)
        {
            // Ejecting first means cancelling the dialog leaves the drive empty.
            SetDisk(null);
            ofdDisk.FileName = "";

            if (ofdDisk.ShowDialog(this) == DialogResult.OK)
            {
                SetDisk(ofdDisk.FileName);
            }
        }

        private void SetLEDColor(Color color)
        {
            if (panelLED.InvokeRequired)
            {
                var d = new SetLEDColorCallback(SetLEDColor);
                Invoke(d, new object[] { color });
            }
            else
            {
                switch (this.status)
                {
                    case 0:
                        panelLED.BackColor = color;
                        break;
                    case -1:
                        panelLED.BackColor = color;
                        break;
                    case 1:
                        panelLED.BackColor = color;
                        break;
                }
            }
        }

        private delegate void SetLEDColorCallback(Color color);

        private void tmrStatus_Tick(object sender, EventArgs e)
        {
            // Status 1 shows light green, -1 pink, and 0 or any other value dark green.
            SetLEDColor(this.status == 0 ? Color.DarkGreen : this.status == 1 ? Color.LightGreen : this.status == -1 ? Color.Pink : Color.DarkGreen);
        }
    }
}
