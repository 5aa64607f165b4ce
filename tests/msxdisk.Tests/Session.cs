using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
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
        private readonly ManualResetEventSlim ended = new ManualResetEventSlim();

        /// <summary>
        /// One STA thread runs every session's MainForm, as the program has one UI thread: Mono
        /// posts BackgroundWorker completions to the thread that first made a control.
        /// </summary>
        private static readonly BlockingCollection<Action> runs = new BlockingCollection<Action>();

        static Session()
        {
            var ui = new Thread(() => { foreach (var run in runs.GetConsumingEnumerable()) run(); }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }
        private readonly Process socat;
        private readonly string home = Environment.CurrentDirectory;
        private readonly List<string> readOnly = new List<string>();
        private BackgroundWorker worker;

        public Session(bool open = true)
        {
            Directory.CreateDirectory(Path.Combine(Dir, "CHEST"));
            // Mono's file dialog falls back to the Desktop folder when the folder it remembers (an
            // earlier session's) is gone, and refuses to open a file when there is none.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var file in new[] { "BLANK.DSK", "DISK.ROM", "ROMLDR.CAS", "CASLDR.CAS", "PSGOUT.CAS", Path.Combine("CHEST", "_.CSV") })
            {
                File.Copy(Path.Combine(bin, file), Path.Combine(Dir, file));
            }
            Environment.CurrentDirectory = Dir;
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=pc pty,raw,echo=0,link=msx") { UseShellExecute = false, WorkingDirectory = Dir });
            Until(() => File.Exists("pc") && File.Exists("msx"));
            runs.Add(() => { Form = new MainForm(); Application.Run(Form); ended.Set(); });
            Until(() => Form != null && Form.IsHandleCreated);
            if (open)
            {
                var dlg = Find<PortForm>();
                Ui(() => { dlg.cmbPort.Text = Path.Combine(Dir, "pc"); dlg.AcceptButton.PerformClick(); });
                // Mono leaves a closed dialog's modal loop a little later, and may first run posted
                // work inside it: the session starts once the worker reads, as a user would wait.
                worker = (BackgroundWorker)typeof(MainForm).GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
                Until(() => Ui(() => worker.IsBusy));
                Msx = new SerialPort(Path.Combine(Dir, "msx"), 57600) { ReadTimeout = 20000 };
                Msx.Open();
            }
        }

        public bool Closed(int ms)
        {
            return ended.Wait(ms);
        }

        public T Control<T>(params string[] path) where T : Control
        {
            return Child<T>(Form, path);
        }

        public static T Child<T>(Control control, params string[] path) where T : Control
        {
            foreach (var name in path)
            {
                control = control.Controls[name];
            }
            return (T)control;
        }

        public void Ui(Action action)
        {
            Ui(() => { action(); return 0; });
        }

        /// <summary>Starts an action that shows a modal dialog, without waiting for it.</summary>
        public void Post(Action action)
        {
            Form.BeginInvoke(action);
        }

        /// <summary>Answers the open file dialog with a path.</summary>
        public void OpenFile(string path)
        {
            var dlg = Find<Form>(f => f.GetType().Name == "DialogForm");
            Ui(() => dlg.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path);
            Post(() => dlg.AcceptButton.PerformClick());
            Until(() => !Ui(() => dlg.Visible) || Ui(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm")));
            Assert.False(Ui(() => dlg.Visible), "the file dialog said: " + (dlg.Visible ? Answer("OK") : ""));
        }

        /// <summary>Answers the open message box with one of its buttons, and returns its text.</summary>
        public string Answer(string button)
        {
            var box = Find<Form>(f => f.GetType().Name == "MessageBoxForm");
            return Ui(() =>
            {
                box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
                return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            });
        }

        /// <summary>Runs on the UI thread, and fails rather than waits for ever when it is stuck.</summary>
        public T Ui<T>(Func<T> func)
        {
            if (!Form.InvokeRequired)
            {
                return func();
            }
            var call = Form.BeginInvoke(func);
            Assert.True(call.AsyncWaitHandle.WaitOne(20000), "the UI thread is stuck");
            return (T)Form.EndInvoke(call);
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
            // The topmost window first, one at a time, as a user closes them.
            for (int i = 0; i < 20 && !ended.Wait(500); i++)
            {
                var top = Ui(() => Application.OpenForms.Cast<Form>().Last(f => f.Visible));
                if (top == Form && worker != null)
                {
                    // The worker would read on for ever, and a port closed under a read lets it
                    // read another file that takes the number. The program's own rule ends it: a
                    // DSKIO for a drive past B: throws out of the worker.
                    Frame(1, 1, a: 2);
                    for (int t = 0; t < 250 && Ui(() => worker.IsBusy); t++)
                    {
                        Thread.Sleep(20);
                    }
                    worker = null;
                }
                Ui(() => top.Close());
            }
            if (Msx != null)
            {
                Msx.Close();
            }
            // The program's port closes with its process; here it is closed by hand. The worker has
            // ended above, unless a failed test left it elsewhere.
            var port = (SerialPort)typeof(MainForm).GetField("rs232", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
            if (port != null)
            {
                port.Close();
            }
            socat.Kill();
            // The paths are relative to the session's folder.
            readOnly.ForEach(path => Chattr("-i", path));
            Environment.CurrentDirectory = home;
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
