/*
 * Tab page contract: caption text, an attached data object, a colour and a dirty flag.
 */
using System.Drawing;

namespace privaVan
{
    /// <summary>
    /// 标签页接口
    /// </summary>
    public interface PrivaVanPage
    {
        string Text { get; set; }

        object Data { get; set; }

        Color Color { get; set; }

        bool Dirty { get; set; }
    }
}
