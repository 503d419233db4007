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
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "ZigBeeOpTests" + System.Diagnostics.Process.GetCurrentProcess().Id);

        static TestHelper()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            Directory.SetCurrentDirectory(Folder);
        }

        public static MainForm NewMainForm()
        {
            File.Delete(HelpFunction.GetDefaultConfigFilePath());
            MainForm form = new MainForm();
            form.mConfig.LogFile.LogFolder = Path.Combine(Folder, "Log");
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Pumps the window messages until the condition holds; false after the time-out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime stop = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > stop)
                {
                    return false;
                }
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
