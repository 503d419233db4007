/*
 * End-device node shape that reuses ZBNode's rounded box and text. It supplies the end-device
 * normal and hover resource images for the unselected and selected states.
 */
using System.Drawing;


namespace ZigBeeOp
{
   public class ZBEndDevice:ZBNode
    {
       public ZBEndDevice()
       {
       }

       public ZBEndDevice(Point linkPoint):base(linkPoint)
       {
       }

       public override Image GetImage()
       {
           return ZigBeeOp.Properties.Resources.enddevice_normal;
       }

       public override Image GetSelectedImage()
       {
           return ZigBeeOp.Properties.Resources.enddevice_hover;
       }

       public override void Draw(Graphics g)
       {
           base.Draw(g);
       }
    }
}
