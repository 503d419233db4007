using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace privaVan
{
    /// <summary>
    /// Tab strip whose tabs are drawn as trapezoid paths, with a close glyph per tab (never on
    /// tab 0) and prev/next arrows at the right edge.
    /// </summary>
    public class ctlAlderelTabs : Control
    {
        private Image mCloseButtonNormal;
        private Image mCloseButtonHover;
        private Image mCloseButtonPressed;

        private Image mPrevButtonNormal;
        private Image mPrevButtonHover;
        private Image mPrevButtonPressed;
        private Image mPrevButtonDisable;

        private Image mNextButtonNormal;
        private Image mNextButtonHover;
        private Image mNextButtonPressed;
        private Image mNextButtonDisable;

        private Color mSelectedPageColor = Color.FromArgb(255, 137, 47);
        private Color mDeselectedPageColor = Color.DimGray;

        PrivaVanPagesCollect mPages;
        /// <summary>
        /// Tab height in pixels; also the text inset used by GetTextArea.
        /// </summary>
        const int height = 20;
        Font mSelectedFont;

        enum ButtonStatus
        {
            Normal,
            Hover,
            Pressed,
            Disabled
        }

        public PrivaVanPage SelectedTab
        {
            get
            {
                // Side effect: a getter call with no selection selects tab 0; throws if there are
                // no pages.
                if (SelectedIndex == -1)
                {
                    SelectedIndex = 0;
                }

                return mPages[SelectedIndex];
            }
        }

        public int TabCount
        {
            get
            {
                return mPages.Count;
            }
        }

        public PrivaVanPagesCollect TabPages
        {
            get
            {
                return mPages;
            }
        }

        public Image CloseButtonNormal
        {
            get { return mCloseButtonNormal; }
            set { mCloseButtonNormal = value; }
        }

        public Image CloseButtonHover
        {
            get { return mCloseButtonHover; }
            set { mCloseButtonHover = value; }
        }

        public Image CloseButtonPressed
        {
            get { return mCloseButtonPressed; }
            set { mCloseButtonPressed = value; }
        }

        public Image PrevButtonNormal
        {
            get { return mPrevButtonNormal; }
            set { mPrevButtonNormal = value; }
        }

        public Image PrevButtonHover
        {
            get { return mPrevButtonHover; }
            set { mPrevButtonHover = value; }
        }

        public Image PrevButtonPressed
        {
            get { return mPrevButtonPressed; }
            set { mPrevButtonPressed = value; }
        }

        public Image PrevButtonDisable
        {
            get { return mPrevButtonDisable; }
            set { mPrevButtonDisable = value; }
        }

        public Image NextButtonNormal
        {
            get { return mNextButtonNormal; }
            set { mNextButtonNormal = value; }
        }

        public Image NextButtonHover
        {
            get { return mNextButtonHover; }
            set { mNextButtonHover = value; }
        }

        public Image NextButtonPressed
        {
            get { return mNextButtonPressed; }
            set { mNextButtonPressed = value; }
        }

        public Image NextButtonDisable
        {
            get { return mNextButtonDisable; }
            set { mNextButtonDisable = value; }
        }

        public Color SelectedPageColor
        {
            get { return mSelectedPageColor; }
            set { mSelectedPageColor = value; }
        }

        public Color DeselectedPageColor
        {
            get { return mDeselectedPageColor; }
            set { mDeselectedPageColor = value; }
        }

        public PrivaVanPage Add(string name)
        {
            CPrivaVanPage page = new CPrivaVanPage();
            page.Text = name;
            page.Color = mDeselectedPageColor;
            page.Data = null;
            mPages.Add(page);
            // A new tab always becomes the selected one.
            SelectedIndex = mPages.Count - 1;
            Invalidate();
            return page;
        }

        public int SelectedIndex;

        /// <summary>
        /// Index of the tab whose close glyph is hovered or pressed, or -1 for none.
        /// </summary>
        int SelectedClosedButton = -1;

        ButtonStatus mPrevButtonStatus    = ButtonStatus.Disabled;
        ButtonStatus mNextButtonStatus    = ButtonStatus.Disabled;
        ButtonStatus mCloseButtonStatus;
        private System.ComponentModel.IContainer components;

        public ctlAlderelTabs()
        {
            mPages = new PrivaVanPagesCollect(this);

            InitializeComponent();

            this.SetStyle(ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);

            mSelectedFont = new Font(this.Font, FontStyle.Bold);
        }

        private Rectangle GetCloseButton(GraphicsPath path)
        {
            // Close glyph sits 18 px in from the tab's right edge, 14x12 px.
            return new Rectangle((int)path.GetBounds().Right - 18, 2, 14, 12);
        }

        private Rectangle GetTextArea(GraphicsPath path, bool normal)
        {
            RectangleF bound = path.GetBounds();
            int offset = height;
            if (normal)
            {
                offset = 10;
            }
            // Tabs with the slanted left edge get a 20 px inset, others 10 px; the width leaves
            // room for the close glyph. Example: bounds X=100, W=120, normal: text rect X=110,
            // W=90.
            return new Rectangle((int)bound.X + offset, 2, (int)bound.Width - height - offset, (int)bound.Height - 2);
        }

        private Image GetCloseButtonImage( int i )
        {
            Image  image  = mCloseButtonNormal;

            // Only the tab named by SelectedClosedButton shows hover or pressed; every other tab
            // shows the normal glyph.
            if( i != SelectedClosedButton)
            {
                image = mCloseButtonNormal;
            }
            else if (mCloseButtonStatus == ButtonStatus.Hover)
            {
                image = mCloseButtonHover;
            }
            else
            {
                image = mCloseButtonPressed;
            }
            return image;
        }

        private Rectangle GetPrevButtonRect()
        {
            // Prev and next arrows are 16x16, at 36 and 18 px from the right edge; tabs must end
            // before Width - 40 to avoid them.
            return new Rectangle(this.ClientRectangle.Width - 36, 2, 16, 16);
        }

        private Rectangle GetNextButtonRect()
        {
            return new Rectangle(this.ClientRectangle.Width - 18, 2, 16, 16);
        }

        private Image GetPrevButtonImage()
        {
            Image image = mPrevButtonNormal;
            switch (mPrevButtonStatus)
            {
                case ButtonStatus.Normal:
                    image = mPrevButtonNormal;
                    break;
                case ButtonStatus.Hover:
                    image = mPrevButtonHover;
                    break;
                case ButtonStatus.Pressed:
                    image = mPrevButtonPressed;
                    break;
                case ButtonStatus.Disabled:
                    image = mPrevButtonDisable;
                    break;
                default:
                    break;
            }

            return image;
        }

        private Image GetNextButtonImage()
        {
            Image image = mNextButtonNormal;
            switch (mNextButtonStatus)
            {
                case ButtonStatus.Normal:
                    image = mNextButtonNormal;
                    break;
                case ButtonStatus.Hover:
                    image = mNextButtonHover;
                    break;
                case ButtonStatus.Pressed:
                    image = mNextButtonPressed;
                    break;
                case ButtonStatus.Disabled:
                    image = mNextButtonDisable;
                    break;
                default:
                    break;
            }

            return image;
        }

        private void DrawNavigationButtons(PaintEventArgs p)
        {
            Rectangle rect = GetPrevButtonRect();
            Image image = GetPrevButtonImage();
            if (null != image)
            {
                p.Graphics.DrawImage(image, rect);
            }

            rect = GetNextButtonRect();
            image = GetNextButtonImage();
            if (null != image)
            {
                p.Graphics.DrawImage(image, rect);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            bool bNextCanShow = false;

            for (int i = 0; i < mPages.Count; i++)
            {

                if (i >= FirstVisiblePageIndex)
                {

                    GraphicsPath path = GetPath(i);

                    // The first tab that would reach the arrow area stops drawing and enables
                    // Next; later tabs are not drawn.
                    if (path.GetBounds().Right < Width - 40)
                    {
                        Brush brush = GetBrush(i);

                        pe.Graphics.FillPath(brush, path);
                        brush.Dispose();
                        pe.Graphics.DrawPath(Pens.Black, path);
                        Font ft = GetFont(i);

                        RectangleF r = GetTextArea(path, (i != FirstVisiblePageIndex) && (i != SelectedIndex));
                        pe.Graphics.DrawString(((CPrivaVanPage)(mPages[i])).ShowName, ft, Brushes.Black, r.X, r.Y);

                        Rectangle rect = GetCloseButton(path);
                        path.Dispose();

                        // Tab 0 has no close glyph; RemovePage refuses to remove it.
                        if (i != 0)
                        {
                            Image image = GetCloseButtonImage(i);
                            if (null != image)
                            {
                                pe.Graphics.DrawImage(image, rect);
                            }
                        }
                    }
                    else
                    {
                        path.Dispose();
                        bNextCanShow = true;
                        IsNextEnabled = true;
                        if (mNextButtonStatus == ButtonStatus.Disabled)
                        {
                            mNextButtonStatus = ButtonStatus.Normal;
                        }
                        break;
                    }
                }
            }

            // No tab overflowed, so Next is disabled; this recomputes IsNextEnabled on every
            // paint.
            if (!bNextCanShow)
            {
                IsNextEnabled = false;
                mNextButtonStatus = ButtonStatus.Disabled;
            }

            DrawNavigationButtons(pe);
        }

        /// <summary>
        /// Index of the leftmost drawn tab; prev/next move it by one.
        /// </summary>
        int FirstVisiblePageIndex;

        public void RemovePage(int id)
        {
            // Tab 0 is permanent; removing it throws.
            if (id == 0)
            {
                throw new ArgumentOutOfRangeException("id", id, "can't close send data list");
            }
            // Called before the page leaves the list, so this clamps the selection to the new
            // last index, and a page closed left of the selection keeps the same page selected.
            if (SelectedIndex >= mPages.Count - 1)
            {
                SelectedIndex = mPages.Count - 2;
            }
            else if (id < SelectedIndex)
            {
                SelectedIndex--;
            }
            Invalidate();
        }

        private Brush GetBrush(int id)
        {
            Brush b;
            if (id == SelectedIndex)
            {
                // A new brush is created on each call and returned to the caller.
                b = new SolidBrush(mSelectedPageColor);
            }
            else
            {
                b = new SolidBrush(mDeselectedPageColor);
            }
            return b;
        }

        private Font GetFont(int id)
        {
            Font result = this.Font;
            if (SelectedIndex == id)
            {
                result = mSelectedFont;
            }

            return result;
        }

        private GraphicsPath GetPath(int id)
        {
            GraphicsPath result = new GraphicsPath();
            Point p = new Point(0, 0);

            // id becomes relative to the first visible tab; the x offset sums widths of visible
            // tabs before it.
            id = id - FirstVisiblePageIndex;
            Font ft;
            for (int i = 0; i < id; i++)
            {
                ft = GetFont(i + FirstVisiblePageIndex);
                p.X += ((CPrivaVanPage)(mPages[i + FirstVisiblePageIndex])).GetPageWidth(ft);
            }

            // 25 px left margin leaves room for the 10 px slant of a leading tab.
            p.X += 25;

            ft = GetFont(id + FirstVisiblePageIndex);
            int width = ((CPrivaVanPage)(mPages[id + FirstVisiblePageIndex])).GetPageWidth(ft);
            // The first visible and the selected tab get a long slant reaching 10 px to the left,
            // overlapping their neighbour; others have a vertical left edge up to y=10.
            if ((id == 0) || (id == SelectedIndex - FirstVisiblePageIndex))
            {
                int xcoordinate = p.X;
                result.AddLine(new Point(xcoordinate - 10, height), new Point(xcoordinate + 8, 2));
                result.AddLine(new Point(xcoordinate + 8, 2), new Point(xcoordinate + 12, 0));
                result.AddLine(new Point(xcoordinate + 12, 0), new Point(xcoordinate + width - 2, 0));
                result.AddLine(new Point(xcoordinate + width - 2, 0), new Point(xcoordinate + width, 2));
                result.AddLine(new Point(xcoordinate + width, 2), new Point(xcoordinate + width, height));
                result.AddLine(new Point(xcoordinate + width, height), new Point(xcoordinate - 10, height));
                result.CloseFigure();
            }
            else
            {
                int xcoordinate = p.X;
                result.AddLine(new Point(xcoordinate, height), new Point(xcoordinate, 10));
                result.AddLine(new Point(xcoordinate, 10), new Point(xcoordinate + 8, 2));
                result.AddLine(new Point(xcoordinate + 8, 2), new Point(xcoordinate + 12, 0));
                result.AddLine(new Point(xcoordinate + 12, 0), new Point(xcoordinate + width - 2, 0));
                result.AddLine(new Point(xcoordinate + width - 2, 0), new Point(xcoordinate + width, 2));
                result.AddLine(new Point(xcoordinate + width, 2), new Point(xcoordinate + width, height));
                result.AddLine(new Point(xcoordinate + width, height), new Point(xcoordinate, height));
                result.CloseFigure();
            }
            return result;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Prev reacts only when there are tabs scrolled off to the left.
            if (GetPrevButtonRect().Contains(e.Location) && FirstVisiblePageIndex > 0)
            {
                IsPrevSelected = true;
                mPrevButtonStatus = ButtonStatus.Hover;
                Invalidate();
                return;
            }
            else
            {
                if (FirstVisiblePageIndex > 0)
                {
                    mPrevButtonStatus = ButtonStatus.Normal;
                }
                else
                {
                    mPrevButtonStatus = ButtonStatus.Disabled;
                }
                IsPrevSelected = false;
            }

            if (GetNextButtonRect().Contains(e.Location) && IsNextEnabled)
            {
                IsNextSelected = true;
                mNextButtonStatus = ButtonStatus.Hover;
                Invalidate();
                return;
            }
            else
            {
                if (IsNextEnabled)
                {
                    mNextButtonStatus = ButtonStatus.Normal;
                }
                else
                {
                    mNextButtonStatus = ButtonStatus.Disabled;
                }
                IsNextSelected = false;
            }


           // Repaints on every move so the arrow states set above are shown even when no close
           // glyph is hit.
           Invalidate();
            for (int i = 0; i < mPages.Count; i++)
            {

                if (i >= FirstVisiblePageIndex)
                {
                    GraphicsPath path = GetPath(i);

                    if (path.GetBounds().Right < Width - 40)
                    {

                        if (GetCloseButton(path).Contains(e.Location))
                        {
                            if (i != SelectedClosedButton)
                            {
                                // Repaints only when the hovered glyph changes, to avoid a repaint
                                // on every move over it.
                                SelectedClosedButton = i;
                                mCloseButtonStatus = ButtonStatus.Hover;
                                Invalidate();
                            }
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            Invalidate();
            SelectedClosedButton = -1;
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            for (int i = 0; i < mPages.Count; i++)
            {

                if (i >= FirstVisiblePageIndex)
                {
                    GraphicsPath path = GetPath(i);

                    if (path.GetBounds().Right < Width - 40)
                    {
                        if (path.IsVisible(e.Location))
                        {
                            this.SelectedIndex = i;
                            // Double-click selects the tab but does not raise OnSelectionChanged.
                            if (null != this.OnPageDoubleClicked)
                            {
                                OnPageDoubleClicked(this, e);
                            }
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (GetPrevButtonRect().Contains(e.Location) && FirstVisiblePageIndex > 0)
            {
                IsPrevSelected = true;
                mPrevButtonStatus = ButtonStatus.Pressed;
                Invalidate();
                return;
            }
            else
            {
                IsPrevSelected = false;
                if (FirstVisiblePageIndex > 0)
                {
                    mPrevButtonStatus = ButtonStatus.Normal;
                }
                else
                {
                    mPrevButtonStatus = ButtonStatus.Disabled;
                }
                IsPrevSelected = false;
            }

            if (GetNextButtonRect().Contains(e.Location) && IsNextEnabled)
            {
                IsNextSelected = true;
                mNextButtonStatus = ButtonStatus.Pressed;
                Invalidate();
                return;
            }
            else
            {
                IsNextSelected = false;
                if (IsNextEnabled)
                {
                    mNextButtonStatus = ButtonStatus.Normal;
                }
                else
                {
                    mNextButtonStatus = ButtonStatus.Disabled;
                }
                IsNextSelected = false;
            }

            for (int i = 0; i < mPages.Count; i++)
            {

                if (i >= FirstVisiblePageIndex)
                {
                    GraphicsPath path = GetPath(i);

                    if (path.GetBounds().Right < Width - 40)
                    {

                        if (GetCloseButton(path).Contains(e.Location))
                        {
                            SelectedClosedButton = i;
                            mCloseButtonStatus = ButtonStatus.Pressed;
                            Invalidate();
                            return;
                        }
                    }
                }
            }
            SelectedClosedButton = -1;
        }

        private void PrevButtonClick()
        {
            if (FirstVisiblePageIndex > 0)
            {
                FirstVisiblePageIndex--;

                Invalidate();
            }
        }

        private void NextButtonClick()
        {
            if (IsNextEnabled)
            {
                FirstVisiblePageIndex++;

                Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Arrow clicks are handled first; the Click helpers check again whether scrolling is
            // possible.
            if (GetPrevButtonRect().Contains(e.Location))
            {
                PrevButtonClick();
                return;
            }
            else if (GetNextButtonRect().Contains(e.Location))
            {
                NextButtonClick();
                return;
            }

            // Starts at 1 because tab 0 has no close glyph.
            for (int i = 1; i < mPages.Count; i++)
            {
                if (i >= FirstVisiblePageIndex)
                {

                    GraphicsPath path = GetPath(i);

                    if (path.GetBounds().Right < Width - 40)
                    {
                        if (GetCloseButton(path).Contains(e.Location))
                        {
                            if (null != OnCloseClicked)
                            {
                                // Only raises the event; removing the tab is up to the handler.
                                OnCloseClicked(this, new PrivaVanCloseEventArgs(i));
                            }
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // The selected tab overlaps its neighbours, so a hit on it is checked first and
            // swallowed, so the tab underneath is not selected.
            if (SelectedIndex != -1 && SelectedIndex >= FirstVisiblePageIndex)
            {
                GraphicsPath path = GetPath(this.SelectedIndex);
                if (path.GetBounds().Right < Width - 40)
                {
                    if (path.IsVisible(e.Location))
                    {
                        return;
                    }
                }
            }

            for (int i = 0; i < mPages.Count; i++)
            {
                if (i >= FirstVisiblePageIndex && i != this.SelectedIndex)
                {

                    GraphicsPath path = GetPath(i);
                    if (path.GetBounds().Right < Width - 40)
                    {

                        if (path.IsVisible(e.Location))
                        {
                            if (this.SelectedIndex != i)
                            {
                                SelectedIndex = i;
                                if (OnSelectionChanged != null)
                                {
                                    OnSelectionChanged(this, new EventArgs());
                                }
                                Invalidate();
                            }
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; i < mPages.Count; i++)
            {
                if (i >= FirstVisiblePageIndex)
                {

                    GraphicsPath path = GetPath(i);
                    if (path.GetBounds().Right < Width - 40)
                    {
                        if (GetCloseButton(path).Contains(e.Location))
                        {
                            // On release over a glyph it goes back to hover, so the pressed look
                            // lasts only while held.
                            SelectedClosedButton = i;
                            mCloseButtonStatus = ButtonStatus.Hover;
                            Invalidate();
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            SelectedClosedButton = -1;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SelectedClosedButton = -1;
            IsNextSelected = false;
            IsPrevSelected = false;
            if (IsNextEnabled)
            {
                mNextButtonStatus = ButtonStatus.Normal;
            }
            else
            {
                mNextButtonStatus = ButtonStatus.Disabled;
            }

            if (FirstVisiblePageIndex > 0)
            {
                mPrevButtonStatus = ButtonStatus.Normal;
            }
            else
            {
                mPrevButtonStatus = ButtonStatus.Disabled;
            }
            Invalidate();
        }

        public event EventHandler OnSelectionChanged;
        public event EventHandler<PrivaVanCloseEventArgs> OnCloseClicked;
        public event EventHandler<MouseEventArgs> OnPageDoubleClicked;

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            new ToolTip();
        }

        bool IsPrevSelected   = false;
        bool IsNextSelected   = false;
        bool IsNextEnabled    = false;
        int width             = 100;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                mSelectedFont.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new Size(300, 25);
            this.ResumeLayout(false);

        }


        public class PrivaVanCloseEventArgs : EventArgs
        {
            public int ID;
            public PrivaVanCloseEventArgs(int id)
            {
                ID = id;
            }
        }
    }

    public class PrivaVanPagesCollect : System.Collections.CollectionBase
    {
        private ctlAlderelTabs mTabs;

        public PrivaVanPagesCollect(ctlAlderelTabs tabs)
        {
            mTabs = tabs;
        }

        public void Add(PrivaVanPage page)
        {
            // Adding through the collection does not change SelectedIndex, unlike
            // ctlAlderelTabs.Add.
            List.Add(page);
            mTabs.Invalidate();
        }

        public void Add(string name)
        {
            CPrivaVanPage page = new CPrivaVanPage();
            page.Text = name;
            List.Add(page);
            mTabs.Invalidate();
        }
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }
        /// <summary>
        /// Runs before the item is taken out of the list, then tells the control to adjust its
        /// selection.
        /// </summary>
        protected override void OnRemove(int index, object value)
        {
            base.OnRemove(index, value);
            mTabs.RemovePage(index);
        }

        public PrivaVanPage this[int index]
        {
            get
            {
                return (PrivaVanPage)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

    }
    class CPrivaVanPage : PrivaVanPage
    {
        private object mData;
        private bool mDirty;
        public bool Dirty
        {
            get { return mDirty; }
            set { mDirty = value; }
        }
        private string mName  = string.Empty;
        private Color  mColor = Color.LightGray;
        private string mShowName = string.Empty;
        private const int MaxWidth = 180;
        private const int MinWidth = 50;

        public CPrivaVanPage()
        {
        }

        public string Text
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
                // Starts as the full text; GetPageWidth replaces it with the ellipsised form.
                mShowName = mName;
            }
        }

        public object Data
        {
            get { return mData; }
            set { mData = value; }
        }

        public Color Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        public int GetPageWidth(Font ft)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Text);

            string content = sb.ToString();
            // ModifyString may write the shortened text with an ellipsis into content; the part
            // before the first NUL is what gets shown.
            Size size = TextRenderer.MeasureText(content, ft, new Size(150, 0),
                TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis | TextFormatFlags.WordEllipsis);
            mShowName = content.Split('\0')[0];
            if (mShowName != Text)
            {
                size = TextRenderer.MeasureText(content, ft, new Size(150, 0),
                    TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis | TextFormatFlags.WordEllipsis);
            }

            // Width is at least 50 plus 30 for padding and the close glyph. Example: text measured
            // at 40 px gives 80.
            if (size.Width < MinWidth)
                size.Width = MinWidth;
            return size.Width + 30;
        }

        public string ShowName
        {
            get
            {
                return mShowName;
            }
        }

    }
}
