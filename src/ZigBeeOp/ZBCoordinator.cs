/*
 * Coordinator node shape. It keeps ZBNode's layout and drawing and only supplies the coordinator
 * images from the project resources, with the hover image shown while the node is selected.
 */
using System.Drawing;

namespace ZigBeeOp
{
    public class ZBCoordinator:ZBNode
    {                  
        public ZBCoordinator()
        {
        }

        public ZBCoordinator(Point linkPoint):base(linkPoint)
        {
        }        

        public override void Draw(Graphics g)
        {
            base.Draw(g);
        }

        public override Image GetImage()
        {
            return ZigBeeOp.Properties.Resources.coordinator_normal;
        }

        public override Image GetSelectedImage()
        {
            return ZigBeeOp.Properties.Resources.coordinator_hover;
        }
    }
}
