using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IptvPlayer.Tests
{
    /// <summary>The stand-in server of stubs/, started on a free loopback port; keeps its request log.</summary>
    public sealed class Stub : IDisposable
    {
        public static readonly Stub Provider = new Stub(null);
        private readonly Process _process;
        private readonly List<string> _log = new List<string>();
        public readonly string Url;

        public Stub(string version)
        {
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "server.py"))) dir = Path.GetDirectoryName(dir);
            var info = new ProcessStartInfo("python3", $"{Path.Combine(dir, "stubs", "server.py")} --port {port}" + (version == null ? "" : $" --version {version}"))
            { UseShellExecute = false, RedirectStandardError = true };
            _process = Process.Start(info);
            _process.ErrorDataReceived += (s, e) => { lock (_log) if (e.Data != null) _log.Add(e.Data); };
            _process.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Dispose();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => Dispose();
            Url = $"http://127.0.0.1:{port}";
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) when (i < 100) { Thread.Sleep(50); }
            }
        }

        /// <summary>Request lines seen so far that contain the given text.</summary>
        public int Count(string text) { lock (_log) return _log.Count(l => l.Contains(text)); }

        public void Dispose() { if (!_process.HasExited) _process.Kill(); }
    }

    /// <summary>Form1 as Program joins it (Tag holds the loading form), shown on the one UI thread that runs the tests.</summary>
    public sealed class Session : IDisposable
    {
        public const string User = "demo", Password = "demo123";
        private static readonly BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly Form1 Form;
        public readonly LoadingForm Loading = new LoadingForm();
        public readonly List<string> Messages = new List<string>();
        private readonly System.Windows.Forms.Timer _closer = new System.Windows.Forms.Timer { Interval = 50 };

        public Session(string password = Password, string versionUrl = null)
        {
            Environment.SetEnvironmentVariable("IPTV_VERSION_URL", versionUrl ?? Stub.Provider.Url + "/api/version");
            _closer.Tick += (s, e) => CloseDialogs();
            _closer.Start();
            Loading.Show();
            Form = new Form1(Stub.Provider.Url, User, password) { Tag = Loading };
            // A version check that fails fast can close the window while Show still runs.
            try { Form.Show(); } catch (ObjectDisposedException) when (Form.IsDisposed) { }
            Until(() => Form.IsDisposed || Rows.Length == 4);
        }

        private static readonly BlockingCollection<Action> Work = StartUiThread();

        /// <summary>
        /// Mono's WinForms posts every continuation to the thread that made the first control, so
        /// all test bodies run one after another on one STA thread, each in a new working directory.
        /// </summary>
        private static BlockingCollection<Action> StartUiThread()
        {
            var work = new BlockingCollection<Action>();
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (var action in work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        public static void Run(Action<string> body)
        {
            Exception error = null;
            string dir = Path.Combine(Path.GetTempPath(), "iptv-" + Guid.NewGuid().ToString("N"));
            using var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try
                {
                    Directory.CreateDirectory(dir);
                    Environment.CurrentDirectory = dir;
                    body(dir);
                }
                catch (Exception e) { error = e; }
                done.Set();
            });
            if (!done.Wait(TimeSpan.FromMinutes(1))) throw new TimeoutException("the UI thread hangs");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void Until(Func<bool> condition, int seconds = 10)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met in " + seconds + " s");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            Until(() => DateTime.Now > end);
        }

        private void CloseDialogs()
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add((string)dialog.GetType().GetField("msgbox_text", Any).GetValue(dialog));
                dialog.Close();
            }
        }

        public T Get<T>(string field) => (T)typeof(Form1).GetField(field, Any).GetValue(Form);

        public LibVLCSharp.Shared.MediaPlayer Player => Form._mediaPlayer;
        public ListView List => Get<ListView>("lvContent");
        public string[] Rows => List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        public int Selected => List.SelectedIndices.Count == 0 ? -1 : List.SelectedIndices[0];

        public static void Raise(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);

        /// <summary>Selects the row whose text contains the given text and activates it, as a double-click does.</summary>
        public void Activate(string text)
        {
            Until(() => Rows.Any(r => r.Contains(text)));
            List.Items.Cast<ListViewItem>().First(i => i.Text.Contains(text)).Selected = true;
            Raise(List, "OnItemActivate", EventArgs.Empty);
        }

        /// <summary>Activates the rows one after another, each once the list shows it.</summary>
        public void Open(params string[] rows) { foreach (var row in rows) Activate(row); }

        public void Click(string control) => Raise(Get<Control>(control), "OnClick", EventArgs.Empty);

        /// <summary>A left click on the seek bar at the given fraction of its width.</summary>
        public void Seek(double fraction)
        {
            var bar = Get<TrackBar>("tbSeek");
            var e = new MouseEventArgs(MouseButtons.Left, 1, (int)(bar.ClientSize.Width * fraction), 5, 0);
            Raise(bar, "OnMouseDown", e);
            Raise(bar, "OnMouseUp", e);
        }

        public void Key(Keys key) => Raise(Form, "OnKeyDown", new KeyEventArgs(key));

        /// <summary>Clicks the item of the list's own context menu.</summary>
        public void Menu(string text) => List.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();

        public string Message()
        {
            Until(() => Messages.Count > 0);
            string message = Messages[0];
            Messages.RemoveAt(0);
            return message;
        }

        /// <summary>Activates the rows, then waits until the stand-in was asked for the path and the player plays it.</summary>
        public void Play(string path, params string[] rows)
        {
            int before = Stub.Provider.Count(path);
            Open(rows);
            Playing(path);
            Assert.True(Stub.Provider.Count(path) > before);
        }

        /// <summary>
        /// Waits until the player plays the path, then pumps a little longer so that the Playing
        /// handler's Invoke is done before the test calls the player again.
        /// </summary>
        public void Playing(string path)
        {
            Until(() => Player.IsPlaying && Player.Media?.Mrl.EndsWith(path) == true && Get<Button>("btnPlayPause").Text == "⏸", 15);
            Pump(300);
        }

        public void Dispose()
        {
            Pump(300);
            if (!Form.IsDisposed) Form.Close();
            _closer.Dispose();
        }
    }
}
