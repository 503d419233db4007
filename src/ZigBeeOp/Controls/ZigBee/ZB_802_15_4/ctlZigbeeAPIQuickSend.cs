/*
 * A Windows Forms control that builds XBee 802.15.4 API frames from its input fields and raises
 * them through the inherited Send event, and that can also load an existing frame back into those
 * fields. The Data getter picks a Get method by the selected frame type, and each wraps the fields
 * in an ApiFrame. The setter parses the frame and dispatches on its first byte to a Set method
 * that fills the fields. mPara remembers which view format the payload text is in, so format
 * switches can convert it. Repeated sending runs on timerRepeat, paced by the Rate field.
 */
using System;
using System.Text;
using System.Windows.Forms;

using ZigBeeOp.ZigBee;
using ZigBeeOp.Data;

namespace ZigBeeOp.Controls.ZigBee.ZB_802_15_4
{
    public partial class ctlZigbeeApiQuickSend : ctlQuickSend
    {
        /// <summary>
        /// Holds the payload last read or converted and, in Format, the format txtPara's text is
        /// currently written in; cmbShowFormat_SelectedIndexChanged relies on it to decode the old
        /// text before showing the new format.
        /// </summary>
        protected CommonData mPara = new CommonData();
        /// <summary>
        /// Static, so the numbering of sent items is shared by every instance of this control in
        /// the process.
        /// </summary>
        private static int SendDataCount = 0;

        public ctlZigbeeApiQuickSend()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The getter reads only btnSend, while the setter enables or disables both send buttons
        /// together; timerRepeat_Tick checks this, so disabling it pauses repeated output without
        /// stopping the timer.
        /// </summary>
        public override bool IsSendEnable
        {
            get { return this.btnSend.Enabled; }
            set { btnSend.Enabled = value;  btnSendRepeatly.Enabled = value; }
        }
        public override bool AddToSendDataList
        {
            get { return chkAddToList.Checked; }
            set { chkAddToList.Checked = value; }
        }

        /// <summary>
        /// Fills the fields from the configuration when one is attached: its saved frame, the
        /// add-to-list flag and the repeat rate. It then hands the same configuration to the
        /// address control.
        /// </summary>
        public override void Init()
        {
            base.Init();

            if (mConfig != null)
            {
                Data= mConfig.InstanceData; 
            }

            cmboType.SelectedIndex = (int)emApiFrameType.ATCommand;

            if (mConfig != null)
            {
                chkAddToList.Checked = mConfig.Options.IsAddToList;
                numRate.Value = mConfig.Options.QuickSendRepeatRate;
            }

            cmboShowFormat.SelectedIndex = (int)emViewFormat.Hex;

            ctlZigBeeAddress1.Config = mConfig;
        }

        /// <summary>
        /// The getter casts the type combo's index straight to emApiFrameType, so the combo items
        /// must stay in the same order as the enum. Any index with no matching case, such as -1,
        /// yields null.
        /// </summary>
        public override CommonData Data
        {
            get
            {
                CommonData dat = null;
                switch ((emApiFrameType)cmboType.SelectedIndex)
                {
                    case emApiFrameType.ATCommand:
                        dat = GetATCommandData();
                        break;
                    case emApiFrameType.ATCommandQueueParameterValue:
                        dat = GetATCommandQueryParameterValueData();
                        break;
                    case emApiFrameType.TransmitRequest64BitsAddr:
                        dat = GetTX64BitsAddrData();
                        break;
                    case emApiFrameType.TransmitRequest16BitsAddr:
                        dat = GetTX16BitsAddrData();
                        break;
                    case emApiFrameType.RemoteATCommand:
                        dat = GetRemoteATCommandData();
                        break;
                }
                return dat;
            }
            set
            {
                // A null value leaves every field unchanged.
                if (value == null)
                {
                    return;
                }

                // Only decimal or hex content is parsed as raw frame bytes; Text and File data are
                // ignored.
                if (value.Format != emViewFormat.Dec && value.Format != emViewFormat.Hex)
                {
                    return;
                }

                APIDataParser parser = new APIDataParser(value.Content);
                if (!parser.Valid)
                {
                    return;
                }

                // frame_data[0] is the API identifier. Identifiers not listed below are ignored
                // and leave the fields as they were.
                byte[] frame_data = parser.GetFrameData();

                switch (frame_data[0])
                {
                    case ApiID.ID_ATCommand:
                        SetATCommandData(frame_data);
                        break;
                    case ApiID.ID_ATCommandQueueParameterValue:
                        SetATCommandQueryParameterValueData(frame_data);
                        break;
                    case ApiID.ID_TXRequest64BitsAddr:
                        SetTX64BitsAddrData(frame_data);
                        break;
                    case ApiID.ID_TXRequest16BitsAddr:
                        SetTX16BitsAddrData(frame_data);
                        break;
                }
            }
        }

