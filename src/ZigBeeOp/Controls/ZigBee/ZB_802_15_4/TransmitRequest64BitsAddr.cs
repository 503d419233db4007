using System;
using ZigBeeOp.ZigBee;
using ZigBeeOp.Data;

namespace ZigBeeOp.Controls.ZigBee.ZB_802_15_4
{
    /// <summary>
    /// Builds the API data for a transmit request addressed by a 64-bit destination; ApiData lays
    /// out the ID, frame ID, address, options and payload in that order.
    /// </summary>
    class TransmitRequest64BitsAddr : ApiFrameData
    {
        public byte[] RFData;
        public override byte ApiId { get { return ApiID.ID_TXRequest64BitsAddr; } }
        public ZigBeeOp.ZigBee.ZigBeeAddress Address = new ZigBeeOp.ZigBee.ZigBeeAddress();
        public byte Options;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransmitRequest64BitsAddr" /> class with the Options 0x00.
        /// </summary>
        public TransmitRequest64BitsAddr(byte[] data, byte frameId)
        {
            // The payload is copied, so changing the caller's array later does not alter a frame
            // already built. A null data throws here.
            RFData = new byte[data.Length];
            Array.Copy(data, RFData, data.Length);

            // This constructor keeps the default empty Address and leaves Options at 0x00.
            FrameID = frameId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransmitRequest64BitsAddr" /> class.
        /// </summary>
        /// <param name="data">Data to send.</param>
        /// <param name="frameId">The frame identification.</param>
        /// <param name="addr">The zigbee address.</param>
        /// <param name="broadcast_radius">The broadcast radius.</param>
        /// <param name="options">The options bit field.</param>
        public TransmitRequest64BitsAddr(byte[] data, byte frameId, ZigBeeAddress addr, byte broadcast_radius, byte options)
        {
            RFData = new byte[data.Length];
            Array.Copy(data, RFData, data.Length);

            // The address is cloned so that later edits to the caller's address do not reach this
            // frame.
            Address = addr.Clone();

            FrameID = frameId;
            Options = options;
        }

        public override byte[] ApiData
        {
            get
            {
                /*
                [0]*  			0x00
                [1]  			Frame ID = 0x00 ( No response)
                [2-9]*			64-bit Destination Address
                [10]*			Options ( 0x00 )
                [11-(n+11)]*	RF Data
                */
                byte[] data = new byte[RFData.Length + 2 + ZigBeeAddress.LengthOfAddr64Bits + 1];
                // Length is payload + 2 (ID and frame ID) + 8 address bytes + 1 option byte when
                // the 64-bit length is 8; for example, 5 payload bytes give a 16-byte array.
                data[0] = ApiId;
                data[1] = FrameID;
                Array.Copy(Address.Addr64Bits, 0, data, 2, ZigBeeAddress.LengthOfAddr64Bits);
                // The options byte sits right after the address, at offset 10 when the address is
                // 8 bytes.
                data[2 + ZigBeeAddress.LengthOfAddr64Bits] = Options;
                Array.Copy(RFData, 0, data, 2 + ZigBeeAddress.LengthOfAddr64Bits + 1, RFData.Length);
                return data;
            }
        }
    }
}
