/*
 * Time event kinds: an absolute time, the start, or the begin or end of the last send or receive.
 */
namespace ZigBeeOp.Data
{
    /// <summary>
    /// 时间事件类型
    /// </summary>
    public enum emTimeEventType
    {
        TimeAbsolute,
        TimeStart,
        TimeLastSendBegin,
        TimeLastSendEnd,
        TimeLastReceiveBegin,
        TimeLastReceiveEnd
    }
}
