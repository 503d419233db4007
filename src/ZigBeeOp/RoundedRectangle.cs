using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZigBeeOp
{
    /// <summary>
    /// Static helpers that build closed GraphicsPaths for rectangles with chosen rounded corners;
    /// the shown members are all static.
    /// </summary>
    public abstract class RoundedRectangle
    {
        /// <summary>
        /// Values are single bits so corners combine with |; All is 15, the four bits together.
        /// </summary>
        public enum RectangleCorners
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            All = 15
        }

        /// <summary>
        /// Create a Rounded Rectangle
        /// </summary>
        /// <param name="x">X position</param>
        /// <param name="y">Y position</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="radius">Corner radius</param>
        /// <param name="corners">Corners to round</param>
        /// <returns>GraphicsPath of the rectangle</returns>
        public static GraphicsPath Create(int x, int y, int width,
            int height, int radius, RectangleCorners corners)
        {
            //Right End Point, Bottom Point
            int xw = x + width;
            // Worked example for x=10, y=10, width=80, height=80, radius=5: xw=90, yh=90, xwr=85,
            // yhr=85, xr=15, yr=15, wr=hr=10, xwd=80, yhd=80.
            int yh = y + height;

            int xwr = xw - radius;
            int yhr = yh - radius;

            int xr = x + radius;
            int yr = y + radius;
            // AddArc takes the bounding box of the ellipse, so the box is twice the radius.
            int wr = radius * 2;
            int hr = radius * 2;

            // Top-left of the arc box for the right and bottom corners; both use wr, which equals
            // hr.
            int xwd = xw - wr;
            int yhd = yh - wr;

            GraphicsPath p = new GraphicsPath();
            // The path is traced clockwise from the top-left. Each corner is either a 90 degree
            // arc or two straight segments through the square corner, with straight edges between
            // them. The radius is expected to be at most half the smaller side; beyond that xr
            // passes xwr and the edges run backwards.
            p.StartFigure();
            //Top Left Point
            if ((((int)RectangleCorners.TopLeft) & (int)corners) > 0)
                p.AddArc(x, y, wr, hr, 180, 90);
            else
            {
                // Square corner: up the left side to the corner, then along to where the top edge
                // starts, so the path stays continuous.
                p.AddLine(x, yr, x, y);
                p.AddLine(x, y, xr, y);
            }
            p.AddLine(xr, y, xwr, y);

            //Top Right
            if ((((int)RectangleCorners.TopRight) & (int)corners) > 0)
                p.AddArc(xwd, y, wr, hr, 270, 90);
            else
            {
                p.AddLine(xwr, y, xw, y);
                p.AddLine(xw, y, xw, yr);
            }
            p.AddLine(xw, yr, xw, yhr);

            //Bottom Right
            if ((((int)RectangleCorners.BottomRight) & (int)corners) > 0)
                p.AddArc(xwd, yhd, wr, hr, 0, 90);
            else
            {
                p.AddLine(xw, yhr, xw, yh);
                p.AddLine(xw, yh, xwr, yh);
            }
            p.AddLine(xwr, yh, xr, yh);

            //Bottom Left.
            if ((((int)RectangleCorners.BottomLeft) & (int)corners) > 0)
                p.AddArc(x, yhd, wr, hr, 90, 90);
            else
            {
                p.AddLine(xr, yh, x, yh);
                p.AddLine(x, yh, x, yhr);
            }
            p.AddLine(x, yhr, x, yr);
            // Joins the last point back to the first.
            p.CloseFigure();
            return p;
        }

        /// <summary>
        /// Create a Rounded Rectangle
        /// </summary>
        /// <param name="rect">Rectangle</param>
        /// <param name="radius">corner radius</param>
        /// <param name="c">Corners to round</param>
        /// <returns>GraphicsPath of the rectangle</returns>
        public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
        }

        /// <summary>
        /// Create a Rounded Rectangle
        /// </summary>
        /// <param name="x">X position</param>
        /// <param name="y">Y position</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="radius">Corner radius</param>
        /// <returns>GraphicsPath of the rectangle</returns>
        public static GraphicsPath Create(int x, int y, int width,
            int height, int radius)
        {
            // All four corners rounded.
            return Create(x, y, width, height, radius, RectangleCorners.All);
        }

        /// <summary>
        /// Create a Rounded Rectangle
        /// </summary>
        /// <param name="rect">Rectangle</param>
        /// <param name="radius">corner radius</param>
        /// <returns>GraphicsPath of the rectangle</returns>
        public static GraphicsPath Create(Rectangle rect, int radius)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height, radius);
        }

        /// <summary>
        /// Create a Rounded Rectangle
        /// </summary>
        /// <param name="x">X position</param>
        /// <param name="y">Y position</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <returns>GraphicsPath of the rectangle</returns>
        public static GraphicsPath Create(int x, int y, int width,
            int height)
        {
            // Default radius of 5 pixels; ZBNode uses it through Create(Rectangle).
            return Create(x, y, width, height, 5);
        }

        /// <summary>
        /// Create a Rounded Rectangle
        /// </summary>
        /// <param name="rect">Rectangle</param>
        /// <returns>GraphicsPath of the rectangle</returns>
        public static GraphicsPath Create(Rectangle rect)
        {
            return Create(rect.X, rect.Y, rect.Width, rect.Height);
        }

    }
}
