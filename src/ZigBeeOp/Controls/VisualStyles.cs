/*
 * Visual style choices with no explicit values, so the five members take 0 to 4 in order.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ZigBeeOp.Controls
{
    /// <summary>
    /// 可视效果类型
    /// </summary>
    public enum VisualStyles
    {
        Mozilla,
        XP,
        Win9x,
        DoubleDots,
        Lines
    }
}
