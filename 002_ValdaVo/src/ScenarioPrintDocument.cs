using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Schema;
using System.Globalization;
using CtgMonitor;


namespace ValdaVo
{
	public class ScenarioPrintDocument : PrintDocument
	{
		public CommentPrintDocument CommentDoc { get { return commentDoc; } set { commentDoc = value; } }
		public bool AllowCustomMargins { get { return allowCustomMargins; } set { allowCustomMargins = value; } }
		public bool Landscape_WYSIWYG { get { return landscape_WYSIWYG; } set { landscape_WYSIWYG = value; } }
		public PaperKind PaperKind_WYSIWYG { get { return paperKind_WYSIWYG; } set { paperKind_WYSIWYG = value; } }
		public PaperSize StoredPaperSize { get { return storedPaperSize; } set { storedPaperSize = value; } }
		public bool StoredLandscape { get { return storedLandscape; } set { storedLandscape = value; } }
		public Margins StoredMargins { get { return storedMargins; } set { storedMargins = value; } }
		/// <summary>
		/// The three scaling modes exclude each other: setting one to true clears the other two,
		/// but setting one to false leaves all three possibly false.
		/// </summary>
		public bool FitToOnePage { get { return fitToOnePage; } set { fitToOnePage = value; if (fitToOnePage) { fitToWidth = false; customScaling = false; } } }
		public bool FitToWidth { get { return fitToWidth; } set { fitToWidth = value; if (fitToWidth) { fitToOnePage = false; customScaling = false; } } }
		public bool CustomScaling { get { return customScaling; } set { customScaling = value; if (customScaling) { fitToOnePage = false; fitToWidth = false; } } }
		/// <summary>
		/// The percent is stored as a fraction; setting 150 stores 1.5, and reading it back
		/// truncates to a whole percent.
		/// </summary>
		public float CustomScalePercent { get { return ((int) (customScalePercent*100)); }
			set { customScalePercent = value/100; } }
		public bool PrintComment { get { return printComment; } set { printComment = value; } }

		//auto scale isn't WYSIWG, so this is to adjust soft margin value accordingly
		private double marginConversionScale = 1;   

		
		private bool allowCustomMargins = true;
		private PaperKind paperKind_WYSIWYG = PaperKind.A4;
		private Margins storedMargins = new Margins(0,0,0,0);
		
		private string headerString = "";
		private Font headerFont = new Font("Microsoft Sans Serif",10);
		private Font commentFont = new Font("Microsoft Sans Serif", 12);
		ValdaVo.CommentPrintDocument  commentDoc = null;
		public const float APaperRatio = 1.4142857f;   //297 / 210 round to .1
		public const float LetterRatio = 1.2941177f;   //11 / 8.5 round to .1
		public const float Standard11x17Ratio = 1.5454545f;   //17 / 11 round to .1
		public const float A4DisplayWidth = 800.0f;
		public const float A3DisplayWidth = 1131.4286f;
		public const float LetterDisplayWidth = 822.4762f;
		public const float Standard11x17DisplayWidth = 1064.381f;   //800 * 133%
		private bool landscape_WYSIWYG;
		private PaperSize storedPaperSize;  
		private bool storedLandscape;

		private int numPages = 1;
		private int pagesVert = 1;
		private int pagesHoriz = 1;
		private bool IsPreview;
		private int currentPageNum;

		private float scale = 1;
		private bool fitToOnePage = true;
		private bool fitToWidth;
		private bool customScaling;
		private float customScalePercent = 1;
		private bool printComment;
		private Margins unadjustedMargins;

		private ScenEdit ScenarioToPrint;

		
		public ScenarioPrintDocument(ScenEdit _scenario)
			: base()
		{
			ScenarioToPrint = _scenario;
			if (RuntimeModeController.IsScenarioMode())
			DocumentName = Params.resTranslate("scenarioDiagramText");
			else
			{
				DocumentName = Params.resTranslate("handlerDiagramText");
			}
			//Right now will hard code the margins as zero.  Could possibly
			//make these adjustable, and a way in future to reference a printer
			//name and adjust settings for printer max print areas.
			DefaultPageSettings = new PageSettings();
			// Margins start at zero; the printer's hard margins are handled at print time in
			// OnBeginPrint.
			DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0,0,0,0);
		}


		


