namespace ZigBeeOp
{
    /// <summary>
	/// 系统物理链路连接类型
	/// </summary>
    public enum LinkType
    {
        /// <summary>
        /// 串口
        /// </summary>
        ComPort,
        /// <summary>
        /// TCP服务端
        /// </summary>
        TCPServer,
        /// <summary>
        /// TCP客户端
        /// </summary>
        TCPClient,
        /// <summary>
        /// UDP连接
        /// </summary>
        UDP
    }

    /// <summary>
    /// 链路状态
    /// </summary>
    public enum LinkStatus
    {
        /// <summary>
        /// 关闭状态
        /// </summary>
        Disconnected,
        /// <summary>
        /// 正在监听状态
        /// </summary>
        Listening,
        /// <summary>
        /// 正在连接状态
        /// </summary>
        Connecting,
        /// <summary>
        /// 已经连接状态
        /// </summary>
        Connected
    }
}