        /// <summary>
        /// Layout assumed: [0] API id, [1] frame ID, [2..3] two-character command, [4..] parameter
        /// bytes. For example, a 6-byte frame gives 2 parameter bytes, shown in hex. The frame must
        /// have at least four bytes.
        /// </summary>
        private void SetATCommandData(byte[] data)
        {
            if (data[0] != ApiID.ID_ATCommand)
            {
                return;
            }

            // Setting the index raises cboType_SelectedIndexChanged only if it changes. The
            // explicit mode switch makes the layout right even when the index was already AT
            // Command. It must run before txtPara is filled, because it clears that box.
            cmboType.SelectedIndex = (int)emApiFrameType.ATCommand;
            SwitchToATCommandMode();
            
            numFrameID.Value = data[1];

            // Each command byte is turned into one character, so the two bytes 0x4E 0x49 become
            // "NI".
            txtCommand.Text = (Convert.ToChar(data[2]) + "" + Convert.ToChar(data[3]));

            CommonData tmpdata = new CommonData();
            
            tmpdata.Content = new byte[data.Length - 4];
            Array.Copy(data, 4, tmpdata.Content, 0, data.Length - 4);

            txtPara.Text = tmpdata.GetHexString();  
        }

        /// <summary>
        /// Passes the command and parameter text as typed; how they become bytes is left to
        /// ATCommandData.
        /// </summary>
        private CommonData GetATCommandData()
        {
            ApiFrame frm = new ApiFrame();
            ATCommandData atcmd = new ATCommandData(txtCommand.Text, txtPara.Text, (byte)numFrameID.Value);
            frm.ApiData = atcmd.ApiData;

            return frm.CommonData;
        }
        private void SetRemoteATCommandData()
        {
        
        }
        private CommonData GetRemoteATCommandData()
        {
            ApiFrame frm = new ApiFrame();

            // Unlike the local AT frame, this one also carries the destination address and the
            // option byte.
            RemoteATCommand atcmd = new RemoteATCommand(
                txtCommand.Text, (byte)numFrameID.Value, ctlZigBeeAddress1.Address,
                (byte)numOption.Value, txtPara.Text);

            frm.ApiData = atcmd.ApiData;

            return frm.CommonData;
        }

        /// <summary>
        /// Same byte layout and field handling as SetATCommandData; only the identifier and the
        /// selected type differ.
        /// </summary>
        private void SetATCommandQueryParameterValueData(byte[] data)
        {
            if (data[0] != ApiID.ID_ATCommandQueueParameterValue)
            {
                return;
            }

            cmboType.SelectedIndex = (int)emApiFrameType.ATCommandQueueParameterValue;
            SwitchToATCommandMode();
            numFrameID.Value = data[1];

            txtCommand.Text = (Convert.ToChar(data[2]) + "" + Convert.ToChar(data[3]));
            
            CommonData tmpdata = new CommonData();
            
            tmpdata.Content = new byte[data.Length - 4];
            Array.Copy(data, 4, tmpdata.Content, 0, data.Length - 4);

            txtPara.Text = tmpdata.GetHexString();  
        }
        private CommonData GetATCommandQueryParameterValueData()
        {
            ApiFrame frm = new ApiFrame();
            ATCommandQueueParameterValueData atcmd = new ATCommandQueueParameterValueData(txtCommand.Text, txtPara.Text, (byte)numFrameID.Value);
            frm.ApiData = atcmd.ApiData;

            return frm.CommonData;

        }

