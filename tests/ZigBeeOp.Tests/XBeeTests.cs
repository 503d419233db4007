/*
 * Checks how XBee API frames are handled in both directions. Frames sent from the quick-send panel
 * to an 802.15.4 simulator must be answered by the radio, with the replies shown decoded in the
 * log. In the ZB profile, frames pushed in by a TcpPeer must be decoded only when their checksum
 * is right. The Frame helper wraps the frame data in an ApiFrame and returns its CommonData, so
 * tests write only the frame type and its fields.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZigBeeOp.Data;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp.Tests
{
    public class XBeeTests
    {
        /// <summary>
        /// ApiFrame builds the full bytes that go on the wire from ApiData. Its last byte acts as
        /// the checksum, as the wrong-checksum test shows by changing only that byte.
        /// </summary>
        static CommonData Frame(params byte[] frameData)
        {
            ApiFrame frame = new ApiFrame();
            frame.ApiData = frameData;
            return frame.CommonData;
        }

        static MainForm OpenForm(emProfile profile, TcpClientData link)
        {
            MainForm form = TestHelper.NewMainForm();
            form.SetProfile(profile);
            form.OpenLink(link);
            Assert.True(TestHelper.WaitFor(() => form.mCore.IsConnected));
            return form;
        }

        static TcpClientData SimulatorLink(XBeeSim.Simulator simulator)
        {
            TcpClientData link = new TcpClientData();
            link.Port = simulator.Port;
            return link;
        }

        [Fact]
        public void PanelFramesAreAnsweredByTheRadioAndShownDecoded()
        {
            // Passing false matches the zb flag SearchTests uses for 802.15.4 firmware, and it is
            // paired here with the XBee_802_15_4 profile.
            XBeeSim.Simulator simulator = new XBeeSim.Simulator(false);
            simulator.Start(0);
            MainForm form = OpenForm(emProfile.XBee_802_15_4, SimulatorLink(simulator));
            try
            {
                Assert.True(TestHelper.WaitFor(() => form.mQuickSend.IsSendEnable));
                Button send = (Button)form.mQuickSend.Controls.Find("btnSend", true)[0];
                // GetATCommandData builds the frame that asks for NI. The reply must be decoded,
                // with SIM-COORD shown in hex as GetViewString formats it.
                form.mQuickSend.Data = ZigBeeHelpFunc.GetATCommandData("NI");
                send.PerformClick();
                Assert.True(TestHelper.WaitFor(() => form.GetLogWindowContent().Contains("AT Command Response")));
                Assert.Contains("Command: NI", form.GetLogWindowContent());
                Assert.Contains("Para: " + CommonData.GetViewString(Encoding.ASCII.GetBytes("SIM-COORD"), emViewFormat.Hex), form.GetLogWindowContent());

                // The first frame carries eight address bytes and the second two. The log must
                // name them as the 64-bit and 16-bit transmit requests.
                form.mQuickSend.Data = Frame(0x00, 0x05, 0, 0x13, 0xA2, 0, 0x40, 0xA1, 0xB2, 0xC4, 0, 0x41);
                send.PerformClick();
                form.mQuickSend.Data = Frame(0x01, 0x06, 0x1A, 0x2B, 0, 0x42);
                send.PerformClick();
                Assert.True(TestHelper.WaitFor(() => form.GetLogWindowContent().Contains("Transmit Request 16 Bits Address")));
                Assert.Contains("Transmit Request 64 Bits Address", form.GetLogWindowContent());
                // Splitting on "Transmit Status" yields 3 parts only when the text occurs exactly
                // twice, once for each request.
                Assert.True(TestHelper.WaitFor(() => form.GetLogWindowContent().Split(new string[] { "Transmit Status" }, StringSplitOptions.None).Length == 3));
            }
            finally
            {
                form.Close();
                simulator.Stop();
            }
        }

        [Fact]
        public void ZBReceiveFrameIsDecodedAndOneWithAWrongChecksumIsNot()
        {
            using (TcpPeer peer = new TcpPeer())
            {
                MainForm form = OpenForm(emProfile.XBee_ZB, peer.Link);
                try
                {
                    byte[] good = Frame(0x90, 0, 0x13, 0xA2, 0, 0x40, 0xA1, 0xB2, 0xC4, 0x1A, 0x2B, 0x01, 0x48, 0x49).Content;
                    byte[] bad = (byte[])good.Clone();
                    // Changing only the last byte breaks the checksum. A byte at 0xFF wraps to
                    // 0x00, so the value changes in every case.
                    bad[bad.Length - 1]++;
                    peer.Send(bad);
                    // The bad frame must still appear as a plain Rec line. Waiting for it makes
                    // sure it is handled before the good frame is sent.
                    Assert.True(TestHelper.WaitFor(() => form.GetLogWindowContent().Contains("Rec:")));
                    peer.Send(good);
                    Assert.True(TestHelper.WaitFor(() => form.GetLogWindowContent().Contains("ZigBee Receive Packet")));
                    string log = form.GetLogWindowContent();
                    Assert.Contains("16 Bits Network Address: 1A2B", log);
                    Assert.Contains("Packet Acknowledged", log);
                    // Two parts after splitting means "Data Parsed:" appears once, so only the
                    // good frame was decoded.
                    Assert.Equal(2, log.Split(new string[] { "Data Parsed:" }, StringSplitOptions.None).Length);

                    // A modem status frame, whose status byte must be shown as "Status: 0x0B".
                    peer.Send(Frame(0x8A, 0x0B).Content);
                    Assert.True(TestHelper.WaitFor(() => form.GetLogWindowContent().Contains("Modem Status")));
                    Assert.Contains("Status: 0x0B", form.GetLogWindowContent());
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
