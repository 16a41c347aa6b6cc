/*
 * Models a link between two FrameIconComponents, identified by a part index on each. It draws the
 * link in one of three ways: a line with an arrowhead between the two parts, a framed loop image
 * when source and destination are the same component, or a framed box showing the destination's
 * title when the state-label flag is set. A connection is either built directly or parsed from a
 * tab-separated text record, which ToString writes back in the same format. DrawTheLine stores
 * absolute end points and label sizes in fields. The hit tests and EraseLine read those stored
 * values later, so a connection has to be drawn before they give meaningful results.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;//temp
using ValdaVo;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for Connection.
	/// </summary>
	public class Connection
	{
		/// <summary>
		/// True when the connection is shown as a box with the destination's title instead of a
		/// line; both constructors force it off for self-loops.
		/// </summary>
		public bool StateLabel {
			get { return stateLabel;  }
		}

		public bool Loop {
			get { return sourceComponent == destComponent;  }
		}

		public int LoopImageHeight {
			get {
				return LoopImage.Height;
			}
		}

		/// <summary>
		/// Built from the text height measured by the last DrawStateLabel, plus 4 for padding;
		/// before any draw it is 4.
		/// </summary>
		public int StateLabelHeight {
			get {
				return stringHeight+4;
			}
		}

		// Member variables

		public bool isSelected = false;

		/// <summary>
		/// Squared-pixel tolerance for the line test, so 25 means 5 pixels off the line; the
		/// bounding box test uses the same value directly as a 25-pixel margin.
		/// </summary>
		const int DELTA_HIT2 = 25;
	
		public FrameIconComponent sourceComponent;
		public FrameIconComponent destComponent;
		/// <summary>
		/// Component IDs as read by the text constructor; the other constructor leaves them null.
		/// </summary>
		public string sourceComponentString;
		public string destComponentString;
		/// <summary>
		/// Part indices passed to getPartPosition on the source and destination to find the end
		/// points.
		/// </summary>
		public int StartArea;
		public int EndArea;

		/// <summary>
		/// Loaded once from resources and shared by every connection.
		/// </summary>
		private static Image LoopImage = null;
		private bool stateLabel = false;

		/// <summary>
		/// Absolute end points from the last DrawTheLine call. Label and loop hit tests and
		/// EraseLine rely on them.
		/// </summary>
		private Point savedstartPt;
		private Point savedendPt;
		private Rectangle textRect;
		private Rectangle boundRect;
		/// <summary>
		/// Label text size from the last DrawStateLabel, used by the label hit test and by erasing.
		/// </summary>
		private int stringHeight = 0;
		private int stringWidth = 0;


		/// <summary>
		/// A self-loop never gets a state label, whatever sl says.
		/// </summary>
		public Connection(FrameIconComponent src, FrameIconComponent dst, int start, int end, bool sl) {
			sourceComponent = src;
			destComponent = dst;
			if (sourceComponent == destComponent) stateLabel = false;
			else stateLabel = sl;
			StartArea = start;
			EndArea = end;
			if (LoopImage == null) LoopImage = (System.Drawing.Image)Params.resImages("Imgloop");
		}

		/// <summary>
		/// Parses a record of the form "#12\t34\t1\t3\tj", as written by ToString. Both '#' and tab
		/// separate tokens, giving source ID, destination ID, start area, end area and an optional
		/// "j" for a state label. int.Parse throws if an area token is not a number.
		/// </summary>
		public Connection(ScenEdit MainApp, string t) {
			SupportClass.Tokenizer parser = new SupportClass.Tokenizer(t,"#\t");
			sourceComponentString = parser.NextToken();
			sourceComponent = MainApp.stringToFrameIconComponent(sourceComponentString);
			destComponentString = parser.NextToken();
			destComponent = MainApp.stringToFrameIconComponent(destComponentString);
			StartArea = int.Parse(parser.NextToken());
			EndArea = int.Parse(parser.NextToken());
			if (parser.HasMoreTokens() && parser.NextToken().Equals("j")) stateLabel = true;
			else stateLabel = false;

			// If either ID is not found, construction stops here with that component left null.
			if (sourceComponent == null || destComponent == null) return;
			if (sourceComponent == destComponent)  {
				stateLabel = false;
				LoopImage = (System.Drawing.Image)Params.resImages("Imgloop");
			}
		}

		
		public bool inside(int x, int y) {

			///////////////// State labels are special cases
			if (stateLabel) {
				return insideStateLabel(x,y);
			}

			/////////////// Loops are special cases
			else if (sourceComponent == destComponent) {
				return insideLoopSymbol(x,y);  
			}

			////////////// Regular connections are lines between connection points
			else {
				/////////////// Find the two end points
				Point startPt = sourceComponent.getPartPosition(StartArea);
				Point endPt = destComponent.getPartPosition(EndArea);
				// Part positions are relative to their component, so each is shifted by its
				// Location. The test that follows rejects points more than 25 pixels outside the
				// box spanned by the two end points.
				startPt.X = startPt.X + sourceComponent.Location.X;
				startPt.Y = startPt.Y + sourceComponent.Location.Y;
				endPt.X = endPt.X + destComponent.Location.X;
				endPt.Y = endPt.Y + destComponent.Location.Y;

				///////////// Make sure it is inside the two points' bounding box
				if (!(((x + DELTA_HIT2 >= startPt.X) || 
					(x + DELTA_HIT2 >= endPt.X)) && 
					((x - DELTA_HIT2 <= startPt.X) || 
					(x - DELTA_HIT2 <= endPt.X)) && 
					((y + DELTA_HIT2 >= startPt.Y) || 
					(y + DELTA_HIT2 >= endPt.Y))  && 
					((y - DELTA_HIT2 <= startPt.Y) || 
					(y - DELTA_HIT2 <= endPt.Y)))) return false;

				////////////// Now determine whether it's really what's inside the connection  
				float slope = endPt.Y - startPt.Y;
				float xdiff = endPt.X - startPt.X;
				int delta2 = 0;
			
				// Lines whose x difference is over 5 pixels compare the point's y with the line's
				// y at the same x. Example: start (0,0), end (100,50), point (40,22) gives a line
				// y of 20 and delta2 of 4, which is not over 25, so it is a hit.
				if ((xdiff * xdiff) > DELTA_HIT2)  {
					float y_line = (float)( (slope / xdiff) * (x - startPt.X) + startPt.Y );
					int inty_line = (int)y_line;
					delta2 = inty_line - y;
					delta2 *= delta2;
					if (!(delta2 > DELTA_HIT2)) return true;
					else return false;
				}  else {
					// Near-vertical lines need the point within 5 pixels horizontally of the start
					// point, with its y between the two end points in either direction.
					delta2 = startPt.X - x;
					delta2 *= delta2;
					if (( delta2 < DELTA_HIT2) && 
						(((endPt.Y <= y) && (y <= startPt.Y) && (endPt.Y < startPt.Y)) || 
						((startPt.Y <= y) && (y <= endPt.Y) && (endPt.Y >= startPt.Y))))
						return true;  
					else  return false;
				}
			}
		}

		/// <summary>
		/// Matches DrawLoopSymbol: the image is centered horizontally on the saved start point and
		/// hangs below it.
		/// </summary>
		private bool insideLoopSymbol(int x, int y) {
			int width = Connection.LoopImage.Width;
			int height = Connection.LoopImage.Height;
			if ((savedstartPt.X - width/2) <= x && (savedstartPt.X + width/2) >= x &&
				(savedstartPt.Y) <= y && (savedstartPt.Y + height) >= y
				) return true;

			return false;
		}

		private bool insideStateLabel(int x, int y) {
			if ((savedstartPt.X - stringWidth/2) <= x && (savedstartPt.X + stringWidth/2) >= x &&
				(boundRect.Y) <= y && (boundRect.Y + boundRect.Height) >= y
				) return true;

			return false;
		}


		/// <summary>
		/// Paints the last drawn shape over in white, using the saved points rather than the
		/// components' current positions. It returns if either saved point is (0,0), which is also
		/// their value before the first draw.
		/// </summary>
		public void EraseLine(Graphics g) {
			if (savedstartPt.IsEmpty || savedendPt.IsEmpty) return;

			Pen thePen = new Pen(Color.White);

			if (stateLabel) EraseStateLabel(g,thePen);
			else if (sourceComponent == destComponent) EraseLoopSymbol(g, thePen);
			else  {

				int x1, y1, x2, y2;

				x1 = savedstartPt.X;
				y1 = savedstartPt.Y;
				x2 = savedendPt.X;
				y2 = savedendPt.Y;

				double  Ah = 10.0;
				double AnglePhi = 25;
				// Each arrowhead wing is 10 pixels long at 25 degrees either side of the line,
				// with the tip a third of the length back from the end. Example: (0,0) to (0,90)
				// gives angle 0, tip (0,60) and wings ending at (-4,51) and (4,51).
				double AngleTheta = Math.Atan((double)(x2 - x1) / (double)(y2 - y1));
				double Angle1 = AngleTheta + AnglePhi * Math.PI / 180.0;
				double Angle2 = AngleTheta - AnglePhi * Math.PI / 180.0;
				int X01 = (int)(Ah * Math.Sin(Angle1));
				int Y01 = (int)(Ah * Math.Cos(Angle1));
				int X02 = (int)(Ah * Math.Sin(Angle2));
				int Y02 = (int)(Ah * Math.Cos(Angle2));
				double distance = Math.Sqrt( Math.Pow((double)(x2 - x1), 2.0) + Math.Pow((double)(y2 - y1), 2.0) );
				int X = (int)((distance / 3) * Math.Sin(AngleTheta));
				int Y = (int)((distance / 3) * Math.Cos(AngleTheta));


				// Atan only yields angles between -90 and 90 degrees, so these branches choose
				// whether the offsets are subtracted or added, moving the tip and wings back
				// toward the start point.
				if (x2 > x1 && y2 > y1)  {
					x2 -= X;
					y2 -= Y;

					g.DrawLine(thePen, x2 - X01, y2 - Y01, x2, y2);
					g.DrawLine(thePen, x2 - X02, y2 - Y02, x2, y2);
				}
				else if (x2 == x1 && y2 < y1)  {
					x2 += X;
					y2 += Y;

					g.DrawLine(thePen, x2 + X01, y2 + Y01, x2, y2);
					g.DrawLine(thePen, x2 + X02, y2 + Y02, x2, y2);
				}
				else if (
					(x2 < x1 && y2 > y1) ||
					x2 == x1 ||
					y2 == y1
					)  {
					x2 -= X;
					y2 -= Y;

					g.DrawLine(thePen, x2 - X01, y2 - Y01, x2, y2);
					g.DrawLine(thePen, x2 - X02, y2 - Y02, x2, y2);
				}
				else  {
					x2 += X;
					y2 += Y;

					g.DrawLine(thePen, x2 + X01, y2 + Y01, x2, y2);
					g.DrawLine(thePen, x2 + X02, y2 + Y02, x2, y2);
				}

				g.DrawLine(thePen, savedstartPt.X, savedstartPt.Y, savedendPt.X, savedendPt.Y);
			}
		}
	

		/// <summary>
		/// Makes both points relative to the source component by shifting the destination part by
		/// the offset between the components. Example: source at (100,100), destination at
		/// (300,150) and end part (10,20) give (210,70), which the overload turns into the absolute
		/// point (310,170).
		/// </summary>
		public void DrawTheLine(Graphics g) {
			// This connection is about to be moved, save it before erasing it.

			FrameIconComponent destp = destComponent;
			Point destLoc = sourceComponent.Location;
			Point destpLoc = destp.Location;
			int dx = destLoc.X - destpLoc.X;
			int dy = destLoc.Y - destpLoc.Y;
			Point saveendPt = destp.getPartPosition(EndArea);
			Point savestartPt = sourceComponent.getPartPosition(StartArea);
			saveendPt.X -= dx;
			saveendPt.Y -= dy;

			DrawTheLine(g,savestartPt,saveendPt);
		}
   
		/// <summary>
		/// Points are relative to the source component; adding its Location gives the absolute
		/// points saved for hit tests and erasing.
		/// </summary>
		public void DrawTheLine(Graphics g, Point startPt, Point endPt) {
			Pen thePen;
			int xOffset = sourceComponent.Location.X;
			int yOffset = sourceComponent.Location.Y;

			savedstartPt = new Point(startPt.X + xOffset, startPt.Y + yOffset);
			savedendPt = new Point(endPt.X + xOffset, endPt.Y + yOffset);

			Color penColor;
			if (isSelected) penColor = Color.Blue;
			else penColor = Color.Black;
			thePen = new Pen(penColor);

			if (stateLabel) DrawStateLabel(g, thePen);
			else if (sourceComponent == destComponent) DrawLoopSymbol(g, thePen);
			else {
				// Plain lines are drawn by the source component, using the relative points.
				sourceComponent.drawLineInParentPanel(thePen, g, startPt, endPt);
			}
		}


		private void DrawLoopSymbol(Graphics g, Pen thePen) {
			int width = Connection.LoopImage.Width;
			int height = Connection.LoopImage.Height;
			if (width == -1 || height == -1) return;
			g.DrawImage(Connection.LoopImage, savedstartPt.X - width/2, savedstartPt.Y);
			g.DrawRectangle(thePen,savedstartPt.X - width/2 -1,savedstartPt.Y-1,width+2,height+2);
		}

		/// <summary>
		/// The white fill reaches one pixel past the frame on each side, so the outline is covered.
		/// </summary>
		private void EraseLoopSymbol(Graphics g, Pen thePen) {
			int width = Connection.LoopImage.Width;
			int height = Connection.LoopImage.Height;
			if (width == -1 || height == -1) return;
			g.FillRectangle(Brushes.White,
				new Rectangle(savedstartPt.X - width/2 -2,savedstartPt.Y-2,width+4,height+4 ));
		}

		/// <summary>
		/// Rebuilds the rectangles from the last measured size; the fill extends past the drawn
		/// frame on the right and bottom.
		/// </summary>
		private void EraseStateLabel(Graphics g, Pen thePen) {
			Rectangle textRect = new Rectangle(savedstartPt.X - stringWidth/2 - 1,savedstartPt.Y + sourceComponent.offsetY + 1,stringWidth+2,stringHeight+2);
			Rectangle boundRect = new Rectangle(textRect.X - 1,textRect.Y-2,textRect.Width+4,textRect.Height+4);

			g.FillRectangle(Brushes.White,boundRect);
		}

		/// <summary>
		/// Shows the destination's title in the source's font, centered under the saved start point
		/// and lowered by the source's offsetY. The size and rectangles are kept for hit testing,
		/// erasing and StateLabelHeight.
		/// </summary>
		private void DrawStateLabel(Graphics g, Pen thePen) {
			string label = destComponent.GetDisplayTitle();
			Font textFont = sourceComponent.Font;
			
			SizeF  size = g.MeasureString(label, textFont);
			stringWidth = (int) size.Width;
			stringHeight = (int) size.Height;

			textRect = new Rectangle(savedstartPt.X - stringWidth/2 - 1,savedstartPt.Y + sourceComponent.offsetY + 1,stringWidth+2,stringHeight+2);
			boundRect = new Rectangle(textRect.X - 1,textRect.Y-2,textRect.Width+2,textRect.Height+2);
			
			g.DrawString(label, textFont, thePen.Brush, textRect);
			g.DrawRectangle(thePen,boundRect);
		}

 
		/// <summary>
		/// Writes the record the text constructor reads, using each component's nativeID, with
		/// "\tj" only for state labels.
		/// </summary>
		public override string ToString() {
			return "#" + sourceComponent.nativeID + "\t" + destComponent.nativeID + 
				"\t" + StartArea + "\t" + EndArea + (stateLabel ? "\tj" : "") + "\n";
		}    

		private FrameIconComponent getSource() {
			return sourceComponent;
		}

		private FrameIconComponent getDest() {
			return destComponent;
		}
   

		/// <summary>
		/// Selection only changes the pen color, to blue, on the next draw.
		/// </summary>
		public void select() {
			isSelected = true;
		}

		public void unselect() {
			isSelected = false;
		}
	}
}