        /// <summary>
        /// Layout assumed: [0] API id, [1] frame ID, [2..9] 64-bit destination address, [10]
        /// options, [11..] RF data, so the frame needs at least 11 bytes. A 14-byte frame leaves 3
        /// RF data bytes.
        /// </summary>
        private void SetTX64BitsAddrData(byte[] data)
        {
            if (data[0] != ApiID.ID_TXRequest64BitsAddr)
            {
                return;
            }

            cmboType.SelectedIndex = (int)emApiFrameType.TransmitRequest64BitsAddr;
            SwitchToTransmitMode();
            // HEX in the format list, matching the hex string written into txtPara below.
            cmboShowFormat.SelectedIndex = (int)emViewFormat.Hex;

            numFrameID.Value = data[1];

            ZigBeeAddress addr = new ZigBeeAddress();
            // Only the 64-bit part of a fresh address is filled, and the whole address object
            // replaces the one in the address control.
            Array.Copy(data, 2, addr.Addr64Bits, 0, 8);
            ctlZigBeeAddress1.Address = addr;

            numOption.Value = data[10];

            CommonData tmpdata = new CommonData();
            tmpdata.Content = new byte[data.Length - 11];
            Array.Copy(data, 11, tmpdata.Content, 0, data.Length - 11);

            txtPara.Text = tmpdata.GetHexString();
        }
        /// <summary>
        /// The RF data is decoded by GetInstanceData in the format chosen in the combo, so the same
        /// text can produce different bytes in TEXT and HEX.
        /// </summary>
        private CommonData GetTX64BitsAddrData()
        {
            ApiFrame frm = new ApiFrame();

            TransmitRequest64BitsAddr txRequest = new TransmitRequest64BitsAddr(GetInstanceData(), (byte)numFrameID.Value);

            txRequest.Address = ctlZigBeeAddress1.Address;
            txRequest.Options = (byte)numOption.Value;

            frm.ApiData = txRequest.ApiData;

            return frm.CommonData;
        }

        /// <summary>
        /// Layout assumed: [0] API id, [1] frame ID, [2..3] 16-bit destination address, [4]
        /// options, [5..] RF data, so the frame needs at least 5 bytes.
        /// </summary>
        private void SetTX16BitsAddrData(byte[] data)
        {
            if (data[0] != ApiID.ID_TXRequest16BitsAddr)
            {
                return;
            }

            cmboType.SelectedIndex = (int)emApiFrameType.TransmitRequest16BitsAddr;
            SwitchToTransmitMode();
            cmboShowFormat.SelectedIndex = (int)emViewFormat.Hex;

            numFrameID.Value = data[1];

            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 2, addr.Addr16Bits, 0, 2);
            ctlZigBeeAddress1.Address = addr;

            numOption.Value = data[4];

            CommonData tmpdata = new CommonData();
            tmpdata.Content = new byte[data.Length - 5];
            Array.Copy(data, 5, tmpdata.Content, 0, data.Length - 5);

            txtPara.Text = tmpdata.GetHexString();
        }

        private CommonData GetTX16BitsAddrData()
        {
            ApiFrame frm = new ApiFrame();

            TransmitRequest16BitsAddr txRequest = new TransmitRequest16BitsAddr(GetInstanceData(), (byte)numFrameID.Value);

            txRequest.Address = ctlZigBeeAddress1.Address;
            txRequest.Options = (byte)numOption.Value;

            frm.ApiData = txRequest.ApiData;

            return frm.CommonData;
        }

