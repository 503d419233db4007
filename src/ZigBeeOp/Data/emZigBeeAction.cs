using System;

namespace ZigBeeOp.Data
{
    /// <summary>
    /// ZigBee设备支持的动作时期
    /// </summary>
    public enum emActionEventType : int
    {
        /// <summary>
        /// Null (no action selected)
        /// </summary>
        ActionNone = -1,
        /// <summary>
        /// ActionNone is -1, so 0 already means Begin, not "no action".
        /// </summary>
        ActionBegin = 0,
        ActionPause = 1,
        ActionResume = 2,
        ActionStop = 3,
    }

    /// <summary>
    /// 高级设置中的事件
    /// </summary>
    public enum emEventType
    {
        /// <summary>
        /// Triggered when a fixed amount of data is received
        /// </summary>
        OnReceive = 0,

        /// <summary>
        /// On the Action Period
        /// </summary>
        OnAction = 1,

        /// <summary>
        /// On the Event Time
        /// </summary>
        OnTime = 2
    }
}
