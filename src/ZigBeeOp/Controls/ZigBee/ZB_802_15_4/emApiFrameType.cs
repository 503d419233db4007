using ZigBeeOp.ZigBee;
using ZigBeeOp.Data;

namespace ZigBeeOp.Controls.ZigBee.ZB_802_15_4
{
	/// <summary>
	/// Constants for the API frame type.
	/// </summary>
	enum emApiFrameType
	{
        ATCommand = 0,
        ATCommandQueueParameterValue = 1,
        /// <summary>
        /// These are selector indexes; the byte on the wire comes from ApiID, for example 0x00 for
        /// the 64-bit request.
        /// </summary>
        TransmitRequest64BitsAddr = 2,
        TransmitRequest16BitsAddr = 3,
        RemoteATCommand = 4
	}
}
