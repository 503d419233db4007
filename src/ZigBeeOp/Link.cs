/*
 * Draws an arrow between two nodes. The line joins the nodes' centre points, is clipped to each
 * node's rectangle by LineSegment.IntersectRect, and carries a custom cap at the start node's end.
 */
using System;
using System.Drawing;

namespace ZigBeeOp
{
    public class Link:Entity
    {
       private ZBNode mStartPoint;
       private ZBNode mEndPoint;

       public Link(ZBNode startPoint, ZBNode endPoint)
       {
           mStartPoint = startPoint;
           mEndPoint = endPoint;
       }

       public override void Draw(Graphics g)
       {
           // Any exception raised while building or drawing the line is discarded, so the link is
           // simply not drawn and painting of the rest goes on.
           try
           {
               System.Drawing.Drawing2D.GraphicsPath myPath = new System.Drawing.Drawing2D.GraphicsPath();
               // The two short strokes from the origin form a V that the pen uses as an open
               // stroke cap, since the fill path passed to CustomLineCap is null.
               myPath.AddLine(0, 0, 2, -4);
               myPath.AddLine(0, 0, -2, -4);

               
               System.Drawing.Drawing2D.CustomLineCap myCap =
                  new System.Drawing.Drawing2D.CustomLineCap(null, myPath);

               // Both intersections use the same segment between the two centres, so the drawn
               // line stops at the node borders instead of running under the node images.
               LineSegment Line = new LineSegment(mStartPoint.LinkPoint, mEndPoint.LinkPoint);
               PointF startIntersectPoint = Line.IntersectRect(mStartPoint.Rectangle);
               PointF endIntersectPoint = Line.IntersectRect(mEndPoint.Rectangle);              

               Pen myPen = new Pen(Color.FromArgb(14, 92, 239), 2);
               myPen.CustomStartCap = myCap;
               myPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
               g.DrawLine(myPen, startIntersectPoint, endIntersectPoint);
               myPen.Dispose();
               myCap.Dispose();
               myPath.Dispose();
           }
           catch (System.Exception)
           {
           }
       }
    }
}
