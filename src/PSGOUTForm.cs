/*
 * Captures the system's audio output by loopback, reduces it to 5760 unsigned 8-bit samples per
 * second, and streams each sample over the serial port as one command byte that sets one of three
 * channels to one of 16 levels, so that the sum of the channel levels tracks the sample. The
 * capture callback averages blocks of input floats into bytes, fills 576-byte buffers and queues
 * them; a background thread dequeues each buffer, converts it to commands and writes the batch.
 * The queue is the only data passed between the two threads. The sender waits for three buffers
 * when the queue runs dry, trims backlog beyond six, and can retune the speed factor from the
 * average queue length. Volume, speed and the auto flag persist in PSGOUT.TXT, and rs232 must be
 * assigned before the form is shown.
 */
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace msxdisk
{
    public partial class PSGOUTForm : Form
    {
        const float samplesPerSecond = 5760.0f;
        /// <summary>
        /// One buffer is 576 samples, or 0.1 s of output at 5760 samples per second.
        /// </summary>
        const int bufferLength = 576;
        const int buffers = 3;
        /// <summary>
        /// The sender refills to 3 buffers when the queue is empty and trims back to 3 when more
        /// than 6 are queued.
        /// </summary>
        const int maxBuffers = buffers * 2;
        /// <summary>
        /// Speed is re-estimated every 10 buffers, about once per second of output.
        /// </summary>
        const int speedAutoEvery = 10;
        const int speedAutoDelay = 0;
        private WasapiLoopbackCapture capture = new WasapiLoopbackCapture();
        private Queue<byte[]> q = new Queue<byte[]>();
        public SerialPort rs232;
        /// <summary>
        /// Output amplitude for each 4-bit channel level; the three channels' entries add up to the
        /// produced level, at most 765.
        /// </summary>
        readonly byte[] scale = { 0, 1, 2, 3, 5, 7, 10, 15, 22, 31, 44, 63, 90, 127, 180, 255 };
        readonly byte[] inv4 = { 0, 8, 4, 12, 2, 10, 6, 14, 1, 9, 5, 13, 3, 11, 7, 15 };
        readonly byte[] inv2 = { 0, 2, 1, 3 };
        private float volume = 1.0f;
        private float speed = 1.0f;
        private Thread SendThread;
        /// <summary>
        /// Scratch array into which each capture buffer is copied as 32-bit floats; a callback may
        /// carry at most 262144 bytes.
        /// </summary>
        private float[] ieee = new float[65536];
        private byte[] buffer = new byte[bufferLength];
        private byte[] commands = new byte[bufferLength];
        /// <summary>
        /// Current level index, 0 to 15, of each of the three channels, kept across buffers so each
        /// command is a change from the previous state.
        /// </summary>
        private byte[] state = new byte[3];
        /// <summary>
        /// Fractional count of input floats per output sample, with the remainder carried over;
        /// curBlockSize is this rounded down to whole frames.
        /// </summary>
        private float blockSize;
        private int curBlockSize = 0;
        /// <summary>
        /// The accumulator y, input count i and buffer index j persist across callbacks, so a block
        /// may span two of them.
        /// </summary>
        private float y = 0.0f;
        private int i = 0;
        private int j = 0;
        private float sumSpeed = 0.0f;
        private int buffersPlayed = 0;
        private float avgQLength = 0.0f;
        private float avgBuffers = 0.0f;

        public PSGOUTForm()
        {
            InitializeComponent();
        }

        private void frmPSGOUT_Load(object sender, EventArgs e)
        {
            // A queue length of 6 buffers shows as 60, matching the tenfold scaling in QLength.
            prbQLength.Maximum = maxBuffers * speedAutoEvery;

            try
            {
                var lines = File.ReadLines("PSGOUT.TXT").ToArray();

                SetVolume(Convert.ToSingle(lines[0]));
                SetSpeed(Convert.ToSingle(lines[1]));
                chkSpeedAuto.Checked = Convert.ToBoolean(lines[2]);
            }
            catch
            {
                // Any failure, such as a missing file, too few lines or a bad number, falls back
                // to volume 1, speed 1 and automatic speed.
                SetVolume(1.0f);
                SetSpeed(1.0f);
                chkSpeedAuto.Checked = true;
            }

            SendThread = new Thread(new ThreadStart(SendWorker));
            SendThread.Start();

            // At 48000 Hz stereo and speed 1 this is 2 * 48000 / 5760 = 16.667 floats, and
            // curBlockSize becomes (int)8.333 * 2 = 16.
            blockSize = capture.WaveFormat.Channels * capture.WaveFormat.SampleRate / samplesPerSecond * speed;
            curBlockSize = (int)(blockSize / capture.WaveFormat.Channels) * capture.WaveFormat.Channels;

            capture.DataAvailable += capture_DataAvailable;
            capture.StartRecording();
        }

        private void trbVolume_Scroll(object sender, EventArgs e)
        {
            // Square law: slider 50 gives volume 0.25, and SetVolume takes the square root to
            // place the slider back.
            SetVolume(trbVolume.Value * trbVolume.Value / 10000.0f);
        }

        private void trbSpeed_Scroll(object sender, EventArgs e)
        {
            SetSpeed(trbSpeed.Value / 1000.0f);
        }

        private void PSGOUTForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            capture.StopRecording();

            // The sender is stopped before the final byte is written, so that byte cannot land
            // inside a command batch.
            SendThread.Abort();
            SendThread.Join();

            rs232.Write(new byte[] { 0xF0 }, 0, 1);

            try
            {
                File.WriteAllLines("PSGOUT.TXT", new string[] { volume.ToString(), speed.ToString(), chkSpeedAuto.Checked.ToString() });
            }
            catch
            {
            }
        }

        private void capture_DataAvailable(object sender, WaveInEventArgs e)
        {
            // An empty callback resets the queue and the speed statistics. The queue is shared with
            // the sender thread, so each change to it is made under its lock.
            if (e.BytesRecorded == 0)
            {
                lock (q) q.Clear();
                buffersPlayed = 0;
                sumSpeed = 0.0f;
                avgQLength = 0.0f;
                return;
            }

            Buffer.BlockCopy(e.Buffer, 0, ieee, 0, e.BytesRecorded);

            // Interleaved channel values are all summed into one accumulator, so each output
            // sample is the mean over channels and frames of its block.
            for (int n = e.BytesRecorded / 4, k = 0; k < n; ++k)
            {
                y += ieee[k];
                ++i;

                if (i == curBlockSize)
                {
                    y /= curBlockSize;
                    // After averaging and volume, Float2Byte maps -1..1 onto 1..255 with silence
                    // at 128.
                    y *= volume;

                    buffer[j] = Float2Byte(y);
                    ++j;

                    if (j == buffer.Length)
                    {
                        lock (q) q.Enqueue(buffer);

                        // A fresh array is allocated because the queued one now belongs to the
                        // sender thread.
                        buffer = new byte[bufferLength];
                        j = 0;
                    }

                    // The leftover fraction is carried forward: 16.667 - 16 + 16.667 = 17.333
                    // gives a block of 16, then 18.0 gives 18, averaging 16.667.
                    blockSize -= curBlockSize;
                    blockSize += capture.WaveFormat.Channels * capture.WaveFormat.SampleRate / samplesPerSecond * speed;
                    curBlockSize = (int)(blockSize / capture.WaveFormat.Channels) * capture.WaveFormat.Channels;
                    y = 0.0f;
                    i = 0;
                }
            }
        }

        private void SendWorker()
        {
            while (true)
            {
                // An empty queue resets the statistics and bars, then sleeps 100 ms per missing
                // buffer, 300 ms from empty, until three are queued.
                if (q.Count == 0)
                {
                    buffersPlayed = 0;
                    sumSpeed = 0.0f;
                    avgQLength = 0.0f;

                    Level(0);
                    QLength(avgQLength);

                    while (q.Count < buffers)
                    {
                        Thread.Sleep((int)((buffers - q.Count) * bufferLength * 1000 / samplesPerSecond));
                    }
                    continue;
                }

                // A backlog above six drops the oldest buffers down to three; the statistics
                // restart because the queue length jumped.
                if (q.Count > maxBuffers)
                {
                    buffersPlayed = 0;
                    sumSpeed = 0.0f;
                    avgQLength = 0.0f;

                    lock (q)
                    {
                        while (q.Count > buffers)
                        {
                            q.Dequeue();
                        }
                    }
                    continue;
                }

                byte[] packet;
                lock (q)
                {
                    // An empty callback may have cleared the queue since it was counted above.
                    if (q.Count == 0) continue;
                    packet = q.Dequeue();
                }
                int maxDiff = 0;

                for (int i = 0; i < bufferLength; ++i)
                {
                    byte value = packet[i];
                    int diff = Math.Abs(value - 128);

                    if (diff > maxDiff)
                    {
                        maxDiff = diff;
                    }

                    // Current output level is the sum of the three channels' amplitudes.
                    int level = 0;

                    for (int k = 0; k < state.Length; ++k)
                    {
                        level += scale[state[k]];
                    }

                    // One channel changes per sample, picking the channel and new level index that
                    // move the sum toward the target without passing it and leave the smallest
                    // gap; if no step helps, channel 0 is rewritten unchanged.
                    int levelDiff = value - level;
                    int a = 0;
                    int b = state[a];
                    int minDiff = levelDiff;

                    // Example: state {0,0,0} and value 130 picks channel 0 at index 13 (127),
                    // since 180 would pass it; a next value of 130 then moves channel 1 to index 3
                    // for a sum of 130.
                    if (levelDiff >= 0)
                    {
                        for (int k = 0; k < state.Length; ++k)
                        {
                            int state2 = state[k];
                            int level2 = scale[state2];

                            for (int l = state2 + 1; l < scale.Length; ++l)
                            {
                                int stepDiff = scale[l] - level2;
                                int newDiff = levelDiff - stepDiff;

                                if (newDiff < 0)
                                {
                                    break;
                                }

                                if (newDiff < minDiff)
                                {
                                    a = k;
                                    b = l;
                                    minDiff = newDiff;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Mirror case for a falling target: stepDiff is negative, and the largest
                        // newDiff not above zero is the closest approach from above.
                        for (int k = 0; k < state.Length; ++k)
                        {
                            int state2 = state[k];
                            int level2 = scale[state2];

                            for (int l = state2 - 1; l >= 0; --l)
                            {
                                int stepDiff = scale[l] - level2;
                                int newDiff = levelDiff - stepDiff;

                                if (newDiff > 0)
                                {
                                    break;
                                }

                                if (newDiff > minDiff)
                                {
                                    a = k;
                                    b = l;
                                    minDiff = newDiff;
                                }
                            }
                        }
                    }

                    // The top two bits are always set, the channel code goes in bits 4 and 5 and
                    // the level code in bits 0 to 3.
                    commands[i] = (byte)(0xc0 | (inv2[a] << 4) | inv4[b]);
                    state[a] = (byte)b;
                }

                Level(maxDiff);

                rs232.Write(commands, 0, commands.Length);
                ++buffersPlayed;

                // Adding queue length divided by 10 each buffer yields the mean queue length over
                // each window of 10 buffers.
                avgQLength += q.Count / (1.0f * speedAutoEvery);
                
                if (buffersPlayed == speedAutoEvery)
                {
                    // The first window's mean becomes the reference the later windows are compared
                    // against.
                    avgBuffers = avgQLength;
                }

                if (buffersPlayed % speedAutoEvery == 0)
                {
                    sumSpeed += speed;

                    int k = buffersPlayed / speedAutoEvery;
                    // After 20 buffers with the queue 1 above the reference, bufferEvery is 20/21
                    // and the mean speed is raised by 5%, so the capture makes fewer samples and
                    // the queue stops growing.
                    float diffQLength = (avgQLength - avgBuffers);

                    if (k >= 0)
                    {
                        float avgSpeed = sumSpeed / k;
                        float bufferEvery = buffersPlayed / (diffQLength + buffersPlayed);
                        float newSpeed = avgSpeed / bufferEvery;

                        if (chkSpeedAuto.Checked)
                        {
                            SetSpeed(newSpeed);
                        }
                    }

                    QLength(avgQLength);
                    avgQLength = 0;
                }
            }
        }

        private delegate void SetVolumeCallback(float volume);

        private void SetVolume(float volume)
        {
            // Invoke runs on the UI thread and blocks the calling sender thread until it
            // completes.
            if (lblVolume.InvokeRequired)
            {
                var d = new SetVolumeCallback(SetVolume);
                Invoke(d, new object[] { volume });
            }
            else
            {
                this.volume = volume;

                // Volume 0.25 puts the slider at 50; any volume above 4 pins it at 200.
                int v = (int)(Math.Sqrt(volume) * 100);

                if (v < trbVolume.Minimum)
                {
                    v = trbVolume.Minimum;
                }

                if (v > trbVolume.Maximum)
                {
                    v = trbVolume.Maximum;
                }

                trbVolume.Value = v;
                lblVolume.Text = string.Format("{0:0}%", volume * 100);
            }
        }

        private delegate void SetSpeedCallback(float speed);

        private void SetSpeed(float speed)
        {
            if (lblSpeed.InvokeRequired)
            {
                var d = new SetSpeedCallback(SetSpeed);
                Invoke(d, new object[] { speed });
            }
            else
            {
                this.speed = speed;

                // Speed 1.05 puts the slider at 1050, within its range of 900 to 1100.
                int v = (int)(speed * 1000);

                if (v < trbSpeed.Minimum)
                {
                    v = trbSpeed.Minimum;
                }

                if (v > trbSpeed.Maximum)
                {
                    v = trbSpeed.Maximum;
                }

                trbSpeed.Value = v;
                lblSpeed.Text = string.Format("{0:0.000}X", speed);
            }
        }

        private delegate void QLengthCallback(float qLength);

        private void QLength(float qLength)
        {
            if (this.InvokeRequired)
            {
                var d = new QLengthCallback(QLength);
                Invoke(d, new object[] { qLength });
            }
            else
            {
                // Queue length times ten, so 2.5 buffers shows as 25.
                int v = (int)Math.Round(qLength * 10.0f);

                if (v > prbQLength.Maximum)
                {
                    v = prbQLength.Maximum;
                }

                prbQLength.Value = v;
            }
        }

        private delegate void LevelCallback(int level);

        private void Level(int level)
        {
            if (this.InvokeRequired)
            {
                var d = new LevelCallback(Level);
                Invoke(d, new object[] { level });
            }
            else
            {
                int v = level;

                // The peak deviation from 128 can reach 128, one above the bar maximum.
                if (v > prbLevel.Maximum)
                {
                    v = prbLevel.Maximum;
                }

                prbLevel.Value = v;
            }
        }

        private byte Float2Byte(float y)
        {
            // y of -1 gives 1, 0 gives 128, and 1 gives 255; values beyond the range are clamped.
            return (byte)Math.Round(Math.Min(Math.Max(y * 127 + 128.0, 0), 255));
        }
    }
}
