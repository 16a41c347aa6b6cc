using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace TrendEditor
{
    /// <summary>
    /// Prints the displayed trends of one TrendEditor, splitting them over as many pages as whole
    /// rows fit below the header.
    /// </summary>
    public class TrendPrintDocument : PrintDocument
    {
        private TrendEditor trendToPrint; //Reference to trend to print

        private int currentPageNum; //current printing page
        private int numPages = 1; //Total pages
        private int pageFirstControlIndex; //Contains index of first control to show on the page
        private int pageLastControlIndex;  //Contains index of last control to show on the page
        private bool isPreview; //determines that print preview option was selected

        public TrendPrintDocument(TrendEditor _trendEditor)
            : base()
        {
            trendToPrint = _trendEditor; //get trend editor to print
            this.DocumentName = trendToPrint.Text;
        }

        public bool ShowPrintDialog(Form _ownerForm)
        { 
            //Displays Print dialog to setup parameters for print 
            PrintDialog printDialog = new PrintDialog();
            printDialog.PrinterSettings = base.PrinterSettings;
            printDialog.Document = this;
            DialogResult result = printDialog.ShowDialog(_ownerForm);
            if (result == DialogResult.OK)
            {
                base.Print();
                return true; //allow main form to know that print started
            }
            return false;
        }

        #region Printing Service

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Reset on every run so a preview and a later print both start from page one.
            currentPageNum = 0;
            pageFirstControlIndex = 0; //Start with the first trend
            pageLastControlIndex = 0; //Start with the first trend
        }
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            currentPageNum++;

            Graphics graphic = e.Graphics;
            RectangleF pageView = graphic.VisibleClipBounds;
            if (pageView.IsEmpty) //Mono's printer Graphics has no visible clip bounds: use the page, as clip for the trends
            {
                pageView = e.PageBounds;
                graphic.SetClip(pageView);
            }
            Rectangle pageMargins = e.MarginBounds;

            //construct string that contain header info
            string pageText = "";
            Font hdrFont = new System.Drawing.Font("Microsoft Sans Serif", 10.0F);
            pageText = this.DocumentName + " " + Translator.resTranslate("printoutPageText") + currentPageNum + " " + Translator.resTranslate("printoutOfText") + " ";
            string trendLength = Translator.resTranslate("TrendLengthMinutes") + Convert.ToString(trendToPrint.TrendLength);
            string infusion = Translator.resTranslate("InfusionTrend");

            if (trendToPrint.Infusion)
            {
                infusion = infusion + Convert.ToString(trendToPrint.InfusionTime) + " " + Translator.resTranslate("printoutSecondsToNormalizeText");
            }
            else
                infusion = infusion + Translator.resTranslate("NO");

            SizeF measureSize = graphic.MeasureString(pageText + Environment.NewLine + trendLength +Environment.NewLine+infusion, hdrFont);
            float textHeight = measureSize.Height + 5;
            int trendsPerPage;
            // All rows are sized from the first displayed trend, so the list must hold at least
            // one trend.
            int rowHeight = trendToPrint.DisplayedTrendList[0].Bounds.Height;

            int totalTrends = trendToPrint.DisplayedTrendList.Count;
            // Fractional count of rows that fit under the header, e.g. (1000 - 60) / 200 = 4.7,
            // capped at the number of trends.
            double trendsFitPage = (pageView.Height - textHeight) / rowHeight;
            if (trendsFitPage > totalTrends)
            {
                trendsFitPage = totalTrends;
            }

            // Example: 10 trends at 4.7 per page fit 4 whole trends, giving Ceiling(2.5) = 3 pages,
            // and the slices below take 4 whole trends each.
            double numberOfPages = (Math.Ceiling(totalTrends / Math.Floor(trendsFitPage)));


            numPages = (int)numberOfPages;

            pageText = pageText + numPages;
            // The header is measured with all three lines on every page, so rows start at the same
            // height even though later pages show only the page line.
            string drawText = pageText;
            //on first page add infusion  and trend length

            if (currentPageNum == 1)
                drawText = pageText + Environment.NewLine + trendLength + Environment.NewLine + infusion;

            //print header
            graphic.DrawString(drawText, hdrFont, System.Drawing.Brushes.Black, pageView.X, pageView.Y);

            //Select trends to print

            if (currentPageNum == 1)
            {
                // The first page starts at trend zero, because OnBeginPrint resets the page count
                // before each run.
                pageFirstControlIndex = 0;
                pageLastControlIndex = (int)trendsFitPage - 1;
            }
            else
            {
                pageFirstControlIndex = pageLastControlIndex + 1;
                pageLastControlIndex = pageFirstControlIndex + (int)trendsFitPage - 1;
                if (pageLastControlIndex > totalTrends - 1)
                    pageLastControlIndex = totalTrends - 1;
            }


            // Offset passed to every trend on the page, built from the header height per page and
            // the absolute top of the first trend. Example for page 2 with header 60, first top 0,
            // page height 1000, rows of 200 and 4.7 rows per page: 120, minus 1000, plus the
            // unused gap of 140, gives -740.
            Point currentPoint = new Point(0, (int)textHeight * currentPageNum);
            currentPoint.Y += Math.Abs(trendToPrint.DisplayedTrendList[0].Bounds.Top);

            int excessGap;

            if (pageFirstControlIndex > 0)
            {
                int pageHeight = (int)pageView.Height;
                currentPoint.Y -= (pageHeight) * (currentPageNum - 1);
                // Space left at the page bottom because only whole rows are printed.
                excessGap = pageHeight - (int)textHeight - (rowHeight * (int)trendsFitPage);
                currentPoint.Y += excessGap * (currentPageNum - 1);
            }

            //Print trends
            for (int i = pageFirstControlIndex; i <= pageLastControlIndex; i++)
            {
                trendToPrint.DisplayedTrendList[i].DrawToPrint(graphic, currentPoint.Y, e.PageSettings.Color);
            }

            e.HasMorePages = false;

            if (numPages > currentPageNum)
            {
                e.HasMorePages = true;
            }

            graphic.ResetClip();
        }

        /// <summary>
        /// Displays Print Preview dialog to show how doucment goign to print on paper
        /// </summary>
        /// <param name="ownerForm">Parent window</param>
        public void ShowPreview(Form ownerForm)
        {
            isPreview = true;
            PrintPreviewDialog printPreview = new PrintPreviewDialog();
            printPreview.Document = this;
            DialogResult result = printPreview.ShowDialog(ownerForm);
            if (result == DialogResult.OK)
                base.Print();
        }

        #endregion
    }
}
