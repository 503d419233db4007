using System;
using System.IO;
using System.Windows.Forms;

namespace ZigBeeOp.Controls
{
    /// <summary>
    /// Base of the log windows: shows what is sent and received and writes each shown line to the
    /// log file that Configuration.LogFile describes.
    /// </summary>
    public class ctlLogWindow : UserControl
    {
        /// <summary>
        /// One log file name per run when LogToNewFile is set.
        /// </summary>
        static readonly string RunStamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");

        protected Configuration mConfig;

        public Configuration Config
        {
            get { return mConfig; }
            set { mConfig = value; }
        }

        public virtual void Clear()
        {
        }

        public virtual string GetText()
        {
            return string.Empty;
        }

        public virtual string[] GetLines()
        {
            return new string[0];
        }

        public virtual void OnDataReceived(byte[] data)
        {
        }

        public virtual void OnDataSent(byte[] data)
        {
        }

        public virtual void OnLineStatusChanged(object sender, LineStatusChangeEventArgs e)
        {
            Log(e.Info);
        }

        protected void ScrollToEndOfTextBox(RichTextBox textBox)
        {
            textBox.SelectionStart = textBox.TextLength;
            textBox.ScrollToCaret();
        }

        /// <summary>
        /// The log file of this run: the folder and name from the options, with the start time in
        /// the name when every run gets a new file.
        /// </summary>
        public string GetLogFilePath()
        {
            LogFileOptions options = mConfig.LogFile;
            string name = options.LogToNewFile ? options.LogFileName + "_" + RunStamp : options.LogFileName;
            return Path.Combine(options.LogFolder, name + ".txt");
        }

        protected void Log(string text)
        {
            if (mConfig == null || !mConfig.LogFile.LogAutomatically)
            {
                return;
            }
            try
            {
                Directory.CreateDirectory(mConfig.LogFile.LogFolder);
                File.AppendAllText(GetLogFilePath(), text, HelpFunction.GetISO8859Encoding());
            }
            catch (Exception)
            {
                // A log file that cannot be written does not stop the display.
            }
        }
    }
}
