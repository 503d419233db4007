/*
 * Finds where a straight segment between two integer points first meets a rectangle's border. It
 * writes the segment as start + t·(end − start) with t from 0 to 1. It tries the left and right
 * edges first, then the top and bottom edges, and falls back to the start point.
 */
using System.Drawing;

namespace ZigBeeOp
{
    /// <summary>
    /// A straight segment between two points.
    /// </summary>
    public class LineSegment
    {
        private Point mStart;
        private Point mEnd;

        public LineSegment(Point start, Point end)
        {
            mStart = start;
            mEnd = end;
        }

        /// <summary>
        /// Where the segment crosses the rectangle's border; the start point when it does not.
        /// </summary>
        public PointF IntersectRect(Rectangle rect)
        {
            // dx and dy are the segment's direction; t = 0 is the start point and t = 1 is the end
            // point.
            float dx = mEnd.X - mStart.X;
            float dy = mEnd.Y - mStart.Y;
            float[] edgesX = { rect.Left, rect.Right };
            foreach (float x in edgesX)
            {
                // A vertical segment (dx = 0) never crosses a vertical edge at a single point, so
                // the division is skipped. Example: start (0,0), end (10,0), rect Left 5, Right
                // 15, Top −5, Bottom 5 gives t = 0.5 and y = 0, so the result is (5,0).
                if (dx != 0)
                {
                    float t = (x - mStart.X) / dx;
                    float y = mStart.Y + t * dy;
                    if (t >= 0 && t <= 1 && y >= rect.Top && y <= rect.Bottom)
                    {
                        return new PointF(x, y);
                    }
                }
            }
            // The first hit in edge order is returned, even if another crossing is nearer the
            // start.
            float[] edgesY = { rect.Top, rect.Bottom };
            foreach (float y in edgesY)
            {
                if (dy != 0)
                {
                    float t = (y - mStart.Y) / dy;
                    float x = mStart.X + t * dx;
                    if (t >= 0 && t <= 1 && x >= rect.Left && x <= rect.Right)
                    {
                        return new PointF(x, y);
                    }
                }
            }
            // The start point is also returned when both ends lie inside the rectangle or the
            // segment has zero length.
            return mStart;
        }
    }
}
