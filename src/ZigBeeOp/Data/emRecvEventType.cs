/*
 * Receive event kinds: any data, a fixed length, or specific data.
 */
namespace ZigBeeOp.Data
{
    /// <summary>
    /// 接收事件类型
    /// </summary>
    public enum emRecvEventType
    {
        ReceiveAnything,
        ReceiveFixLength,
        ReceiveSpecData
    }
}
