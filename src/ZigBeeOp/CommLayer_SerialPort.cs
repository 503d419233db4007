/*
 * Opens a serial port from PortData's settings, marks the link connected and starts a background
 * thread that reads the port's base stream; when that read returns, the link is marked
 * disconnected.
 */
using System;
using System.IO.Ports;
using System.Threading;
using ZigBeeOp.Data;

namespace ZigBeeOp
{
    /// <summary>
    /// A serial port with PortData's settings. It reads on a thread of its own, since Mono never
    /// raises SerialPort.DataReceived.
    /// </summary>
    class CommLayer_SerialPort : CommLayerBase
    {
        /// <summary>
        /// Write, SetDtr, SetRts and SetBreakStatus all need OpenWithPara to have run first.
        /// </summary>
        private SerialPort mPort;

        public override void Open()
        {
            // Uses a fresh PortData, so Open takes whatever settings its constructor gives.
            OpenWithPara(new PortData());
        }

        public override void OpenWithPara(LinkData data)
        {
            mLinkData = data;
            PortData port = (PortData)data;
            // Baud rate and buffer sizes are held as strings; a value that is not a whole number
            // throws FormatException before the port is opened.
            mPort = new SerialPort(port.PortName, int.Parse(port.Baudrate), port.Parity, port.ByteSize, port.StopBits);
            mPort.Handshake = port.DataFlowCtrl;
            mPort.ReadBufferSize = int.Parse(port.InputBuf);
            mPort.WriteBufferSize = int.Parse(port.OutputBuf);
            mPort.Open();
            // The status becomes Connected before the reader thread starts.
            ChangeLinkStatus(LinkStatus.Connected);
            Thread thread = new Thread(Receive);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Receive()
        {
            ReadStream(mPort.BaseStream);
            ChangeLinkStatus(LinkStatus.Disconnected);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            WriteStream(mPort.BaseStream, buffer, offset, count);
        }

        public override void Close()
        {
            if (mPort != null)
            {
                mPort.Close();
            }
            // Reported even when no port was ever opened.
            ChangeLinkStatus(LinkStatus.Disconnected);
        }

        public override void SetDtr(bool dtr)
        {
            mPort.DtrEnable = dtr;
        }

        public override void SetRts(bool rts)
        {
            mPort.RtsEnable = rts;
        }

        public override void SetBreakStatus(bool breakStatus)
        {
            mPort.BreakState = breakStatus;
        }
    }
}