		/// <summary>
		/// This method will calculate the minimum bounding rectangle the will encompass every control of the Frame panel, plus every connection line
		/// Will use this to scale if necessary and move the image down and right to be clear of margins.
		/// </summary>
		/// <returns></returns>
		private Rectangle getMinBoundingRect()
		{
			// With no controls, the extremes stay at int.MaxValue and int.MinValue and the width
			// and height overflow; callers rely on at least one control.
			int minLeft = int.MaxValue, minTop = int.MaxValue, maxRight = int.MinValue, maxBottom = int.MinValue;
			foreach (FrameIconComponent c in ScenarioToPrint.panel2.Controls)
			{
				if (c.Location.X < minLeft) { minLeft = c.Location.X; }
				if (c.Location.Y < minTop) { minTop = c.Location.Y; }

				if (c.Right > maxRight)
				{
					maxRight = c.Right;
				}

				if (c.Bottom  > maxBottom) { maxBottom = c.Bottom ; }
			}
			//This would only happen if control exists above line 0, which shouldn't be a problem.
			if (minLeft < -1* ScenarioToPrint.getAbsPosition(new Point(0,0)).X) { minLeft = -1*ScenarioToPrint.getAbsPosition(new Point(0,0)).X; }
			if (minTop < -1* ScenarioToPrint.getAbsPosition(new Point(0,0)).Y) { minTop = -1*ScenarioToPrint.getAbsPosition(new Point(0,0)).Y; }


			//Now do the same for all connection lines.  In case, for instance, a connection is the
			// only thing below all other lines, and is to the right of all other lines.
			//Use loopImageHeight or stateLabelHeight

			foreach (Connection c in ScenarioToPrint.theConnections)
			{
				if (c.Loop)
				{
					// Loop images and state labels hang below their source component, so they can
					// set the bottom edge; they never widen the rectangle.
					if (((c.sourceComponent.Bottom + c.LoopImageHeight) > maxBottom) ) 
					{  maxBottom = (c.sourceComponent.Bottom + c.LoopImageHeight) ; }
				}
				else if (c.StateLabel)
				{
					if ((c.sourceComponent.Bottom + c.StateLabelHeight) > maxBottom )
					{ maxBottom = c.sourceComponent.Bottom + c.StateLabelHeight; }
				}
			}

			return new Rectangle(minLeft, minTop, (maxRight-minLeft), (maxBottom - minTop));
		}

		private Rectangle getBoundRect()
		{
			int maxRight = int.MinValue, maxBottom = int.MinValue;
			int absRight, absBottom, aBottom;
			foreach (FrameIconComponent c in ScenarioToPrint.panel2.Controls)
			{
				absRight = ScenarioToPrint.getAbsPosition(new Point(c.Right, 0)).X;
				absBottom = ScenarioToPrint.getAbsPosition(new Point(0, c.Bottom)).Y;
				if (absRight > maxRight) { maxRight = absRight; }
				if (absBottom > maxBottom) { maxBottom = absBottom; }
			}
			foreach (Connection c in ScenarioToPrint.theConnections)
			{
				aBottom = ScenarioToPrint.getAbsPosition(new Point(0,c.sourceComponent.Bottom)).Y;
				if (c.Loop)
				{
					if ((aBottom + c.LoopImageHeight) > maxBottom)
					{ maxBottom = (aBottom + c.LoopImageHeight); }
				}
				else if (c.StateLabel)
				{
					if ((aBottom + c.StateLabelHeight) > maxBottom)
					{ maxBottom = aBottom + c.StateLabelHeight; }
				}
			}
			Point pnt = ScenarioToPrint.getAbsPosition(new Point(0,0));
			// Width and height here are absolute right and bottom edges, not lengths measured from
			// the origin.
			return new Rectangle(-pnt.X, -ScenarioToPrint.getAbsPosition(new Point(0, 0)).Y, maxRight, maxBottom);
		}

		
		/// <summary>
		/// This method will cause the printer dialog to be shown, after which the frame will
		/// then be printed out on the default printer.
		/// </summary>
		/// <returns></returns>
		public bool ShowPrintDialog( Form ownerForm, bool _WYSIWYGMode)
		{
			IsPreview = false;
			PrintDialog printDialog = new PrintDialog();
			
			printDialog.PrinterSettings = this.PrinterSettings;  //retain orientation and any other nuances
			printDialog.Document = this;
            
			if (printDialog.ShowDialog(ownerForm) == DialogResult.OK)
			{
				if (_WYSIWYGMode)
				{
					//Found in VS2005 that it only supports A3, A4, legal and letter, so force only those.
					bool result = false;
					// Only a paper size of the chosen WYSIWYG kind is accepted; if several match,
					// the last one found wins; if none match, the user is warned and the printer's
					// current paper is kept.
					foreach(PaperSize pSize in printDialog.PrinterSettings.PaperSizes)
					{
						if(pSize.Kind == this.paperKind_WYSIWYG)
						{
							DefaultPageSettings.PaperSize = pSize;
							result = true;
						}
					}
					if (!result)
					{
						MessageBox
							.Show(Params.resTranslate("SelPrinterNoSupportPaperText"),
									Params.resTranslate("UnsuppPaperTypeText"),
										MessageBoxButtons.OK,
											MessageBoxIcon.Asterisk);
					}

					this.DefaultPageSettings.Landscape = landscape_WYSIWYG;
				}

				this.Print();
				return true;
			}
			else
			{
				return false;
			}

		}

