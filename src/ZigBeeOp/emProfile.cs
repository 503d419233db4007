namespace ZigBeeOp
{
    /// <summary>
    /// 系统配置文件类型
    /// </summary>
    public enum emProfile
    {
        /// <summary>
        /// 标准配置文件
        /// </summary>
        Standard,
        /// <summary>
        /// This enum has no explicit values, so reordering its members changes the numeric value of
        /// each profile.
        /// </summary>
        NCD,
        /// <summary>
        /// ZigBee 802.15.4配置文件
        /// </summary>
        XBee_802_15_4,
        /// <summary>
        /// ZigBee Mesh配置文件
        /// </summary>
        XBee_ZB,
        Terminal
    }
}
