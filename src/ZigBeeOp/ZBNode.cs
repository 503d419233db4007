/*
 * Network node drawn as an 80 by 80 box that shows an image and four fields of its ZigBeeInfo. The
 * box's centre is its LinkPoint, which Link uses as a line end. Setting LinkPoint moves the whole
 * box so its centre lands on the given point.
 */
using System.Drawing;
using ZigBeeOp.ZigBee;

namespace ZigBeeOp
{
    public class ZBNode:Entity
    {
        private ZigBeeInfo mInfo = new ZigBeeInfo();
        private const int Width = 80;
        private const int Height = 80;
        public ZBNode()
        {
            this.Rectangle = new Rectangle(10, 10, Width, Height);
        }

        /// <summary>
        /// The rectangle is set first because the LinkPoint setter measures the shift from the
        /// current centre.
        /// </summary>
        public ZBNode(Point lkPoint)
        {
            this.Rectangle = new Rectangle(10, 10, Width, Height);
            this.LinkPoint = lkPoint;
        }

        public ZigBeeOp.ZigBee.ZigBeeInfo ZigBeeInfo
        {
            get { return mInfo; }
            set { mInfo = value; }
        }

        public Point LinkPoint
        {
            get { return new Point(this.Rectangle.X + this.Rectangle.Width / 2, this.Rectangle.Y + this.Rectangle.Height / 2); }
            set
            {
                // Example: the default box (10,10,80,80) has centre (50,50). Setting LinkPoint to
                // (200,100) offsets it by (150,50), giving (160,60,80,80).
                Point oldLink = new Point(this.Rectangle.X + this.Rectangle.Width / 2, this.Rectangle.Y + this.Rectangle.Height / 2);
                Point diffPoint = new Point(value.X - oldLink.X, value.Y - oldLink.Y);
                // Rectangle is a struct, so the property value is copied, offset and stored back.
                // Offsetting the property result directly would change only a temporary copy.
                Rectangle diffRec = this.Rectangle;
                diffRec.Offset(diffPoint);
                this.Rectangle = diffRec;
            }
        }
        
        public override void Draw(Graphics g)
        {
            //Draw the bounding rectangle
            System.Drawing.Drawing2D.GraphicsPath p = RoundedRectangle.Create(this.Rectangle);
            // Unlike Entity.Draw, the outline here is a rounded rectangle with Create's default
            // 5-pixel radius, drawn before the image.
            g.DrawPath(Pens.Black, p);
            p.Dispose();

            //Draw Image
            if (bSelected)
            {
                g.FillRectangle(Brushes.Yellow, mRectangle);
                Image img = this.GetSelectedImage();
                if (img != null)
                    g.DrawImage(img, this.Rectangle);
            }
            else
            {
                Image img = this.GetImage();
                if (img != null)
                    g.DrawImage(img, this.Rectangle);
            }
          
            // Draw ZigBee Information
            Font drawFont = new Font("Arial", 8, bSelected ? FontStyle.Bold : FontStyle.Regular);
            Brush drawBrush = Brushes.Black;
            Point drawTopPos = new Point(this.Rectangle.X + 2, this.Rectangle.Y + 5);            
            // The labels start 7 pixels below the box's top and sit 13 pixels apart, so the last
            // starts 46 pixels down. Selection switches them to bold.
            g.DrawString("NI:" + mInfo.NI, drawFont, drawBrush, drawTopPos.X, drawTopPos.Y + 2);
            g.DrawString("SH:" + mInfo.SH, drawFont, drawBrush, drawTopPos.X, drawTopPos.Y + 15);
            g.DrawString("SL:" + mInfo.SL, drawFont, drawBrush, drawTopPos.X, drawTopPos.Y + 28);
            g.DrawString("MY:" + mInfo.MY, drawFont, drawBrush, drawTopPos.X, drawTopPos.Y + 41);
            // The font is created on every draw and disposed here. The brush is a shared system
            // brush and is not disposed.
            drawFont.Dispose();
        }
    }
}
