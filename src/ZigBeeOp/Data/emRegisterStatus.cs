/*
 * Registration states: expired, unregistered or registered.
 */
namespace ZigBeeOp.Data
{
    /// <summary>
    /// 注册状态
    /// </summary>
    public enum emRegisterStatus
    {
        EXPIRED,
        UNREGISTER,
        REGISTERED
    }
}
