using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the working folder and the display, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace msxdisk.Tests
{
    /// <summary>
    /// The program as its users run it: a MainForm on an STA thread of its own, in a fresh working
    /// folder, joined by socat's pseudo-terminal pair to the test, which plays the MSX.
    /// </summary>
    sealed class Session : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "msxdisk-" + Guid.NewGuid().ToString("N"));
        public MainForm Form;
        public SerialPort Msx;
        private readonly Thread ui;
        private readonly Process socat;
        private readonly string home = Environment.CurrentDirectory;
        private readonly List<string> readOnly = new List<string>();

        public Session(bool open = true)
        {
            Directory.CreateDirectory(Path.Combine(Dir, "CHEST"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var file in new[] { "BLANK.DSK", "DISK.ROM", "ROMLDR.CAS", "CASLDR.CAS", "PSGOUT.CAS", Path.Combine("CHEST", "_.CSV") })
            {
                File.Copy(Path.Combine(bin, file), Path.Combine(Dir, file));
            }
            Environment.CurrentDirectory = Dir;
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=pc pty,raw,echo=0,link=msx") { UseShellExecute = false, WorkingDirectory = Dir });
            Until(() => File.Exists("pc") && File.Exists("msx"));
            ui = new Thread(() => { Form = new MainForm(); Application.Run(Form); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Until(() => Form != null && Form.IsHandleCreated);
            if (open)
            {
                var dlg = Find<PortForm>();
                Ui(() => { dlg.cmbPort.Text = Path.Combine(Dir, "pc"); dlg.AcceptButton.PerformClick(); });
                Msx = new SerialPort(Path.Combine(Dir, "msx"), 57600) { ReadTimeout = 20000 };
                Msx.Open();
            }
        }

        public bool Closed(int ms)
        {
            return ui.Join(ms);
        }

        public T Control<T>(params string[] path) where T : Control
        {
            Control control = Form;
            foreach (var name in path)
            {
                control = control.Controls[name];
            }
            return (T)control;
        }

        public void Ui(Action action)
        {
            Form.Invoke(action);
        }

        public T Ui<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        /// <summary>Waits for an open form of type T that passes the check.</summary>
        public T Find<T>(Func<T, bool> check = null) where T : Form
        {
            T form = null;
            Until(() => (form = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (check == null || check(f))))) != null);
            return form;
        }

        public static void Until(Func<bool> condition, int ms = 20000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.ElapsedMilliseconds < ms, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>Sends a frame as the MSX does: the sync phrase, then y x f a c b e d l h.</summary>
        public void Frame(byte x, byte y, byte a = 0, byte f = 0, byte b = 0, byte c = 0, byte d = 0, byte e = 0, byte h = 0, byte l = 0)
        {
            Send(0x7A, 0xBB, 0x82, 0xDB, y, x, f, a, c, b, e, d, l, h);
        }

        public void Send(params byte[] bytes)
        {
            Msx.Write(bytes, 0, bytes.Length);
        }

        public byte[] Recv(int n)
        {
            var bytes = new byte[n];
            for (int got = 0; got < n; )
            {
                got += Msx.Read(bytes, got, n - got);
            }
            return bytes;
        }

        public string[] LastLog()
        {
            return Ui(() => Control<ListView>("lstLog").Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text).ToArray());
        }

        /// <summary>
        /// Makes a file read-only even for root (the tests run as root in CI), where chattr can.
        /// </summary>
        public void ReadOnly(string path)
        {
            File.SetAttributes(path, FileAttributes.ReadOnly);
            Chattr("+i", path);
            readOnly.Add(path);
        }

        private static void Chattr(string flag, string path)
        {
            Process.Start(new ProcessStartInfo("chattr", flag + " " + path) { UseShellExecute = false }).WaitForExit();
        }

        public void Dispose()
        {
            if (Form != null && ui.IsAlive)
            {
                Ui(() => { foreach (var form in Application.OpenForms.Cast<Form>().ToArray()) form.Close(); });
                ui.Join(10000);
            }
            if (Msx != null)
            {
                Msx.Close();
            }
            // The program ends its worker with its process; here the worker stays, so its port is
            // closed to keep it from spinning on a hung-up pty.
            var port = (SerialPort)typeof(MainForm).GetField("rs232", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
            if (port != null)
            {
                port.Close();
            }
            socat.Kill();
            Environment.CurrentDirectory = home;
            readOnly.ForEach(path => Chattr("-i", path));
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
