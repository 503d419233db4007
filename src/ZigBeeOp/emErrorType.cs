namespace ZigBeeOp
{
    /// <summary>
    /// 错误类型
    /// </summary>
    enum emErrorType
    {
        OK,
        /// <summary>
        /// HexString and DeleyString name the kind of input that failed to parse.
        /// </summary>
        HexString,
        DeleyString
    }
}
