namespace ZigBeeOp.Controls.ZigBee.ZBMesh
{
	/// <summary>
	/// Constants for the API frame type.
	/// </summary>
	enum emApiFrameType
	{
        /// <summary>
        /// These are indexes into a local list of frame types, not API IDs; ApiID holds the wire
        /// values.
        /// </summary>
        ATCommand = 0,
        ATCommandQueueParameterValue = 1,
        RemoteATCommandRequest = 2,
        TransmitRequest = 3,
        ExplicitAddressZigBeeCommand = 4, 
	}
}
