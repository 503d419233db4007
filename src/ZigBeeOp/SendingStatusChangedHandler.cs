using System;

namespace ZigBeeOp
{
    /// <summary>
    /// 发送状态改变后的委托
    /// </summary>
	public delegate void SendingStatusChangedHandler(object sender, EventArgs e);
}
