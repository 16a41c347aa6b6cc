using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ValdaVo
{
	public class ScenarioPrintDocument : PrintDocument
	{		
	
		/// <summary>
		/// Height-to-width ratios of the paper formats. For example, 800 × 1.4142857 ≈ 1131.43,
		/// which is the A3 display width.
		/// </summary>
		public const float APaperRatio = 1.4142857F;
		public const float LetterRatio = 1.2941177F;
		public const float Standard11x17Ratio = 1.5454545F;

		public const float A4DisplayWidth = 800F;
		public const float A3DisplayWidth = 1131.4286F;
		public const float LetterDisplayWidth = 822.4762F;
		public const float Standard11x17DisplayWidth = 1064.381F;

		private double marginConversionScale = 1.0;

		private CommentPrintDocument commentDoc;
		public CommentPrintDocument CommentDoc
		{
			get { return commentDoc; }
			set { commentDoc = value; }
		}

 // we need this reference to get the scenario
    private ScenEdit ScenarioToPrint = null;
    private bool IsPreview = false;

		//default fonts, can be changed in the code.
    private string headerString = "";
    private Font headerFont = new System.Drawing.Font("Microsoft Sans Serif", 10);
	
	//the font in is used in the comment print document
    private Font commentFont = new System.Drawing.Font("Microsoft Sans Serif", 12);
	
	    //valid in OnPrintPage only
	    private int currentPageNum = 0;

	    //valid outside OnPrintpage function
	    private int numPages = 1;
	    private int pagesVert = 1;
	    private int pagesHoriz = 1;
	    private float scale = 1.0f;

        private bool allowCustomMargins = true;
        public bool AllowCustomMargins
        {
            get { return allowCustomMargins; }
            set { allowCustomMargins = value; }
        }


        private bool landscape_WYSIWYG = false;
        public bool Landscape_WYSIWYG
        {
            get { return landscape_WYSIWYG; }
            set { landscape_WYSIWYG = value; }
        }

		private PaperKind paperKind_WYSIWYG = PaperKind.A4;
        public PaperKind PaperKind_WYSIWYG
        {
            get { return paperKind_WYSIWYG; }
            set { paperKind_WYSIWYG = value; }
        }

        //variables to store page settings by user
        private PaperSize storedPaperSize; 
        public PaperSize StoredPaperSize
        {
            get { return storedPaperSize; }
            set { storedPaperSize = value; }
        }


        //variables to store page settings by user
        private bool storedLandscape; 
        public bool StoredLandscape
        {
            get { return storedLandscape; }
            set { storedLandscape = value; }
        }


        private Margins storedMargins = new Margins(0, 0, 0, 0);
        private Margins marginsBeforePrint = null;
        public Margins StoredMargins
        {
            get { return storedMargins; }
            set { storedMargins = value; }
        }

		
		//various printing options
        private bool fitToOnePage = true; //if true ignores width and height and fits all on one page
        public bool FitToOnePage
        {
            get { return fitToOnePage; }
            // The three fit modes are exclusive, but only when a mode is turned on. Setting one to
            // false leaves the others unchanged, so all three can end up false.
            set 
            {
                fitToOnePage = value;
                if (fitToOnePage)
                {
                    fitToWidth = false;
                    customScaling = false;
                }
            }
        }

        private bool fitToWidth = false; //if true ignores width fits to page width
        public bool FitToWidth
        {
            get { return fitToWidth; }
            set 
            {
                fitToWidth = value;
                if (fitToWidth)
                {
                    fitToOnePage = false;
                    customScaling = false;
                }
            }
        }
    
        private bool customScaling = false; //if true ignores width and height and scales to percent of page width
        public bool CustomScaling
        {
            get { return customScaling; }
            set 
            {
                customScaling = value;
                if (customScaling)
                {
                    fitToOnePage = false;
                    fitToWidth = false;
                }
            }
        }

        private float customScalePercent = 1.0f;
        public float CustomScalePercent
        {
            // The getter and setter both work in percent while the field holds a fraction. The
            // getter truncates, so 12.5 is read back as 12.
            get { return (int)(customScalePercent * 100.0f); }
            set { customScalePercent = value / 100.0f; }
        }

        private bool printComment = false;
        public bool PrintComment
        {
            get { return printComment; }
            set { printComment = value; }
        }

        public ScenarioPrintDocument(ScenEdit _scenario)
        {
            ScenarioToPrint = _scenario;

            if (RuntimeModeController.IsScenarioMode())
                DocumentName = Params.resTranslate("scenarioDiagramText");
            else
                DocumentName = Params.resTranslate("handlerDiagramText");

            // Margins start at zero, and OnBeginPrint later adjusts them for the printer's
            // hardware offsets.
            DefaultPageSettings = new PageSettings();
            DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
        }

		private Rectangle getMinBoundingRect()
		{
            int lowestTopLeftNodeTopCorner = Int32.MaxValue;
            int lowestTopLeftNodeLeftCorner = Int32.MaxValue;
            int highestBottomRightNodeRightCorner = Int32.MinValue;
            int highestBottomRightNodeBottomCorner = Int32.MinValue;

			// Every control on panel2 is cast to FrameIconComponent, so any other control type
			// here throws during printing. With no controls, the width and height come from the
			// Int32 sentinels.
			foreach (FrameIconComponent obj in ScenarioToPrint.panel2.Controls)
			{				
				// The locals are named with X and Y swapped: "TopCorner" holds the smallest X and
				// "LeftCorner" holds the smallest Y.
				if (obj.Location.X < lowestTopLeftNodeTopCorner)
					lowestTopLeftNodeTopCorner = obj.Location.X;
				if (obj.Location.Y < lowestTopLeftNodeLeftCorner)
					lowestTopLeftNodeLeftCorner = obj.Location.Y;

				if (obj.Right > highestBottomRightNodeRightCorner)
					highestBottomRightNodeRightCorner = obj.Right;

				if (obj.Bottom > highestBottomRightNodeBottomCorner)
					highestBottomRightNodeBottomCorner = obj.Bottom;

			}


            // check that it isn't off the screen to the upper left corner, in which case set the point to the global origin as it will
            // be moved when the window moves
            int minX = ScenarioToPrint.getAbsPosition(new Point(0, 0)).X;
            // The left and top edges are clamped to the negated panel origin, so nodes scrolled
            // above or left of it do not extend the rectangle.
            if (lowestTopLeftNodeTopCorner < -minX)
                lowestTopLeftNodeTopCorner = -minX;

            int minY = ScenarioToPrint.getAbsPosition(new Point(0, 0)).Y;
            if (lowestTopLeftNodeLeftCorner < -minY)
                lowestTopLeftNodeLeftCorner = -minY;

            // make sure everything is considered when determining the minimum bounding rectangle
            foreach (Connection conn in ScenarioToPrint.theConnections)
            {
                    // Loop images and state labels hang below their source node, so their height
                    // extends the bottom edge. A connection is checked for a loop first, so its
                    // state label is not considered when it also has a loop.
                    if (conn.Loop == true)
                    {
                        if (conn.sourceComponent.Bottom + conn.LoopImageHeight > highestBottomRightNodeBottomCorner)
                            highestBottomRightNodeBottomCorner = conn.sourceComponent.Bottom+conn.LoopImageHeight; 
                    }
                    else if (conn.StateLabel == true)
                    {
                        if (conn.sourceComponent.Bottom + conn.StateLabelHeight > highestBottomRightNodeBottomCorner)
                            highestBottomRightNodeBottomCorner = conn.sourceComponent.Bottom + conn.StateLabelHeight;
                    }
             }

            return new Rectangle(lowestTopLeftNodeTopCorner, lowestTopLeftNodeLeftCorner, 
                highestBottomRightNodeRightCorner - lowestTopLeftNodeTopCorner, highestBottomRightNodeBottomCorner - lowestTopLeftNodeLeftCorner);		
		}    
        /// <summary>
        /// Unlike getMinBoundingRect, this rectangle always starts at the negated panel origin and
        /// its width and height are absolute right and bottom coordinates. Custom scaling therefore
        /// keeps the diagram's position on the panel.
        /// </summary>
        private Rectangle getBoundRect()
        {
            int highestBottomRightNodeRightCorner = Int32.MinValue;
            int highestBottomRightNodeBottomCorner = Int32.MinValue;
            int temp1, temp2;

            foreach (FrameIconComponent obj in ScenarioToPrint.panel2.Controls)
            {
                temp1 = ScenarioToPrint.getAbsPosition(new Point(obj.Right, 0)).X;
                temp2 = ScenarioToPrint.getAbsPosition(new Point(0, obj.Bottom)).Y;
                if (temp1 > highestBottomRightNodeRightCorner)
                    highestBottomRightNodeRightCorner = temp1;

                if (temp2 > highestBottomRightNodeBottomCorner)
                    highestBottomRightNodeBottomCorner = temp2;

            }

            //check for images
            foreach (Connection conn in ScenarioToPrint.theConnections)
            {
                temp2 = ScenarioToPrint.getAbsPosition(new Point(0, conn.sourceComponent.Bottom)).Y;
                if (conn.Loop == true)
                {
                    if (temp2 + conn.LoopImageHeight > highestBottomRightNodeBottomCorner)
                        highestBottomRightNodeBottomCorner = temp2 + conn.LoopImageHeight;
                }
                else if (conn.StateLabel == true)
                {
                    if (temp2 + conn.StateLabelHeight > highestBottomRightNodeBottomCorner)
                        highestBottomRightNodeBottomCorner = temp2 + conn.StateLabelHeight;
                }
            }

            return new Rectangle(-ScenarioToPrint.getAbsPosition(new Point(0, 0)).X, -ScenarioToPrint.getAbsPosition(new Point(0, 0)).Y,
                highestBottomRightNodeRightCorner, highestBottomRightNodeBottomCorner);

       }

        public bool ShowPrintDialog(System.Windows.Forms.Form ownerForm, bool _WYSIWYGMode)
        {
            IsPreview = false;

		    PrintDialog printDialog1 = new PrintDialog();
		    printDialog1.PrinterSettings = PrinterSettings;
		    printDialog1.Document = this;

		    if (printDialog1.ShowDialog(ownerForm) == DialogResult.OK)
		    {
				//override the settings
				if (_WYSIWYGMode)
				{
					bool setPaperKindOK = false;

					// The last paper size matching the stored kind wins. If none matches, the
					// printer's choice from the dialog is kept and the user is warned.
					foreach (PaperSize paperSize1 in printDialog1.PrinterSettings.PaperSizes)
					{
						if (paperSize1.Kind == PaperKind_WYSIWYG)
						{
							this.DefaultPageSettings.PaperSize = paperSize1;
							setPaperKindOK = true;
						}
					}

					if (!setPaperKindOK)
						MessageBox.Show(Params.resTranslate("SelPrinterNoSupportPaperText"), Params.resTranslate("UnsuppPaperTypeText"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					// Orientation is forced to the stored value even when the paper kind was not
					// found.
					this.DefaultPageSettings.Landscape = landscape_WYSIWYG;
				}

			    Print();  
                return true;
            }
            return false;
        }

        public void ShowPreview(System.Windows.Forms.Form ownerForm)
        {
            IsPreview = true;

            PrintController printController = PrintController;
            PrintController = null;  // Mono's preview prints through a status-dialog controller it finds here (a print leaves one)
            PrintPreviewDialog ppd = new PrintPreviewDialog();
            ppd.Document = this;
            DialogResult result = ppd.ShowDialog(ownerForm);
            PrintController = printController;  // Mono's preview leaves its own controller on the document
            if (result == DialogResult.OK) 
            {
                //do NOT display prompt to select printer for preview!
                Print();
            }
        }
		
		
		//shows dialog to user asking for page settings
		public void ShowPageSettings(System.Windows.Forms.Form ownerForm)
		{
            PageSetupDialog dialog = new PageSetupDialog();
            dialog.Document = this;

            dialog.PageSettings = DefaultPageSettings;
            dialog.AllowOrientation = true; 
            dialog.AllowPaper = true;
            if (allowCustomMargins) dialog.AllowMargins = true; else dialog.AllowMargins = false;
            // Mono has no printer measurement graphics (NotImplementedException): an image's stands in, its hard margins 0
            Graphics g = Graphics.FromImage(new Bitmap(1, 1));
			
			float printOffsetX, printOffsetY, printMarginWidthRight, printMarginWidthBottom;

            Win32.getPrinterHardMargins(out printOffsetX, out printOffsetY, out printMarginWidthRight, out printMarginWidthBottom, g);			

            g.Dispose();
			
            // The page setup dialog shows margins in metric units in metric regions, so the
            // minimum margins are scaled by 2.54 before they are handed to it, and the result is
            // scaled back after OK.
            if (System.Globalization.RegionInfo.CurrentRegion.IsMetric)
                marginConversionScale = 2.54; //convert from inches to cm for metric countries
            else
                marginConversionScale = 1.0;

            // The plus one rounds the minimum up past the truncated hardware offset.
            int minLeftMargin = (int)(printOffsetX * marginConversionScale) + 1; //px to inches to mm
            int minTopMargin = (int)(printOffsetY * marginConversionScale) + 1; //px to inches to mm
            int minRightMargin = (int)(printMarginWidthRight * marginConversionScale) + 1; //px to inches to mm
            int minBottomMargin = (int)(printMarginWidthBottom * marginConversionScale) + 1; //px to inches to mm

            dialog.MinMargins.Top = minTopMargin;
            dialog.MinMargins.Left = minLeftMargin;
            dialog.MinMargins.Bottom = minBottomMargin;
            dialog.MinMargins.Right = minRightMargin;

            PaperSize ps = DefaultPageSettings.PaperSize;

            
            if (dialog.ShowDialog(ownerForm) == DialogResult.OK)
            {
                Params.dbPriOut("Left Margin: " + DefaultPageSettings.Margins.Left +
                    " Top Margin: " + DefaultPageSettings.Margins.Top + 
                    " Right Margin: " + DefaultPageSettings.Margins.Right +
                    " Bottom Margin: " + DefaultPageSettings.Margins.Bottom   ,3);

                //have to convert back to inches from mm (if metric)
                DefaultPageSettings.Margins.Left = (int)(DefaultPageSettings.Margins.Left * marginConversionScale);
                DefaultPageSettings.Margins.Top = (int)(DefaultPageSettings.Margins.Top * marginConversionScale);
                DefaultPageSettings.Margins.Right = (int)(DefaultPageSettings.Margins.Right * marginConversionScale);
                DefaultPageSettings.Margins.Bottom = (int)(DefaultPageSettings.Margins.Bottom * marginConversionScale);

                // A copy is stored so later changes to DefaultPageSettings.Margins do not alter
                // the stored value.
                storedMargins = (Margins)DefaultPageSettings.Margins.Clone();
            }

		}

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            //if we have comments and the user wants to print comments
            //execute the comment print document first
            if (!IsPreview)
            {
                // Comments that are blank or whitespace only are not printed, even when
                // printComment is set.
                if (!ScenarioToPrint.getScenarioComments().Trim().Equals("") && printComment)
                {
                    //clone all of the scenario settings
                    commentDoc.DefaultPageSettings = (PageSettings)DefaultPageSettings.Clone();
                    commentDoc.PrinterSettings = PrinterSettings;

                    commentDoc.Print();
                }
            }

            currentPageNum = 0;
            // Mono has no printer measurement graphics (NotImplementedException): an image's stands in, its hard margins 0
            Graphics g = Graphics.FromImage(new Bitmap(1, 1));

            //declare the variables we will need...
            float printOffsetX, printOffsetY, printMarginWidthRight, printMarginWidthBottom;

            Win32.getPrinterHardMargins(out printOffsetX, out printOffsetY, out printMarginWidthRight, out printMarginWidthBottom, g);

            // Hard margins are rounded down and increased by one unit so the adjusted margins
            // always clear the unprintable border.
            int minLeftMargin = (int)(printOffsetX) + 1;
            int minTopMargin = (int)(printOffsetY) + 1;
            int minRightMargin = (int)(printMarginWidthRight) + 1;
            int minBottomMargin = (int)(printMarginWidthBottom) + 1;

            if (!IsPreview)
            {
                //shift the margins to account for the printer hardware margins
                marginsBeforePrint = DefaultPageSettings.Margins;
                Margins margins = (Margins)marginsBeforePrint.Clone();
                // Right and bottom grow by both hardware offsets, while left and top shrink by
                // them (clamped at 0). This shifts the printable area to allow for the printer's
                // unprintable border. The edits are made on a copy and the original margins
                // (possibly StoredMargins itself) are put back in OnEndPrint, so repeated prints
                // start from the same values.
                margins.Right = margins.Right + minLeftMargin + minRightMargin;
                margins.Bottom = margins.Bottom + minTopMargin + minBottomMargin;

                if (minLeftMargin > margins.Left)
                    margins.Left = 0;
                else
                    margins.Left -= minLeftMargin;

                if (minTopMargin > margins.Top)
                    margins.Top = 0;
                else
                    margins.Top -= minTopMargin;

                DefaultPageSettings.Margins = margins;
            }

            // The preview flag is cleared here so that a Print() started from the preview dialog
            // shifts the margins for the printer as a real job.
            IsPreview = false;			
        }


        protected override void OnEndPrint(PrintEventArgs e)
        {
            if (marginsBeforePrint != null)
            {
                DefaultPageSettings.Margins = marginsBeforePrint;
                marginsBeforePrint = null;
            }
            base.OnEndPrint(e);
        }

		protected override void OnPrintPage(PrintPageEventArgs e)
		{

            currentPageNum++;
			
			Graphics g = e.Graphics;
            
			Rectangle pageBounds = e.PageBounds; //entire page
            Rectangle marginBounds = e.MarginBounds;
            
			//find total bounding rectangle for drawing items
			Rectangle scenarioRect = getMinBoundingRect();

            if(customScaling)
                scenarioRect = getBoundRect();
            
            // This first header string is only used to measure its height. numPages is not yet
            // recalculated for this page, so the text is rebuilt after scaling below.
            headerString = ScenarioToPrint.labelScenarioName.Text + " " + String.Format(Params.resTranslate("page {0} of {1}"), currentPageNum, numPages);
			SizeF testSize = g.MeasureString(headerString, headerFont);
			float strWidth = testSize.Width;
			float strHeight = testSize.Height;

            int overlayOffsetY = 0;
            // If the margin top sits above the bottom of the header text, the drawing area is
            // pushed down by the overlap and shortened by the same amount, so the header and
            // diagram never overlap. With pageBounds.Y = 0, a header 16 high and marginBounds.Y =
            // 10, the area moves down by 6.
            if (marginBounds.Y < (pageBounds.Y + strHeight))
            {
                overlayOffsetY = (int)(pageBounds.Y + strHeight - marginBounds.Y);
                marginBounds = new Rectangle(marginBounds.X, marginBounds.Y + overlayOffsetY, marginBounds.Width, marginBounds.Height - overlayOffsetY);
            }

            //calculate scale
            if (fitToOnePage)
            {
                //calculate scale
                double widthScale = ((double)(marginBounds.Width) / (double)(scenarioRect.Width));
                double heightScale = ((double)(marginBounds.Height) / (double)(scenarioRect.Height));
                scale = (float)(Math.Min(widthScale, heightScale));

                numPages = 1;
                pagesVert = 1;
                pagesHoriz = 1;
            }
            else if (fitToWidth)
            {
                scale = (float)((double)(marginBounds.Width) / (double)(scenarioRect.Width));

                float containerHeight = (float)scenarioRect.Height * scale;

                // Page count is the truncated ratio plus one, so an exact fit still adds a page.
                // For example, a scaled height of 1500 on a 1000-high margin area gives 1 + 1 = 2
                // pages, and 2000 gives 3.
                numPages = (int)(((double)containerHeight / (double)(marginBounds.Height))) + 1;
                pagesVert = numPages;
                pagesHoriz = 1;
            }
            else if (customScaling)
            {
                // Custom scale is taken relative to the panel's page break width, not the diagram
                // width. At 100 percent, a diagram as wide as PageBreakWidth fills the margin
                // width once.
                scale = (float)(customScalePercent * ((float)marginBounds.Width / (float)(ScenarioToPrint.panel2.PageBreakWidth)));

                float containerHeight = (float)scenarioRect.Height * scale;
                float containerWidth = (float)scenarioRect.Width * scale;
                // Columns and rows use the same truncate-plus-one rule, and numPages is their
                // product, which OnPrintPage compares against the page counter to decide
                // HasMorePages.
                pagesVert = (int)(((double)containerHeight / (double)(marginBounds.Height))) + 1;
                pagesHoriz = (int)(((double)containerWidth / (double)(marginBounds.Width))) + 1;

                numPages = pagesVert * pagesHoriz;
            }

            headerString = ScenarioToPrint.labelScenarioName.Text + " " + String.Format(Params.resTranslate("page {0} of {1}"), currentPageNum, numPages);

			//printer bug, if header is drawn 1st to draw will be reset.
            g.DrawString(headerString, headerFont, Brushes.Black, pageBounds.X, pageBounds.Y);
    
            //determine clipping for current page
            //enlarge printing area by 1 px on each size so printer offset lines will overlap 
            //and reveal any offsets between the expected location and the actual print location
            Rectangle clippingRect = marginBounds;
            clippingRect.Location = new Point(clippingRect.Location.X - 1, clippingRect.Location.Y - 1); 
            clippingRect.Size = new Size(clippingRect.Width + 2, clippingRect.Height + 2);
            g.SetClip(clippingRect, System.Drawing.Drawing2D.CombineMode.Replace);

            g.TranslateTransform(0 - scenarioRect.X, 0 - scenarioRect.Y);

            // Transforms are appended, so they apply in the order written here: remove the diagram
            // origin, shift by whole pages in unscaled units, scale, then move to the margin
            // corner. For a page index n the column is n % pagesHoriz and the row is n /
            // pagesHoriz, so with pagesHoriz = 2 the third page (n = 2) is column 0, row 1.
            g.TranslateTransform(0 - (marginBounds.Width / scale * ((currentPageNum - 1) % pagesHoriz)),
                0 - (marginBounds.Height / scale * ((currentPageNum - 1) / pagesHoriz)),	System.Drawing.Drawing2D.MatrixOrder.Append); //3) move to next page if less than whole page			
			g.ScaleTransform(scale,scale, System.Drawing.Drawing2D.MatrixOrder.Append);  //2) scale to page
            g.TranslateTransform(marginBounds.X, marginBounds.Y, System.Drawing.Drawing2D.MatrixOrder.Append); //1) translate near 0,0

            ScenarioToPrint.drawAllConnections(g);
            foreach (FrameIconComponent component in ScenarioToPrint.panel2.Controls)
                component.DrawToPrint(g);

            // Fit to one page always prints exactly one page. The other modes continue until the
            // counter reaches numPages.
            e.HasMorePages = false;
            if (fitToOnePage)
                e.HasMorePages = false;
            else if (fitToWidth || customScaling)
            {
                if (numPages > currentPageNum)
                    e.HasMorePages = true;
            }
         
            g.ResetClip();



		}        
       
     }
}
