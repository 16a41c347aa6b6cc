/*
 * Provides a scrolling canvas for the scenario editor that overlays dashed page-break lines and a
 * faint paper-name watermark, sized from the chosen paper kind, orientation and display scale. The
 * unscaled page size is kept in currentSize; the ChosenPaperKind, IsLandscape and DisplayPageScale
 * setters recompute pageBreakWidth and pageBreakHeight from it. While ShowPageBreaks is on, a
 * one-second timer fires on a worker thread, marshals to the UI thread and redraws the overlay
 * straight onto the control, then asks the owner to redraw its connections. Keys pressed on the
 * panel either scroll it or go to the owner for delete, copy and paste, and OnPaint outlines
 * highlighted child icons.
 */
using System;
using System.Drawing.Printing;
using System.Timers;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;



namespace ValdaVo
{
    public class BigPanel : System.Windows.Forms.Panel
    {
        private delegate void timerDelegate();

        /// <summary>
        /// This is the owner that receives forwarded delete, copy and paste requests; its
        /// lastKeyDown is read and written on every key press.
        /// </summary>
        private ScenEdit MainApp;

        /// <summary>
        /// Scroll distances are in pixels: smallStep is for the arrow keys and bigStep for Page
        /// Up/Down. bigStep is kept at the panel height minus 10, so a page step leaves 10 pixels
        /// of overlap.
        /// </summary>
        int smallStep = 10;
        int bigStep;

        System.Drawing.Point scrollPoint = new System.Drawing.Point();

        /// <summary>
        /// The timer fires on a thread-pool thread, so its handler must not touch the control
        /// directly.
        /// </summary>
        System.Timers.Timer breakTimer;

        timerDelegate drawBreaksDelegate;

        private System.Drawing.Pen pageBreakPen;
        private System.Drawing.Pen erasePageBreakPen;



        /// <summary>
        /// This is the spacing of the break lines in display pixels, meaning paper size times
        /// DisplayPageScale. The public setters assign it without touching currentSize, so the next
        /// paper, orientation or scale change overwrites it.
        /// </summary>
        private int pageBreakWidth = A4Size.Width;
        public int PageBreakWidth
        {
            get { return pageBreakWidth; }
            set { pageBreakWidth = value; }
        }

        private int pageBreakHeight = A4Size.Height;
        public int PageBreakHeight
        {
            get { return pageBreakHeight; }
            set { pageBreakHeight = value; }
        }
        
        private bool showPageBreaks;
        public bool ShowPageBreaks
        {
            get { return showPageBreaks; }
            set 
            {
                // Only a change of value does anything. Off to on starts the timer; on to off
                // stops it and invalidates, so a repaint clears the lines drawn directly on the
                // control. Assigning the current value again does nothing.
                if ( !showPageBreaks && value != false)
                {
                    breakTimer.Start();
                }
                else if (showPageBreaks && !value)
                {
                    breakTimer.Stop();
                    Invalidate();
                }
                showPageBreaks = value;
            }
        }

        /// <summary>
        /// These are paper sizes in display pixels at scale 1, all portrait, with height greater
        /// than width.
        /// </summary>
        public static System.Drawing.Size A4Size = new System.Drawing.Size(800, 1131);
        public static System.Drawing.Size A3Size = new System.Drawing.Size(1131, 1600);
        public static System.Drawing.Size LetterSize = new System.Drawing.Size(822, 1064);
        public static System.Drawing.Size Standard11x17Size = new System.Drawing.Size(1064,  1644);
        
        /// <summary>
        /// This is the unscaled page size matching chosenPaperKind and isLandscape; the break
        /// spacing is derived from it.
        /// </summary>
        private System.Drawing.Size currentSize = A4Size;

        

        private PaperKind chosenPaperKind = PaperKind.A4;
        public PaperKind ChosenPaperKind
        {
            get { return chosenPaperKind; } 
            set 
            {
                chosenPaperKind = value;

                // Kinds other than these four leave currentSize unchanged, so the previous paper's
                // size stays in effect while drawPageBreaks labels the pages "Custom".
                if (chosenPaperKind.Equals(PaperKind.A4))
                {
                    currentSize = A4Size;
                }
                else if (chosenPaperKind.Equals(PaperKind.A3))
                {
                    currentSize = A3Size;
                }
                else if (chosenPaperKind.Equals(PaperKind.Letter))
                {
                    currentSize = LetterSize;
                }
                else if (chosenPaperKind.Equals(PaperKind.Standard11x17))
                {
                    currentSize = Standard11x17Size;
                }
                // The sides are swapped when needed so the size matches the orientation.
                if (isLandscape != (currentSize.Width > currentSize.Height))
                {
                    currentSize = new Size(currentSize.Height, currentSize.Width);
                }
                // The scaled spacing is truncated: A4 portrait at scale 0.5 gives 400 by 565,
                // since 1131 * 0.5 = 565.5.
                pageBreakWidth = (int) (currentSize.Width * displayPageScale);
                pageBreakHeight = (int)( currentSize.Height * displayPageScale);
                Invalidate();
            }
        }

