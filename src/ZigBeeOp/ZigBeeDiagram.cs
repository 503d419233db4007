/*
 * Windows Forms control that holds the diagram's nodes and links, paints them, and lets the user
 * drag nodes with the left mouse button. Each frame is painted on an off-screen bitmap, with links
 * first and nodes over them. Mouse down picks the node under the cursor. Mouse move then either
 * drags that node by the cursor's delta or, when no drag is active, marks each node selected if
 * the cursor is over it. Mouse up ends the drag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace ZigBeeOp
{
    public class zigbeeDiagram : System.Windows.Forms.Control
    {
        private Point mLastPos;
        private Entity mSelectedEntity;
        private List<ZBNode> mZigBeeNodes = new List<ZBNode>();
        private List<Link> mLinks = new List<Link>();
        public zigbeeDiagram()
        {
            
            // Set Optimized Double Buffer to reduce flickering
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// After the node is added, the control grows if needed so the new node keeps a 50-pixel
        /// margin inside it.
        /// </summary>
        public void AddZigBeeNode(ZBNode en)
        {
            mZigBeeNodes.Add(en);
            EnsureVisible(en);
        }

        public void AddLinks(Link ln)
        {
            mLinks.Add(ln);
        }

        /// <summary>
        /// Only the lists are cleared; the control keeps its current size and is not invalidated
        /// here.
        /// </summary>
        public void Clear()
        {
            mZigBeeNodes.Clear();
            mLinks.Clear();
        }       
        [EditorBrowsable]
        protected override void OnPaint(PaintEventArgs e)
        {

            // The whole frame is composed on a bitmap the size of the control and copied to the
            // screen in one call.
            Bitmap img = new Bitmap(this.Width, this.Height, e.Graphics);
            Graphics g = Graphics.FromImage(img);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            //Draw Blue rectangle around the control in design mode
            if(this.DesignMode)
                using (Pen designPen = new Pen(Color.Blue, 2))
                    g.DrawRectangle(designPen, this.ClientRectangle);
            // The background is filled first, then links, then nodes, so each node covers any link
            // line running under it.
            using (SolidBrush background = new SolidBrush(Color.FromArgb(202,230,247)))
                g.FillRectangle(background, this.ClientRectangle);

            //Draw All connection
            foreach (Link ln in mLinks)
                ln.Draw(g);

            //Draw all entity
            foreach (Entity entity in mZigBeeNodes)
                entity.Draw(g);

            e.Graphics.DrawImageUnscaled(img, 0, 0);
            base.OnPaint(e);
            g.Dispose();
            img.Dispose();
        }

        private void EnsureVisible(Entity en)
        {
            // Example: a node ending at Right 400 in a 420-wide control widens it to 450. The
            // control is never shrunk here.
            if (en.Rectangle.Right + 50 > this.Width)
                this.Width = en.Rectangle.Right + 50; 

            if (en.Rectangle.Bottom + 50 > this.Height)
                this.Height = en.Rectangle.Bottom + 50; 
        }

        [EditorBrowsable]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // A drag needs both the left button held and a node picked in OnMouseDown. The delta
            // is measured from mLastPos, which is then updated, so each event applies only the
            // newest step.
            if (e.Button == MouseButtons.Left && mSelectedEntity != null)
            {
                Point pt = new Point(e.Location.X - mLastPos.X, e.Location.Y - mLastPos.Y);
                mSelectedEntity.Move(pt);
                EnsureVisible(mSelectedEntity);
                mLastPos = e.Location;
                this.Invalidate();
                return;
            }

            // Without a drag, selection is recomputed for every node from the cursor position, so
            // overlapping nodes can all be selected at once.
            foreach (ZBNode en in mZigBeeNodes)
                en.bSelected = en.HitTest(e.Location);
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Clearing the picked entity ends the drag. The bSelected flags stay as they are until
            // the next mouse move.
            mSelectedEntity = null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The loop does not stop at the first hit. When nodes overlap, the last one in the
            // list, which is also the one painted on top, is the one dragged.
            foreach (Entity en in mZigBeeNodes)
            {
                if (en.HitTest(e.Location))
                {
                    mLastPos = e.Location;
                    mSelectedEntity = en;
                }
            }

            base.OnMouseDown(e);
        }
    }
}
