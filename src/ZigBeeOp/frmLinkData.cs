using System;
using System.Drawing;
using System.IO.Ports;
using System.Net;
using System.Windows.Forms;
using ZigBeeOp.Data;

namespace ZigBeeOp
{
    /// <summary>
    /// Edits the settings of a link: its type, then the serial port's, the TCP client's, the TCP
    /// server's or UDP's fields. OK gives the edited LinkData.
    /// </summary>
    public class frmLinkData : Form
    {
        ComboBox cmbType = new ComboBox();
        TextBox txtName = new TextBox();
        Panel[] mPanels = new Panel[4];

        ComboBox cmbPort = new ComboBox();
        ComboBox cmbBaudrate = new ComboBox();
        NumericUpDown numByteSize = new NumericUpDown();
        ComboBox cmbParity = new ComboBox();
        ComboBox cmbStopBits = new ComboBox();
        ComboBox cmbFlowCtrl = new ComboBox();

        ctlIPAddress ipClient = new ctlIPAddress();
        NumericUpDown numClientPort = new NumericUpDown();
        NumericUpDown numServerPort = new NumericUpDown();
        ctlIPAddress ipUdp = new ctlIPAddress();
        NumericUpDown numInPort = new NumericUpDown();
        NumericUpDown numOutPort = new NumericUpDown();

        LinkData mLinkData;

        public frmLinkData(LinkData data)
        {
            Text = "Open Link";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 300);

            AddRow(this, 0, "Type", cmbType);
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.Items.AddRange(new object[] { "Serial Port", "TCP Server", "TCP Client", "UDP" });
            AddRow(this, 1, "Name", txtName);

            for (int i = 0; i < mPanels.Length; i++)
            {
                mPanels[i] = new Panel();
                mPanels[i].SetBounds(0, 64, 340, 190);
                Controls.Add(mPanels[i]);
            }

            Panel serial = mPanels[(int)LinkType.ComPort];
            AddRow(serial, 0, "Port", cmbPort);
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            AddRow(serial, 1, "Baud Rate", cmbBaudrate);
            cmbBaudrate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            AddRow(serial, 2, "Data Bits", numByteSize);
            numByteSize.Minimum = 5;
            numByteSize.Maximum = 8;
            AddRow(serial, 3, "Parity", cmbParity);
            cmbParity.DataSource = Enum.GetValues(typeof(Parity));
            AddRow(serial, 4, "Stop Bits", cmbStopBits);
            cmbStopBits.DataSource = Enum.GetValues(typeof(StopBits));
            AddRow(serial, 5, "Flow Control", cmbFlowCtrl);
            cmbFlowCtrl.DataSource = Enum.GetValues(typeof(Handshake));

            AddRow(mPanels[(int)LinkType.TCPClient], 0, "Address", ipClient);
            AddRow(mPanels[(int)LinkType.TCPClient], 1, "Port", numClientPort);
            AddRow(mPanels[(int)LinkType.TCPServer], 0, "Port", numServerPort);
            AddRow(mPanels[(int)LinkType.UDP], 0, "Address", ipUdp);
            AddRow(mPanels[(int)LinkType.UDP], 1, "In Port", numInPort);
            AddRow(mPanels[(int)LinkType.UDP], 2, "Out Port", numOutPort);
            foreach (NumericUpDown num in new NumericUpDown[] { numClientPort, numServerPort, numInPort, numOutPort })
            {
                num.Maximum = 65535;
            }

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(168, 264, 75, 26);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(253, 264, 75, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            cmbType.SelectedIndexChanged += new EventHandler(cmbType_SelectedIndexChanged);
            Load += delegate { ShowLinkData(data); };
        }

        public LinkData LinkData
        {
            get { return mLinkData; }
        }

        static void AddRow(Control parent, int row, string caption, Control field)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(12, 12 + row * 28, 90, 20);
            field.SetBounds(110, 10 + row * 28, 210, 22);
            parent.Controls.Add(label);
            parent.Controls.Add(field);
        }

        void ShowLinkData(LinkData data)
        {
            if (data == null)
            {
                data = new TcpClientData();
            }
            cmbType.SelectedIndex = (int)data.Type;
            txtName.Text = data.LinkName;
            PortData port = data as PortData ?? new PortData();
            cmbPort.Text = port.PortName;
            cmbBaudrate.Text = port.Baudrate;
            numByteSize.Value = port.ByteSize;
            cmbParity.SelectedItem = port.Parity;
            cmbStopBits.SelectedItem = port.StopBits;
            cmbFlowCtrl.SelectedItem = port.DataFlowCtrl;
            TcpClientData client = data as TcpClientData ?? new TcpClientData();
            ipClient.IPAddress = IPAddress.Parse(client.Ip);
            numClientPort.Value = client.Port;
            numServerPort.Value = (data as TcpServerData ?? new TcpServerData()).Port;
            UdpData udp = data as UdpData ?? new UdpData();
            ipUdp.IPAddress = IPAddress.Parse(udp.Ip);
            numInPort.Value = udp.InPort;
            numOutPort.Value = udp.OutPort;
        }

        void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < mPanels.Length; i++)
            {
                mPanels[i].Visible = i == cmbType.SelectedIndex;
            }
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                switch ((LinkType)cmbType.SelectedIndex)
                {
                    case LinkType.ComPort:
                        PortData port = new PortData(cmbPort.Text);
                        port.Baudrate = int.Parse(cmbBaudrate.Text).ToString();
                        port.ByteSize = (int)numByteSize.Value;
                        port.Parity = (Parity)cmbParity.SelectedItem;
                        port.StopBits = (StopBits)cmbStopBits.SelectedItem;
                        port.DataFlowCtrl = (Handshake)cmbFlowCtrl.SelectedItem;
                        mLinkData = port;
                        break;
                    case LinkType.TCPClient:
                        TcpClientData client = new TcpClientData();
                        client.Ip = ipClient.IPAddress.ToString();
                        client.Port = (int)numClientPort.Value;
                        mLinkData = client;
                        break;
                    case LinkType.TCPServer:
                        TcpServerData server = new TcpServerData();
                        server.Port = (int)numServerPort.Value;
                        mLinkData = server;
                        break;
                    default:
                        UdpData udp = new UdpData();
                        udp.Ip = ipUdp.IPAddress.ToString();
                        udp.InPort = (int)numInPort.Value;
                        udp.OutPort = (int)numOutPort.Value;
                        mLinkData = udp;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text);
                return;
            }
            mLinkData.LinkName = txtName.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
