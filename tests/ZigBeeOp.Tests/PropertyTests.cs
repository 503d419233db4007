/*
 * Drives the XBee device property dialog against an XBeeSim simulator over TCP, in both API and AT
 * mode. A read must fill the dialog's PropertyGrid with an XBee object carrying the radio's
 * register values. A write must push an edited node identifier into the simulator's registers. An
 * answer limit checks that a read which stops getting replies still keeps the values it got. The
 * nested Dialog class creates the radio, the main window and the dialog for one test and tears
 * them down when the test's using block ends.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZigBeeOp.Data;
using ZigBeeOp.PlugIns;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp.Tests
{
    public class PropertyTests
    {
        /// <summary>
        /// The device dialog of a main window linked to a simulated radio, in API or AT mode.
        /// </summary>
        sealed class Dialog : IDisposable
        {
            /// <summary>
            /// Built with the same flag that SearchTests passes to the simulator as zb.
            /// </summary>
            public readonly XBeeSim.Simulator Radio = new XBeeSim.Simulator(true);
            public readonly MainForm Main;
            public readonly frmXBeeDeviceProperty Form;

            public Dialog(bool api)
            {
                // The link below takes its port from Radio.Port after Start has run, so it
                // connects to whatever port the simulator is actually listening on.
                Radio.Start(0);
                Main = TestHelper.NewMainForm();
                TcpClientData link = new TcpClientData();
                link.Port = Radio.Port;
                Main.OpenLink(link);
                Assert.True(TestHelper.WaitFor(() => Main.mCore.IsConnected));
                // The dialog shares the main window's connected core and config, so its commands
                // travel over the link opened above.
                Form = new frmXBeeDeviceProperty(Main.mCore, Main.mConfig);
                Form.Show();
                ((CheckBox)Form.Controls.Find("chkAPI", true)[0]).Checked = api;
            }

            public void Click(string button)
            {
                ((Button)Form.Controls.Find(button, true)[0]).PerformClick();
            }

            /// <summary>
            /// Stays null until a read has set the grid's selected object, which is why every wait
            /// checks for null first.
            /// </summary>
            public XBee Shown
            {
                get { return (XBee)((PropertyGrid)Form.Controls.Find("propertyGrid1", true)[0]).SelectedObject; }
            }

            /// <summary>
            /// Closes the dialog, then the main window, then stops the radio.
            /// </summary>
            public void Dispose()
            {
                Form.Close();
                Main.Close();
                Radio.Stop();
            }
        }

        [Fact]
        public void ReadInApiModeReturnsTheRadiosValuesAndAddsItToTheDatabase()
        {
            using (Dialog dialog = new Dialog(true))
            {
                dialog.Click("btnRead");
                // The wait covers the whole read. The single-value asserts that follow only run
                // once the node identifier has arrived.
                Assert.True(TestHelper.WaitFor(() => dialog.Shown != null && dialog.Shown.NI == "SIM-COORD"));
                Assert.Equal("40A1B2C3", dialog.Shown.SL);
                Assert.Equal("0234", dialog.Shown.PanID);
                Assert.Equal(XBee.emBaudrate.br_9600, dialog.Shown.Baudrate);

                // Adding to the database writes ZigBeeAddrDB.xml into TestHelper.Folder, which
                // TestHelper made the current directory.
                dialog.Click("btnAddToDB");
                Assert.Contains("<NI>SIM-COORD</NI>", File.ReadAllText(Path.Combine(TestHelper.Folder, "ZigBeeAddrDB.xml")));
            }
        }

        [Fact]
        public void ReadInAtModeReturnsTheRadiosValues()
        {
            using (Dialog dialog = new Dialog(false))
            {
                dialog.Click("btnRead");
                Assert.True(TestHelper.WaitFor(() => dialog.Shown != null && dialog.Shown.NI == "SIM-COORD"));
                Assert.Equal("40A1B2C3", dialog.Shown.SL);
                Assert.Equal("21A7", dialog.Shown.FirmwareID);
            }
        }

        [Fact]
        public void WriteChangesTheRadiosNodeIdentifierInBothModes()
        {
            // Runs the same check once per mode, each with a fresh simulator and fresh windows.
            foreach (bool api in new bool[] { true, false })
            {
                using (Dialog dialog = new Dialog(api))
                {
                    dialog.Click("btnRead");
                    Assert.True(TestHelper.WaitFor(() => dialog.Shown != null && dialog.Shown.NI == "SIM-COORD"));
                    dialog.Shown.NI = api ? "API-NAME" : "AT-NAME";
                    dialog.Click("btnWriteMemory");
                    // Checks the simulator's own register, not the grid, so the write has to have
                    // really reached the radio.
                    Assert.True(TestHelper.WaitFor(() => dialog.Radio.Registers["NI"] == (api ? "API-NAME" : "AT-NAME")));
                }
            }
        }

        [Fact]
        public void ARadioThatStopsAnsweringEndsTheReadWithTheValuesReadSoFar()
        {
            using (Dialog dialog = new Dialog(true))
            {
                dialog.Radio.Registers["ID"] = "1FF";
                // From here on the simulator answers only three commands, so the rest of the read
                // gets no reply.
                dialog.Radio.AnswerLimit = 3;
                dialog.Click("btnRead");
                Assert.True(TestHelper.WaitFor(() => dialog.Shown != null && dialog.Shown.Baudrate == XBee.emBaudrate.br_9600));
                // Gives the read 2500 ms to time out on its unanswered commands, so the asserts
                // below see the values it ended with rather than ones still being filled in.
                System.Threading.Thread.Sleep(2500);
                Assert.Equal("0000FFFF", dialog.Shown.DL);
                Assert.Equal("234", dialog.Shown.PanID);
            }
        }
    }
}
