/*
 * Tests the main window against a loopback TcpPeer. Items sent from the send list or the
 * quick-send panel must reach the peer byte for byte. Bytes the peer sends back must appear in the
 * log window with a prompt. Changing the view settings must change both the text on screen and the
 * lines written to the log file. Each test builds its own MainForm through TestHelper, waits for
 * the link to report connected, and closes the form in a finally block so the next test starts
 * from a fresh window.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZigBeeOp.Data;

namespace ZigBeeOp.Tests
{
    public class LogWindowTests
    {
        /// <summary>
        /// Searches every descendant control. Taking index 0 throws IndexOutOfRangeException when
        /// no control has that name, so a renamed designer control fails the test at this call.
        /// </summary>
        static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Setup for tests that need the link open before anything else. The NCD test does not use
        /// it because it must check the panel while still disconnected.
        /// </summary>
        static MainForm OpenForm(TcpPeer peer)
        {
            MainForm form = TestHelper.NewMainForm();
            form.OpenLink(peer.Link);
            // Fails the test if the core is not connected within WaitFor's default of 5000 ms.
            Assert.True(TestHelper.WaitFor(() => form.mCore.IsConnected));
            return form;
        }

        [Fact]
        public void SentAndReceivedDataShowWithPromptsInTextAndHexAndGoToTheLogFile()
        {
            using (TcpPeer peer = new TcpPeer())
            {
                MainForm form = OpenForm(peer);
                try
                {
                    CommonData item = new CommonData();
                    item.Content = Encoding.ASCII.GetBytes("hello");
                    form.mSendList.AppendItem(item);
                    form.SendSelectedItem(false);
                    // A count of 5 matches the five bytes of "hello". Take then empties the peer's
                    // buffer, so later counts start again from zero.
                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 5));
                    Assert.Equal("hello", Encoding.ASCII.GetString(peer.Take()));

                    peer.Send(Encoding.ASCII.GetBytes("world"));
                    Assert.True(TestHelper.WaitFor(() => form.GetLogWindowContent().Contains("world")));
                    string log = form.GetLogWindowContent();
                    // The two patterns pin the exact layout. "Send:" and the time in parentheses
                    // are followed by a space before the text, while "Rec:" and its time run
                    // straight into the text.
                    Assert.Matches(@"Send:\(\d\d:\d\d:\d\d\) hello", log);
                    Assert.Matches(@"Rec:\(\d\d:\d\d:\d\d\)world", log);

                    // The item from the first send is still selected, so sending again repeats
                    // "hello". With hex view and the time stamp off, it must appear as "Send:68 65
                    // 6C 6C 6F", the ASCII codes in hex, with nothing between the prompt and the
                    // data.
                    form.mConfig.ViewStatus.ViewFormat = emViewFormat.Hex;
                    form.mConfig.ViewStatus.IsShowTime = false;
                    form.SendSelectedItem(false);
                    Assert.True(TestHelper.WaitFor(() => form.GetLogWindowContent().Contains("Send:68 65 6C 6C 6F")));

                    // The cast to the concrete log control exposes the log file's path. The same
                    // hex line must also be in that file, so what the window shows is written
                    // through to disk.
                    string file = ((ZigBeeOp.Controls.ctlLogWindow)form.mLogWindow).GetLogFilePath();
                    Assert.Contains("Send:68 65 6C 6C 6F", File.ReadAllText(file));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void NcdPanelSends254AndItsBytes()
        {
            using (TcpPeer peer = new TcpPeer())
            {
                MainForm form = TestHelper.NewMainForm();
                try
                {
                    // NCD is chosen before the link opens. The panel's send must stay disabled
                    // until the connection is up and become enabled only afterwards.
                    form.SetProfile(emProfile.NCD);
                    Assert.False(form.mQuickSend.IsSendEnable);
                    form.OpenLink(peer.Link);
                    Assert.True(TestHelper.WaitFor(() => form.mQuickSend.IsSendEnable));
                    CommonData command = new CommonData();
                    command.Format = emViewFormat.Dec;
                    // The bytes 254, 33 and 7 must arrive at the peer unchanged and in this order.
                    command.Content = new byte[] { 254, 33, 7 };
                    form.mQuickSend.Data = command;
                    // With this set, the click also appends the command to the send list, which is
                    // checked as item 0.
                    form.mQuickSend.AddToSendDataList = true;
                    ((Button)Find(form.mQuickSend, "btnSend")).PerformClick();

                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 3));
                    Assert.Equal(new byte[] { 254, 33, 7 }, peer.Take());
                    Assert.Equal(new byte[] { 254, 33, 7 }, ((CommonData)form.mSendList.DataList.GetItem(0)).Content);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void SendAndGoNextSendsTheSelectedItemAndSelectsTheNext()
        {
            using (TcpPeer peer = new TcpPeer())
            {
                MainForm form = OpenForm(peer);
                try
                {
                    // The file holds the lines "01 02" and "03". Each line becomes one list item,
                    // and its text is read as hex bytes.
                    form.LoadListFile(TestHelper.WriteFile("items.hex", "01 02\n03\n"));
                    form.mSendListView.Items[0].Selected = true;
                    // Passing true sends the selected item and then selects the next one. The two
                    // calls therefore send item 0 and then item 1, and the peer's buffer holds 1,
                    // 2, 3 in that order.
                    form.SendSelectedItem(true);
                    form.SendSelectedItem(true);
                    Assert.True(TestHelper.WaitFor(() => peer.Received.Count == 3));
                    Assert.Equal(new byte[] { 1, 2, 3 }, peer.Take());
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
