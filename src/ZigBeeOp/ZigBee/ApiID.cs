/*
 * One-byte API frame identifiers. Every send type is below 0x80 and every receive type is 0x80 or
 * above.
 */
namespace ZigBeeOp.ZigBee
{
    /// <summary>
    /// API数据帧ID
    /// </summary>
    public static class ApiID
    {
        //发送数据类型
        public const byte ID_TXRequest64BitsAddr = 0x00;
        /// <summary>
        /// Written as byte 0 of TransmitRequest16BitsAddr.ApiData.
        /// </summary>
        public const byte ID_TXRequest16BitsAddr = 0x01;
        public const byte ID_ATCommand = 0x08;
        public const byte ID_ATCommandQueueParameterValue = 0x09;
        /// <summary>
        /// A different value from ID_TXRequest64BitsAddr, so frames using these two IDs are told
        /// apart by byte 0.
        /// </summary>
        public const byte ID_TXRequest = 0x10;
        public const byte ID_ExplicitAddressCommand = 0x11;
        public const byte ID_RemoteATCommand = 0x17;

        //接收数据类型
        public const byte ID_RXPacket64BitsAddr = 0x80;
        public const byte ID_RXPacket16BitsAddr = 0x81;
        public const byte ID_RXIOPacket64BitsAddr = 0x82;
        public const byte ID_RXIOPacket16BitsAddr = 0x83;
        public const byte ID_ATCommandResponse = 0x88;
        public const byte ID_TransmitStatus = 0x89;
        public const byte ID_ModemStatus = 0x8a;
        /// <summary>
        /// A separate identifier from ID_TransmitStatus (0x89), although both are named transmit
        /// status.
        /// </summary>
        public const byte ID_TransmitStatus2 = 0x8b;
        public const byte ID_RXPacket = 0x90;
        public const byte ID_ZigBeeExplicitRxIndicator = 0x91;
        public const byte ID_ZigBeeIODataSampleRxIndicator = 0x92;
        public const byte ID_XBeeSensorReadIndicator = 0x94;
        public const byte ID_NodeIdentificationIndicator = 0x95;
        /// <summary>
        /// Differs from ID_RemoteATCommand (0x17) only in the 0x80 bit.
        /// </summary>
        public const byte ID_RemoteCommandResponse = 0x97;



    }
}
