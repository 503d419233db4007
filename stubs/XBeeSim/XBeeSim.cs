// Stand-in for an XBee radio, which is a device and is not rebuilt. A plain simulation that
// listens on a loopback TCP port (a TCP client link of the program reaches it) and keeps its own
// register table. In API mode it answers 0x08 AT command frames with 0x88 responses (a set stores
// the value; ND lists a few simulated nodes in the ZB or 802.15.4 record layout) and 0x00/0x01
// transmit requests with a 0x89 status. "+++" enters AT command mode, where "ATxx", "ATxx value",
// "ATND", "ATWR" and "ATCN" are answered with "\r"-ended lines.
//
//     mono XBeeSim.exe [port] [zb|802]        (defaults: 9750 zb)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace XBeeSim
{
    /// <summary>
    /// Serve accepts one client at a time on a background thread and appends what it reads to an
    /// input buffer shared with Process, which cuts that buffer into the "+++" escape, AT command
    /// lines or checksummed API frames and answers each through AnswerATLine or AnswerFrame; every
    /// reply ends in Answer, which counts down AnswerLimit, and a register set changes the table
    /// that later queries read.
    /// </summary>
    public class Node
    {
        public string MY, SH, SL, NI, Parent;
        public byte DeviceType;

        public Node(string my, string sh, string sl, string ni, string parent, byte deviceType)
        {
            MY = my; SH = sh; SL = sl; NI = ni; Parent = parent; DeviceType = deviceType;
        }
    }

    public class Simulator
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");

        /// <summary>
        /// Register values as hex digits, NI as text.
        /// </summary>
        public readonly Dictionary<string, string> Registers = new Dictionary<string, string>();
        public readonly List<Node> Nodes = new List<Node>();
        public readonly bool IsZB;

        /// <summary>
        /// After this many answers the radio stays silent, as one that stops answering.
        /// </summary>
        public int AnswerLimit = int.MaxValue;

        /// <summary>
        /// Milliseconds before each node after the first answers ATND, as remote nodes answer over
        /// the discovery time.
        /// </summary>
        public int NodeDelay;

        TcpListener mListener;
        Stream mStream;
        bool mCommandMode;
        readonly List<byte> mInput = new List<byte>();

        public Simulator(bool zb)
        {
            IsZB = zb;
            Registers["DH"] = "0";
            Registers["DL"] = "FFFF";
            Registers["BD"] = "3";
            Registers["ID"] = "234";
            Registers["NI"] = "SIM-COORD";
            Registers["VR"] = zb ? "21A7" : "10EC";
            Registers["SH"] = "13A200";
            Registers["SL"] = "40A1B2C3";
            Registers["MY"] = "0";
            Registers["MP"] = "FFFE";
            Registers["CH"] = "C";
            Nodes.Add(new Node("1A2B", "13A200", "40A1B2C4", "SIM-ROUTER", "FFFE", 1));
            Nodes.Add(new Node("3C4D", "13A200", "40A1B2C5", "SIM-END", "1A2B", 2));
        }

        public int Port
        {
            get { return ((IPEndPoint)mListener.LocalEndpoint).Port; }
        }

        public void Start(int port)
        {
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            mListener.Stop();
            if (mStream != null)
            {
                mStream.Close();
            }
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = mListener.AcceptTcpClient())
                    {
                        mStream = client.GetStream();
                        mCommandMode = false;
                        mInput.Clear();
                        byte[] buffer = new byte[1024];
                        int count;
                        while ((count = mStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                mInput.Add(buffer[i]);
                            }
                            Process();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The listener or the link was closed.
            }
        }

        void Process()
        {
            while (true)
            {
                // The escape is taken as soon as the buffered input ends with "+++", with none of
                // the guard time of silence before and after it that a real XBee requires, and
                // command mode then lasts until ATCN or a new connection rather than ending after
                // the radio's command mode timeout.
                if (!mCommandMode && EndsWith("+++"))
                {
                    mInput.Clear();
                    mCommandMode = true;
                    AnswerLine("OK");
                }
                else if (mCommandMode)
                {
                    int end = mInput.IndexOf((byte)'\r');
                    if (end < 0)
                    {
                        return;
                    }
                    string line = Latin1.GetString(mInput.GetRange(0, end).ToArray()).Trim();
                    mInput.RemoveRange(0, end + 1);
                    AnswerATLine(line);
                }
                else
                {
                    int start = mInput.IndexOf(0x7E);
                    if (start < 0 || mInput.Count < start + 4)
                    {
                        return;
                    }
                    mInput.RemoveRange(0, start);
                    int length = mInput[1] * 256 + mInput[2];
                    if (mInput.Count < length + 4)
                    {
                        return;
                    }
                    byte[] frame = mInput.GetRange(3, length).ToArray();
                    byte sum = mInput[length + 3];
                    mInput.RemoveRange(0, length + 4);
                    foreach (byte b in frame)
                    {
                        sum += b;
                    }
                    if (sum == 0xFF && frame.Length > 1)
                    {
                        AnswerFrame(frame);
                    }
                }
            }
        }

        bool EndsWith(string text)
        {
            return mInput.Count >= text.Length && Latin1.GetString(mInput.ToArray()).EndsWith(text);
        }

        void AnswerATLine(string line)
        {
            // A bare "AT", shorter than four characters, gets ERROR here, while a real XBee
            // answers it with OK.
            if (line.Length < 4 || !line.ToUpper().StartsWith("AT"))
            {
                AnswerLine("ERROR");
                return;
            }
            string command = line.Substring(2, 2).ToUpper();
            string value = line.Substring(4).Trim();
            switch (command)
            {
                case "CN":
                    mCommandMode = false;
                    AnswerLine("OK");
                    return;
                // ATWR only answers OK: values that were set stay in the in-memory table for this
                // run, and nothing is written to lasting memory as a real radio does.
                case "WR":
                    AnswerLine("OK");
                    return;
                case "ND":
                    StringBuilder text = new StringBuilder();
                    foreach (Node node in Nodes)
                    {
                        if (text.Length > 0 && NodeDelay > 0)
                        {
                            Answer(Latin1.GetBytes(text.ToString()));
                            text.Length = 0;
                            Thread.Sleep(NodeDelay);
                        }
                        text.Append(node.MY).Append('\r').Append(node.SH).Append('\r').Append(node.SL).Append('\r');
                        if (IsZB)
                        {
                            text.Append(node.NI).Append('\r').Append(node.Parent).Append('\r');
                            text.Append(node.DeviceType.ToString("X2")).Append("\r00\rC105\r101E\r");
                        }
                        else
                        {
                            text.Append("28\r").Append(node.NI).Append('\r');
                        }
                        text.Append('\r');
                    }
                    Answer(Latin1.GetBytes(text.Append('\r').ToString()));
                    return;
            }
            if (!Registers.ContainsKey(command))
            {
                AnswerLine("ERROR");
            }
            else if (value == string.Empty)
            {
                AnswerLine(Registers[command]);
            }
            else
            {
                Registers[command] = value;
                AnswerLine("OK");
            }
        }

        void AnswerFrame(byte[] frame)
        {
            byte id = frame[0];
            if ((id == 0x00 || id == 0x01) && frame.Length > 1)
            {
                // Every transmit request gets success status 0, even one with frame ID 0, for
                // which a real XBee sends no status frame, and nothing is delivered to the
                // simulated nodes.
                SendFrame(new byte[] { 0x89, frame[1], 0x00 });
                return;
            }
            if (id != 0x08 || frame.Length < 4)
            {
                return;
            }
            byte frameId = frame[1];
            string command = Latin1.GetString(frame, 2, 2).ToUpper();
            byte[] value = new byte[frame.Length - 4];
            Array.Copy(frame, 4, value, 0, value.Length);
            if (command == "ND")
            {
                foreach (Node node in Nodes)
                {
                    SendResponse(frameId, command, 0, NodeRecord(node));
                }
                SendResponse(frameId, command, 0, new byte[0]);
            }
            else if (command == "WR")
            {
                SendResponse(frameId, command, 0, new byte[0]);
            }
            else if (!Registers.ContainsKey(command))
            {
                SendResponse(frameId, command, 2, new byte[0]);
            }
            else if (value.Length == 0)
            {
                SendResponse(frameId, command, 0, command == "NI" ? Latin1.GetBytes(Registers[command]) : ToBytes(command, Registers[command]));
            }
            else
            {
                Registers[command] = command == "NI" ? Latin1.GetString(value).Trim() : ToHex(value);
                SendResponse(frameId, command, 0, new byte[0]);
            }
        }

        byte[] NodeRecord(Node node)
        {
            List<byte> record = new List<byte>();
            record.AddRange(ToBytes("MY", node.MY));
            record.AddRange(ToBytes("SH", node.SH));
            record.AddRange(ToBytes("SL", node.SL));
            if (IsZB)
            {
                record.AddRange(Latin1.GetBytes(node.NI));
                record.Add(0);
                record.AddRange(ToBytes("MP", node.Parent));
                record.Add(node.DeviceType);
                record.Add(0);
                record.AddRange(new byte[] { 0xC1, 0x05, 0x10, 0x1E });
            }
            else
            {
                record.Add(0x28);
                record.AddRange(Latin1.GetBytes(node.NI));
                record.Add(0);
            }
            return record.ToArray();
        }

        /// <summary>
        /// A register's value in the width the radio reports it: 4 bytes for DH, DL, SH, SL and
        /// BD, 1 for CH, 2 otherwise.
        /// </summary>
        static byte[] ToBytes(string command, string hex)
        {
            int width = command == "CH" ? 1 : (command == "DH" || command == "DL" || command == "SH" || command == "SL" || command == "BD") ? 4 : 2;
            ulong number = Convert.ToUInt64(hex, 16);
            byte[] bytes = new byte[width];
            for (int i = width - 1; i >= 0; i--, number >>= 8)
            {
                bytes[i] = (byte)number;
            }
            return bytes;
        }

        static string ToHex(byte[] value)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in value)
            {
                hex.Append(b.ToString("X2"));
            }
            string text = hex.ToString().TrimStart('0');
            return text == string.Empty ? "0" : text;
        }

        void SendResponse(byte frameId, string command, byte status, byte[] data)
        {
            byte[] frame = new byte[5 + data.Length];
            frame[0] = 0x88;
            frame[1] = frameId;
            Latin1.GetBytes(command, 0, 2, frame, 2);
            frame[4] = status;
            Array.Copy(data, 0, frame, 5, data.Length);
            SendFrame(frame);
        }

        void SendFrame(byte[] frame)
        {
            byte[] packet = new byte[frame.Length + 4];
            packet[0] = 0x7E;
            packet[1] = (byte)(frame.Length >> 8);
            packet[2] = (byte)frame.Length;
            Array.Copy(frame, 0, packet, 3, frame.Length);
            byte sum = 0;
            foreach (byte b in frame)
            {
                sum += b;
            }
            packet[packet.Length - 1] = (byte)(0xFF - sum);
            Answer(packet);
        }

        void AnswerLine(string line)
        {
            Answer(Latin1.GetBytes(line + "\r"));
        }

        void Answer(byte[] data)
        {
            if (AnswerLimit <= 0)
            {
                return;
            }
            AnswerLimit--;
            mStream.Write(data, 0, data.Length);
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9750;
            bool zb = args.Length < 2 || args[1].ToLower() != "802";
            Simulator simulator = new Simulator(zb);
            simulator.Start(port);
            Console.WriteLine("Simulated XBee ({0}) on 127.0.0.1:{1}; Ctrl+C ends it.", zb ? "ZB" : "802.15.4", simulator.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
