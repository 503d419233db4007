/*
 * Listens on TcpServerData's port on a background thread and serves one peer at a time. Each pass
 * of the loop reports Listening, accepts a client and hands it to the inherited Serve, which
 * blocks until that peer goes. Close stops the listener, so the pending accept throws and the loop
 * ends with the link disconnected.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZigBeeOp.Data;

namespace ZigBeeOp
{
    /// <summary>
    /// Listens on TcpServerData.Port and serves the peer that connects; when that peer goes, it
    /// listens again.
    /// </summary>
    class CommLayer_TCPServer : CommLayer_TCPClient
    {
        private TcpListener mListener;

        public override void Open()
        {
            OpenWithPara(new TcpServerData());
        }

        public override void OpenWithPara(LinkData data)
        {
            mLinkData = data;
            // Listens on every local interface; Start throws SocketException if the port is
            // already taken.
            mListener = new TcpListener(IPAddress.Any, ((TcpServerData)data).Port);
            mListener.Start();
            mThread = new Thread(Listen);
            mThread.IsBackground = true;
            mThread.Start();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    ChangeLinkStatus(LinkStatus.Listening);
                    // Kept in the inherited mClient so the base Close can shut the peer being
                    // served.
                    mClient = mListener.AcceptTcpClient();
                    Serve(mClient);
                }
            }
            catch (Exception)
            {
            }
            ChangeLinkStatus(LinkStatus.Disconnected);
        }

        public override void Close()
        {
            if (mListener != null)
            {
                mListener.Stop();
            }
            // The listener is stopped first, so no new peer is accepted after the current one is
            // closed.
            base.Close();
        }
    }
}
