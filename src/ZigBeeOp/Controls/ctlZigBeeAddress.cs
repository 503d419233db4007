/*
 * Provides an address editor and its picker dialog. The editor keeps no address of its own:
 * reading Address parses the two hex boxes into a new ZigBeeAddress, and setting it writes the
 * address's show strings back. The pick button passes the current address and Config to the
 * dialog. The dialog lists the devices of Config.ZigBeeDB. On OK it returns the selected device's
 * source address, or the address it was given when no row is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZigBeeOp.Data;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp.Controls
{
    /// <summary>
    /// Edits a ZigBee address: the 64-bit address in hex, the 16-bit one in hex, and a button that
    /// picks a device from the address database.
    /// </summary>
    public class ctlZigBeeAddress : UserControl
    {
        private TextBox txt64 = new TextBox();
        private TextBox txt16 = new TextBox();
        private Button btnPick = new Button();

        /// <summary>
        /// Passed to the picker dialog; when null, the dialog's list stays empty.
        /// </summary>
        public Configuration Config;

        public ctlZigBeeAddress()
        {
            txt64.SetBounds(0, 0, 130, 20);
            txt16.SetBounds(134, 0, 40, 20);
            btnPick.SetBounds(178, 0, 26, 20);
            btnPick.Text = "...";
            btnPick.Click += new EventHandler(btnPick_Click);
            Controls.AddRange(new Control[] { txt64, txt16, btnPick });
            // Fills both boxes with the show strings of a default address.
            Address = new ZigBeeAddress();
        }

        /// <summary>
        /// Separators (":", "-", spaces) in the typed text are ignored; a wrong digit throws
        /// FormatException.
        /// </summary>
        public ZigBeeAddress Address
        {
            get
            {
                // A new address is built on each read, so changing the returned object leaves the
                // boxes as they are.
                ZigBeeAddress address = new ZigBeeAddress();
                address.Addr64Bits = GetBytes(txt64.Text, ZigBeeAddress.LengthOfAddr64Bits);
                address.Addr16Bits = GetBytes(txt16.Text, ZigBeeAddress.LengthOfAddr16Bits);
                return address;
            }
            set
            {
                txt64.Text = value.Get64BitsAddressShowString();
                txt16.Text = value.Get16BitsAddressShowString();
            }
        }

        /// <summary>
        /// Strips separators, pads on the left with zeros and reads the last length*2 digits in
        /// pairs, most significant first. For length 2, "12:34" gives { 0x12, 0x34 } and "5" pads
        /// to "0005" for { 0x00, 0x05 }. "ABCDEF" keeps "CDEF" for { 0xCD, 0xEF }, dropping the
        /// extra leading digits.
        /// </summary>
        private static byte[] GetBytes(string text, int length)
        {
            string hex = text.Replace(":", "").Replace("-", "").Replace(" ", "").PadLeft(length * 2, '0');
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(hex.Length - 2 * (length - i), 2), 16);
            }
            return bytes;
        }

        private void btnPick_Click(object sender, EventArgs e)
        {
            // Reading Address throws FormatException here when a box holds a wrong digit, before
            // the dialog opens.
            frmZigBeeAddress dlg = new frmZigBeeAddress(Address, Config);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // On Cancel the boxes keep their text.
                Address = dlg.Address;
            }
        }
    }

    /// <summary>
    /// Picks a device of the address database (Configuration.ZigBeeDB); OK gives its address.
    /// </summary>
    public class frmZigBeeAddress : Form
    {
        private ListView lvDevices = new ListView();
        private ZigBeeAddress mAddress;
        private Configuration mConfig;

        public frmZigBeeAddress(ZigBeeAddress address, Configuration config)
        {
            // Stays the result unless a row is chosen before OK.
            mAddress = address;
            mConfig = config;
            Text = "ZigBee Address";
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterParent;

            lvDevices.SetBounds(8, 8, 544, 250);
            lvDevices.View = View.Details;
            lvDevices.FullRowSelect = true;
            lvDevices.MultiSelect = false;
            foreach (string header in ZigBeeDeviceInfo_DB.GetHeaderStrings())
            {
                lvDevices.Columns.Add(header, 100);
            }
            if (mConfig != null)
            {
                // Without a Config nothing is listed, so no row can be selected and mConfig is not
                // touched in btnOK_Click.
                new DataListView(mConfig.ZigBeeDB, lvDevices).FillList();
            }
            // A double-click acts like OK.
            lvDevices.DoubleClick += new EventHandler(btnOK_Click);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(392, 266, 75, 26);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(477, 266, 75, 26);
            // Its DialogResult closes the dialog as Cancel without any handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lvDevices, btnOK, btnCancel });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public ZigBeeAddress Address
        {
            get { return mAddress; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvDevices.SelectedIndices.Count > 0)
            {
                // The row index is used as the database index, so the list must keep ZigBeeDB's
                // order.
                ZigBeeDeviceInfo_DB device = (ZigBeeDeviceInfo_DB)mConfig.ZigBeeDB.GetItem(lvDevices.SelectedIndices[0]);
                mAddress = device.SourceAddress.Clone();
            }
            // Setting DialogResult closes the modal dialog, even when no row is selected.
            DialogResult = DialogResult.OK;
        }
    }
}
