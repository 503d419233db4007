/*
 * Checks raw ZigBee API frames and turns their contents into readable text. The constructor keeps
 * a private copy of the buffer in mData. Valid, GetFrameData, GetAtCommandResponseInfo and
 * GetDetailInfo each check the frame envelope again on that copy: start delimiter, a two-byte
 * big-endian length, and a trailing checksum byte. GetDetailInfo removes the envelope and passes
 * the inner frame data to GetFrameDetail, which dispatches on its first byte to one public decoder
 * per frame type. Each decoder reads fields at fixed offsets, shows the payload through CommonData
 * in hex, adds text or decimal when asked, and returns an empty string if the type byte does not
 * match.
 */
using System;
using System.Text;
using ZigBeeOp.Data;

namespace ZigBeeOp.ZigBee
{
    public class APIDataParser
    {
        #region Constructor/DistructorMethod
        /// <summary>
        /// Copies the caller's array so later changes to it cannot affect the parser. apiData must
        /// not be null, because reading apiData.Length on a null reference throws
        /// NullReferenceException before any check runs. An empty array is accepted here and only
        /// rejected later by the envelope checks.
        /// </summary>
        public APIDataParser(byte[] apiData)
        {
            mData = new byte[apiData.Length];
            Array.Copy(apiData, mData, apiData.Length);            
        }
        #endregion

        #region ProperyMethods
        /// <summary>
        /// True only when the buffer passes every envelope check: non-empty, starts with the
        /// delimiter, at least 6 bytes, a declared length that matches the buffer size, and a
        /// matching checksum. Each failed check returns false at once, so the checksum is computed
        /// only for buffers whose length is already consistent.
        /// </summary>
        public bool Valid
        {
            get
            {
                bool bRet = false;
                if (mData == null || mData.Length == 0)
                    return bRet;

                //check start delimiter
                if (mData[0] != 0x7E)
                    return bRet;

                // Six bytes is the shortest buffer checked further. Together with the size rule
                // below, this means the declared frame length must be at least 2.
                if (mData.Length < 6)
                    return bRet;

                //check length
                int frameLength = mData[1] * 256 + mData[2];
                // The buffer is delimiter, two length bytes, frameLength bytes of frame data, then
                // one checksum byte. For example, length bytes 0x00 0x05 give frameLength 5, so
                // the buffer must hold exactly 9 bytes.
                if (mData.Length != frameLength + 4)
                    return bRet;

                //check check sum
                byte[] frameData = new byte[frameLength];                
                Array.Copy(mData, 3, frameData, 0, frameLength);
                // The checksum covers only the frame data between the length bytes and the last
                // byte, not the delimiter or the length bytes themselves.
                byte[] sumBytes = ByteLib.CheckSum_FF_A_B(frameData);

                // Only the first byte returned by the checksum helper is compared, and it is
                // compared with the final byte of the buffer.
                if (sumBytes[0] != mData[mData.Length - 1])
                    return bRet;

                bRet = true;
                return bRet;                
            }
        }
        #endregion

        #region PublicMethods
        /// <summary>
        /// Returns a fresh copy of the frame data without delimiter, length bytes or checksum, or
        /// null when the declared length does not match the buffer size. It does not check the
        /// delimiter or the checksum, so call Valid first when those matter. It reads bytes 1 and 2
        /// straight away, so the buffer must hold at least three bytes.
        /// </summary>
        public byte[] GetFrameData()
        {
            //check length
            int frameLength = mData[1] * 256 + mData[2];
            // This is the same size rule as in Valid: declared length plus 4 must equal the buffer
            // length exactly. A longer or shorter buffer gives null instead of a partial frame.
            if (mData.Length != frameLength + 4)
                return null;

            byte[] frameData = new byte[frameLength];
            Array.Copy(mData, 3, frameData, 0, frameLength);
            return frameData;
        }
        
        /// <summary>
        /// Runs the full envelope checks again and returns null on the first failure. Only when
        /// they all pass does it build a response object from the inner frame data. The frame-type
        /// byte is not checked here, so any valid frame is handed to the response object.
        /// </summary>
        public ATCommandResponseInfo GetAtCommandResponseInfo()
        {
            ATCommandResponseInfo info = null;

            if (mData == null || mData.Length == 0)
                return info;

            //check start delimiter
            if (mData[0] != 0x7E)
                return info;

            if (mData.Length < 6)
                return info;

            //check length
            int frameLength = mData[1] * 256 + mData[2];
            if (mData.Length != frameLength + 4)
                return info;

            byte[] frameData = new byte[frameLength];
            Array.Copy(mData, 3, frameData, 0, frameLength);

            byte[] sumBytes = ByteLib.CheckSum_FF_A_B(frameData);

            if (sumBytes[0] != mData[mData.Length - 1])
                return info;

            // Receives the frame data without the envelope, so index 0 of what the response object
            // sees is the frame-type byte.
            info = this.GetATCommandResponseInfo(frameData);
            return info;
        }
        
         /// <summary>
         /// Builds the text shown for the whole buffer. It always begins with a hex dump of the raw
         /// bytes when the buffer is non-empty, followed either by the message for the first failed
         /// envelope check or by the decoded frame detail. The format argument is used only for the
         /// decoded frame, never for the dump.
         /// </summary>
         public string GetDetailInfo(emViewFormat fmt)
        {
            string strInfo = string.Empty;
            try
            {
                if (mData == null)
                    return strInfo;

                if (mData.Length == 0)
                    return strInfo;

                // The dump line ends with a bare carriage return, and any error text or frame
                // detail follows it directly.
                strInfo = "Data Parsed: " + CommonData.GetViewString(mData,emViewFormat.Hex) + "\r";


                //check start delimiter
                if (mData[0] != 0x7E)
                {
                    strInfo += "Wrong Data";
                    return strInfo;
                }

                if (mData.Length < 6)
                {
                    strInfo += "Incomplete Data Package";
                    return strInfo;
                }

                //check length
                int frameLength = mData[1] * 256 + mData[2];
                if (mData.Length != frameLength + 4)
                {
                    strInfo += "Data Length is not correct";
                    return strInfo;
                }

                byte[] frameData = new byte[frameLength];
                Array.Copy(mData, 3, frameData, 0, frameLength);

                byte[] sumBytes = ByteLib.CheckSum_FF_A_B(frameData);

                if (sumBytes[0] != mData[mData.Length - 1])
                {
                    strInfo += "Check Summary Error";
                    return strInfo;
                }

                strInfo += this.GetFrameDetail(frameData,fmt);
            }
            catch (Exception)
            {
                // Any exception in the checks or in a frame decoder replaces the whole result, hex
                // dump included, with this fixed message. Decoders that read past the end of a
                // short frame therefore show up here and do not reach the caller.
                strInfo = "Get Detail Info Error";
            }


            return strInfo;
        }
        
