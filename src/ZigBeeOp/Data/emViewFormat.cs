/*
 * Data display formats; the log window always renders raw bytes as Hex.
 */
namespace ZigBeeOp.Data
{
    /// <summary>
    /// 数据显示格式
    /// </summary>
    public enum emViewFormat
    {
        Text,
        Hex,
        Dec,
        File,
        ComStatus,
        WaitPeriod,
        WaitTime
    }
}
