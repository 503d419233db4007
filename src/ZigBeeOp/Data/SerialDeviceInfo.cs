using System.IO.Ports;

namespace ZigBeeOp.Data
{
    /// <summary>
    /// 引用的串口信息
    /// </summary>
    public struct SerialDeviceInfo
    {
        /// <summary>
        /// 友好名称
        /// </summary>
        public string FriendName;
        
        /// <summary>
        /// 真实的端口名称
        /// </summary>
        public string PortName;
    }
}
