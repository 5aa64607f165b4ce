using NAudio.Wave;
using System;
using System.IO;
using System.Windows.Forms;

namespace msxdisk
{
    public partial class PlayCASForm : Form
    {
        /// <summary>
        /// 36 samples a bit at 1200 baud: one 1200 Hz cycle for a 0, two 2400 Hz cycles for a 1.
        /// </summary>
        const int sampleRate = 43200;
        const int samplesPerBit = sampleRate / 1200;
        private static readonly byte[] header = new byte[] { 0x1f, 0xa6, 0xde, 0xba, 0xcc, 0x13, 0x7d, 0x74 };
        public string casfile;
        private WaveOutEvent waveOut;
        private WaveStream wave;

        public PlayCASForm()
        {
            InitializeComponent();
        }

        private void PlayCASForm_Shown(object sender, EventArgs e)
        {
            byte[] cas;
            try
            {
                cas = File.ReadAllBytes(casfile);
            }
            catch
            {
                MessageBox.Show(this, "Unable to open cassette " + Path.GetFileName(casfile), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
                return;
            }

            wave = new RawSourceWaveStream(new MemoryStream(Encode(cas)), new WaveFormat(sampleRate, 8, 1));
            prbPlay.Maximum = (int)wave.Length;
            waveOut = new WaveOutEvent();
            waveOut.PlaybackStopped += waveOut_PlaybackStopped;
            waveOut.Init(wave);
            waveOut.Play();
            tmrPlay.Enabled = true;
        }

        private void tmrPlay_Tick(object sender, EventArgs e)
        {
            prbPlay.Value = (int)Math.Min(wave.Position, wave.Length);
        }

        private void waveOut_PlaybackStopped(object sender, StoppedEventArgs e)
        {
            // The dialog closes by itself when the sound has ended.
            this.Close();
        }

        private void PlayCASForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stop, or closing the window, stops the sound.
            tmrPlay.Enabled = false;
            if (waveOut != null)
            {
                waveOut.PlaybackStopped -= waveOut_PlaybackStopped;
                waveOut.Dispose();
                waveOut = null;
            }
        }

        /// <summary>
        /// Turns a CAS image into 8-bit mono PCM at 43200 Hz: each block after a CAS header gets a
        /// lead-in (long before a file header block, short before others), then its bytes as 1200
        /// baud FSK. The CAS headers themselves are not played.
        /// </summary>
        internal static byte[] Encode(byte[] cas)
        {
            var pcm = new MemoryStream();
            int start = NextHeader(cas, 0);
            while (start < cas.Length)
            {
                int end = NextHeader(cas, start + 8);
                int first = start + 8;
                bool fileHeader = end - first >= 10 && (cas[first] == 0xd0 || cas[first] == 0xd3 || cas[first] == 0xea);
                for (int i = first; fileHeader && i < first + 10; i++)
                {
                    fileHeader = cas[i] == cas[first];
                }

                for (int i = 0; i < (fileHeader ? 2 : 1) * sampleRate; i++)
                {
                    pcm.WriteByte(0x80);
                }
                for (int i = 0; i < (fileHeader ? 8000 : 2000); i++)
                {
                    Bit(pcm, 1);
                }
                for (int i = first; i < end; i++)
                {
                    // Start bit, 8 data bits least significant first, two stop bits.
                    Bit(pcm, 0);
                    for (int b = 0; b < 8; b++)
                    {
                        Bit(pcm, (cas[i] >> b) & 1);
                    }
                    Bit(pcm, 1);
                    Bit(pcm, 1);
                }
                start = end;
            }
            return pcm.ToArray();
        }

        private static int NextHeader(byte[] cas, int pos)
        {
            // Headers stand at offsets that are multiples of 8.
            for (pos = (pos + 7) / 8 * 8; pos + 8 <= cas.Length; pos += 8)
            {
                int i = 0;
                while (i < 8 && cas[pos + i] == header[i])
                {
                    i++;
                }
                if (i == 8)
                {
                    return pos;
                }
            }
            return cas.Length;
        }

        private static void Bit(Stream pcm, int bit)
        {
            int half = samplesPerBit / (bit + 1) / 2;
            for (int cycle = 0; cycle <= bit; cycle++)
            {
                for (int i = 0; i < half; i++)
                {
                    pcm.WriteByte(0xff);
                }
                for (int i = 0; i < half; i++)
                {
                    pcm.WriteByte(0x00);
                }
            }
        }
    }
}
