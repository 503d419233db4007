/*
 * Connects to TcpClientData's Ip and Port on a background thread, so OpenWithPara only sets the
 * link to Connecting and returns. Serve, shared with the server subclass, stores the stream, marks
 * the link connected and reads until ReadStream returns. Any failure in connecting or reading ends
 * the thread with the link marked disconnected.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ZigBeeOp.Data;

namespace ZigBeeOp
{
    /// <summary>
    /// A TCP connection to TcpClientData.Ip:Port; it connects and reads on a thread of its own.
    /// </summary>
    class CommLayer_TCPClient : CommLayerBase
    {
        /// <summary>
        /// Protected so the server subclass can keep its accepted client and its listening thread
        /// here.
        /// </summary>
        protected TcpClient mClient;
        /// <summary>
        /// Set only once Serve runs, so Write needs the link to have reached Connected.
        /// </summary>
        protected Stream mStream;
        protected Thread mThread;

        public override void Open()
        {
            OpenWithPara(new TcpClientData());
        }

        public override void OpenWithPara(LinkData data)
        {
            mLinkData = data;
            ChangeLinkStatus(LinkStatus.Connecting);
            mThread = new Thread(Run);
            mThread.IsBackground = true;
            mThread.Start();
        }

        private void Run()
        {
            TcpClientData data = (TcpClientData)mLinkData;
            try
            {
                mClient = new TcpClient();
                mClient.Connect(data.Ip, data.Port);
                Serve(mClient);
            }
            catch (Exception)
            {
            }
            // Reached after a failed connect, an error while reading, or a normal end of the read.
            ChangeLinkStatus(LinkStatus.Disconnected);
        }

        /// <summary>
        /// Reads from a connected client until the peer or Close ends the connection.
        /// </summary>
        protected void Serve(TcpClient client)
        {
            mStream = client.GetStream();
            ChangeLinkStatus(LinkStatus.Connected);
            ReadStream(mStream);
            // Closes the connection once reading has ended.
            client.Close();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            WriteStream(mStream, buffer, offset, count);
        }

        public override void Close()
        {
            if (mClient != null)
            {
                mClient.Close();
            }
            // Reported even when no connection was made.
            ChangeLinkStatus(LinkStatus.Disconnected);
        }
    }
}