		public void ShowPreview(Form ownerForm)
		{

			IsPreview = true;
            PrintPreviewDialog printDialog = new PrintPreviewDialog();
			printDialog.Document = this;
			if (printDialog.ShowDialog(ownerForm) == DialogResult.OK)
			{
				this.Print();
			}
		}

		
		public void ShowPageSettings(Form ownerForm)
		{
			PageSetupDialog pageSetup = new PageSetupDialog();
			pageSetup.Document = this;
			pageSetup.PageSettings = DefaultPageSettings;
			pageSetup.AllowOrientation = true;
			pageSetup.AllowPaper = true;
			if (allowCustomMargins) { pageSetup.AllowMargins = true; }
			else { pageSetup.AllowMargins = false; }

			Graphics grfx = pageSetup.PrinterSettings.CreateMeasurementGraphics();
			float physL, physT, physR, physB;
			//Do this because the dialog always throws an error if you enter below these values, so you
			//can't have 0 margins regardless of what GetHardMargins() shows
			Win32.getPrinterHardMargins(out physL, out physT, out physR, out physB, grfx);

			grfx.Dispose();


            // In metric regions the dialog works in millimetres while hard margins come in
            // hundredths of an inch, so they are scaled by 2.54 here and the chosen margins are
            // scaled back after OK.
            if (RegionInfo.CurrentRegion.IsMetric)
                this.marginConversionScale = 2.54;
            else
                this.marginConversionScale = 1;


            // Each minimum is rounded down and then raised by one so the dialog's lower bound is
            // never below the printer's real hard margin.
            int physLint = (int)(physL * marginConversionScale) + 1;
			int physTint = (int)(physT * marginConversionScale) + 1;
			int physRint = (int)(physR * marginConversionScale) + 1;
			int physBint = (int)(physB * marginConversionScale) + 1;

            //Changed for HP compatibility
            pageSetup.MinMargins.Top = physTint;
            pageSetup.MinMargins.Left = physLint;
            pageSetup.MinMargins.Bottom = physBint;
            pageSetup.MinMargins.Right = physRint;

			System.Drawing.Printing.PaperSize pgSize = DefaultPageSettings.PaperSize;

			if (pageSetup.ShowDialog(ownerForm)== DialogResult.OK)
			{
				Params.dbPriOut("Left Margin: " + DefaultPageSettings.Margins.Left + " Top Margin: " +
					DefaultPageSettings.Margins.Top + " Right Margin: " + DefaultPageSettings.Margins.Right + " Bottom Margin: " +
					DefaultPageSettings.Margins.Bottom, 3);

                DefaultPageSettings.Margins.Left = (int)(DefaultPageSettings.Margins.Left * this.marginConversionScale);
                DefaultPageSettings.Margins.Top = (int)(DefaultPageSettings.Margins.Top * this.marginConversionScale);
                DefaultPageSettings.Margins.Right = (int)(DefaultPageSettings.Margins.Right * this.marginConversionScale);
                DefaultPageSettings.Margins.Bottom = (int)(DefaultPageSettings.Margins.Bottom * this.marginConversionScale);

				// A copy is kept so later changes to DefaultPageSettings.Margins, such as the
				// adjustment in OnBeginPrint, do not alter the stored values.
				storedMargins = (Margins)this.DefaultPageSettings.Margins.Clone();
				return;
			}
		}
		
		

		protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			// Comments go out as a separate print job before the diagram, only for a real print,
			// only when the comment text is not blank, and only when printComment is set.
			if (!IsPreview && !ScenarioToPrint.getScenarioComments().Trim().Equals("") && printComment)
			{
				commentDoc.DefaultPageSettings = (System.Drawing.Printing.PageSettings)this.DefaultPageSettings.Clone();
				commentDoc.PrinterSettings = PrinterSettings;
				commentDoc.Print();
			}
			
			//HP printers require the Raster margins be factored back into 
			//the Dialog Set Margins.  Take those out of the DefaultPageSettings Margins here.
			//If this is done in the pageSetup dialog box, OK click event,
			//it destroys the fractional accuracy of the measurements for some reason.
			currentPageNum = 0;
            Graphics grfx = DefaultPageSettings.PrinterSettings.CreateMeasurementGraphics();
			float physL, physT, physR, physB;
			int physLint, physTint, physRint, physBint;
			Win32.getPrinterHardMargins(out physL, out physT, out physR, out physB, grfx);
			physLint = (int)physL + 1; //Pad for fractional amounts.
			physTint = (int)physT + 1;
			physRint = (int)physR + 1;
			physBint = (int)physB + 1;
			if (!IsPreview)
			{
				// The edits are made on a copy, and the unadjusted margins are put back in
				// OnEndPrint, so the hard margins are subtracted once for each print.
				unadjustedMargins = (Margins)this.DefaultPageSettings.Margins.Clone();
				Margins adjMargins = (Margins)unadjustedMargins.Clone();
				// The left and top hard margins are moved into right and bottom, and the left and
				// top margins are floored at zero, so the printable rectangle keeps its position
				// on the physical page.
				adjMargins.Right += physLint + physRint;
				adjMargins.Bottom += physTint + physBint;
                
				if (physLint > adjMargins.Left) { adjMargins.Left = 0; }
				else { adjMargins.Left -= physLint; }
				if (physTint > adjMargins.Top) { adjMargins.Top = 0; }
				else { adjMargins.Top -= physTint; }
				DefaultPageSettings.Margins = adjMargins;
			}
			// Preview mode lasts for one print run only; the next print adjusts margins unless
			// ShowPreview sets the flag again.
			IsPreview = false;
		}

		protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			if (unadjustedMargins != null)
			{
				DefaultPageSettings.Margins = unadjustedMargins;
				unadjustedMargins = null;
			}
			base.OnEndPrint(e);
		}



        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            currentPageNum++;


            Graphics grfx = e.Graphics;
			Rectangle pageRect = e.PageBounds; 
			Rectangle margRect = e.MarginBounds;
			
			Rectangle minRect = getMinBoundingRect();
			// Custom scaling uses the absolute-position rectangle so page breaks line up with the
			// panel's page-break width rather than with the leftmost control.
			if (customScaling) { minRect = getBoundRect(); }
			headerString = ScenarioToPrint.labelScenarioName.Text + " " + String.Format(Params.resTranslate("page {0} of {1}"), currentPageNum, numPages);
			SizeF headerSize = grfx.MeasureString(headerString, this.headerFont);
			float headerWidth = headerSize.Width;
			float headerHeight = headerSize.Height;

			// When the margin starts above the bottom of the header line, the printable area is
			// pushed down and shortened by the overlap so the drawing never covers the header.
			if ((margRect.Y) < (pageRect.Y + headerHeight))
			{
				int headerShift = (int) ((float)(pageRect.Y + headerHeight) - (float)margRect.Y);
				margRect = new Rectangle(margRect.X, margRect.Y + headerShift, margRect.Width, margRect.Height - headerShift);
			}

			//This method fits one page and automatically scales horizontal or vertical
			if (fitToOnePage)
			{
				double scaleW = (double)margRect.Width/(double)minRect.Width;
				double scaleH = (double)margRect.Height/(double)minRect.Height;
				scale = (float)Math.Min(scaleW, scaleH);
				numPages = 1;
				pagesVert = 1;
				pagesHoriz = 1;
			}
			//This method will scale the image so that the image width fits on one page width
			//then scroll down each page (scrolling down to print).  No left and right scroll.
			//.NET prints pages according to this order (1,2,3... Nth from top to bottom)
			else if (fitToWidth)
			{
				scale = (float)((double)margRect.Width/(double)minRect.Width);
				float scaledHeight = (minRect.Height*scale);
				// Page count is floor plus one, so an exact multiple still adds a page: a scaled
				// height of exactly 2000 on a 1000-high margin gives 3 pages, not 2.
				numPages = (int)(scaledHeight/(float)margRect.Height) + 1;
				pagesVert = numPages;
				pagesHoriz = 1;
			}
			//This method uses the min bounding box of all the controls that it can just cover with
			//a rectangle that is the size of the margins.  The rectangle is shifted to the
			//corresponding location of the minbounding box, then the image is transformed
			//positive x2, +x, +y, +xy if necessary.
			else if (customScaling)
			{
				// Custom scale is taken against the panel's page-break width, not the drawing's
				// width, so 100% maps PageBreakWidth onto one margin width whatever the drawing's
				// size.
				scale = (float)(customScalePercent*((double)margRect.Width/(double)ScenarioToPrint.panel2.PageBreakWidth));
				float scaledHeight = (float)(minRect.Height*scale);
				float scaledWidth = (float)(minRect.Width*scale);
				pagesVert = ((int)(scaledHeight/(float)margRect.Height) + 1);
				pagesHoriz = ((int)(scaledWidth/(float)margRect.Width) + 1);
				numPages = pagesVert*pagesHoriz;
			}

			// The header is built again here because numPages is only known after the scaling
			// branch; the first string is used only to measure its height.
			headerString = ScenarioToPrint.labelScenarioName.Text + " " + String.Format(Params.resTranslate("page {0} of {1}"), currentPageNum, numPages);
			grfx.DrawString(headerString ,headerFont, Brushes.Black, pageRect.X, pageRect.Y);
			//Need to clip to Margin rectangle.  Use -1 indexing or else last line may spill into margin.
			Rectangle printClipRect = margRect;
			// The clip grows one pixel on every side; without it the last row or column of the
			// drawing can be cut off at the margin edge.
			printClipRect.Location = new Point(printClipRect.Location.X-1, printClipRect.Location.Y-1);
			printClipRect.Size = new Size(printClipRect.Width+2, printClipRect.Height+2);
			grfx.SetClip(printClipRect, CombineMode.Replace);

			grfx.TranslateTransform(-minRect.X,-minRect.Y);
			// Page N is offset by whole unscaled margin widths and heights; with pagesHoriz 3,
			// page 5 sits at column (4 % 3) = 1 and row (4 / 3) = 1, so pages run left to right,
			// then down.
			grfx.TranslateTransform(
				-((margRect.Width/scale)*((currentPageNum-1)%pagesHoriz)),
				-((margRect.Height/scale)*((currentPageNum-1)/pagesHoriz)),
				MatrixOrder.Append);
			// Order matters: translate in drawing units first, then scale, then shift to the
			// margin origin, so each offset is applied in drawing units before scaling.
			grfx.ScaleTransform(scale, scale, MatrixOrder.Append);
			grfx.TranslateTransform(margRect.X, margRect.Y, MatrixOrder.Append);

			
			//Now draw connection lines first.  Connection lines'
			//lower regions overlap icon boxes, hence if all connections are drawn first then
			//the same image line places will all be overwritten.  Mid to upper regions are 
			//blank space in icon boxes so this shouldn't matter if connection lines are
			//printed second.
			ScenarioToPrint.drawAllConnections(grfx);
			

			//Now draw each control to this page
			foreach(FrameIconComponent c in ScenarioToPrint.panel2.Controls)
			{
				c.DrawToPrint(grfx);
			}
			// Only the multi-page modes ask for more pages, and only while the current page number
			// is below numPages.
			e.HasMorePages = false;
			if (fitToOnePage) { e.HasMorePages = false; }
			else if (fitToWidth || customScaling)
			{
				if(numPages > currentPageNum) { e.HasMorePages = true; }
			}
		
			//Need to reset so that no scale is weird the next time printing
			//occurs and so that the print preview scale is not affected either.
			grfx.ResetClip();
		}
    }
}
