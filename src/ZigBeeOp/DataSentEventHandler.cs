namespace ZigBeeOp
{
    /// <summary>
    /// 定义发送数据后的委托
    /// </summary>
	public delegate void DataSentEventHandler(object sender, DataSentEventArgs e);
}
