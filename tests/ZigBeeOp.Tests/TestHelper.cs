/*
 * Shared support for the tests. TestHelper moves the process into its own temporary folder,
 * creates main windows from default settings and pumps window messages while waiting for a
 * condition. TcpPeer is a loopback server that records what the program sends and can send bytes
 * back. Modal.Inspect lets a test look at a modal dialog from a timer while the dialog blocks. The
 * assembly attribute turns off xUnit's parallel runs, as every test shares the process's current
 * directory, its default config file and the UI thread's message loop.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZigBeeOp.Tests
{
    /// <summary>
    /// Runs the main window as the program does, with its settings in a folder of the test's own.
    /// </summary>
    static class TestHelper
    {
        /// <summary>
        /// Including the process id in the folder name keeps separate test runs out of each other's
        /// files.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "ZigBeeOpTests" + System.Diagnostics.Process.GetCurrentProcess().Id);

        /// <summary>
        /// The static constructor runs before the first use of TestHelper. The folder,
        /// XDG_CONFIG_HOME and the current directory are therefore set before any MainForm is
        /// created.
        /// </summary>
        static TestHelper()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            Directory.SetCurrentDirectory(Folder);
        }

        public static MainForm NewMainForm()
        {
            // Deleting the default config file makes every window start from default settings.
            // File.Delete does not throw when the file does not exist.
            File.Delete(HelpFunction.GetDefaultConfigFilePath());
            MainForm form = new MainForm();
            form.mConfig.LogFile.LogFolder = Path.Combine(Folder, "Log");
            form.Show();
            // Lets the newly shown form handle its pending messages before the test starts acting
            // on it.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Pumps the window messages until the condition holds; false after the time-out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            // Uses wall-clock time. With the default of 5000 ms it returns false about five
            // seconds after the call. A condition that is already true returns true at once,
            // without pumping.
            DateTime stop = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > stop)
                {
                    return false;
                }
                // While this loop blocks the UI thread, updates queued for the form run only
                // through DoEvents. Sleeping alone would never let them happen.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static string WriteFile(string name, string content)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, content);
            return path;
        }
    }
}

namespace ZigBeeOp.Tests
{
    /// <summary>
    /// A TCP peer on 127.0.0.1 that the program's TCP client link connects to.
    /// </summary>
    class TcpPeer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Link reads back from LocalEndpoint.
        /// </summary>
        System.Net.Sockets.TcpListener mListener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        System.Net.Sockets.TcpClient mClient;
        /// <summary>
        /// Filled on the accept callback's thread. Take locks this list while copying and clearing
        /// it.
        /// </summary>
        public readonly System.Collections.Generic.List<byte> Received = new System.Collections.Generic.List<byte>();

        public TcpPeer()
        {
            mListener.Start();
            // Accepts a single client. Its read loop runs on the callback thread until a read
            // returns 0 or throws, for example when Dispose closes the client.
            mListener.BeginAcceptTcpClient(delegate(IAsyncResult result)
            {
                mClient = mListener.EndAcceptTcpClient(result);
                byte[] buffer = new byte[1024];
                int count;
                try
                {
                    while ((count = mClient.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (Received)
                        {
                            // The ArraySegment adds only the count bytes just read, not the whole
                            // 1024-byte buffer.
                            Received.AddRange(new ArraySegment<byte>(buffer, 0, count));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }, null);
        }

        /// <summary>
        /// Builds a new TcpClientData on each get and sets only its Port.
        /// </summary>
        public ZigBeeOp.Data.TcpClientData Link
        {
            get
            {
                ZigBeeOp.Data.TcpClientData link = new ZigBeeOp.Data.TcpClientData();
                link.Port = ((System.Net.IPEndPoint)mListener.LocalEndpoint).Port;
                return link;
            }
        }

        /// <summary>
        /// Copying and clearing under one lock means bytes that arrive in between are neither lost
        /// nor returned twice.
        /// </summary>
        public byte[] Take()
        {
            lock (Received)
            {
                byte[] data = Received.ToArray();
                Received.Clear();
                return data;
            }
        }

        public void Send(byte[] data)
        {
            // The program's link may report connected before the accept callback has run.
            SpinWait.SpinUntil(() => mClient != null, 5000);
            // If no client connects within 5000 ms, mClient is still null and this line throws
            // NullReferenceException.
            mClient.GetStream().Write(data, 0, data.Length);
        }

        /// <summary>
        /// Closing the client ends the read loop. Stopping the listener then releases the port.
        /// </summary>
        public void Dispose()
        {
            if (mClient != null)
            {
                mClient.Close();
            }
            mListener.Stop();
        }
    }
}

namespace ZigBeeOp.Tests
{
    static class Modal
    {
        /// <summary>
        /// Runs open, which shows a modal form of type T, inspects that form while it is shown and
        /// closes it.
        /// </summary>
        public static void Inspect<T>(Action open, Action<T> inspect) where T : System.Windows.Forms.Form
        {
            // A WinForms timer ticks on the UI thread, and it keeps ticking inside the modal
            // message loop that open() starts. That is what lets inspect run while open is still
            // blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            Exception failure = null;
            bool seen = false;
            timer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    // Acts on the first visible modal form of type T. Closing it ends the modal
                    // loop, so open() returns.
                    if (form is T && form.Visible && form.Modal)
                    {
                        timer.Stop();
                        seen = true;
                        // A failing inspection is kept and rethrown after open() returns, so the
                        // dialog is still closed and the test does not hang.
                        try { inspect((T)form); } catch (Exception ex) { failure = ex; }
                        form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            open();
            timer.Stop();
            // Fails when no matching modal form appeared before open() returned.
            Xunit.Assert.True(seen, typeof(T).Name + " was not shown");
            if (failure != null)
            {
                throw failure;
            }
        }
    }
}
