namespace ZigBeeOp.ZigBee
{
    /// <summary>
    /// The API identifier byte of an XBee frame; the values are those of ApiID.
    /// </summary>
    public enum emFrameType : byte
    {
        TxRequest64Bits = ApiID.ID_TXRequest64BitsAddr,
        TxRequest16Bits = ApiID.ID_TXRequest16BitsAddr,
        ATCommand = ApiID.ID_ATCommand,
        AtCommandQueueParaV = ApiID.ID_ATCommandQueueParameterValue,
        ZigBeeTxRequest = ApiID.ID_TXRequest,
        ExplicitAddressZigBeeCommand = ApiID.ID_ExplicitAddressCommand,
        RemoteATCommandRequest = ApiID.ID_RemoteATCommand,
        RxPacket64Bits = ApiID.ID_RXPacket64BitsAddr,
        RxPacket16Bits = ApiID.ID_RXPacket16BitsAddr,
        IoDataSampleRxIndicator64Bits = ApiID.ID_RXIOPacket64BitsAddr,
        IoDataSampleRxIndicator16Bits = ApiID.ID_RXIOPacket16BitsAddr,
        ATCommandResponse = ApiID.ID_ATCommandResponse,
        TransmitStatus = ApiID.ID_TransmitStatus,
        ModemStatus = ApiID.ID_ModemStatus,
        TransmitStatus8B = ApiID.ID_TransmitStatus2,
        ReceivePacket = ApiID.ID_RXPacket,
        ExplicitAddressZigBeeRxIndicator = ApiID.ID_ZigBeeExplicitRxIndicator,
        IoDataSampleRxIndicator = ApiID.ID_ZigBeeIODataSampleRxIndicator,
        XbeeSensorReadIndicator = ApiID.ID_XBeeSensorReadIndicator,
        NodeIdentificationIndicator = ApiID.ID_NodeIdentificationIndicator,
        RemoteATCommandResponse = ApiID.ID_RemoteCommandResponse
    }
}
