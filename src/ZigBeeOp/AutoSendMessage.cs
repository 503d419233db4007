using System;
using System.Xml.Serialization;

using ZigBeeOp.Data;

namespace ZigBeeOp
{
    /// <summary>
    /// 自动发送的消息
    /// </summary>
    public struct AutoSendMessage
    {
        /// <summary>
        /// One queued auto-send entry; it copies by value because it is a struct.
        /// </summary>
        public bool IsPaused;
        public DateTime Current;
        public emActionEventType Action;
        public TimeInfo TimeInfo;
        public bool HasReceiveData;
        /// <summary>
        /// Action and TimeInfo decide when data is sent.
        /// </summary>
        public CommonData data;
    }
}
