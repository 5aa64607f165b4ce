/*
 * Shows one cassette image in a small panel and passes the TAP calls from other threads on to a
 * Cassette object. All access to the cassette goes through the lockCAS monitor, so the UI's eject,
 * rewind and timer handlers can't run at the same time as those calls. SetCAS loads or unloads the
 * image. On each timer tick the control reads the tape position and shows it as text. It also sets
 * the LED colour from the last value given to SetStatus. SetPosition and SetLEDColor move their UI
 * updates onto the UI thread with Invoke.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace msxdisk
{
    public partial class TapeDrive : UserControl
    {
        /// <summary>
        /// The one open cassette, or null when none is loaded; it is read or replaced only while
        /// lockCAS is held.
        /// </summary>
        private Cassette cas = null;
        private object lockCAS = new object();
        private byte[] cas_frame = new byte[Cassette.frameSize];
        /// <summary>
        /// Set from outside through SetStatus and read on each timer tick: 0, 1 and -1 select an
        /// LED colour, and any other value leaves the LED as it is.
        /// </summary>
        private int status;

        public TapeDrive()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Monitor locks are reentrant, so a thread that holds this lock from outside can still
        /// call the methods below, which take it again. Each Enter must be matched by an UnlockCAS
        /// on the same thread.
        /// </summary>
        public void LockCAS()
        {
            Monitor.Enter(lockCAS);
        }

        public void UnlockCAS()
        {
            Monitor.Exit(lockCAS);
        }

        public void SetStatus(int status)
        {
            this.status = status;
        }

        /// <summary>
        /// Closes any current cassette, then opens casfile unless it is null, so null only unloads.
        /// If the open throws, a message is shown and the control stays empty, with a black panel
        /// and a blank name. The finally still releases the lock on that early return.
        /// </summary>
        public void SetCAS(string casfile)
        {
            try
            {
                LockCAS();

                if (cas != null)
                {
                    cas.close();
                }
                cas = null;

                pnlCAS.BackColor = Color.Black;

                txtCAS.Text = "";
                if (casfile != null)
                {
                    try
                    {
                        cas = new Cassette(casfile);
                    }
                    catch
                    {
                        MessageBox.Show(this, "Unable to open cassette " + Path.GetFileName(casfile), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    pnlCAS.BackColor = Color.Blue;
                    txtCAS.Text = Path.GetFileName(casfile);
                }
            }
            finally
            {
                UnlockCAS();
            }
        }

        /// <summary>
        /// Each TAP method forwards its call to the cassette under the lock. It returns false when
        /// none is loaded, so callers can't tell "no cassette" apart from a false result from the
        /// cassette itself.
        /// </summary>
        public bool TAPION()
        {
            try
            {
                LockCAS();

                if (cas != null)
                {
                    return cas.tapion();
                }

                return false;
            }
            finally
            {
                UnlockCAS();
            }
        }

        public bool TAPIN(byte[] frame)
        {
            try
            {
                LockCAS();

                if (cas != null)
                {
                    return cas.tapin(frame);
                }

                return false;
            }
            finally
            {
                UnlockCAS();
            }
        }

        public bool TAPIOF()
        {
            try
            {
                LockCAS();

                if (cas != null)
                {
                    return cas.tapiof();
                }

                return false;
            }
            finally
            {
                UnlockCAS();
            }
        }

        public bool TAPOON()
        {
            try
            {
                LockCAS();

                if (cas != null)
                {
                    return cas.tapoon();
                }

                return false;

            }
            finally
            {
                UnlockCAS();
            }
        }

        public bool TAPOUT_OK()
        {
            try
            {
                LockCAS();

                if (cas != null)
                {
                    return cas.tapout_ok();
                }

                return false;

            }
            finally
            {
                UnlockCAS();
            }
        }

        public bool TAPOUT(byte[] frame)
        {
            try
            {
                LockCAS();

                if (cas != null)
                {
                    return cas.tapout(frame);
                }

                return false;
            }
            finally
            {
                UnlockCAS();
            }
        }

        public bool TAPOOF()
        {
            try
            {
                LockCAS();

                if (cas != null)
                {
                    return cas.tapoof();
                }

                return false;
            }
            finally
            {
                UnlockCAS();
            }
        }

        delegate void SetPositionCallback(string position);
        /// <summary>
        /// Can be called from any thread. Off the UI thread it calls itself again through Invoke,
        /// which blocks until the UI thread has set the text.
        /// </summary>
        public void SetPosition(string position)
        {
            if (txtPosition.InvokeRequired)
            {
                SetPositionCallback d = new SetPositionCallback(SetPosition);
                this.Invoke(d, new object[] { position });
            }
            else
            {
                txtPosition.Text = position;
            }
        }

        delegate void SetLEDColorCallback(Color color);
        /// <summary>
        /// Uses the same Invoke pattern as SetPosition. The colour is applied only when status is
        /// 0, 1 or -1.
        /// </summary>
        private void SetLEDColor(Color color)
        {
            if (panelLED.InvokeRequired)
            {
                SetLEDColorCallback d = new SetLEDColorCallback(SetLEDColor);
                this.Invoke(d, new object[] { color });
            }
            else
            {
                switch (status)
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
                    default:
                        break;
                }
            }
        }

        private void btnEject_Click(object sender, EventArgs e)
        {
            // The current cassette is unloaded before the dialog opens, so cancelling leaves the
            // drive empty.
            SetCAS(null);

            ofdCAS.FileName = "";
            if (ofdCAS.ShowDialog(this) == DialogResult.OK)
            {
                SetCAS(ofdCAS.FileName);
            }
        }

        private void btnRewind_Click(object sender, EventArgs e)
        {
            try
            {
                LockCAS();

                if (cas != null)
                {
                    cas.rewind();
                }
            }
            finally
            {
                UnlockCAS();
            }
        }

        private void tmrCAS_Tick(object sender, EventArgs e)
        {
            try
            {
                LockCAS();

                if (cas == null)
                {
                    SetPosition("0:00:00 / 0:00:00");
                }
                else
                {
                    int pos, length;
                    cas.get_pos(out pos, out length);
                    // pos and length go through integer division by 109 before they become
                    // seconds. For example, pos 1000 gives 9 seconds, shown as "0:00:09".
                    SetPosition(string.Format("{0:g} / {1:g}", TimeSpan.FromSeconds(pos / 109), TimeSpan.FromSeconds(length / 109)));
                }
            }
            finally
            {
                UnlockCAS();
            }

            // Runs after the lock has been released. It maps status 1 to light green, -1 to pink
            // and any other value to dark green.
            SetLEDColor(status == 0 ? Color.DarkGreen : status == 1 ? Color.LightGreen : status == -1 ? Color.Pink : Color.DarkGreen);
        }


    }
}
