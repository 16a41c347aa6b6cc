/*
 * A bordered panel that shows one output text of its owning FrameIconComponent, with a tooltip, a
 * background colour chosen from the text and the connection state, and a small "!" button when a
 * comment is attached. The constructor takes a number from the owner's output counter and wires
 * the click handlers. OnPaint refreshes the button's visibility and the colour on screen.
 * DrawToPrint repeats the same layout on a print Graphics, offset by the owner's position. Clicks
 * on the "!" button and all key presses are handed back to the owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaVo
{
    public class MyCanvas : Panel
    {
        protected FrameIconComponent owner = null;
        public Button commentButton = null;
        private string comment = null;
        private string commentOutputText = null;
        private string outputText = null;
        private string outputCode = null;
        private string outputType = null;
        private string outputAttr = null;
        /// <summary>
        /// When true, OnPaint paints the panel Gold, overriding the colour chosen from text and
        /// connection state.
        /// </summary>
        private bool isHighlighted = false;

        /// <summary>
        /// Inverts the colour rule: with a connection, a non-empty text is drawn on white and a
        /// null text on pink.
        /// </summary>
        public bool hasConnection = false;

        /// <summary>
        /// Number read from the owner's counter during construction.
        /// </summary>
        public int outputField = 0;

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        public string CommentOutputText
        {
            get
            {
                return this.commentOutputText;
            }
            set
            {
                this.commentOutputText = value;
            }
        }

        public bool IsHighlighted
        {
            get
            {
                return this.isHighlighted;
            }
            set
            {
                this.isHighlighted =value;
            }
        }

        public string OutputText
        {
            get
            {
                return this.outputText;
            }
            set
            {
                this.outputText = value;
                // Null and empty text both clear the tooltip, so a canvas with no text shows no
                // tip.
                if (outputText == null || outputText == "")
                    toolTip1.SetToolTip(this, "");
                else
                    toolTip1.SetToolTip(this, outputText);
            }
        }
        
        public string OutputCode
        {
            get
            {
                return this.outputCode;
            }
            set
            {
                this.outputCode = value;
            }
        }

        public string OutputType
        {
            get
            {
                return this.outputType;
            }
            set
            {
                this.outputType = value;
            }
        }

        public string OutputAttr
        {
            get
            {
                return this.outputAttr;
            }
            set
            {
                this.outputAttr = value;
            }
        }

        private EventHandler OnMeClickedListener;
        private ToolTip toolTip1;

		// constructor 
        public MyCanvas(FrameIconComponent _fic)
        {
            this.owner = _fic;
            // The counter is incremented before it is read, so outputField holds the value after
            // this canvas's increment; swapping these two calls would change the numbering.
            owner.incOutputCounter();
            this.outputField = owner.getOutputCounter();
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            toolTip1 = new ToolTip();
            toolTip1.InitialDelay = 300;
            commentButton = new Button();
            // The 16-pixel button sits at the panel's top-left corner. Its width is the offset
            // used to push the text right while the button is visible.
            commentButton.Bounds = new Rectangle(0, 0, 16, 16);
            // Hidden at the start; OnPaint shows it whenever Comment is non-null.
            commentButton.Visible = false;
            commentButton.Font = new Font(this.Font, FontStyle.Bold);
            commentButton.Text = "!";
            commentButton.TextAlign = ContentAlignment.MiddleCenter;
            OnMeClickedListener = new EventHandler(OnMeClicked);
            this.Controls.Add(commentButton);
            InitializeEventHandlers();
        }

        private void InitializeEventHandlers()
        {
            OnMeClickedListener = new EventHandler(OnMeClicked);
            // Both panel clicks and button clicks reach OnMeClicked, but only the button as sender
            // leads to an action.
            this.Click += OnMeClickedListener;
            commentButton.Click += OnMeClickedListener;
        }

        public void DrawToPrint(Graphics _gfx)
        {
            // The bounds are shifted by both the owner's location and this panel's location. This
            // puts the print rectangle in the coordinate space of the owner's container, not of
            // this panel.
            Rectangle rect = new Rectangle(this.owner.Location.X + this.Location.X, owner.Location.Y + this.Location.Y, this.Width, this.Height);
            
            _gfx.DrawRectangle(Pens.Black, rect);
            
            Color backColor = Color.White;                 
            
            if (outputText != null)
            {
                if (outputText != "")
                {
                    backColor = Color.FromArgb(228, 148, 152);
                }
            }

            if (hasConnection)
            {
                if (outputText != null)
                {
                    if (!(outputText == ""))
                    {
                        backColor = Color.White;
                    }
                }
                else
                {
                    backColor = Color.FromArgb(228, 148, 152);
                }
            }

            int iWidth, 
                iLeft;

            Rectangle outputRect = this.Bounds,
                commentRect = commentButton.Bounds;

            // The button's visibility is whatever the last OnPaint set, so a printout shows the
            // Comment state as of the last screen paint.
            if (commentButton.Visible)
            {
                iWidth = outputRect.Width - commentRect.Width;
                iLeft = commentRect.Width;
            }
            else
            {
                iWidth = outputRect.Width;
                iLeft = 0;
            }

            Rectangle effectiveOutputRect = new Rectangle(rect.Location.X + iLeft, rect.Location.Y , iWidth, this.Height);

            // Draw comment button
            if (commentButton.Visible)
            {
                // The button rectangle gets the same two-level offset as rect, so it lands at the
                // panel's top-left corner on the page.
                commentRect = new Rectangle(
                    commentRect.Location.X + this.Location.X + owner.Location.X,
                    commentRect.Location.Y + this.Location.Y + owner.Location.Y,
                    commentRect.Width,
                    commentRect.Height);
                
                ControlPaint.DrawButton(_gfx, commentRect, ButtonState.Normal);
                
                SizeF commentStringMeasurement = _gfx.MeasureString("!", commentButton.Font);
                // Centres "!" inside the button. For example, a 16-pixel button and a 7-pixel-wide
                // glyph give a left offset of (16-7)/2 = 4 after truncation.
                int commentStringLeft = (int)((commentRect.Width - commentStringMeasurement.Width) / 2);
                int commentStringTop = (int)((commentRect.Height - commentStringMeasurement.Height) / 2);
                
                Rectangle commentStringPosition = new Rectangle(
                    commentRect.X + commentStringLeft,
                    commentRect.Y + commentStringTop,
                    (int)commentStringMeasurement.Width,
                    (int)commentStringMeasurement.Height);
                
                _gfx.DrawString("!", commentButton.Font, Brushes.Black, commentStringPosition);
            }
            
            String paintString = outputText;
            
            // The text uses the parent's font and wraps inside effectiveOutputRect. A null text
            // draws only the border and, if visible, the button.
            if (paintString != null)
                _gfx.DrawString(paintString, this.Parent.Font, Brushes.Black, effectiveOutputRect);
        }

        protected void OnMeClicked(object sender, EventArgs e)
        {
            // Clicks on the panel body do nothing here; only the comment button triggers the
            // owner's comment action.
            if (sender == commentButton)
                owner.DoCommentAction(this);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            
            Graphics gfx = pe.Graphics;
            
            // Visibility is decided at paint time, not when Comment is set, so a changed Comment
            // shows or hides the button only after the panel repaints.
            if (Comment != null)
                commentButton.Visible = true;
            else
                commentButton.Visible = false;

            // Colour table: without a connection, non-empty text is pink and null or empty text is
            // white. With a connection, non-empty text is white, null text is pink and empty text
            // stays white.
            Color backColor = Color.White;                 
            
            if (outputText != null)
            {
                if (outputText != "")
                {
                    backColor = Color.FromArgb(228, 148, 152);
                }
            }

            if (hasConnection)
            {
                if (outputText != null)
                {
                    if (!(outputText == ""))
                    {
                        backColor = Color.White;
                    }
                }
                else
                {
                    backColor = Color.FromArgb(228, 148, 152);
                }
            }

            // Override backcolor
            if (IsHighlighted)
                backColor = Color.Gold;

            this.BackColor = backColor;

            int iWidth, 
                iLeft;
            
            Rectangle outputRect = this.Bounds,
                commentRect = commentButton.Bounds;
            
            if (commentButton.Visible)
            {
                iWidth = outputRect.Width - commentRect.Width;
                iLeft = commentRect.Width;
            }
            else
            {
                iWidth = outputRect.Width;
                iLeft = 0;
            }

            if (OutputText != null)
            {
                // The owner's selected canvas draws its text in blue with the parent's font; other
                // canvases use black and their own font. Both start at iLeft, so the text begins
                // to the right of a visible button.
                if (owner.selectedItem == this)
                    gfx.DrawString(OutputText, this.Parent.Font, System.Drawing.Brushes.Blue, iLeft, 0);
                else
                    gfx.DrawString(OutputText, this.Font, System.Drawing.Brushes.Black, iLeft, 0);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Every key press goes to the owner, and base.OnKeyDown is not called.
            owner.callOnKeyDown(e);
        }
    }
}
