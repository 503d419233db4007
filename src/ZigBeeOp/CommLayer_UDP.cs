/*
 * Binds a UDP socket to UdpData's InPort and sends every write to UdpData's Ip and OutPort. A
 * background thread passes each datagram it receives to MyDataReceived, whatever its sender. This
 * goes on until Receive throws, for example after Close, and then the link is marked disconnected.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZigBeeOp.Data;

namespace ZigBeeOp
{
    /// <summary>
    /// Receives datagrams on UdpData.InPort and sends them to UdpData.Ip:OutPort.
    /// </summary>
    class CommLayer_UDP : CommLayerBase
    {
        private UdpClient mClient;
        private IPEndPoint mRemote;

        public override void Open()
        {
            OpenWithPara(new UdpData());
        }

        public override void OpenWithPara(LinkData data)
        {
            mLinkData = data;
            UdpData udp = (UdpData)data;
            // IPAddress.Parse needs a literal address; a host name throws FormatException.
            mRemote = new IPEndPoint(IPAddress.Parse(udp.Ip), udp.OutPort);
            // Binding the local port throws if another socket holds it.
            mClient = new UdpClient(udp.InPort);
            ChangeLinkStatus(LinkStatus.Connected);
            Thread thread = new Thread(Receive);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Receive()
        {
            try
            {
                while (true)
                {
                    // Receive fills this with the sender's endpoint, which is not used afterwards.
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data = mClient.Receive(ref from);
                    MyDataReceived(this, new DataReceivedEventArgs(data, true));
                }
            }
            catch (Exception)
            {
            }
            ChangeLinkStatus(LinkStatus.Disconnected);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // With pacing, each byte goes in its own datagram followed by a pause; without it, the
            // whole range is one datagram. For offset 2 and count 3 with pacing, bytes 2, 3 and 4
            // go as three one-byte datagrams.
            int step = mHasPacingBetweenBytes ? 1 : count;
            for (int i = offset; i < offset + count; i += step)
            {
                // Math.Min trims the last piece; with a count of zero the loop does not run.
                byte[] datagram = new byte[Math.Min(step, offset + count - i)];
                Array.Copy(buffer, i, datagram, 0, datagram.Length);
                mClient.Send(datagram, datagram.Length, mRemote);
                if (mHasPacingBetweenBytes)
                {
                    Thread.Sleep(mPacingBetweenBytes);
                }
            }
            // The full count is recorded once, however many datagrams it took.
            mDataSentInfo.AddData(count);
        }

        public override void Close()
        {
            if (mClient != null)
            {
                mClient.Close();
            }
            ChangeLinkStatus(LinkStatus.Disconnected);
        }
    }
}
