using System.Windows.Forms;

namespace ZigBeeOp.Controls
{
    /// <summary>
    /// 定义发送消息事件委托
    /// </summary>
    public delegate void SendClickHandler(object sender, SendDataEventArgs e);
}
