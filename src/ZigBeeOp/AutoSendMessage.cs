using System;
using System.Xml.Serialization;

using ZigBeeOp.Data;

namespace ZigBeeOp
{
    /// <summary>
    /// 自动发送的消息
    /// One pass's message to the rules. It is a class, so what one rule's event clears is seen
    /// by the rules after it in the same pass.
    /// </summary>
    public class AutoSendMessage
    {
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
