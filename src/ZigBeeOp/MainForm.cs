using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZigBeeOp
{
    /// <summary>
    /// The main window: it creates the configuration, the link core, the log window, the panels and
    /// the dialogs, and joins them.
    /// </summary>
    public class MainForm : Form
    {
        MenuStrip menuMain = new MenuStrip();
        StatusStrip statusMain = new StatusStrip();
        ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();

        public MainForm()
        {
            Text = ProductInfo.ApplicationName;
            ClientSize = new Size(900, 640);

            ToolStripMenuItem menuFile = new ToolStripMenuItem("&File");
            menuFile.DropDownItems.Add("E&xit", null, delegate { Close(); });
            menuMain.Items.Add(menuFile);

            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            lblStatus.Text = "Disconnected";
            statusMain.Items.Add(lblStatus);

            Controls.Add(statusMain);
            Controls.Add(menuMain);
            MainMenuStrip = menuMain;
        }
    }
}
