// Stand-in for NAudio.Wasapi's WasapiLoopbackCapture, Windows' capture of what the PC is playing:
// it plays LOOPBACK.WAV from the working folder as if the PC were playing it.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace NAudio.Wave
{
    public class WasapiLoopbackCapture
    {
        private const string file = "LOOPBACK.WAV";
        private Thread thread;
        private volatile bool stop;

        public WasapiLoopbackCapture()
        {
            WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(48000, 2);
            if (File.Exists(file))
            {
                using (var reader = new WaveFileReader(file))
                {
                    WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(reader.WaveFormat.SampleRate, reader.WaveFormat.Channels);
                }
            }
        }

        public WaveFormat WaveFormat { get; set; }

        public event EventHandler<WaveInEventArgs> DataAvailable;

        public void StartRecording()
        {
            // Without a file nothing plays, so no data comes.
            if (!File.Exists(file))
            {
                return;
            }
            stop = false;
            thread = new Thread(Record) { IsBackground = true };
            thread.Start();
        }

        public void StopRecording()
        {
            stop = true;
            if (thread != null)
            {
                thread.Join();
            }
        }

        /// <summary>
        /// Hands on 10 ms of samples as 32-bit floats about every 10 ms, at real-time pace, until
        /// the file ends or recording stops.
        /// </summary>
        private void Record()
        {
            using (var reader = new WaveFileReader(file))
            {
                var samples = reader.ToSampleProvider();
                var floats = new float[WaveFormat.SampleRate / 100 * WaveFormat.Channels];
                var clock = Stopwatch.StartNew();
                for (long due = 10; !stop; due += 10)
                {
                    int read = samples.Read(floats, 0, floats.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    var bytes = new byte[read * 4];
                    Buffer.BlockCopy(floats, 0, bytes, 0, bytes.Length);
                    DataAvailable?.Invoke(this, new WaveInEventArgs(bytes, bytes.Length));
                    long wait = due - clock.ElapsedMilliseconds;
                    if (wait > 0)
                    {
                        Thread.Sleep((int)wait);
                    }
                }
            }
        }
    }
}
