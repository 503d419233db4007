/*
 * Runs the ZigBee node search window against an XBeeSim simulator and checks the list view and
 * tree it builds. The three cases are an API search on ZB firmware, an AT search in which a node
 * answers late, and an AT search of 802.15.4 firmware. The Search helper does all the setup and
 * blocks until the window raises SearchEnded. Each test then only closes the search window, whose
 * FormClosed handler closes the main window and stops the simulator.
 */
using System;
using System.Windows.Forms;
using Xunit;
using ZigBeeOp.Data;

namespace ZigBeeOp.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// nodeDelay goes straight into the simulator's NodeDelay. The default of 0 adds no delay.
        /// </summary>
        static frmZigBeeSearch Search(bool api, bool zb, int nodeDelay = 0)
        {
            XBeeSim.Simulator radio = new XBeeSim.Simulator(zb);
            radio.NodeDelay = nodeDelay;
            radio.Start(0);
            MainForm main = TestHelper.NewMainForm();
            TcpClientData link = new TcpClientData();
            link.Port = radio.Port;
            main.OpenLink(link);
            Assert.True(TestHelper.WaitFor(() => main.mCore.IsConnected));

            frmZigBeeSearch search = new frmZigBeeSearch(main.mCore);
            bool ended = false;
            // The handler is attached before StartSearch, so an end event raised early is not
            // missed.
            search.SearchEnded += delegate { ended = true; };
            // Cleanup is tied to the search window closing, so tests need only call search.Close
            // in their finally blocks.
            search.FormClosed += delegate { main.Close(); radio.Stop(); };
            search.Show();
            search.SetMode(api, zb);
            search.StartSearch();
            // Allows 20000 ms instead of the default 5000 ms, because a search, above all one with
            // a delayed node, runs well past five seconds.
            Assert.True(TestHelper.WaitFor(() => ended, 20000));
            return search;
        }

        [Fact]
        public void ApiSearchBuildsTheTreeFromTheCoordinatorDown()
        {
            frmZigBeeSearch search = Search(true, true);
            try
            {
                // The simulator answers with three nodes. In the tree, the router must hang under
                // the coordinator and the end device under the router.
                Assert.Equal(3, search.lvNodes.Items.Count);
                TreeNode root = search.tvNodes.Nodes[0];
                Assert.StartsWith("Coordinator", root.Text);
                Assert.Contains("SIM-COORD", root.Text);
                TreeNode router = root.Nodes[0];
                Assert.StartsWith("Router", router.Text);
                Assert.StartsWith("EndDevice", router.Nodes[0].Text);
                Assert.Contains("SIM-END", router.Nodes[0].Text);
            }
            finally
            {
                search.Close();
            }
        }

        [Fact]
        public void AtSearchWaitsForANodeThatAnswersAfterALineReadTimesOut()
        {
            // A node delay of 4500 ms makes the end device answer only after a line read has timed
            // out. The search must keep waiting and still list it.
            frmZigBeeSearch search = Search(false, true, 4500);
            try
            {
                Assert.Equal(3, search.lvNodes.Items.Count);
                // Item 2 is the end device, and its column 1 must hold its node identifier.
                Assert.Equal("SIM-END", search.lvNodes.Items[2].SubItems[1].Text);
            }
            finally
            {
                search.Close();
            }
        }

        [Fact]
        public void AtSearchOf802FirmwareFindsTheNodes()
        {
            frmZigBeeSearch search = Search(false, false);
            try
            {
                Assert.Equal(3, search.lvNodes.Items.Count);
                Assert.Equal("SIM-ROUTER", search.lvNodes.Items[1].SubItems[1].Text);
                Assert.Equal("40A1B2C5", search.lvNodes.Items[2].SubItems[4].Text);
                // With this firmware the tree is expected to have four top-level nodes for the
                // three list items, rather than the single coordinator root seen in the API test.
                Assert.Equal(4, search.tvNodes.Nodes.Count);
            }
            finally
            {
                search.Close();
            }
        }
    }
}
