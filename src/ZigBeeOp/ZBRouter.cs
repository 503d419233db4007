/*
 * Router node shape. The Draw override just calls ZBNode.Draw, so only the router normal and hover
 * images returned here differ from other nodes.
 */
using System.Drawing;

namespace ZigBeeOp
{
   public class ZBRouter:ZBNode
    {
       public ZBRouter()
       {
       }

       public ZBRouter(Point linkPoint)
           : base(linkPoint)
       {
       }       

       public override void Draw(Graphics g)
       {
           base.Draw(g);
       }

       public override Image GetImage()
       {
           return ZigBeeOp.Properties.Resources.router_normal;
       }

       public override Image GetSelectedImage()
       {
           return ZigBeeOp.Properties.Resources.router_hover;
       }
    }
}