        /// <summary>
        /// Converts txtPara using the selected view format and also stores the bytes and format in
        /// mPara, which keeps the format-switch handler in step with what was last encoded. A
        /// format without a case yields an empty array. Text and File both use the configured
        /// line-ending string, so mConfig must be set for them.
        /// </summary>
        private byte[] GetInstanceData()
        {
            string dataOut = txtPara.Text;
            byte[] dat_bytes = new byte[0];
            emViewFormat format = (emViewFormat)cmboShowFormat.SelectedIndex;

            switch (format)
            {
                case emViewFormat.Text:
                    dat_bytes = CommonData.GetBytesFromTextString(dataOut, mConfig.Options.GetCRString());
                    break;
                case emViewFormat.Dec:
                    dat_bytes = CommonData.GetBytesFromDecString(dataOut);
                    break;
                case emViewFormat.Hex:
                    dat_bytes = CommonData.GetBytesFromHexString(dataOut);
                    break;
                case emViewFormat.File:
                    dat_bytes = CommonData.GetBytesFromTextString(dataOut, mConfig.Options.GetCRString());
                    break;
            }

            mPara.Content = dat_bytes;
            mPara.Format = format;
                       
            return dat_bytes;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SendData();
        }
        /// <summary>
        /// An empty payload is not sent.
        /// </summary>
        private void SendData()
        {
            CommonData senddata = Data;

            if (Data.Content.Length == 0)
            {
                return;
            }

            SendData(senddata);
        }

        /// <summary>
        /// Sends a fresh CommonData that shares the content array of the frame passed in. It is
        /// always marked Dec and stamped with the local time of day. Its name is the running count
        /// padded to five digits, so the third send gives "Send00002".
        /// </summary>
        protected void SendData(CommonData senddata)
        {
            CommonData dat = new CommonData();

            dat.Content = senddata.Content;
            dat.Format = emViewFormat.Dec;
            dat.Comments = DateTime.Now.ToLongTimeString();
            dat.Name = String.Format("Send{0:D5}", SendDataCount++);

            this.Send(this, new SendDataEventArgs(dat));
        }

        private void chkAddToList_CheckedChanged(object sender, EventArgs e)
        {
            mConfig.Options.IsAddToList = chkAddToList.Checked;
        }

