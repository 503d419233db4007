/*
 * Tests CommOpCore over each link kind, TCP client, TCP server, UDP and a serial port, with the
 * test itself as the peer, plus a TCP client whose connection fails. Exchange drives the shared
 * round trip; each test supplies how the peer connects, reads and writes for its transport.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using ZigBeeOp.Data;

namespace ZigBeeOp.Tests
{
    public class LinkTests
    {
        /// <summary>
        /// Sends "ping" through the core, has the peer answer "pong", and checks both ways and the
        /// counters in the status string.
        /// </summary>
        static void Exchange(LinkData link, Action connectPeer, Func<string> peerRead, Action<string> peerWrite)
        {
            CommOpCore core = new CommOpCore();
            StringBuilder received = new StringBuilder();
            // The lock guards received, which the data handler appends to while WaitFor reads it.
            core.DataReceived += delegate(object sender, DataReceivedEventArgs e)
            {
                lock (received) { received.Append(Encoding.ASCII.GetString(e.Data)); }
            };
            core.Open(link);
            // The peer connects only after Open, so a TCP server link is already listening when
            // the peer dials.
            connectPeer();
            Assert.True(TestHelper.WaitFor(() => core.IsConnected));

            CommonData ping = new CommonData();
            ping.Content = Encoding.ASCII.GetBytes("ping");
            core.SendData(ping);
            Assert.Equal("ping", peerRead());
            peerWrite("pong");
            Assert.True(TestHelper.WaitFor(() => { lock (received) { return received.ToString() == "pong"; } }));
            // One four-byte message went each way, so both directions read 4/1.
            Assert.Contains("Recv:4/1 | Send: 4/1", core.GetStatusString());

            // A TCP server's listen thread can report Listening once more before it sees the
            // stopped listener; its last report is Disconnected.
            core.Close();
            Assert.True(TestHelper.WaitFor(() => core.IsClosed));
        }

        /// <summary>
        /// Reads exactly four bytes, the length of "ping", looping because a stream read may return
        /// fewer bytes than asked.
        /// </summary>
        static string ReadFrom(Stream stream)
        {
            byte[] buffer = new byte[4];
            int read = 0;
            while (read < 4)
            {
                read += stream.Read(buffer, read, 4 - read);
            }
            return Encoding.ASCII.GetString(buffer);
        }

        static void WriteTo(Stream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        /// <summary>
        /// Binding port 0 has the system pick a free port; the listener is stopped so the link
        /// under test can take that port.
        /// </summary>
        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void TcpClientExchangesWithAPeer()
        {
            TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            TcpClientData link = new TcpClientData();
            link.Port = ((IPEndPoint)peer.LocalEndpoint).Port;
            NetworkStream stream = null;
            // Accepting blocks until the core's client connects, so connectPeer returns holding
            // the peer's stream.
            Exchange(link, () => stream = peer.AcceptTcpClient().GetStream(), () => ReadFrom(stream), text => WriteTo(stream, text));
            peer.Stop();
        }

        [Fact]
        public void TcpServerExchangesWithThePeerThatConnects()
        {
            TcpServerData link = new TcpServerData();
            link.Port = FreePort();
            TcpClient peer = new TcpClient();
            Exchange(link, () => peer.Connect("127.0.0.1", link.Port), () => ReadFrom(peer.GetStream()), text => WriteTo(peer.GetStream(), text));
            peer.Close();
        }

        [Fact]
        public void UdpExchangesWithAPeer()
        {
            UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            UdpData link = new UdpData();
            link.InPort = FreePort();
            // The core listens on InPort and sends to the peer's port; connectPeer does nothing
            // since UDP has no connection, and the peer answers to InPort.
            link.OutPort = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
            IPEndPoint from = null;
            Exchange(link, () => { }, () => Encoding.ASCII.GetString(peer.Receive(ref from)),
                text => peer.Send(Encoding.ASCII.GetBytes(text), 4, new IPEndPoint(IPAddress.Loopback, link.InPort)));
            peer.Close();
        }

        [Fact]
        public void SerialPortExchangesThroughAPty()
        {
            // socat joins a pty, the serial port, to a TCP port where the test is the peer.
            string port = Path.Combine(TestHelper.Folder, "ttyZB");
            int peerPort = FreePort();
            // The pty's link appears at port's path, which the wait below polls for before the
            // core opens it as a serial port.
            ProcessStartInfo info = new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + port + " tcp-listen:" + peerPort + ",bind=127.0.0.1");
            info.UseShellExecute = false;
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            Process socat = Process.Start(info);
            try
            {
                Assert.True(TestHelper.WaitFor(() => File.Exists(port)));
                TcpClient peer = new TcpClient();
                Exchange(new PortData(port), () => peer.Connect("127.0.0.1", peerPort), () => ReadFrom(peer.GetStream()), text => WriteTo(peer.GetStream(), text));
                peer.Close();
            }
            finally
            {
                socat.Kill();
            }
        }

        [Fact]
        public void TcpClientToAClosedPortEndsDisconnected()
        {
            CommOpCore core = new CommOpCore();
            TcpClientData link = new TcpClientData();
            // Nothing listens on a port that was just freed, so the connection is refused.
            link.Port = FreePort();
            // last starts as Connected, so only a reported change can make it Disconnected.
            LinkStatus last = LinkStatus.Connected;
            core.LinkStatusChanged += delegate(object sender, LinkStatusChangeEventArgs e) { last = e.Status; };
            core.Open(link);
            Assert.True(TestHelper.WaitFor(() => last == LinkStatus.Disconnected));
            Assert.True(core.IsClosed);
        }
    }
}
