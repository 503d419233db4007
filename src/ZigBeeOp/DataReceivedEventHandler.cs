// 数据接收响应事件
namespace ZigBeeOp
{
    /// <summary>
    /// 定义收到数据后的委托
    /// </summary>
	public delegate void DataReceivedEventHandler(object sender, DataReceivedEventArgs e);
}
