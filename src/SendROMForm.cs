using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace msxdisk
{
    public partial class SendROMForm : Form
    {
        const int blockSize = 256;
        public string romfile;
        public SerialPort rs232;
        /// <summary>
        /// Set once every byte has gone, when the MSX resets into the ROM.
        /// </summary>
        public bool Reset = false;
        private byte[] rom;
        private int sent = 0;

        public SendROMForm()
        {
            InitializeComponent();
        }

        private void SendROMForm_Shown(object sender, EventArgs e)
        {
            string error = null;
            try
            {
                rom = File.ReadAllBytes(romfile);
                if (rom.Length > 65535)
                {
                    error = "ROM " + Path.GetFileName(romfile) + " is longer than 65535 bytes.";
                }
            }
            catch
            {
                error = "Unable to read ROM " + Path.GetFileName(romfile);
            }
            if (error != null)
            {
                MessageBox.Show(this, error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
                return;
            }

            prbSend.Maximum = rom.Length;
            // The length word goes first, low byte first, as every reply word goes.
            rs232.Write(new byte[] { (byte)rom.Length, (byte)(rom.Length >> 8) }, 0, 2);
            tmrSend.Enabled = true;
        }

        private void tmrSend_Tick(object sender, EventArgs e)
        {
            // One block a tick, so the progress bar moves and the window stays live.
            int n = Math.Min(blockSize, rom.Length - sent);
            rs232.Write(rom, sent, n);
            sent += n;
            prbSend.Value = sent;
            if (sent == rom.Length)
            {
                tmrSend.Enabled = false;
                Reset = true;
                this.Close();
            }
        }

        private void SendROMForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel stops the sending where it is.
            tmrSend.Enabled = false;
        }
    }
}
