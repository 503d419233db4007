/*
 * Base for worker threads that exchange AT commands with an XBee radio through a CommOpCore.
 * Incoming bytes are appended to a shared buffer by OnDataReceived, while a property getter sends
 * a command with mCore.SendDataSync and then polls that buffer in GetReturnValueAPI for up to two
 * seconds for a reply naming the same command. mCore must be set before any getter runs, and a
 * missing reply surfaces as ZBeePropertyException.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using ZigBeeOp.Data;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
    abstract class APICommandThread
    {
        protected XBee mXBee = new XBee();
        protected ArrayList mDataBuffer = new ArrayList();
        protected CommOpCore mCore;
        protected Thread mThread;

        public abstract void Start();
        public void OnDataReceived(byte[] data) 
        {
            // The lock pairs with the two locks in GetReturnValueAPI, which reads this list from
            // the worker thread while bytes arrive here.
            lock (mDataBuffer)
            {
                mDataBuffer.AddRange(data);
            }
        }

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

        /// <summary>
        /// Reversing before BitConverter makes the first byte the most significant on a
        /// little-endian machine, so 00 00 01 02 gives 258; at least four bytes are needed, and
        /// with more only the last four count.
        /// </summary>
        protected int GetIntFromBytes(byte[] data)
        {
            ArrayList array = new ArrayList(data);
            array.Reverse();
            int intValue = BitConverter.ToInt32((byte[])array.ToArray(typeof(byte)), 0);
            return intValue;
        }

        protected string GetHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sb.AppendFormat("{0:X2}", data[i]);
            }

            return sb.ToString();
        }

        protected byte[] GetReturnValueAPI(string cmd)
        {
            byte[] paraValue = null;

            byte[] txBuffer = null;

            int nTimeOut = 2000;

            DateTime dtNow = DateTime.Now;
            DateTime dtStop = dtNow.AddMilliseconds(nTimeOut);

            lock (mDataBuffer)
            {
                txBuffer = ZigBeeHelpFunc.GetValidData(this.mDataBuffer);
            }

            // Each frame taken from the buffer is parsed, and one that is invalid or answers
            // another command is passed over for the next, until the matching reply arrives or two
            // seconds pass.
            while (DateTime.Now < dtStop)
            {
                if (txBuffer != null)
                {
                    APIDataParser atPara = new APIDataParser(txBuffer);

                    if (atPara.Valid)
                    {
                        ATCommandResponseInfo atResInfo = atPara.GetAtCommandResponseInfo();

                        if (cmd.ToUpper() == atResInfo.Command.ToUpper())
                        {
                            paraValue = atResInfo.Parameters;
                            break;
                        }
                    }


                }

                lock (mDataBuffer)
                {
                    txBuffer = ZigBeeHelpFunc.GetValidData(this.mDataBuffer);
                }
            }

            if (paraValue == null)
            {
                throw new ZBeePropertyException();
            }

            return paraValue;
        }

        protected string GetHexStringProperty(string cmd)
        {
            CommonData data = ZigBeeHelpFunc.GetATCommandData(cmd);
            // The command goes out before the wait starts, so the reply is looked for only after
            // the request is sent.
            mCore.SendDataSync(data);

            return GetHexString(GetReturnValueAPI(cmd));
        }

        protected int GetIntProperty(string cmd)
        {
            CommonData data = ZigBeeHelpFunc.GetATCommandData(cmd);
            mCore.SendDataSync(data);

            return GetIntFromBytes(GetReturnValueAPI(cmd));
        }

        protected string GetStringProperty(string cmd)
        {
            CommonData data = ZigBeeHelpFunc.GetATCommandData(cmd);
            mCore.SendDataSync(data);

            return Encoding.GetEncoding("iso-8859-1").GetString(GetReturnValueAPI(cmd));
        }
    }
}
