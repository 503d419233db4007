/*
 * Base drawable shape for the diagram. It is a rectangle that can be drawn, offset and hit-tested,
 * and subclasses supply the normal and selected images through GetImage and GetSelectedImage.
 */
using System;
using System.Drawing;

namespace ZigBeeOp
{
    public class Entity
    {
        protected Rectangle mRectangle;                   
        public bool bSelected;

        public Rectangle Rectangle
        {
            get { return mRectangle; }
            set { mRectangle = value; }
        }

        public virtual Image GetImage()
        {
            return null;
        }

        public virtual Image GetSelectedImage() { return null; }

        public virtual void Draw(Graphics g)
        {
            g.DrawRectangle(Pens.Green, mRectangle);
            // When the entity is selected, the yellow fill is painted before the image so the
            // image stays on top. A null image leaves only the outline and fill.
            if (bSelected)
            {
                g.FillRectangle(Brushes.Yellow, mRectangle);
                Image img = this.GetSelectedImage();
                if (img != null)
                    g.DrawImage(img, mRectangle);
            }
            else
            {
                Image img = this.GetImage();
                if (img != null)
                    g.DrawImage(img, mRectangle);
            }
        }

        public virtual void Move(Point pos)
        {            
            // Offset treats pos as a delta, not an absolute position: moving by (5,-3) shifts the
            // rectangle 5 right and 3 up.
            mRectangle.Offset(pos);
        }

        public Boolean HitTest(Point pt)
        {            
            // Contains excludes the right and bottom edges, so an 80-wide box at X=10 reports hits
            // for X from 10 to 89.
            return mRectangle.Contains(pt);
        }
    }
}