        /// <summary>
        /// data is frame data without the envelope, and data[0] is its frame-type byte. Each branch
        /// hands the same array to one decoder, and every decoder checks that byte again. data must
        /// hold at least one byte, because data[0] is read before any length check.
        /// </summary>
        public string GetFrameDetail(byte[] data,emViewFormat fmt)
        {
            string strInfo = string.Empty;
            switch (data[0])
            {
                case (byte)emFrameType.TxRequest64Bits:
                    strInfo = this.GetTXRequest64BitsAddrInfo(data,fmt);
                    break;
                case (byte)emFrameType.TxRequest16Bits:
                    strInfo = this.GetTXRequest16BitsAddrInfo(data,fmt);
                    break;
                case (byte)emFrameType.ATCommand:
                    strInfo = this.GetATCommandInfo(data,fmt);
                    break;
                case (byte)emFrameType.AtCommandQueueParaV:
                    strInfo = this.GetATCommandQueueParameterValueInfo(data,fmt);
                    break;
                case (byte)emFrameType.ZigBeeTxRequest:
                    strInfo = this.GetTXRequestInfo(data,fmt);
                    break;
                case (byte)emFrameType.ExplicitAddressZigBeeCommand:
                    strInfo = this.GetExplicitAddressZigBeeCommand(data,fmt);
                    break;
                case (byte)emFrameType.RemoteATCommandRequest:
                    strInfo = this.GetRemoteATCommandInfo(data, fmt);
                    break;
                case (byte)emFrameType.RxPacket64Bits:
                    strInfo = this.GetRXPacket64BitsAddrInfo(data,fmt);
                    break;
                case (byte)emFrameType.RxPacket16Bits:
                    strInfo = this.GetRXPacket16BitsAddrInfo(data,fmt);
                    break;
                case (byte)emFrameType.IoDataSampleRxIndicator64Bits:
                    strInfo = this.GetRXIOPacket64BitsAddrInfo(data,fmt);
                    break;
                case (byte)emFrameType.IoDataSampleRxIndicator16Bits:
                    strInfo = this.GetRXIOPacket16BitsAddrInfo(data,fmt);
                    break;
                case (byte)emFrameType.ATCommandResponse:
                    strInfo = this.GetATCommandResponseInfoString(data,fmt);
                    break;
                case (byte)emFrameType.TransmitStatus:
                    strInfo = this.GetTransmitStatusInfo(data);
                    break;
                case (byte)emFrameType.ModemStatus:
                    strInfo = this.GetModemStatusInfo(data);
                    break;
                case (byte)emFrameType.TransmitStatus8B:
                    strInfo = this.GetTransmitStatusInfoOf_0x8B(data);
                    break;
                case (byte)emFrameType.ReceivePacket:
                    strInfo = this.GetRXPacket(data,fmt);
                    break;
                case (byte)emFrameType.ExplicitAddressZigBeeRxIndicator:
                    strInfo = this.GetExplicitAddressZigBeeRxIndicator(data,fmt);
                    break;
                case (byte)emFrameType.IoDataSampleRxIndicator:
                    strInfo = this.GetZigBeeIODataSampleRxIndicator(data,fmt);
                    break;
                case (byte)emFrameType.XbeeSensorReadIndicator:
                    strInfo = this.GetXBeeSensorReadIndicator(data);
                    break;
                case (byte)emFrameType.NodeIdentificationIndicator:
                    strInfo = this.GetNodeIdentificationIndicator(data);
                    break;
                case (byte)emFrameType.RemoteATCommandResponse:
                    strInfo = this.GetRemoteATCommandResponseInfo(data);
                    break;
                // Type bytes that no case matches get a fixed message and no further decoding.
                default:
                    strInfo = "Unknow Zigbee data frame";
                    break;
            }
            return strInfo;
        }

        /// <summary>
        /// Decodes a two-byte modem status frame: type byte, then status byte. The result is "Modem
        /// Status" followed by one status line.
        /// </summary>
        public string GetModemStatusInfo(byte[] data)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.ModemStatus)
                return strInfo;

