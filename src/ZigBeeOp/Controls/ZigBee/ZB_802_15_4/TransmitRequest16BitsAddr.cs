/*
 * Builds the API payload for a transmit request to a 16-bit address. A constructor copies the RF
 * bytes and stores the frame ID, and optionally an address and options byte. ApiData then lays
 * these out as API ID, frame ID, address bytes, options byte and RF data.
 */
using System;

using ZigBeeOp.ZigBee;

namespace ZigBeeOp.Controls.ZigBee.ZB_802_15_4
{
    /// <summary>
    /// Byte 0 of ApiData comes from ApiId (ID_TXRequest16BitsAddr); FrameID, inherited from
    /// ApiFrameData, goes into byte 1.
    /// </summary>
    class TransmitRequest16BitsAddr : ApiFrameData
    {
        public byte[] RFData;
        public override byte ApiId { get { return ApiID.ID_TXRequest16BitsAddr; } }
        public ZigBeeOp.ZigBee.ZigBeeAddress Address = new ZigBeeOp.ZigBee.ZigBeeAddress();
        public byte Options;

        /// <summary>
        /// Options stays 0 and Address stays the default instance created by its field initializer.
        /// </summary>
        public TransmitRequest16BitsAddr(byte[] data, byte frameId)
        {
            // RFData is a copy, so later changes to the caller's array do not alter the frame.
            RFData = new byte[data.Length];
            Array.Copy(data, RFData, data.Length);

            FrameID = frameId;
        }

        /// <summary>
        /// broadcast_radius is accepted but never stored in this frame.
        /// </summary>
        public TransmitRequest16BitsAddr(byte[] data, byte frameId, ZigBeeAddress addr, byte broadcast_radius, byte options)
        {
            RFData = new byte[data.Length];
            Array.Copy(data, RFData, data.Length);

            Address = addr.Clone();

            FrameID = frameId;
            Options = options;
        }

        public override byte[] ApiData
        {
            get
            {
                /*
                [0]*			0x01
                [1]  			Frame ID = 0x00 ( No response)
                [2-3]* 			16-bit Destination Address
                [4]*			Options ( 0x00 )
                [5-(n+5)]* 		RF Data
                */
                byte[] data = new byte[RFData.Length + 2 + ZigBeeAddress.LengthOfAddr16Bits + 1];
                // ApiData allocates a new array on each read. For example, 5 RF bytes and a
                // LengthOfAddr16Bits of 2 give 5 + 2 + 2 + 1 = 10 bytes.
                data[0] = ApiId;
                data[1] = FrameID;
                // Addr16Bits must hold at least LengthOfAddr16Bits bytes, or Array.Copy throws.
                Array.Copy(Address.Addr16Bits, 0, data, 2, ZigBeeAddress.LengthOfAddr16Bits);
                // The options byte sits directly after the address, and the RF data follows it.
                data[2 + ZigBeeAddress.LengthOfAddr16Bits] = Options;
                Array.Copy(RFData, 0, data, 2 + ZigBeeAddress.LengthOfAddr16Bits + 1, RFData.Length);
                return data;
            }
        }
    }
}