        private bool isLandscape;
        public bool IsLandscape
        {
            get { return isLandscape; } 
            // Reassigning ChosenPaperKind resets currentSize and turns it to match the
            // orientation, so setting true twice does not swap back and setting false restores
            // portrait.
            set 
            {
                isLandscape = value;
                ChosenPaperKind = chosenPaperKind;
            }
        }

        private float displayPageScale = 1f;
        public float DisplayPageScale
        {
            get { return displayPageScale; }
            set 
            { 
                displayPageScale = value;
                // This uses the current currentSize, so paper and orientation are kept; scale 1.5
                // on A3 landscape gives 2400 by 1696.
                pageBreakWidth = (int) (currentSize.Width * displayPageScale);
                pageBreakHeight = (int)( currentSize.Height * displayPageScale);
                Invalidate();
            }
        }
        

        public BigPanel(ScenEdit parent)
        {
            MainApp = parent;
            AutoScroll = true;
            // Height here is the panel's initial height; OnResize keeps bigStep current
            // afterwards.
            bigStep = Height -10;

            PageBreakWidth = currentSize.Width;
            PageBreakHeight = currentSize.Height;
            pageBreakPen = new System.Drawing.Pen(Brushes.Black, 1f);
            pageBreakPen.DashStyle = DashStyle.Dash;
            erasePageBreakPen = new System.Drawing.Pen(Brushes.White, 1f);

            drawBreaksDelegate = new timerDelegate(drawPageBreaks);

            breakTimer = new System.Timers.Timer(1000);
            breakTimer.Elapsed += timeEventHappened;
            
            // Turning the overlay on here starts the timer before the panel has a window handle;
            // timeEventHappened guards against that case.
            ShowPageBreaks = true;

        }

        
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            bigStep = Height - 10;
        }

        protected override void OnClick(EventArgs e)
        {
            // Select gives the panel keyboard focus, so OnKeyDown receives the arrow, page and
            // shortcut keys.
            Select();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Focus is also taken when the mouse merely enters, without a click.
            Select();
        }