            // The status byte is used directly as an index into this table. Only values 0 to 6
            // have an entry; a larger value is shown as its hex code.
            string[] statusDefines = new string[]{
                                                     "Hardware reset",
                                                     "Watchdog timer reset",
                                                     "Associated",
                                                     "Disassociated",
                                                     "Synchronization Lost(Beacon-enabled only)",
                                                     "Coordinator realignment",
                                                     "Coordinator started"
                                                 };

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Modem Status");
            // For example, a status byte of 2 shows "Associated", and 0x10 shows "0x10" because it
            // is past the seven table entries.
            sb.AppendLine("Status: " + (data[1] < statusDefines.Length ? statusDefines[data[1]] : string.Format("0x{0:X2}", data[1])));
            return sb.ToString();
        }

        /// <summary>
        /// Layout: [0] type, [1] frame ID, [2] and [3] the two command characters, and from [4] an
        /// optional parameter. The frame must be at least 4 bytes long. With exactly 4 bytes the
        /// parameter is empty, and with fewer the array size goes negative and the allocation
        /// throws.
        /// </summary>
        public string GetATCommandInfo(byte[] data,emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.ATCommand)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("AT Command");
            sb.AppendLine(String.Format("Frame ID: 0x{0:X2}",data[1]));
            // Each command byte is turned into one character by its numeric value, so 0x4E 0x49
            // prints as "NI".
            sb.AppendLine(String.Format("Command: {0}{1}", Convert.ToChar(data[2]), Convert.ToChar(data[3])));            
            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 4];
            Array.Copy(data, 4, cmData.Content, 0, data.Length - 4);
            // The hex line is always written. Text or Dec adds one more line, and any other format
            // adds nothing.
            sb.AppendLine(string.Format("Para(Hex):{0}",cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Para(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Para(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Same byte layout and length rule as GetATCommandInfo. Only the heading differs, and the
        /// parameter is written once as a "Para" hex line before the usual "Para(Hex)" line.
        /// </summary>
        public string GetATCommandQueueParameterValueInfo(byte[] data,emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.AtCommandQueueParaV)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("AT Command Queue Parameter Value");
            sb.AppendLine(String.Format("Frame ID: 0x{0:X2}", data[1]));
            sb.AppendLine(String.Format("Command: {0}{1}", Convert.ToChar(data[2]), Convert.ToChar(data[3])));
            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 4];
            Array.Copy(data, 4, cmData.Content, 0, data.Length - 4);
            sb.AppendLine(String.Format("Para: {0} ", cmData.GetHexString()));
            sb.AppendLine(string.Format("Para(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Para(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Para(Dec):{0}", cmData.GetDecString()));
            return sb.ToString();
        }

        /// <summary>
        /// Wraps Init on a new response object. It does not check the frame type, so callers must
        /// make sure data really is an AT command response, as GetATCommandResponseInfoString does.
        /// </summary>
        public ATCommandResponseInfo GetATCommandResponseInfo(byte[] data)
        {
            ATCommandResponseInfo info = new ATCommandResponseInfo();
            info.Init(data);
            return info;
        }

        /// <summary>
        /// Returns the response object's ToString text only when the type byte matches, and an
        /// empty string otherwise. The format argument does not affect the output.
        /// </summary>
        public string GetATCommandResponseInfoString(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.ATCommandResponse)
                return strInfo;

            strInfo = this.GetATCommandResponseInfo(data).ToString();
            return strInfo;
        }

        /// <summary>
        /// Layout: [0] type, [1] frame ID, [2..9] 64-bit destination, [10] options, [11..] payload.
        /// The frame needs at least 11 bytes for the payload size to be zero or more.
        /// </summary>
        public string GetTXRequest64BitsAddrInfo(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.TxRequest64Bits)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Transmit Request 64 Bits Address");
            sb.AppendLine(String.Format("Frame ID: 0x{0:X2}", data[1]));
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 2, addr.Addr64Bits, 0, 8);
            sb.AppendLine(String.Format("Address: {0}", addr.Get64BitsAddressShowString()));
            sb.AppendLine(String.Format("Options: 0x{0:X2}", data[10]));
            CommonData cmData = new CommonData();
            // The payload is everything after the options byte. For example, a 15-byte frame gives
            // a 4-byte payload starting at index 11.
            cmData.Content = new byte[data.Length - 11];
            Array.Copy(data, 11, cmData.Content, 0, data.Length - 11);
            sb.AppendLine(string.Format("Data(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Data(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Data(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Layout: [0] type, [1] frame ID, [2..3] 16-bit destination, [4] options, [5..] payload.
        /// The frame must hold at least 5 bytes.
        /// </summary>
        public string GetTXRequest16BitsAddrInfo(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.TxRequest16Bits)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Transmit Request 16 Bits Address");
            sb.AppendLine(String.Format("Frame ID: 0x{0:X2}", data[1]));
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 2, addr.Addr16Bits, 0, 2);
            sb.AppendLine(String.Format("Address: {0}", addr.Get16BitsAddressShowString()));
            sb.AppendLine(String.Format("Options: 0x{0:X2}", data[4]));
            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 5];
            Array.Copy(data, 5, cmData.Content, 0, data.Length - 5);
            sb.AppendLine(string.Format("Data(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Data(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Data(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Layout: [0] type, [1] frame ID, [2..9] 64-bit destination, [10..11] 16-bit network
        /// address, [12] broadcast radius, [13] options, [14..] payload. A 14-byte frame therefore
        /// carries an empty payload.
        /// </summary>
        public string GetTXRequestInfo(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.ZigBeeTxRequest)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ZigBee Transmit Request");
            sb.AppendLine(String.Format("Frame ID: 0x{0:X2}", data[1]));
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 2, addr.Addr64Bits, 0, 8);
            Array.Copy(data, 10, addr.Addr16Bits, 0, 2);
            sb.AppendLine(String.Format("64Bits Destination Address: {0}", addr.Get64BitsAddressShowString()));
            sb.AppendLine(String.Format("16Bits Destination Network Address: {0}", addr.Get16BitsAddressShowString()));
            sb.AppendLine(String.Format("Broadcast Radius: 0x{0:X2}", data[12]));
            sb.AppendLine(String.Format("Options: 0x{0:X2}", data[13]));
            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 14];
            Array.Copy(data, 14, cmData.Content, 0, data.Length - 14);
            sb.AppendLine(string.Format("Data(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Data(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Data(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Layout: [0] type, [1] frame ID, [2] delivery status. Status values the switch does not
        /// list are shown as "Unknown" next to their hex code.
        /// </summary>
        public string GetTransmitStatusInfo(byte[] data)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.TransmitStatus)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Transmit Status");
            // This frame ID is printed in decimal, unlike the "0x" hex form used by most other
            // decoders in this class.
            sb.AppendLine(String.Format("Frame ID: {0}", data[1]));
            string strStatus = "Unknown";
            switch (data[2])
            {
                case 0:
                    strStatus = "Success";
                    break;
                case 1:
                    strStatus = "No ACK(Ackknowledgement) received";
                    break;
                case 2:
                    strStatus = "CCA Failure";
                    break;
                case 3:
                    strStatus = "Purged";
                    break;
                case 21:
                    strStatus = "Invalid destination endpoint";
                    break;
                case 33:
                    strStatus = "Network ACK Failure";
                    break;
                case 34:
                    strStatus = "Not Joined to Network";
                    break;
                case 35:
                    strStatus = "Self-addressed";
                    break;
                case 36:
                    strStatus = "Address Not Found";
                    break;
                case 37:
                    strStatus = "Route Not Found";
                    break;
            }
            // The case labels are decimal but the output is hex. For example, status 33 prints
            // "Delivery Status: 0x21 = Network ACK Failure", and 21 prints as 0x15.
            sb.AppendLine(String.Format("Delivery Status: 0x{0:X2} = {1}", data[2], strStatus));
            return sb.ToString();
        }

        /// <summary>
        /// Layout: [0] type, [1] frame ID, [2..9] 64-bit address, [10..11] network address, [12]
        /// source endpoint, [13] destination endpoint, [14..15] cluster ID, [16..17] profile ID,
        /// [18] broadcast radius, [19] options, [20..] payload. Cluster and profile are printed
        /// high byte first, so bytes 0x00 0x11 show as "0x0011".
        /// </summary>
        public string GetExplicitAddressZigBeeCommand(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            //CMD:0x11
            if (data[0] != (byte)emFrameType.ExplicitAddressZigBeeCommand)
                return strInfo;
            
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Explicit Addressing ZigBee Command");
            sb.AppendFormat("Frame ID: 0x{0:X2}", data[1]).AppendLine();
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 2, addr.Addr64Bits, 0, 8);
            Array.Copy(data, 10, addr.Addr16Bits, 0, 2);
            sb.AppendFormat("64 Bits Address: {0}", addr.Get64BitsAddressShowString()).AppendLine();
            sb.AppendFormat("16 Bits Network Address: {0}", addr.Get16BitsAddressShowString()).AppendLine();

            //Source endPoint
            sb.AppendFormat("Source Endpoint: 0x{0:X2}", data[12]).AppendLine();

            //Destination Endpoint
            sb.AppendFormat("Destination Endpoint: 0x{0:X2}", data[13]).AppendLine();

            //cluster id
            sb.AppendFormat("Cluster ID: 0x{0:X2}{1:X2}", data[14], data[15]).AppendLine();

            //profile id
            sb.AppendFormat("Profile ID: 0x{0:X2}{1:X2}", data[16], data[17]).AppendLine();

            //broadcast radius
            sb.AppendFormat("Broadcast Radius: 0x{0:X2}", data[18]).AppendLine();

            //option
            sb.AppendFormat("Options: 0x{0:X2}", data[19]).AppendLine();

            // Everything from index 20 on is payload. A frame must hold at least 20 bytes, and
            // exactly 20 gives an empty data line.
            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 20];
            Array.Copy(data, 20, cmData.Content, 0, data.Length - 20);
            sb.AppendLine(string.Format("Data(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Data(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Data(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// This received frame has no frame ID, so every field sits one byte earlier than in the
        /// explicit command. Layout: [1..8] 64-bit source, [9..10] network address, [11] source
        /// endpoint, [12] destination endpoint, [13..14] cluster, [15..16] profile, [17] options,
        /// [18..] payload.
        /// </summary>
        public string GetExplicitAddressZigBeeRxIndicator(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            //CMD:0x91
            if (data[0] != (byte)emFrameType.ExplicitAddressZigBeeRxIndicator)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ZigBee Explicit Rx Indicator");
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 1, addr.Addr64Bits, 0, 8);
            Array.Copy(data, 9, addr.Addr16Bits, 0, 2);
            sb.AppendFormat("64 Bits Address: {0}", addr.Get64BitsAddressShowString()).AppendLine();
            sb.AppendFormat("16 Bits Network Address: {0}", addr.Get16BitsAddressShowString()).AppendLine();

            //Source endPoint
            sb.AppendFormat("Source Endpoint: 0x{0:X2}", data[11]).AppendLine();

            //Destination Endpoint
            sb.AppendFormat("Destination Endpoint: 0x{0:X2}", data[12]).AppendLine();

            //cluster id
            sb.AppendFormat("Cluster ID: 0x{0:X2}{1:X2}", data[13], data[14]).AppendLine();

            //profile id
            sb.AppendFormat("Profile ID: 0x{0:X2}{1:X2}", data[15], data[16]).AppendLine();

            //option
            sb.AppendFormat("Options: 0x{0:X2}", data[17]).AppendLine();

            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 18];
            Array.Copy(data, 18, cmData.Content, 0, data.Length - 18);
            sb.AppendLine(string.Format("Data(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Data(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Data(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Layout: [0] type, [1..8] 64-bit source, [9..10] network address, [11] options, [12..]
        /// payload. The frame must hold at least 12 bytes.
        /// </summary>
        public string GetRXPacket(byte[] data,emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.ReceivePacket)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ZigBee Receive Packet");
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 1, addr.Addr64Bits, 0, 8);
            Array.Copy(data, 9, addr.Addr16Bits, 0, 2);
            sb.AppendLine(String.Format("64 Bits Address: {0}", addr.Get64BitsAddressShowString()));
            sb.AppendLine(String.Format("16 Bits Network Address: {0}", addr.Get16BitsAddressShowString()));
            sb.AppendLine(String.Format("Options: 0x{0:X2}", data[11]));
            // The two option bits are tested separately, so options 0x03 adds both lines and 0x00
            // adds neither, after the raw options value.
            if ((data[11] & 0x01) > 0)
                sb.AppendLine("Packet Acknowledged");
            if ((data[11] & 0x02) > 0)
                sb.AppendLine("Packet was a broadcast packet");

            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 12];
            Array.Copy(data, 12, cmData.Content, 0, data.Length - 12);
            sb.AppendLine(string.Format("Data(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Data(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Data(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Layout: [0] type, [1..8] 64-bit source, [9] signal strength byte shown raw in hex, [10]
        /// options, [11..] payload.
        /// </summary>
        public string GetRXPacket64BitsAddrInfo(byte[] data,emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.RxPacket64Bits)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("RX(Receive) Packet 64 Bits Address");
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 1, addr.Addr64Bits, 0, 8);
            sb.AppendLine(String.Format("Address: {0}", addr.Get64BitsAddressShowString()));
            sb.AppendLine(String.Format("RSSI(0dBm) 0x{0:X2}", data[9]));
            sb.AppendLine(String.Format("Options: 0x{0:X2}", data[10]));

            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 11];
            Array.Copy(data, 11, cmData.Content, 0, data.Length - 11);
            sb.AppendLine(string.Format("Data(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Data(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Data(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Layout: [0] type, [1..2] 16-bit source, [3] signal strength byte in raw hex, [4]
        /// options, [5..] payload. The frame must hold at least 5 bytes.
        /// </summary>
        public string GetRXPacket16BitsAddrInfo(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.RxPacket16Bits)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("RX(Receive) Packet 16 Bits Address");
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 1, addr.Addr16Bits, 0, 2);
            sb.AppendLine(String.Format("Address: {0}", addr.Get16BitsAddressShowString()));
            sb.AppendLine(String.Format("RSSI(0dBm) 0x{0:X2}", data[3]));
            sb.AppendLine(String.Format("Options: 0x{0:X2}", data[4]));

            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 5];
            Array.Copy(data, 5, cmData.Content, 0, data.Length - 5);
            sb.AppendLine(string.Format("Data(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Data(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Data(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Decodes one I/O sample set from a 16-bit-addressed frame. Layout: [1..2] source, [3]
        /// signal strength, [4] options, [5] sample count, [6..7] channel mask, then sample bytes
        /// from [8]. Only the first set is decoded, whatever the count at [5] says, and the format
        /// argument is not read. There is no try block here, so a short frame throws to the caller,
        /// such as GetDetailInfo.
        /// </summary>
        public string GetRXIOPacket16BitsAddrInfo(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.IoDataSampleRxIndicator16Bits)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("RX(Receive) IO Packet 16 Bits Address");
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 1, addr.Addr16Bits, 0, 2);
            sb.AppendLine(String.Format("Address: {0}", addr.Get16BitsAddressShowString()));
            sb.AppendLine(String.Format("RSSI(0dBm) 0x{0:X2}", data[3]));
            sb.AppendLine(String.Format("Options: 0x{0:X2}", data[4]));
            sb.AppendLine(String.Format("Total Number of Samples: 0x{0:X2}", data[5]));

            sb.AppendLine(String.Format("Channel Indicator: "));
            bool bDigital = false;
            // The digital group is present when bit 0 of [6] or any bit of [7] is set. Its two
            // bytes are then [8] and [9]: D0 to D7 come from [9] bit by bit, and D8 from bit 0 of
            // [8].
            if ((data[6] & 0x01) > 0 || data[7] > 0)
            {
                sb.Append(String.Format("   D0:({0}) ", (data[9] & 0x01) > 0 ? "1" : "0"));
                sb.Append(String.Format("D1:({0}) ", (data[9] & 0x02) > 0 ? "1" : "0"));
                sb.Append(String.Format("D2:({0}) ", (data[9] & 0x04) > 0 ? "1" : "0"));
                sb.Append(String.Format("D3:({0}) ", (data[9] & 0x08) > 0 ? "1" : "0"));
                sb.Append(String.Format("D4:({0}) ", (data[9] & 0x10) > 0 ? "1" : "0"));
                sb.Append(String.Format("D5:({0}) ", (data[9] & 0x20) > 0 ? "1" : "0"));
                sb.Append(String.Format("D6:({0}) ", (data[9] & 0x40) > 0 ? "1" : "0"));
                sb.Append(String.Format("D7:({0}) ", (data[9] & 0x80) > 0 ? "1" : "0"));
                sb.Append(String.Format("D8:({0}) ", (data[8] & 0x01) > 0 ? "1" : "0"));
                sb.AppendLine();
                bDigital = true;
            }

            // index skips the two digital bytes only when they were printed. Analog samples then
            // follow in channel order A0 to A5, and each enabled channel uses two bytes. For
            // example, [6]=0x06 with [7]=0 reads A0 from [8..9] and A1 from [10..11].
            int index = bDigital == false ? 0 : 2;
            if ((data[6] & 0x02) > 0)
            {
                // Each sample is two bytes, high byte first. The {2,4:d} format right-aligns the
                // decimal value to four characters.
                int sample = data[8 + index] * 256 + data[8 + index + 1];
                // The raw value is divided by 310 to get the volts shown. For example, 0x0136 is
                // 310 and prints 1.000, and 0x03FF is 1023 and prints 3.300.
                double dbValue = sample * (1.0 / 310.0);
                sb.AppendLine(String.Format("   A0:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                    data[8 + index], data[8 + index + 1], sample, dbValue.ToString("0.000")));
                index += 2;
            }

            if ((data[6] & 0x04) > 0)
            {
                int sample = data[8 + index] * 256 + data[8 + index + 1];
                double dbValue = sample * (1.0 / 310.0);
                sb.AppendLine(String.Format("   A1:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                    data[8 + index], data[8 + index + 1], sample, dbValue.ToString("0.000")));
                index += 2;
            }

            if ((data[6] & 0x08) > 0)
            {
                int sample = data[8 + index] * 256 + data[8 + index + 1];
                double dbValue = sample * (1.0 / 310.0);
                sb.AppendLine(String.Format("   A2:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                    data[8 + index], data[8 + index + 1], sample, dbValue.ToString("0.000")));
                index += 2;
            }

            if ((data[6] & 0x10) > 0)
            {
                int sample = data[8 + index] * 256 + data[8 + index + 1];
                double dbValue = sample * (1.0 / 310.0);
                sb.AppendLine(String.Format("   A3:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                    data[8 + index], data[8 + index + 1], sample, dbValue.ToString("0.000")));
                index += 2;
            }

            if ((data[6] & 0x20) > 0)
            {
                int sample = data[8 + index] * 256 + data[8 + index + 1];
                double dbValue = sample * (1.0 / 310.0);
                sb.AppendLine(String.Format("   A4:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                    data[8 + index], data[8 + index + 1], sample, dbValue.ToString("0.000")));
                index += 2;
            }

            if ((data[6] & 0x40) > 0)
            {
                int sample = data[8 + index] * 256 + data[8 + index + 1];
                double dbValue = sample * (1.0 / 310.0);
                sb.AppendLine(String.Format("   A5:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                    data[8 + index], data[8 + index + 1], sample, dbValue.ToString("0.000")));
                index += 2;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same decoding as the 16-bit variant, but the 8-byte source address moves every later
        /// field six bytes on. Layout: [9] signal strength, [10] options, [11] sample count,
        /// [12..13] mask, [14..15] digital bytes, with analog samples from [14] plus the digital
        /// skip.
        /// </summary>
        public string GetRXIOPacket64BitsAddrInfo(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            try
            {
                if (data[0] != (byte)emFrameType.IoDataSampleRxIndicator64Bits)
                    return strInfo;

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("RX(Receive) IO Packet 64 Bits Address");
                ZigBeeAddress addr = new ZigBeeAddress();
                Array.Copy(data, 1, addr.Addr64Bits, 0, 8);
                sb.AppendLine(String.Format("Address: {0}", addr.Get64BitsAddressShowString()));
                sb.AppendLine(String.Format("RSSI(0dBm) 0x{0:X2}", data[9]));
                sb.AppendLine(String.Format("Options: 0x{0:X2}", data[10]));
                sb.AppendLine(String.Format("Total Number of Samples: 0x{0:X2}", data[11]));

                sb.AppendLine(String.Format("Channel Indicator: "));
                bool bDigital = false;
                // The digital group is present when bit 0 of [12] or any bit of [13] is set. D0 to
                // D7 are taken from [15], and D8 from bit 0 of [14].
                if ((data[12] & 0x01) > 0 || data[13] > 0)
                {
                    sb.Append(String.Format("   D0:({0}) ", (data[15] & 0x01) > 0 ? "1" : "0"));
                    sb.Append(String.Format("D1:({0}) ", (data[15] & 0x02) > 0 ? "1" : "0"));
                    sb.Append(String.Format("D2:({0}) ", (data[15] & 0x04) > 0 ? "1" : "0"));
                    sb.Append(String.Format("D3:({0}) ", (data[15] & 0x08) > 0 ? "1" : "0"));
                    sb.Append(String.Format("D4:({0}) ", (data[15] & 0x10) > 0 ? "1" : "0"));
                    sb.Append(String.Format("D5:({0}) ", (data[15] & 0x20) > 0 ? "1" : "0"));
                    sb.Append(String.Format("D6:({0}) ", (data[15] & 0x40) > 0 ? "1" : "0"));
                    sb.Append(String.Format("D7:({0}) ", (data[15] & 0x80) > 0 ? "1" : "0"));
                    sb.Append(String.Format("D8:({0}) ", (data[14] & 0x01) > 0 ? "1" : "0"));
                    sb.AppendLine();
                    bDigital = true;
                }

                // As in the 16-bit version, index is 2 when digital bytes are present. For
                // example, with digital present and A0 enabled, A0 is read from [16..17].
                int index = bDigital == false ? 0 : 2;
                if ((data[12] & 0x02) > 0)
                {
                    int sample = data[14 + index] * 256 + data[14 + index + 1];
                    double dbValue = sample * (1.0 / 310.0);
                    sb.AppendLine(String.Format("   A0:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                        data[14 + index], data[14 + index + 1], sample, dbValue.ToString("0.000")));
                    index += 2;
                }

                if ((data[12] & 0x04) > 0)
                {
                    int sample = data[14 + index] * 256 + data[14 + index + 1];
                    double dbValue = sample * (1.0 / 310.0);
                    sb.AppendLine(String.Format("   A1:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                        data[14 + index], data[14 + index + 1], sample, dbValue.ToString("0.000")));
                    index += 2;
                }

                if ((data[12] & 0x08) > 0)
                {
                    int sample = data[14 + index] * 256 + data[14 + index + 1];
                    double dbValue = sample * (1.0 / 310.0);
                    sb.AppendLine(String.Format("   A2:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                        data[14 + index], data[14 + index + 1], sample, dbValue.ToString("0.000")));
                    index += 2;
                }

                if ((data[12] & 0x10) > 0)
                {
                    int sample = data[14 + index] * 256 + data[14 + index + 1];
                    double dbValue = sample * (1.0 / 310.0);
                    sb.AppendLine(String.Format("   A3:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                        data[14 + index], data[14 + index + 1], sample, dbValue.ToString("0.000")));
                    index += 2;
                }

                if ((data[12] & 0x20) > 0)
                {
                    int sample = data[14 + index] * 256 + data[14 + index + 1];
                    double dbValue = sample * (1.0 / 310.0);
                    sb.AppendLine(String.Format("   A4:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                        data[14 + index], data[14 + index + 1], sample, dbValue.ToString("0.000")));
                    index += 2;
                }

                if ((data[12] & 0x40) > 0)
                {
                    int sample = data[14 + index] * 256 + data[14 + index + 1];
                    double dbValue = sample * (1.0 / 310.0);
                    sb.AppendLine(String.Format("   A5:(0x{0:X2}{1:X2})({2,4:d}) [{3}v/ref:3.3v] ",
                        data[14 + index], data[14 + index + 1], sample, dbValue.ToString("0.000")));
                    index += 2;
                }

                strInfo = sb.ToString();
            }
            catch (Exception)
            {
                // Unlike the 16-bit variant, this method catches its own exceptions, so a frame
                // too short for its mask gives "Parse Error" and the exception never reaches
                // GetDetailInfo.
                strInfo = "Parse Error";
            }

            return strInfo;
        }

        /// <summary>
        /// Layout: [0] type, [1] frame ID, [2..9] 64-bit destination, [10..11] network address,
        /// [12] command options, [13..14] the two command characters, [15..] parameter. The frame
        /// must hold at least 15 bytes.
        /// </summary>
        public string GetRemoteATCommandInfo(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.RemoteATCommandRequest)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Remote AT Command");
            sb.AppendLine(String.Format("Frame ID: 0x{0:X2}", data[1]));
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 2, addr.Addr64Bits, 0, 8);
            Array.Copy(data, 10, addr.Addr16Bits, 0, 2);
            sb.AppendLine(String.Format("64Bits Destination Address: {0}", addr.Get64BitsAddressShowString()));
            sb.AppendLine(String.Format("16Bits Destination Network Address: {0}", addr.Get16BitsAddressShowString()));
            sb.AppendLine(String.Format(" Command Options: 0x{0:X2}", data[12]));
            sb.AppendLine(String.Format("Command: {0}{1}", Convert.ToChar(data[13]), Convert.ToChar(data[14])));
            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 15];
            Array.Copy(data, 15, cmData.Content, 0, data.Length - 15);
            sb.AppendLine(string.Format("Para(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Para(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Para(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Layout: [1] frame ID, [2..9] 64-bit remote address, [10..11] network address, [12..13]
        /// command characters, [14] status, [15..] returned parameter. The frame must hold at least
        /// 15 bytes. It takes no format argument, so the parameter is always shown as hex only.
        /// </summary>
        public string GetRemoteATCommandResponseInfo(byte[] data)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.RemoteATCommandResponse)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Remote AT Command Response");
            sb.AppendLine(String.Format("Frame ID: 0x{0:X2}", data[1]));
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 2, addr.Addr64Bits, 0, 8);
            Array.Copy(data, 10, addr.Addr16Bits, 0, 2);
            sb.AppendLine(String.Format("64Bits Remote Module Address: {0}", addr.Get64BitsAddressShowString()));
            sb.AppendLine(String.Format("16Bits Remote Module Network Address: {0}", addr.Get16BitsAddressShowString()));
            sb.AppendLine(String.Format("Command: {0}{1}", Convert.ToChar(data[12]), Convert.ToChar(data[13])));
            string strStatus = "Unknown";
            switch (data[14])
            {
                case 0x00:
                    strStatus = "OK";
                    break;
                case 0x01:
                    strStatus = "Error";
                    break;
                case 0x02:
                    strStatus = "Invalid Command";
                    break;
                case 0x03:
                    strStatus = "Invalid Parameter";
                    break;
            }
            // Only status values 0 to 3 have names. For example, 0x04 prints "0x04 = Unknown".
            sb.AppendLine(String.Format(" Status: 0x{0:X2} = {1}", data[14], strStatus));
            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - 15];
            Array.Copy(data, 15, cmData.Content, 0, data.Length - 15);
            sb.AppendLine(String.Format("Para: {0} ", cmData.GetHexString()));
            return sb.ToString();
        }

        /// <summary>
        /// Layout: [1] frame ID in decimal, [2..3] 16-bit network address printed high byte first,
        /// [4] retry count, [5] delivery status, [6] discovery status. Both status fields fall back
        /// to "Unknown" for values the switch does not list, and the frame needs at least 7 bytes.
        /// </summary>
        public string GetTransmitStatusInfoOf_0x8B(byte[] data)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.TransmitStatus8B)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Transmit Status");
            // The frame ID is printed in decimal here as well, like GetTransmitStatusInfo.
            sb.AppendLine(String.Format("Frame ID: {0}", data[1]));
            sb.AppendLine(string.Format("Network Address :0x{0:X2}{1:X2}", data[2], data[3]));
            sb.AppendLine(String.Format("Retries: 0x{0:X2}", data[4]));
            string strStatus = "Unknown";
            switch (data[5])
            {
                case 0:
                    strStatus = "Success";
                    break;
                case 2:
                    strStatus = "CCA Failure";
                    break;
                case 21:
                    strStatus = "Invalid destination endpoint";
                    break;
                case 33:
                    strStatus = "Network ACK Failure";
                    break;
                case 34:
                    strStatus = "Not Joined to Network";
                    break;
                case 35:
                    strStatus = "Self-addressed";
                    break;
                case 36:
                    strStatus = "Address Not Found";
                    break;
                case 37:
                    strStatus = "Route Not Found";
                    break;
            }
            sb.AppendLine(String.Format("Delivery Status: 0x{0:X2} = {1}", data[5], strStatus));
            // strStatus is reset so that an unlisted discovery value does not keep the delivery
            // status text.
            strStatus = "Unknown";
            switch (data[6])
            {
                case 0:
                    strStatus = "No Discovery Overhead";
                    break;
                case 1:
                    strStatus = "Address Discovery";
                    break;
                case 2:
                    strStatus = "Route Discovery";
                    break;
                case 3:
                    strStatus = "Address and Route Discovery";
                    break;
            }
            sb.AppendLine(String.Format("Discovery Status: 0x{0:X2} = {1}", data[6], strStatus));
            return sb.ToString();
        }

        /// <summary>
        /// Layout: [1..8] 64-bit source, [9..10] network address, [11] receive options, [12] sample
        /// count, [13..14] digital channel mask, [15] analog channel mask, then optional digital
        /// values and the remaining sample bytes. Analog samples are not split per channel: all
        /// bytes after the digital values are shown as one payload.
        /// </summary>
        public string GetZigBeeIODataSampleRxIndicator(byte[] data, emViewFormat fmt)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.IoDataSampleRxIndicator)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ZigBee IO Data Sample Rx Indicator");
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 1, addr.Addr64Bits, 0, 8);
            Array.Copy(data, 9, addr.Addr16Bits, 0, 2);
            sb.AppendFormat("64 Bits Address: {0}", addr.Get64BitsAddressShowString()).AppendLine();
            sb.AppendFormat("16 Bits Network Address: {0}", addr.Get16BitsAddressShowString()).AppendLine();

            string strValue = string.Empty;
            // Options are matched as whole values, not tested bit by bit as in GetRXPacket, so
            // 0x03 or 0x00 shows "Unknown".
            switch (data[11])
            {
                case 0x01:
                    strValue = "Packet Acknowledged";
                    break;
                case 0x02:
                    strValue = "Packet was a broadcast packet";
                    break;
                default:
                    strValue = "Unknown";
                    break;
            }
            sb.AppendFormat("Receive Options: 0x{0:X2} = {1}", data[11], strValue).AppendLine();
            sb.AppendFormat("Number of Samples: 0x{0:X2}", data[12]).AppendLine();
            string strTemp = System.Convert.ToString(data[13], 2);
            strTemp = strTemp.PadLeft(8, '0');
            string strTemp2 = System.Convert.ToString(data[14], 2);
            strTemp2 = strTemp2.PadLeft(8, '0');

            sb.AppendFormat("Digital Channel Mask: {0} {1}", strTemp, strTemp2).AppendLine();
            strTemp = System.Convert.ToString(data[15], 2);
            // The analog mask is printed in binary without left padding, so 0x03 shows as "11"
            // while the digital mask bytes always show eight digits each.
            sb.AppendFormat("Analog Channel Mask: {0}", strTemp).AppendLine();

            int iCmdDataIndex = 16;
            // Two digital value bytes at [16..17] are present only when either digital mask byte
            // is non-zero. This moves the start of the remaining data from 16 to 18.
            if (data[13] != 0x00 || data[14] != 0x00)
            {
                strTemp = System.Convert.ToString(data[16], 2);
                strTemp = strTemp.PadLeft(8, '0');
                strTemp2 = System.Convert.ToString(data[17], 2);
                strTemp2 = strTemp2.PadLeft(8, '0');
                sb.AppendFormat("Digital Channel Value: {0} {1}", strTemp, strTemp2).AppendLine();
                iCmdDataIndex = 18;
            }

            // For example, a 22-byte frame with digital values present shows bytes 18 to 21 as
            // data. Without digital values the data starts at 16, and the frame must hold at least
            // that many bytes.
            CommonData cmData = new CommonData();
            cmData.Content = new byte[data.Length - iCmdDataIndex];
            Array.Copy(data, iCmdDataIndex, cmData.Content, 0, data.Length - iCmdDataIndex);
            sb.AppendLine(string.Format("Data(Hex):{0}", cmData.GetHexString()));
            if (fmt == emViewFormat.Text)
                sb.AppendLine(string.Format("Data(Text):{0}", cmData.GetTextString()));
            if (fmt == emViewFormat.Dec)
                sb.AppendLine(string.Format("Data(Dec):{0}", cmData.GetDecString()));

            return sb.ToString();
        }

        /// <summary>
        /// Layout: [1..8] 64-bit source, [9..10] network address, [11] receive options, [12] sensor
        /// byte, then the A/D bytes, with the last two bytes taken as the temperature value. Both
        /// switch results are printed with the "Receive Options" label, the second one for the
        /// sensor byte.
        /// </summary>
        public string GetXBeeSensorReadIndicator(byte[] data)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.XbeeSensorReadIndicator)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("XBee Sensor Read Indicator");
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 1, addr.Addr64Bits, 0, 8);
            Array.Copy(data, 9, addr.Addr16Bits, 0, 2);
            sb.AppendFormat("64 Bits Address: {0}", addr.Get64BitsAddressShowString()).AppendLine();
            sb.AppendFormat("16 Bits Network Address: {0}", addr.Get16BitsAddressShowString()).AppendLine();

            string strValue = string.Empty;
            switch (data[11])
            {
                case 0x01:
                    strValue = "Packet Acknowledged";
                    break;
                case 0x02:
                    strValue = "Packet was a broadcast packet";
                    break;
                default:
                    strValue = "Unknown";
                    break;
            }
            sb.AppendFormat("Receive Options: 0x{0:X2} = {1}", data[11], strValue).AppendLine();

            switch (data[12])
            {
                case 0x01:
                    strValue = "A/D Sensor read";
                    break;
                case 0x02:
                    strValue = "Temperature Sensor read";
                    break;
                case 0x03:
                    strValue = "Water present(module CD pin low)";
                    break;
                default:
                    strValue = "Unknown";
                    break;
            }
            sb.AppendFormat("Receive Options: 0x{0:X2} = {1}", data[12], strValue).AppendLine();

            CommonData cmData = new CommonData();
            // The copied range starts at index 12 and stops two bytes before the end, so the
            // sensor byte is the first byte of the A/D hex. For example, a 24-byte frame copies 10
            // bytes, indices 12 to 21, and leaves 22 and 23 for the temperature.
            cmData.Content = new byte[data.Length - 12 - 2];
            Array.Copy(data, 12, cmData.Content, 0, data.Length - 12 - 2);
            sb.AppendFormat("A/D Read Values:0x{0}", cmData.GetHexString()).AppendLine();
            // The temperature is the final two bytes printed high byte first, regardless of how
            // many A/D bytes come before them.
            sb.AppendFormat("Temperature Value 0x{0:X2}{1:X2}", data[data.Length - 2], data[data.Length - 1]).AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// Layout: [1..8] 64-bit source, [9..10] network address, [11] not displayed, [12..13]
        /// remote network address, [14..21] remote 64-bit address, then a variable-length name, one
        /// byte that is not shown, and a fixed trailing block of 8 bytes. The trailing block holds
        /// parent address (2), device type (1), source action (1), profile (2) and manufacturer
        /// (2).
        /// </summary>
        public string GetNodeIdentificationIndicator(byte[] data)
        {
            string strInfo = string.Empty;

            if (data[0] != (byte)emFrameType.NodeIdentificationIndicator)
                return strInfo;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Node Identification Indicator");
            ZigBeeAddress addr = new ZigBeeAddress();
            Array.Copy(data, 1, addr.Addr64Bits, 0, 8);
            Array.Copy(data, 9, addr.Addr16Bits, 0, 2);
            sb.AppendFormat("64 Bits Address: {0}", addr.Get64BitsAddressShowString()).AppendLine();
            sb.AppendFormat("16 Bits Network Address: {0}", addr.Get16BitsAddressShowString()).AppendLine();

            //remote address
            addr = new ZigBeeAddress();
            // Note the reversed order for the remote node: the 16-bit address comes before the
            // 64-bit address, unlike the source fields at the start of the frame.
            Array.Copy(data, 12, addr.Addr16Bits, 0, 2);
            Array.Copy(data, 14, addr.Addr64Bits, 0, 8);
            sb.AppendFormat("16 Bits Network Address: {0}", addr.Get16BitsAddressShowString()).AppendLine();
            sb.AppendFormat("64 Bits Address: {0}", addr.Get64BitsAddressShowString()).AppendLine();

            //NI :variable
            string strNI = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(data, 22, data.Length - 22 - 8 - 1);
            // The name runs from index 22 for data.Length minus 31 bytes, ending one byte before
            // the trailing 8-byte block. ISO-8859-1 maps every byte to one character, so any byte
            // value decodes. For example, a 35-byte frame gives a 4-byte name at 22 to 25, skips
            // byte 26, and puts the trailing block at 27.
            sb.AppendFormat("NI : {0}", strNI).AppendLine();

            //parent address
            int iPos = data.Length - 8;
            // iPos marks the first byte of the trailing 8-byte block, counted back from the end,
            // so it does not depend on the name length. The parent address, device type and source
            // action texts share one output line because only the source action line calls
            // AppendLine.
            sb.AppendFormat("Parent Address: {0:X2}{1:X2}", data[iPos], data[iPos + 1]);

            //device type
            byte bValue = data[iPos + 2];
            string strDeviceType = "Unknown";
            if (bValue == 0x00)
                strDeviceType = "C";
            else if (bValue == 0x01)
                strDeviceType = "R";
            else if (bValue == 0x02)
                strDeviceType = "E";
            // Device type values 0, 1 and 2 map to the single letters shown, and any other value
            // shows "Unknown".
            sb.AppendFormat("Device Type {0} = {1}", data[iPos + 2], strDeviceType);

            //send action type
            string strSourceActionType = "Unknown";
            bValue = data[iPos + 3];
            if (bValue == 0x01)
                strSourceActionType = "Frame sent by node identification pushbutton envent";
            else if (bValue == 0x02)
                strSourceActionType = "Frame sent after joining event occurred";

            // Source action values 1 and 2 have descriptions. Any other value, including 0, shows
            // "Unknown".
            sb.AppendFormat("Source Action {0} = {1}", bValue, strSourceActionType).AppendLine();

            //profile id
            sb.AppendFormat("Profile ID = {0:X2}{1:X2}", data[iPos + 4], data[iPos + 5]);

            //manufacturer id
            sb.AppendFormat("ManufacturerID = {0:X2}{1:X2}", data[iPos + 6], data[iPos + 7]);

            // The profile and manufacturer IDs from the last four bytes are appended without line
            // breaks, so they run together at the end of the returned text.
            return sb.ToString();
        }
        #endregion

        #region PrivateVariables
        /// <summary>
        /// The private copy of the raw buffer, assigned once in the constructor and only read by
        /// the other members.
        /// </summary>
        private byte[] mData;
        #endregion
    }
}
