namespace ZigBeeOp
{
    /// <summary>
    /// 出现异常后的委托
    /// </summary>
	public delegate void ExceptionHandler(object sender, ExceptionEventArgs ex);
}
