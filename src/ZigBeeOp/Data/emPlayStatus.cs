namespace ZigBeeOp.Data
{
    /// <summary>
    /// 运行状态
    /// </summary>
    public enum emPlayStatus
    {
        /// <summary>
        /// These lower-case names are used as they stand.
        /// </summary>
        running,
        pause,
        stop
    }
}