        /// <summary>
        /// Sends once right away, then lets the timer repeat at Rate sends per second. For example,
        /// a rate of 4 gives a 250 ms interval, 3 gives 333 ms after integer division, and 0 falls
        /// back to 1 ms.
        /// </summary>
        private void btnSendRepeatly_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsSendEnable)
            {
                return;
            }
            CommonData senddata = Data;

            if (Data.Content.Length == 0)
            {
                return;
            }

            SendData(senddata);
            int interval = 1;
            if (numRate.Value != 0)
            {
                interval = 1000 / Convert.ToInt32(numRate.Value);
            }

            timerRepeat.Interval = interval;
            timerRepeat.Enabled = true;
        }

        /// <summary>
        /// Data is rebuilt on every tick, so edits made to the fields while repeating are picked up
        /// by the next send.
        /// </summary>
        private void timerRepeat_Tick(object sender, EventArgs e)
        {
            if (IsSendEnable)
            {
                SendData(Data);
            }
        }

        private void numRate_ValueChanged(object sender, EventArgs e)
        {
            mConfig.Options.QuickSendRepeatRate = Convert.ToInt32(numRate.Value);
        }

        /// <summary>
        /// Each frame type enables only the fields it uses. The Set methods also call these mode
        /// switches directly.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((emApiFrameType)cmboType.SelectedIndex)
            { 
                case emApiFrameType.ATCommand:
                case emApiFrameType.ATCommandQueueParameterValue:
                    SwitchToATCommandMode();
                    break;
                case emApiFrameType.TransmitRequest64BitsAddr:
                case emApiFrameType.TransmitRequest16BitsAddr:
                    SwitchToTransmitMode();
                    break;
                case emApiFrameType.RemoteATCommand:
                    SwitchToRemoteATCommandMode();
                    break;
            }
        }
        /// <summary>
        /// Clears the payload and fixes the view format to HEX, because AT parameters are handled
        /// as hex text.
        /// </summary>
        private void SwitchToATCommandMode()
        {
            txtCommand.Enabled = true;
            numOption.Enabled = false;

            ctlZigBeeAddress1.Enabled = false;
            txtPara.Text = string.Empty;
            cmboShowFormat.SelectedIndex = (int)emViewFormat.Hex;
            cmboShowFormat.Enabled = false;
            lbPara.Text = "Parameters";
        }
        /// <summary>
        /// Leaves the format combo and its current choice alone, so RF data can be entered in any
        /// view format.
        /// </summary>
        private void SwitchToTransmitMode()
        {
            ctlZigBeeAddress1.Enabled = true;
            numOption.Enabled = true;
            txtPara.Text = string.Empty;
            txtCommand.Enabled = false;
            cmboShowFormat.Enabled = true;
            lbPara.Text = "RF Data";
        }
        private void SwitchToRemoteATCommandMode()
        {
            txtCommand.Enabled = true;
            numOption.Enabled = true;

            ctlZigBeeAddress1.Enabled = true;
            txtPara.Text = string.Empty;
            cmboShowFormat.SelectedIndex = (int)emViewFormat.Hex;
            cmboShowFormat.Enabled = false;
            lbPara.Text = "Parameters";
        }
        /// <summary>
        /// mPara.Format is the format the current text is written in. Hex or decimal text is
        /// checked first. On bad input the combo is set back with this handler detached, so the
        /// reset does not run this handler again.
        /// </summary>
        private void cmbShowFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mPara.Format == emViewFormat.Dec || mPara.Format == emViewFormat.Hex)
            {
                if (!CheckInstanceInputValid())
                {
                    cmboShowFormat.SelectedIndexChanged -= cmbShowFormat_SelectedIndexChanged;
                    cmboShowFormat.SelectedIndex = (int)mPara.Format;
                    cmboShowFormat.SelectedIndexChanged += cmbShowFormat_SelectedIndexChanged;
                    return;
                }
            }

            if (mConfig != null)
            {
                // Decodes the text with the old format, records the new one and shows the same
                // bytes again in the new format. Without a configuration nothing is converted, and
                // the text stays as typed under the new label.
                mPara.Content = CommonData.GetBytes(txtPara.Text, mPara.Format, mConfig.Options.GetCRString());
                mPara.Format = (emViewFormat)cmboShowFormat.SelectedIndex;
                txtPara.Text = mPara.GetViewString();
            }
        }

        /// <summary>
        /// On failure it shows the shared error message and selects the first invalid span, so the
        /// user sees where the input went wrong.
        /// </summary>
        private bool CheckInstanceInputValid()
        {
            HelpFunction.ValidateResult result = HelpFunction.CheckInput(txtPara.Text, mPara.Format);

            if (!result.IsValid)
            {
                MessageBox.Show(ConstDef.WrongInputMessage);
                txtPara.Select(result.StartPosition, result.Length);
                txtPara.Focus();
            }

            return result.IsValid;
        }

        private void btnSendRepeatly_Click_1(object sender, EventArgs e)
        {
            btnSendRepeatly_Click(sender, e);
        }

        /// <summary>
        /// Works from a copy of the frame built now for the first send, then sets the base class's
        /// sending flag and relabels the button so that it stops the repeats. The pacing follows
        /// the same Rate rule as the mouse-down handler.
        /// </summary>
        protected override void StartSendingRepeatedly()
        {
            if (!IsSendEnable)
            {
                return;
            }

            CommonData senddata = GetSendData();

            if (senddata.Content.Length == 0)
            {
                return;
            }

            SendData(senddata);
            int interval = 1;
            if (numRate.Value != 0)
            {
                interval = 1000 / Convert.ToInt32(numRate.Value);
            }

            timerRepeat.Interval = interval;
            timerRepeat.Enabled = true;

            mIsSending = true;
            btnSendRepeatly.Text = "Stop Sending";
        }

        private CommonData GetSendData()
        {
            return (CommonData)(Data.Copy());
        }

        /// <summary>
        /// Stops the timer, clears the sending flag and puts back the original button label.
        /// </summary>
        public override void StopSendingRepeatedly()
        {
            timerRepeat.Enabled = false;
            mIsSending = false;
            btnSendRepeatly.Text = "Send Repeatedly";
        }
    }
}
