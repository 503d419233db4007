namespace ZigBeeOp.Data
{
    /// <summary>
    /// 定义用户选定的换行附加符号结构体
    /// </summary>
    public struct ST_Symbol
    {
        /// <summary>
        /// 是否使用符号
        /// </summary>
        public bool UseSymbol;
        /// <summary>
        /// ShowNothing is a separate flag from UseSymbol.
        /// </summary>
        public bool ShowNothing;
        /// <summary>
        /// 字符符号.
        /// </summary>
        public string Symbol;
    }
}