        protected override void OnKeyDown(KeyEventArgs ke)
        {
            base.OnKeyDown(ke);
            if (ke.KeyCode == Keys.Delete)
            {
                // Comparing with the previous key stored on the owner means a held Delete, whose
                // auto-repeat raises KeyDown again and again, deletes only once until another key
                // is pressed.
                if (!MainApp.lastKeyDown.Equals(Keys.Delete.ToString()))
                    MainApp.deleteTool_actionPerformed();
            }
            else if (ke.KeyCode == Keys.C)
            {
                // This is an equality test, not a flag test, so the shortcut fires only with
                // Control alone held; Ctrl+Shift+C does nothing.
                if (Control.ModifierKeys == Keys.Control)
                {
                    MainApp.bigPanel_copyFrames();
                }
            }
            else if (ke.KeyCode == Keys.V)
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    MainApp.bigPanel_pasteFrames();
                }
            }
            else if (ke.KeyCode == Keys.Up)
            {
                // AutoScrollPosition reads back as negative offsets but is set with positive ones,
                // so the coordinates are negated before the step is applied. For example, reading
                // (0,-50) and pressing Up sets (0,40).
                scrollPoint = AutoScrollPosition;
                scrollPoint = new Point(-scrollPoint.X, -scrollPoint.Y - smallStep);
                AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Down)
            {
                scrollPoint = AutoScrollPosition;
                scrollPoint = new Point(-scrollPoint.X, -scrollPoint.Y + smallStep);
                AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Left)
            {
                scrollPoint = AutoScrollPosition;
                scrollPoint = new Point(-scrollPoint.X-smallStep, -scrollPoint.Y);
                AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Right)
            {
                scrollPoint = AutoScrollPosition;
                scrollPoint = new Point(-scrollPoint.X + smallStep, -scrollPoint.Y);
                AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Next)
            {
                // Keys.Next is Page Down and Keys.Prior is Page Up.
                scrollPoint = AutoScrollPosition;
                scrollPoint = new Point(-scrollPoint.X, -scrollPoint.Y + bigStep);
                AutoScrollPosition = scrollPoint;
            }
            else if (ke.KeyCode == Keys.Prior)
            {
                scrollPoint = AutoScrollPosition;
                scrollPoint = new Point(-scrollPoint.X, -scrollPoint.Y - bigStep);
                AutoScrollPosition = scrollPoint;
            }

            // The key is recorded after handling, so the Delete check above sees the key pressed
            // before this one.
            MainApp.lastKeyDown = ke.KeyCode.ToString();
            
        }

        public void timeEventHappened(object sender, ElapsedEventArgs e)
        {
            // Invoke needs a window handle, so ticks arriving before the handle exists, or after
            // it is destroyed, are dropped.
            if (IsHandleCreated)
            {
                Invoke(drawBreaksDelegate);
            }
        }

        /// <summary>
        /// This draws on a Graphics from CreateGraphics rather than in OnPaint. The next paint
        /// wipes what it drew, and it reappears on the following tick, up to a second later.
        /// </summary>
        public void drawPageBreaks()
        {
            Graphics g = CreateGraphics();

            Point p1, p2;


            //Horizontal break lines
            int startRange = -AutoScrollPosition.Y;
            // Rows are counted in content coordinates. With no scroll, Height 1200 and spacing
            // 1131, startRow is 0 and endRow is 1, so one line is drawn at y = 1131. A panel
            // shorter than one page gets no horizontal line.
            int endRange = Height  -AutoScrollPosition.Y;
            int startRow = startRange/pageBreakHeight;
            int endRow = endRange/pageBreakHeight;
            int diff = endRow - startRow;
            if (diff > 0)
            {
                for (int row = startRow; row < endRow; row++)
                {
                    p1 = new Point(0, ((row+1) * pageBreakHeight) + AutoScrollPosition.Y);
                    p2 = new Point(Width, ((row + 1) * pageBreakHeight) + AutoScrollPosition.Y);
                    // The solid white line goes down first, so the gaps of the dashed line show
                    // white rather than whatever was drawn there before.
                    ErasePageBreakLines(g, p1, p2);
                    DrawPageBreakLines(g, p1, p2);
                }
            }


            //Vertical break lines
            int startColumnRange = -AutoScrollPosition.X;
            int endColumnRange =  Width - AutoScrollPosition.X;
            int startColumn = startColumnRange / pageBreakWidth;
            int endColumn = endColumnRange / pageBreakWidth;
            int columnDiff = endColumn - startColumn;
            if (columnDiff > 0)
            {
                for (int column = startColumn; column < endColumn; column++)
                {
                    p1 = new Point(((column + 1) * pageBreakWidth) + AutoScrollPosition.X, 0);
                    p2 = new Point(((column + 1) * pageBreakWidth) + AutoScrollPosition.X, Height);
                    ErasePageBreakLines(g, p1, p2);
                    DrawPageBreakLines(g, p1, p2);
                }
            }

            String pagePaperKind ="";

            switch (ChosenPaperKind)
            {
                case PaperKind.A4:
                    pagePaperKind = "A4";
                    break;
                case PaperKind.A3:
                    pagePaperKind = "A3";
                    break;
                case PaperKind.Letter:
                    pagePaperKind = "Letter";
                    break;
                case PaperKind.Standard11x17:
                    pagePaperKind = "11x17";
                    break;
                default:
                    pagePaperKind = "Custom";
                    break;
            }

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            Font bigFont = new Font(Font.FontFamily.Name, 72, FontStyle.Bold);
            // The near-white brush keeps the watermark text faint behind the content.
            Brush paintOnBrush = new SolidBrush(Color.FromArgb(250, 250, 250));
            Size strSize = g.MeasureString(pagePaperKind, bigFont).ToSize();

            Rectangle pageDim = new Rectangle();
            // Each rectangle starts at break (index + 1), so index startRow - 1 is the page
            // holding the view's top edge. The loops reach the page after the last visible break,
            // so every page partly in view gets a label.
            for (int y = startRow - 1; y < endRow + 1; y++)
            {
                for (int x = startColumn - 1; x < endColumn + 1; x++)
                {
                    Point printDim = new Point(((x + 1) * pageBreakWidth) + AutoScrollPosition.X,
                        ((y + 1) * pageBreakHeight) + AutoScrollPosition.Y);

                    Size printSize = new Size(pageBreakWidth, pageBreakHeight);

                    pageDim = new Rectangle(printDim, printSize);
                    g.DrawString(pagePaperKind, bigFont, paintOnBrush, pageDim, sf);
                }
            }

            bigFont.Dispose();
            paintOnBrush.Dispose();

            // Connections are drawn after the overlay on the same Graphics, so the break lines and
            // watermark do not cover them.
            MainApp.drawAllConnections(g);

            g.Dispose();
           
        }
        
        private void ErasePageBreakLines(Graphics g, System.Drawing.Point p1,
                                        System.Drawing.Point p2)
        {
            g.DrawLine(erasePageBreakPen, p1, p2);
        }
        
        private void DrawPageBreakLines(Graphics g, System.Drawing.Point p1,
                                        System.Drawing.Point p2)
        {
            g.DrawLine(pageBreakPen, p1, p2);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Pen selMarkPen = new Pen(Brushes.Gold, 4);
            Rectangle rc;

            // The foreach casts each child to BaseFrameIconComponent, so every child control must
            // be of that type.
            foreach (BaseFrameIconComponent c in Controls)
            {


                if ( c.IsHighlighted)
                {

                    rc = c.Bounds;
                    // The 4-pixel pen is centred on a rectangle 2 pixels outside the bounds, so
                    // the outline spans from the control's edge to 4 pixels beyond it, around the
                    // child.
                    e.Graphics.DrawRectangle(selMarkPen,
                        rc.X - 2, rc.Y - 2, rc.Width + 4, rc.Height + 4);


                }
            }
            selMarkPen.Dispose();
            base.OnPaint(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
           
        }
        
    }

}
