/*
 * Shared base for the serial, TCP client, TCP server and UDP link layers, which the static factory
 * builds from a LinkType. ReadStream and WriteStream move bytes over a stream and update the
 * received and sent counters that GetStatusString reports. Incoming blocks pass through
 * MyDataReceived, which counts them before forwarding them to DataReceived subscribers.
 * ChangeLinkStatus stores the status that IsConnected reads and raises LinkStatusChanged. Writes
 * can be paced one byte at a time.
 */
using System;
using System.Text;

using System.Net.Sockets;

using ZigBeeOp.Data;
namespace ZigBeeOp
{
    abstract class CommLayerBase : ICommunicateLayer
    {
        protected LinkData mLinkData;

        protected DataTransfered mDataSentInfo;	
	 	public  DataTransfered DataSentInfo
	 	{
	 		get{ return mDataSentInfo;}
	 	}

        protected DataTransfered mDataRecInfo;
        public DataTransfered DataRecInfo
        {
            get { return mDataRecInfo; }
        }

        public byte[] mData;
        public Encoding mEncoding;
        private LinkStatus mLinkStatus;
        public abstract void Close();
        public abstract void Write(byte[] buffer, int offset, int count);
        public abstract void Open();
        public abstract void OpenWithPara(LinkData data);

        /// <summary>
        /// Every created layer gets the encoding returned by HelpFunction.GetISO8859Encoding. A
        /// LinkType other than the four handled cases leaves communicateObj null, so the Encoding
        /// assignment throws NullReferenceException.
        /// </summary>
        public static ICommunicateLayer CreateCommunicateObject(LinkType type)
        {
            ICommunicateLayer communicateObj = null;
            switch (type)
            {
                case LinkType.ComPort:
                    communicateObj = new CommLayer_SerialPort();
                    break;
                case LinkType.TCPClient:
                    communicateObj = new CommLayer_TCPClient();
                    break;
                case LinkType.TCPServer:
                    communicateObj = new CommLayer_TCPServer();
                    break;
                case LinkType.UDP:
                    communicateObj = new CommLayer_UDP();
                    break;
            }
            communicateObj.Encoding = HelpFunction.GetISO8859Encoding();
            return communicateObj;
        }

        public event DataReceivedEventHandler DataReceived;
        public event LinkStatusChangedHandler LinkStatusChanged;
        public event LineStatusChangeHandler LineStatusChanged;

        protected CommLayerBase()
        {
            mDataRecInfo = new DataTransfered();
            mDataSentInfo = new DataTransfered();
        }

        /// <summary>
        /// Goes through the virtual LinkStatus property, so a subclass that overrides LinkStatus
        /// also changes this result.
        /// </summary>
        public virtual bool IsConnected
        {
            get { return LinkStatus == ZigBeeOp.LinkStatus.Connected; }
        }

        public virtual LinkStatus LinkStatus
        {
            get { return mLinkStatus; }
        }

        /// <summary>
        /// The field is written before the event fires, so handlers that read LinkStatus or
        /// IsConnected see the new value. The event fires even when the status has not changed.
        /// </summary>
        public void ChangeLinkStatus(LinkStatus newStatus)
        {
            mLinkStatus = newStatus;
            if (LinkStatusChanged != null)
            {
                LinkStatusChanged(this, new LinkStatusChangeEventArgs(newStatus));
            }
        }

        public void OnLineStatusChanged(object sender, LineStatusChangeEventArgs e)
        {
            if (LineStatusChanged != null)
            {
                LineStatusChanged(sender, e);
            }
        }

        /// <summary>
        /// The block is counted in DataRecInfo before the subscriber check, so the statistics grow
        /// even when no DataReceived handler is attached.
        /// </summary>
        public void MyDataReceived(object sender, DataReceivedEventArgs e)
        {
            mDataRecInfo.AddData(e.Data.Length);
            if (DataReceived != null)
            {
                DataReceived(sender, e);
            }
        }

        public virtual Encoding Encoding
        {
            get
            {
                return mEncoding;
            }
            set
            {
                mEncoding = value;
            }
        }

		/// <summary>
		/// Reads mLinkData, which the base constructor does not set, so the layer must assign it
		/// before this is called.
		/// </summary>
		public virtual string GetStatusString()
		{
			return String.Format("{0} | {1} | Recv:{2}/{3} | Send: {4}/{5}", LinkStatus, mLinkData.GetStatusString(),
				DataRecInfo.TotalBytes, DataRecInfo.TotalTimes, DataSentInfo.TotalBytes, DataSentInfo.TotalTimes);
		}

        /// <summary>
        /// Hands every block read from the stream to MyDataReceived until the stream ends or fails.
        /// </summary>
        protected void ReadStream(System.IO.Stream stream)
        {
            byte[] buffer = new byte[CommOpCore.BLOCK_SIZE];
            try
            {
                int count;
                // Read returning 0 means the stream has ended, which stops the loop. Any exception
                // also ends reading and is swallowed without changing the link status.
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // A fresh array of exactly count bytes is handed on because the next Read
                    // overwrites the shared buffer, so a 3-byte read yields a 3-byte array.
                    byte[] data = new byte[count];
                    Array.Copy(buffer, data, count);
                    MyDataReceived(this, new DataReceivedEventArgs(data, true));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the bytes one at a time with the pacing delay between them when pacing is on.
        /// </summary>
        protected void WriteStream(System.IO.Stream stream, byte[] buffer, int offset, int count)
        {
            if (mHasPacingBetweenBytes)
            {
                for (int i = offset; i < offset + count; i++)
                {
                    stream.Write(buffer, i, 1);
                    // PacingBetweenBytes is a Thread.Sleep delay in milliseconds taken after every
                    // byte, the last one included, so 10 bytes at the default of 1 take at least
                    // 10 ms.
                    System.Threading.Thread.Sleep(mPacingBetweenBytes);
                }
            }
            else
            {
                stream.Write(buffer, offset, count);
            }
            // Counts one transfer per call with the full count, paced or not. If a Write throws,
            // nothing is counted.
            mDataSentInfo.AddData(count);
        }

        /// <summary>
        /// DTR, RTS and break control do nothing here, so a layer that supports them must override
        /// these methods.
        /// </summary>
        public virtual void SetDtr(bool dtr)
        {
        }

        public virtual void SetRts(bool rts)
        {
        }

        public virtual void SetBreakStatus(bool breakStatus)
        {
        }

        /// <summary>
        /// Pacing is off by default with a value of 1; WriteStream applies it.
        /// </summary>
        protected bool mHasPacingBetweenBytes = false;
        public bool HasPacingBetweenBytes 
        {
            get
            {
                return mHasPacingBetweenBytes;
            }
            set
            {
                mHasPacingBetweenBytes = value;
            }
        }

        protected int mPacingBetweenBytes = 1;
        public int PacingBetweenBytes
        {
            get
            {
                return mPacingBetweenBytes;
            }
            set
            {
                mPacingBetweenBytes = value;
            }
        }        
    }
}
