using System.Drawing.Design;
using System.Windows.Forms;

namespace ZigBeeOp.Controls
{
    /// <summary>
    /// 分割面板的状态
    /// </summary>
    public enum SplitterState
    {
        /// <summary>
        /// 关闭状态
        /// </summary>
        Collapsed,
        /// <summary>
        /// 正在展开状态
        /// </summary>
        Expanding,
        /// <summary>
        /// 展开状态
        /// </summary>
        Expanded,
        /// <summary>
        /// 正在关闭状态
        /// </summary>
        Collapsing
    }
}
