/*
 * Hosts the scenario frame controls in a scrolling panel and overlays page guides for the chosen
 * paper. The paper kind, orientation and display scale together set pageBreakWidth and
 * pageBreakHeight, and each setter recomputes them and invalidates the panel. A one-second timer,
 * started while ShowPageBreaks is on, marshals to the UI thread and redraws dashed break lines and
 * faint paper-kind labels over the visible area, then has MainApp draw connections on top. Key
 * presses scroll the panel or forward Delete, Ctrl+C and Ctrl+V to MainApp, and OnPaint outlines
 * highlighted frames.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace ValdaVo
{
    /// <summary>
    /// Scrollable panel holding the scenario frames, with page breaks and paper size marks drawn on it.
    /// </summary>
    public class BigPanel : Panel
    {
        /// <summary>
        /// Unscaled page sizes, each stored with width smaller than height; the ChosenPaperKind
        /// setter swaps the sides for landscape.
        /// </summary>
        public static Size A4Size = new Size(800, 1131);                
        public static Size A3Size = new Size(1131, 1600);               
        public static Size LetterSize = new Size(822, 1064);            
        public static Size Standard11x17Size = new Size(1064, 1644);

        /// <summary>
        /// Setting these directly skips the paper and scale logic and does not invalidate; the next
        /// paper, orientation or scale change overwrites them.
        /// </summary>
        public int PageBreakHeight { get { return pageBreakHeight; } set { pageBreakHeight = value; } }
        public int PageBreakWidth { get { return pageBreakWidth; } set { pageBreakWidth = value; } }
        public bool ShowPageBreaks
        {
            get { return showPageBreaks; }
            set
            {
                // Only a real change starts or stops the timer, so assigning the current value
                // again does nothing.
                if (!showPageBreaks && value)
                {
                    breakTimer.Start();
                }
                else if (showPageBreaks && !value)
                {
                    breakTimer.Stop();
                    // The lines were drawn with CreateGraphics outside OnPaint, so a repaint is
                    // what removes them once the timer stops.
                    this.Invalidate();
                }
                showPageBreaks = value;
            }
        }

        public PaperKind ChosenPaperKind
        {
            get { return chosenPaperKind; }
            set 
            {
                chosenPaperKind = value;
                // A paper kind other than these four leaves currentSize at its previous value,
                // while drawPageBreaks labels the pages "Custom".
                if (chosenPaperKind.Equals(PaperKind.A4))
                    currentSize = A4Size;
                else if (chosenPaperKind.Equals(PaperKind.A3))
                    currentSize = A3Size;
                else if (chosenPaperKind.Equals(PaperKind.Letter))
                    currentSize = LetterSize;
                else if (chosenPaperKind.Equals(PaperKind.Standard11x17))
                    currentSize = Standard11x17Size;
                // The sides are swapped when needed so the size matches the orientation.
                if (isLandscape != (currentSize.Width > currentSize.Height))
                    currentSize = new Size(currentSize.Height, currentSize.Width);
                // The cast truncates: A4 portrait at scale 0.5 gives 400 by 565, since 1131 * 0.5
                // = 565.5.
                pageBreakWidth = (int)(currentSize.Width * displayPageScale);
                pageBreakHeight = (int)(currentSize.Height * displayPageScale);
                this.Invalidate();
            }
        }
        public bool IsLandscape
        {
            get { return isLandscape; }
            set 
            {
                isLandscape = value;
                // Reassigning the paper kind resets currentSize and turns it to match the
                // orientation, so setting landscape again does not swap the sides back.
                ChosenPaperKind = chosenPaperKind;
            }
        }

        public float DisplayPageScale
        {
            get { return displayPageScale; }
            set 
            {
                this.displayPageScale = value;
                // drawPageBreaks divides by both values, so the scale must keep them at one or
                // more.
                pageBreakWidth = (int)(currentSize.Width * displayPageScale);
                pageBreakHeight = (int)(currentSize.Height * displayPageScale);
                this.Invalidate();
            }
        }

        /// <summary>
        /// smallStep is the scroll distance for arrow keys; bigStep, for Page Up and Page Down, is
        /// the panel height minus 10 and is refreshed in OnResize.
        /// </summary>
        private int smallStep = 10;
        private int bigStep;

        private ScenEdit MainApp;		

        /// <summary>
        /// Scratch value reused by each scrolling branch of OnKeyDown.
        /// </summary>
        System.Drawing.Point scrollPoint;
        
        private System.Timers.Timer breakTimer;
        private delegate void timerDelegate();
        private timerDelegate drawBreaksDelegate;
        private Pen pageBreakPen;
        private Pen erasePageBreakPen;
        /// <summary>
        /// Starts as A4 portrait to match the defaults of chosenPaperKind and isLandscape.
        /// </summary>
        private Size currentSize = A4Size;
        private int pageBreakWidth;
        private int pageBreakHeight;
        private bool showPageBreaks = false;
        
        private PaperKind chosenPaperKind = PaperKind.A4;
        private bool isLandscape = false;
        private float displayPageScale = 1.0f;

        public BigPanel(ScenEdit parent)
        {
            MainApp = parent ;
            this.AutoScroll = true;	// This gives us scrollbars when needed
            // The height here is the one before layout; OnResize sets bigStep again once the panel
            // is sized.
            this.bigStep = this.Height-10;

            pageBreakWidth = currentSize.Width;
            pageBreakHeight = currentSize.Height;
            pageBreakPen = new Pen(Brushes.Black, 1);
            pageBreakPen.DashStyle = DashStyle.Dash;
            erasePageBreakPen = new Pen(Brushes.White, 1);
            drawBreaksDelegate = new timerDelegate(drawPageBreaks);
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
            // timeEventHappened goes through Invoke.
            breakTimer = new System.Timers.Timer(1000);
            breakTimer.Elapsed += new System.Timers.ElapsedEventHandler(timeEventHappened);
            // Goes through the property so the timer starts as soon as the panel exists.
            this.ShowPageBreaks = true;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            bigStep = this.Height-10;
        }

        /// <summary>
        /// base.OnClick is not called, so Click handlers on this panel do not run; selecting gives
        /// the panel focus for the key handling below.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // Ensure focus on this component when mouse is clicked here
            this.Select();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Focus on hover lets arrow and page keys scroll without a click first.
            this.Select();
        }

        protected override void OnKeyDown(KeyEventArgs ke)
        {
            base.OnKeyDown(ke);
            
            if (ke.KeyCode == Keys.Delete)
            {
                // Delete acts only when the previous key down was not Delete, so a held, repeating
                // Delete key deletes once.
                if (!MainApp.lastKeyDown.Equals(Keys.Delete.ToString()))
                    MainApp.deleteTool_actionPerformed();
            }
            else if (ke.KeyCode == Keys.C)
            {
                // The exact comparison means Ctrl+Shift+C or Ctrl+Alt+C does not copy.
                if (ModifierKeys == Keys.Control)
                    MainApp.bigPanel_copyFrames();
            }
            else if (ke.KeyCode == Keys.V)
            {
                if (ModifierKeys == Keys.Control)
                    MainApp.bigPanel_pasteFrames();
            }
            else if (ke.KeyCode == Keys.Up)
            {
                // AutoScrollPosition reads back as negative offsets but is set with positive ones,
                // hence the negation: scrolled 100 down, Y reads -100 and Down sets 110.
                scrollPoint = this.AutoScrollPosition;
                scrollPoint = new Point(-this.scrollPoint.X, -this.scrollPoint.Y - smallStep);
                this.AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Down)
            {
                scrollPoint = this.AutoScrollPosition;
                scrollPoint = new Point(-this.scrollPoint.X, -this.scrollPoint.Y + smallStep);
                this.AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Left)
            {
                scrollPoint = this.AutoScrollPosition;
                scrollPoint = new Point(-this.scrollPoint.X - smallStep, -this.scrollPoint.Y);
                this.AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Right)
            {
                scrollPoint = this.AutoScrollPosition;
                scrollPoint = new Point(-this.scrollPoint.X + smallStep, -this.scrollPoint.Y);
                this.AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Next)
            {
                // Keys.Next is Page Down and Keys.Prior is Page Up.
                scrollPoint = this.AutoScrollPosition;
                scrollPoint = new Point(-this.scrollPoint.X, -this.scrollPoint.Y + bigStep);
                this.AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Prior)
            {
                scrollPoint = this.AutoScrollPosition;
                scrollPoint = new Point(-this.scrollPoint.X, -this.scrollPoint.Y - bigStep);
                this.AutoScrollPosition = scrollPoint;
            }
            // Recorded after every key, handled or not, so the Delete check above sees the key
            // just before.
            MainApp.lastKeyDown = ke.KeyCode.ToString();
        }

        public void timeEventHappened(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Invoke needs a window handle, so ticks before the handle exists are dropped.
            if (this.IsHandleCreated)
                this.Invoke(drawBreaksDelegate);
        }

        public void drawPageBreaks()
        {
            Graphics g = this.CreateGraphics();
            Point p1, p2;
            // Visible area in content coordinates: the scroll offset plus the client size.
            int yStart = -this.AutoScrollPosition.Y;
            int yEnd = this.Height - this.AutoScrollPosition.Y;
            int xStart = -this.AutoScrollPosition.X;
            int xEnd = this.Width - this.AutoScrollPosition.X;

            int upperBreakIndex, lowerBreakIndex;
            int breakDelta;
            int i;
            // Index of the page at the top and bottom edges; with height 1131, offset 1000 and
            // panel height 400, indexes 0 and 1 give one break at content 1131, drawn at client y
            // 131.
            upperBreakIndex = yStart / pageBreakHeight;
            lowerBreakIndex = yEnd / pageBreakHeight;
            breakDelta = lowerBreakIndex - upperBreakIndex;
            if (breakDelta > 0)
            {
                for (i = upperBreakIndex; i < lowerBreakIndex; i++)
                {
                    p1 = new Point(0, (i + 1) * pageBreakHeight + this.AutoScrollPosition.Y);
                    p2 = new Point(this.Width, (i + 1) * pageBreakHeight + this.AutoScrollPosition.Y);
                    // A solid white line goes under the dashed one, so the dash gaps show white
                    // rather than what was drawn there before.
                    ErasePageBreakLines(g, p1, p2);
                    DrawPageBreakLines(g, p1, p2);
                }
            }
            
            int leftBreakIndex, rightBreakIndex;
            leftBreakIndex = xStart / pageBreakWidth;
            rightBreakIndex = xEnd / pageBreakWidth;
            breakDelta = rightBreakIndex - leftBreakIndex;
            if (breakDelta > 0)
            {
                for (i = leftBreakIndex; i < rightBreakIndex; i++)
                {
                    p1 = new Point((i + 1) * pageBreakWidth + this.AutoScrollPosition.X, 0);
                    p2 = new Point((i + 1) * pageBreakWidth + this.AutoScrollPosition.X, this.Height);
                    ErasePageBreakLines(g, p1, p2);
                    DrawPageBreakLines(g, p1, p2);
                }
            }

            string paintString = "";
            if (ChosenPaperKind == PaperKind.A4)
                paintString = "A4";
            else if (ChosenPaperKind == PaperKind.A3)
                paintString = "A3";
            else if (ChosenPaperKind == PaperKind.Letter)
                paintString = "Letter";
            else if (ChosenPaperKind == PaperKind.Standard11x17)
                paintString = "11x17";
            else
                paintString = "Custom";
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;
            Font drawFont = new Font(this.Font.FontFamily.Name, 72, FontStyle.Bold);
            // Almost white, so the label reads as a faint watermark behind the frames.
            Brush drawBrush = new SolidBrush(Color.FromArgb(250, 250, 250));
            Rectangle pageRect = new Rectangle();
            SizeF stringSize = g.MeasureString(paintString, drawFont);
            
            // The rectangle for index i starts at break i + 1, so starting one lower covers the
            // page at upperBreakIndex, and the extra index at the far end covers a partly visible
            // last page.
            for (i = upperBreakIndex-1; i < lowerBreakIndex+1; i++)
            {
                for (int v = leftBreakIndex-1; v < rightBreakIndex+1; v++)
                {
                    Point pageLoc = new Point((v + 1) * pageBreakWidth + this.AutoScrollPosition.X,
                                              (i + 1) * pageBreakHeight  + this.AutoScrollPosition.Y);
                    Size pageSize = new Size(pageBreakWidth, pageBreakHeight);
                    pageRect = new Rectangle(pageLoc, pageSize);
                    g.DrawString(paintString, drawFont, drawBrush, pageRect, fmt);
                }
            }
            
            drawFont.Dispose();
            drawBrush.Dispose();
            // Drawn after the labels on the same Graphics, so connections lie on top of them.
            MainApp.drawAllConnections(g);
            
            g.Dispose();
        }

        private void ErasePageBreakLines(Graphics g, Point p1, Point p2)
        {
            g.DrawLine(erasePageBreakPen, p1, p2);
        }

        private void DrawPageBreakLines(Graphics g, Point p1, Point p2)
        {
            g.DrawLine(pageBreakPen, p1, p2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A 4-pixel gold outline set 2 pixels outside each highlighted frame's bounds.
            Pen pen = new Pen(Brushes.Gold, 4);
            Rectangle r;
            // The foreach casts every child control to BaseFrameIconComponent, so the panel is
            // expected to hold only those.
            foreach (BaseFrameIconComponent control in this.Controls)
            {
                if (control.IsHighlighted)
                {
                    r = control.Bounds;
                    e.Graphics.DrawRectangle(pen, r.X - 2, r.Y - 2, r.Width + 4, r.Height + 4);
                }
            }
            pen.Dispose();
            // Called after the outlines, so Paint handlers draw over them.
            base.OnPaint(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }
    }
}
