using System;
using System.Collections;
using System.Threading;
using ZigBeeOp.Data;

namespace ZigBeeOp
{
    /// <summary>
    /// Base for one-shot worker threads that talk to the module in text (AT) command mode.
    /// Received bytes collect in mDataBuffer and are read back one "\r"-ended line at a time.
    /// </summary>
    abstract class ATCommandThread
    {
        protected CommOpCore mCore;
        protected Thread mThread;
        protected ArrayList mDataBuffer = new ArrayList();

        /// <summary>
        /// How long a reply line may take; a module answers "+++" only after its guard time.
        /// </summary>
        protected int mTimeOut = 3000;

        public abstract void Start();

        public void Stop()
        {
            try
            {
                if (mThread != null && mThread.IsAlive)
                {
                    mThread.Abort();
                }
            }
            catch { }
        }

        public void OnDataReceived(byte[] data)
        {
            lock (mDataBuffer)
            {
                mDataBuffer.AddRange(data);
            }
        }

        protected CommonData GetCommonDataFromString(string str, bool addCR)
        {
            CommonData data = new CommonData();
            data.Format = emViewFormat.Text;
            data.Content = HelpFunction.GetISO8859Encoding().GetBytes(addCR ? str + "\r" : str);
            return data;
        }

        /// <summary>
        /// The next "\r"-ended line without its "\r", "" for a blank line. Throws
        /// ZBeePropertyException when no whole line arrives in time.
        /// </summary>
        protected string ReadLine()
        {
            DateTime stop = DateTime.Now.AddMilliseconds(mTimeOut);
            while (DateTime.Now < stop)
            {
                lock (mDataBuffer)
                {
                    int end = mDataBuffer.IndexOf((byte)'\r');
                    if (end >= 0)
                    {
                        byte[] line = (byte[])mDataBuffer.GetRange(0, end).ToArray(typeof(byte));
                        mDataBuffer.RemoveRange(0, end + 1);
                        return HelpFunction.ConvertBytesToString(line).Trim('\n');
                    }
                }
                Thread.Sleep(10);
            }
            throw new ZBeePropertyException();
        }

        protected void AssertEnterCommandMode()
        {
            lock (mDataBuffer)
            {
                mDataBuffer.Clear();
            }
            mCore.SendDataSync(GetCommonDataFromString("+++", false));
            AssertReturnOK();
        }

        protected void AssertReturnOK()
        {
            if (ReadLine() != "OK")
            {
                throw new ZBeePropertyException();
            }
        }
    }
}
