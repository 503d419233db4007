/*
 * Tests the data model and its persistence: byte conversion in CommonData, the length of a file
 * item, list files opened in their own send tabs and written back, and the settings the main
 * window saves on close and a new Configuration loads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZigBeeOp.Data;

namespace ZigBeeOp.Tests
{
    public class DataTests
    {
        [Fact]
        public void CommonDataConvertsTextHexAndDecimalBothWays()
        {
            Assert.Equal(new byte[] { 0x12, 0x34 }, CommonData.GetBytes("12 34", emViewFormat.Hex));
            // Repeated and trailing spaces between decimal values are skipped.
            Assert.Equal(new byte[] { 18, 52 }, CommonData.GetBytes("18  52 ", emViewFormat.Dec));
            // With "\r" given as the line end, the "\r\n" in the text becomes the single byte
            // 0x0D.
            Assert.Equal(new byte[] { (byte)'a', 0x0D, (byte)'b' }, CommonData.GetBytes("a\r\nb", emViewFormat.Text, "\r"));
            Assert.Empty(CommonData.GetBytesFromHexString(""));

            CommonData data = new CommonData();
            data.Content = new byte[] { 0x12, 0x34 };
            // Each formatted byte is followed by a space, and that form parses back to the same
            // bytes.
            Assert.Equal("12 34 ", data.GetHexString());
            Assert.Equal("18 52 ", data.GetDecString());
            Assert.Equal(data.Content, CommonData.GetBytesFromHexString(data.GetHexString()));

            // A non-hex digit gives FormatException, and 256, which does not fit in a byte, gives
            // OverflowException.
            Assert.Throws<FormatException>(() => CommonData.GetBytesFromHexString("12 G4"));
            Assert.Throws<OverflowException>(() => CommonData.GetBytesFromDecString("18 256"));
        }

        [Fact]
        public void FileItemLengthIsTheFileSize()
        {
            CommonData data = new CommonData();
            data.Format = emViewFormat.File;
            data.Filename = TestHelper.WriteFile("item.bin", "12345");
            Assert.Equal(5, data.Length);
        }

        [Fact]
        public void ListFileLoadsIntoItsOwnTabAndIsSavedBack()
        {
            string path = TestHelper.WriteFile("list.txt", "first\nsecond\nthird\n");
            MainForm form = TestHelper.NewMainForm();
            try
            {
                Assert.True(form.LoadListFile(path));
                // The list file gets a second tab beside the main send list, one item per line.
                Assert.Equal(2, form.mSendTabs.TabCount);
                Assert.Equal(3, form.mSendListView.Items.Count);

                form.mSendListView.Items[0].Selected = true;
                // Moving the selected first line down one place and saving rewrites the file in
                // the new order.
                form.mSendList.MoveDown();
                form.SaveSendList();

                Assert.Equal(new string[] { "second", "first", "third" }, File.ReadAllLines(path));

                form.CloseSendTab(1);
                // Closing the tab also drops its file from the saved file list.
                Assert.Empty(form.mConfig.FileTagList);

                foreach (string name in new string[] { "left.txt", "kept.txt", "right.txt" })
                {
                    Assert.True(form.LoadListFile(TestHelper.WriteFile(name, name + "\n")));
                }
                // Tabs 1 to 3 now hold left, kept and right; with kept selected, closing left must
                // leave kept selected, and kept is now the first entry in TabDataList.
                form.mSendTabs.SelectedIndex = 2;
                form.CloseSendTab(1);
                Assert.Same(form.mConfig.TabDataList[0], form.mSendTabs.SelectedTab.Data);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void SettingsKeepSendListLinksAndOptionsAcrossARestart()
        {
            string list = TestHelper.WriteFile("restart.hex", "01 02\n");
            MainForm form = TestHelper.NewMainForm();
            CommonData item = new CommonData();
            item.Name = "ping";
            item.Format = emViewFormat.Hex;
            item.Content = new byte[] { 0xAA };
            form.mSendList.AppendItem(item);
            form.LoadListFile(list);
            TcpClientData link = new TcpClientData();
            link.Port = 1;
            form.OpenLink(link);
            form.mConfig.Options.CurrentProfile = emProfile.NCD;
            // Closing the window writes the settings that the fresh Configuration below loads
            // back.
            form.Close();

            Configuration config = new Configuration();
            Assert.True(config.Load());
            Assert.Equal("ping", ((CommonData)config.SendDataList.GetItem(0)).Name);
            Assert.Equal(list, config.FileTagList[0]);
            Assert.Equal(new byte[] { 1, 2 }, ((CommonData)((BaseList)config.TabDataList[0]).GetItem(0)).Content);
            // The opened link is kept both as the quick link and as the first entry in the quick
            // link list.
            Assert.Equal(1, ((TcpClientData)config.QuickLink).Port);
            Assert.Equal(1, ((TcpClientData)config.QuickLinkListData.LinkListData[0]).Port);
            Assert.Equal(emProfile.NCD, config.Options.CurrentProfile);
        }

        [Fact]
        public void SplitterHeightStaysTheSameOverARestartWithSavedBounds()
        {
            TestHelper.NewMainForm().Close();
            Configuration config = new Configuration();
            Assert.True(config.Load());
            // The height saved by a first start and close, which the second start and close must
            // leave unchanged.
            int height = config.ViewStatus.SendDataListPanelHeight;

            MainForm form = new MainForm();
            form.Show();
            // Pumps long enough for the window system to apply the saved bounds, as in a real start.
            TestHelper.WaitFor(() => false, 500);
            form.Close();
            Assert.True(config.Load());
            Assert.Equal(height, config.ViewStatus.SendDataListPanelHeight);
        }
    }
}
