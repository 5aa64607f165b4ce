// Stand-in for NAudio.WinMM's WaveOutEvent, Windows' sound output: it pulls the samples at
// real-time pace and writes them to WAVEOUT.WAV in the working folder.
using System;
using System.Diagnostics;
using System.Threading;

namespace NAudio.Wave
{
    public class WaveOutEvent : IDisposable
    {
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private IWaveProvider provider;
        private Thread thread;
        private volatile bool stop;

        public PlaybackState PlaybackState { get; private set; }

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public void Init(IWaveProvider waveProvider)
        {
            provider = waveProvider;
        }

        public void Play()
        {
            PlaybackState = PlaybackState.Playing;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            stop = true;
        }

        public void Dispose()
        {
            Stop();
            if (thread != null)
            {
                thread.Join();
            }
        }

        private void Run()
        {
            using (var writer = new WaveFileWriter("WAVEOUT.WAV", provider.WaveFormat))
            {
                // 100 ms a buffer, as the real device's buffers go.
                var buffer = new byte[provider.WaveFormat.AverageBytesPerSecond / 10];
                var clock = Stopwatch.StartNew();
                for (long due = 100; !stop; due += 100)
                {
                    int read = provider.Read(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    writer.Write(buffer, 0, read);
                    long wait = due - clock.ElapsedMilliseconds;
                    if (wait > 0)
                    {
                        Thread.Sleep((int)wait);
                    }
                }
            }
            PlaybackState = PlaybackState.Stopped;
            // Raised on the thread that made the device, as the real one does.
            if (context != null)
            {
                context.Post(state => PlaybackStopped?.Invoke(this, new StoppedEventArgs()), null);
            }
            else
            {
                PlaybackStopped?.Invoke(this, new StoppedEventArgs());
            }
        }
    }
}
