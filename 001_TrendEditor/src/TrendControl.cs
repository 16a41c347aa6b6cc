using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using System.IO;
using Microsoft.Win32;


namespace TrendEditor
{
	public class TrendControl : System.Windows.Forms.UserControl
	{
		# region members

		//Users selections
		private int selectedIndex = -1;
		
		// View and mode variables
		private bool editEach = true;
		private decimal incrementY = (decimal)1/10;
		private int zoomStep = 1;
		private int defaultZoom = 1;
		private bool editorMode = true;
		private System.ComponentModel.Container components = null;
		
		// Internal program objects
		private ParameterINI param;
		private GraphPane graphPane;
		private CurveItem selectedCurve = new CurveItem("", null, null);
		private string strID;

		// Variables that define the range of permissible editing
		private double relativeMin;
		private double relativeMax;

		private bool selectOK = false;
		private bool mouseOnYaxis = false;
		private bool mouseOnCurve = false;
		private bool mouseOnPoint = false;

		private bool pressureInkPa = false;
		private bool tempInFahrenheit = false;
		private bool icpInCmH2O = false;//true show intracranial pressure in cmH2O

		private string absoluteMin;
 		private string absoluteMax;
		private System.Windows.Forms.Cursor magnifyerCursor;
		private System.Windows.Forms.ToolTip trendToolTip;
		private System.Windows.Forms.ContextMenu pointMenu;

		private bool absScale;

		//Jump cursor
		private bool draggingLineCursor = false;
		private double cursorPosBeforeDrag = 0;
		private bool jumpCursorEnabled = false;
		private double jumpCursorPos = -1;

		private TrendEditor owner;
		
		//Events
		public event SetSelectedHandler PointSelected;
		public delegate void SetSelectedHandler(TrendControl sender, CurveItem curve);
		public event TrendChangeHandler TrendChange;
		public delegate void TrendChangeHandler(double xVal, double yVal);
		#endregion

		#region properties
		public string ID
		{
			get{return strID;}
		}
		public decimal IncrementY
		{
			get{return incrementY; }
			set { incrementY = value;}
		}

		public bool EditEach
		{
			set{editEach = value;}
			get{return editEach;}
		}

		public bool PressureInkPa
		{
			get{return pressureInkPa;}
			set{pressureInkPa = value;}
		}
		public bool TempInFahrenheit
		{
			get{return tempInFahrenheit;}
			set{tempInFahrenheit = value;}
		}

		public GraphPane GraphPane
		{
			set{graphPane = value;}
			get{return graphPane;}
		}

		public string AbsMax
		{
			set{absoluteMax = value;}
			get{return absoluteMax;}
		}
		public string AbsMin
		{
			set{absoluteMin = value;}
			get{return absoluteMin;}
		}
		public double RelMax
		{
			set{relativeMax = value;}
			get{return relativeMax;}
		}
		public double RelMin
		{
			set{relativeMin = value;}
			get{return relativeMin;}
		}

		public int NCurves
		{
			get{return graphPane.CurveList.Count;}
		}
		public int ZoomStep
		{
			get{return zoomStep;}
		}
		public bool CanZoomIn
		{
			get{return zoomStep < 4;} //only 4 zoom steps
		}
		public bool CanZoomOut
		{
			get{ return zoomStep > 1;}
		}
		#endregion

		#region public functions
		
		public TrendControl(TrendEditor owner, ParameterINI parameters, string _id, int _length, bool _editorMode, bool _absScale)
		{
			this.owner = owner;
			editorMode = _editorMode;
			absScale = _absScale;
			param = parameters;
			strID = _id;
			magnifyerCursor =  new System.Windows.Forms.Cursor(this.GetType(),"MagnifyGlass.cur");
			trendToolTip = new System.Windows.Forms.ToolTip();

			//Add point context menu
			MenuItem deletePoint = new MenuItem(Translator.resTranslate("trendControlDeletePointText"),  new System.EventHandler (DeletePoint));
			MenuItem deleteAllPoints = new MenuItem(Translator.resTranslate("trendControlDeleteAllPointSText") , new System.EventHandler(DeleteAllPoints));
			pointMenu = new ContextMenu();
			pointMenu.MenuItems.Add(deletePoint);
			pointMenu.MenuItems.Add(deleteAllPoints);

			InitializeComponent();
			InitializeControl();
			
			// Setup the graphdata
			int numCurves = 0;
			// The read order matters. Reading the settings runs MakeYTitle, which sets the unit
			// flags. SetMinMaxAndInc and SetStepFromXMLandRegistry then rely on those flags to
			// convert the range and pick the step.
			ReadStuffFromXMLfile(_id, out numCurves);
			//Setup Y axis
			SetValueRange(relativeMin, relativeMax);
			SetStepFromXMLandRegistry(_id);

			InitCurves(_id, numCurves);
			SetTimeRange(_length);

			graphPane.YAxis.GridColor = Color.Gray;
			graphPane.XAxis.GridColor = Color.Gray;

			graphPane.IsShowTitle = false;
			graphPane.XAxis.Title = " ";
			
			//For some reason, the Scrolbars (Zoom) don't work at first.
			//A "Fix" is to show them and hide them; but that is bad UI........
			//Better stretch the scale a few times and then set it to it's correct zoom level
			ZoomIn(0);
			ZoomIn(0);
			ZoomOut(0);
			ZoomOut(0);
			while(zoomStep<defaultZoom)
			{
				ZoomIn(0);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
		// 
		// TrendControl
		// 
			this.Name = "TrendControl";
			this.Resize += new System.EventHandler(this.ChangeSize);
			this.MouseUp +=new MouseEventHandler(this.MyMouseUp);
			this.MouseMove +=new MouseEventHandler(this.MyMouseMove);
			this.MouseDown +=new MouseEventHandler(this.MyMouseDown);
		}

		protected void InitializeControl()
		{
			// Double buffering
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer , true);
			
			RectangleF	r = new Rectangle(0, 0, Size.Width, Size.Height);
			graphPane = new GraphPane(r, "Title", "X-Axis", "Y-Axis");
			graphPane.AxisChange();
		}
		
		// Drawing routine
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			graphPane.Draw(e.Graphics);
		}

		public void AlignCurves()
		{
			// Curve 0 is the template. Every other curve is cut or padded with (0,0) points to its
			// length, then gets its X and Y values copied.
			for(int i=1;i<graphPane.CurveList.Count;i++)
			{
				if(graphPane.CurveList[0].X.Length == graphPane.CurveList[i].X.Length)
				{
					EqualizeTwoCurvesOfSameLength(graphPane.CurveList[0], graphPane.CurveList[i]);
				}
				else
				{
					int maxIndex = graphPane.CurveList[0].X.Length;
					if(maxIndex < graphPane.CurveList[i].X.Length)
					{
						while(graphPane.CurveList[i].X.Length > maxIndex)
						{
							graphPane.CurveList[i].DeletePoint(maxIndex);
						}
						EqualizeTwoCurvesOfSameLength(graphPane.CurveList[0], graphPane.CurveList[i]);
					}
					else 
					{
						while(maxIndex > graphPane.CurveList[i].X.Length)
						{
							PointF newPoint = new PointF(0,0);
							graphPane.CurveList[i].AddPoint(newPoint);
						}
						EqualizeTwoCurvesOfSameLength(graphPane.CurveList[0], graphPane.CurveList[i]);
					}
				}
			}
			// The old selection is dropped because its indices may no longer match the curves.
			selectedCurve = new CurveItem("", null, null);
			Invalidate();
		}

		public void ReplaceCurveData(int curveId, double[] newXvals, double[] newYvals)
		{
			graphPane.CurveList[curveId].X = newXvals;
			graphPane.CurveList[curveId].Y = newYvals;
			
			// Only the kPa or °F conversion is applied here. The values passed in are taken to be
			// in stored units.
			for(int i=0; i<graphPane.CurveList[curveId].Y.Length;i++)
			{
				if(pressureInkPa)
				{
					graphPane.CurveList[curveId].Y[i] = graphPane.CurveList[curveId].Y[i]*0.133;
				}
				else if(tempInFahrenheit)
				{
					graphPane.CurveList[curveId].Y[i] = (graphPane.CurveList[curveId].Y[i]*9/5)+32;
				}
			}
		}

		//Used for jump point texture.
		//Make sure that the time for the texture is lägger than the original.
		public void PushDataIntoCurve(int curveId, double[] newXvals, double[] newYvals)
		{
			// Overwrites the first two existing points with the first and last new values. The
			// inner values are then added through AddPoint, so the curve must already have at
			// least two points and n must be at least 2.
			int n = newXvals.Length;
			graphPane.CurveList[curveId].X[0] = newXvals[0];//X
			graphPane.CurveList[curveId].X[1] = newXvals[n-1];

			if(pressureInkPa)
			{
				graphPane.CurveList[curveId].Y[0] = newYvals[0]*0.133;//Y
				graphPane.CurveList[curveId].Y[1] = newYvals[n-1]*0.133;
			}
			else if(tempInFahrenheit)
			{
				graphPane.CurveList[curveId].Y[0] = newYvals[0]*9/5+32;//Y
				graphPane.CurveList[curveId].Y[1] = newYvals[n-1]*9/5+32;
			}
			else if(icpInCmH2O)
			{
				graphPane.CurveList[curveId].Y[0] = newYvals[0]*1.360;//Y
				graphPane.CurveList[curveId].Y[1] = newYvals[n-1]*1.360;
			}
			else
			{
				graphPane.CurveList[curveId].Y[0] = newYvals[0];//Y
				graphPane.CurveList[curveId].Y[1] = newYvals[n-1];
			}
			
			//Insert new Points
			double xVal = 0;
			double yVal = 0;
			for(int i=1; i < n-1; i++)
			{
				xVal = newXvals[i];
				if(pressureInkPa)
				{
					yVal = newYvals[i] * 0.133;
				}
				else if(tempInFahrenheit)
				{
					yVal = newYvals[i] * 9/5 + 32;
				}
				else if(icpInCmH2O)
				{
					yVal = newYvals[i] * 1.360;
				}
				else
				{
					yVal = newYvals[i];
				}	
				graphPane.CurveList[curveId].AddPoint(xVal,yVal); 
			}
		}

		public void DeletePoint(object sender, System.EventArgs e)
		{
			//Zero is the first point and first point can't be deleted
			//The curve need at least two points, so the last thwo points can't be deleted
			if(selectedCurve != null && selectedIndex > 0)
			{
				if(editEach)
				{
					// When the point before the end is removed, the end point takes the Y of the
					// point that becomes second-to-last, so the last segment stays horizontal.
					if(selectedIndex == (selectedCurve.Y.Length-2))
					{
						//move the last point too,or else the last edge won't be straight
						selectedCurve.Y[selectedCurve.Y.Length-1] = selectedCurve.Y[selectedCurve.Y.Length-3];
					}

					selectedCurve.DeletePoint(selectedIndex); 
				
					//Pointer handling if it was the last point that was deleted
					if(selectedCurve.SelectedIndex == selectedCurve.Y.Length-1 &&
									selectedCurve.SelectedIndex >= 2)
					{
						selectedIndex = --selectedCurve.SelectedIndex;
						PointSelected(this, selectedCurve);
					}
					else
					{
						PointSelected(this, null);
					}
				}
				else
				{
					// In linked mode the same index is removed from every curve, which assumes all
					// curves have equal length (see AlignCurves).
					foreach (CurveItem ci in graphPane.CurveList)
					{
						if(selectedIndex == (ci.Y.Length-2))
						{
							//move the last point too,or else the last edge won't be straight
							ci.Y[ci.Y.Length-1] = ci.Y[ci.Y.Length-3];
						}
						ci.DeletePoint(selectedIndex);
					}

					//Pointer handling if it was the last point that was deleted
					if(selectedCurve.SelectedIndex == selectedCurve.Y.Length-1 &&
						selectedCurve.SelectedIndex >= 2)
					{
						selectedIndex = --selectedCurve.SelectedIndex;
						PointSelected(this, selectedCurve);
					}
					else
					{
						PointSelected(this, null);
					}
				}
				Invalidate();
			}
		}

		public void DrawToPrint(Graphics _g, int _yOffset, bool printInColor)
		{
			GraphPane newPane = new GraphPane(graphPane);
			newPane.PaneBackColor = Color.LightGray;
			newPane.AxisFrameColor = Color.White;
			newPane.AxisBackColor = Color.White;

			int		x;
			int		y;
			int		width;
			int		height;

			x = Bounds.Left;
			y = Bounds.Top + _yOffset;
			width = Convert.ToInt32(_g.VisibleClipBounds.IsEmpty ? _g.ClipBounds.Width : _g.VisibleClipBounds.Width);
			height = Bounds.Height;

			newPane.DrawToPrint(_g, x, y, width, height , printInColor);
		}
		#endregion

		#region private functions
		private void ReadStuffFromXMLfile(string _id, out int _numbCurves)
		{
			_numbCurves = 0;
			try
			{	
				_numbCurves =  Convert.ToInt32(param.ReadTrendValue(_id, "numberofcurves", "0"));
				graphPane.XAxis.IsShowGrid = Convert.ToBoolean(param.ReadTrendValue(_id, "xgrid","true"));
				graphPane.YAxis.IsShowGrid = Convert.ToBoolean(param.ReadTrendValue(_id, "ygrid", "true"));
				editEach = Convert.ToBoolean(param.ReadTrendValue(_id, "editeach", "false"));

				graphPane.Title = param.ReadTrendValue(_id,"name", "");
				graphPane.YAxis.Title = MakeYTitle(_id);
				if(!absScale)
				{
					SetMinMaxAndInc(param.ReadCurveValue(_id, "0", "relmin", "-100"), param.ReadCurveValue(_id, "0", "relmax", "100"),  param.ReadTrendValue(_id, "increment", "6.0"));
					defaultZoom = Convert.ToInt32(param.ReadTrendValue(_id, "defaultzoom", "1"));
				}
				else
				{
					SetMinMaxAndInc(param.ReadCurveValue(_id, "0", "absmin", "0"), param.ReadCurveValue(_id, "0", "absmax", "500"), param.ReadTrendValue(_id, "increment", "5.0"));
					defaultZoom = 1;
				}
				absoluteMin = param.ReadCurveValue(_id, "0", "absmin", "-1");
				absoluteMax = param.ReadCurveValue(_id, "0", "absmax", "-1");
			
				graphPane.AxisBackColor = StringToColor(param.ReadTrendValue(_id, "axisbackcolor", "Black"));
				graphPane.PaneBackColor = Color.FromKnownColor(KnownColor.Control);
				graphPane.YAxis.TitleFontSpec.FontColor = StringToColor(param.ReadTrendValue(_id, "labelcolor", "Black"));
			}
			catch(Exception ex)
			{
				MessageBox.Show(Translator.resTranslate("ErrorReadingXMLConstructing") + " : \"" + strID + "\"" + Environment.NewLine + ex.StackTrace);
			}
		}

		private void SetStepFromXMLandRegistry(string _id)
		{
			graphPane.YAxis.StepAuto = false;
			//Setup the y axis step
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";
			
			double ystep = 0;
			try
			{
				ystep = Convert.ToDouble(param.ReadTrendValue(_id, "majortickstep", "10"), nfi);
			}
			catch (Exception ex)
			{
				MessageBox.Show(Translator.resTranslate("ErrorReadingXMLSettingScale") + " : \"" + strID + "\"" + Environment.NewLine + ex.StackTrace);
			}
			// The unit flags override the step read from the settings.
			if(pressureInkPa)
			{
				ystep = 2;
			}
			else if(tempInFahrenheit)
			{
				ystep = 10;
			}
			graphPane.YAxis.Step = ystep;
		}

		private void EqualizeTwoCurvesOfSameLength(CurveItem _ciSource, CurveItem _ciTarget)
		{
			if(_ciTarget.X.Length != _ciSource.X.Length)
			{
				return;
			}
			for(int i=0;i<_ciSource.X.Length;i++)
			{
				_ciTarget.X[i] = _ciSource.X[i];
				_ciTarget.Y[i] = _ciSource.Y[i];
			}
		}
		
		private string MakeYTitle(string trendId)
		{
			string unitAsSubstring = param.ReadTrendValue(trendId, "ylabel", "");
			// Only a "pressure" or "temperature" label is turned into a unit read from the
			// registry. Any other label text is shown as it is.
			if(unitAsSubstring.Equals("pressure"))
			{
				unitAsSubstring = "mmHg";//default value 
				pressureInkPa = false;
				string unitStr = null;
				RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Zalrevel Medical\\ValdaVo\\GUI\\setup", true);
				if(rk != null)
				{  	
					unitStr = (string)rk.GetValue("CO2Unit");
				    if (unitStr != null)
					{
				    	// CO2Unit = mmHg or kPa or "%"
						if(unitStr.Equals ("kPa") || unitStr.Equals ("%") )
					        {
						    unitAsSubstring = "kPa";
						    pressureInkPa = true;
						}
						Console.WriteLine ("TrendControl.MakeYTitle():" + Convert.ToString(pressureInkPa));
					}
				        else // CO2Unit do not exist in registry
				        {
				        	unitStr = (string)rk.GetValue("CO2InkPa");
				            if (unitStr != null)
				            {
				        	pressureInkPa = Convert.ToBoolean(unitStr);//true means kpa
				            }
						Console.WriteLine ("TrendControl.MakeYTitle():" + Convert.ToString(pressureInkPa));
					    	if(pressureInkPa)
					        {
							unitAsSubstring = "kPa";
					    	}
					        else
					        {
						    unitAsSubstring = "mmHg";
					        }
					}
				}
			}
			if(unitAsSubstring.Equals("temperature"))
			{
				RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Zalrevel Medical\\ValdaVo\\GUI\\setup", true);
				if(rk != null)
				{
					string en =(string)rk.GetValue("TempInFahrenheit");
					if(en != null)
					{
						tempInFahrenheit = Convert.ToBoolean(en);
						Console.WriteLine ("TrendControl.MakeYTitle():" + Convert.ToString(tempInFahrenheit));
						if(tempInFahrenheit)
						{
							unitAsSubstring = "°F";
						}
						else
						{
							unitAsSubstring = "°C";
						}
					}
				}
				else//use the degree in celsius as default value
				{
					unitAsSubstring = "°C";
				}
			}
			//Putt in the correct name for ICP trend
			if(param.ReadTrendValue(trendId, "name", "") == "Intracranial Pressure")
			{
				unitAsSubstring = "mmHg";//default

				RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Zalrevel Medical\\ValdaVo\\GUI\\setup");
				if(rk != null)
				{
					string value = (string)rk.GetValue("ICPUnit");
					if(value != null)
					{
						unitAsSubstring = value;
					}
				}
				// Any ICP unit other than mmHg counts as cmH2O for range conversion and export.
				icpInCmH2O = !(unitAsSubstring.Equals("mmHg"));
			}
			// The title uses graphPane.Title, so the name must already have been read before this
			// is called.
			return graphPane.Title + " (" + unitAsSubstring + ")";
		}

		private void SetMinMaxAndInc(string min, string max, string inc)
		{
			// Max and min
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";
			// The settings store the range in mmHg and °C. It is converted here to the display
			// unit. Example: relmax 100 mmHg shown in kPa becomes 100 * 0.133 = 13.3.
			relativeMin = Convert.ToDouble(min, nfi);
			relativeMax = Convert.ToDouble(max, nfi);
			
			// Increment
			if(pressureInkPa)
			{
				relativeMin = relativeMin * 0.133;
				relativeMax = relativeMax * 0.133;
				incrementY = (decimal)1/10;
			}
			else if(tempInFahrenheit)
			{
				incrementY = (decimal)2/10;
				// In editor and viewer mode the offset is added, so 37 °C becomes 98.6 °F.
				if(editorMode)
				{
					relativeMin = (relativeMin * 9 / 5 ) + 32; 
					relativeMax = (relativeMax * 9 / 5 ) + 32; 
				}
				else
				{
					relativeMin = (relativeMin * 9 / 5 ) + 32; 
					relativeMax = (relativeMax * 9 / 5 ) + 32; 
				}
			}
			else
			{
				if(icpInCmH2O)//XML file is in mmHg, convert the range for ICP in cmH2O
				{	
					incrementY = Convert.ToDecimal(inc, nfi);
					// Example: 20 mmHg * 1.360 is about 27.2 cmH2O.
					relativeMin = relativeMin * 1.360;
					relativeMax = relativeMax * 1.360;
				}
				else
				{
					incrementY = Convert.ToDecimal(inc, nfi);
				}
			}
		}

		private void ChangeSize(object sender, System.EventArgs e)
		{
			// Fix rectangle
			graphPane.PaneRect = new RectangleF(0, 0, Size.Width, Size.Height);
			Invalidate();
		}


		public void ZoomIn(double yVal)
		{
			// Zoom is limited to steps 1..4. CanZoomIn and CanZoomOut report the same limits.
			if(zoomStep == 4) return;
			zoomStep++;
			double zoomedFraq = 0.5;
			
			// Halves the visible span around yVal, clamped to the relative range. Example: span
			// 0..200, click at 190 gives size 100; 190 + 50 > 200, so the axis becomes 100..200.
			double size = (graphPane.YAxis.Max-graphPane.YAxis.Min)*zoomedFraq;
			double max, min;
			if(yVal + size*0.5 > relativeMax)
			{
				max = relativeMax;
				min = relativeMax - size;
			}
			else if(yVal - size*0.5 < relativeMin)
			{
				min = relativeMin;
				max = relativeMin + size;
			}
			else
			{
				max = yVal + size*0.5;
				min = yVal - size*0.5;
			}
			
			graphPane.YAxis.Step = graphPane.YAxis.CalcStepSize(max-min, Def.Ax.TargetSteps);
			graphPane.YAxis.Max = max;
			graphPane.YAxis.Min = min;
			graphPane.AxisChange();
		}

		public void ZoomOut(double yVal)
		{
			if(zoomStep == 1) return;
			zoomStep--;
			double zoomFraq = 2;
			double maxRange = relativeMax-relativeMin;
			//max Y range of the trend
			double size = (graphPane.YAxis.Max-graphPane.YAxis.Min)*zoomFraq;
			if(size > maxRange)
			{
				size = maxRange;
			}

			double max, min;
			if(yVal + size*0.5 > relativeMax)
			{
				max = relativeMax;
				min = relativeMax - size;
			}
			else if(yVal - size*0.5 < relativeMin)
			{
				min = relativeMin;
				max = relativeMin + size;
			}
			else
			{
				max = yVal + size*0.5;
				min = yVal - size*0.5;
			}
			
			graphPane.YAxis.Step = graphPane.YAxis.CalcStepSize(max-min, Def.Ax.TargetSteps);
			graphPane.YAxis.Max = max;
			graphPane.YAxis.Min = min;
			graphPane.AxisChange();
		}

		private void InitCurves(string trendId, int numCurves)
		{
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";

			// Prepare symbol for the selected point
			Symbol sym = new Symbol();
			try
			{
				//Get the values from the XML file
				string type = param.ReadTrendValue(trendId, "symbolselected", "Square");
				sym.Type = (SymbolType) Enum.Parse(typeof (SymbolType), type);

				sym.Color = StringToColor(param.ReadTrendValue(trendId,"symbolselectedcolor", "Red"));
				string penw = param.ReadTrendValue(trendId, "symbolselectedpenwidth", "7.0");
				sym.PenWidth = Convert.ToSingle(penw, nfi);
				sym.Size = Convert.ToInt32(param.ReadTrendValue(trendId, "symbolselectedsize", "15"));
				sym.IsFilled = Convert.ToBoolean(param.ReadTrendValue(trendId, "symbolselectedfilled","false"));

			
				double[] x = {0, 10};
				double[] y = {0, 0};
				string curveName = "";

				for(int id = 0; id<numCurves;id++)
				{
					curveName = Convert.ToString(id);
					string name = param.ReadCurveValue(trendId, curveName, "name", "Unknown curve");
					Color color = StringToColor(param.ReadCurveValue(trendId, curveName, "color", "Lime"));
					
					string symt = param.ReadCurveValue(trendId, curveName, "symbol", "Square");
					SymbolType symtype = (SymbolType) Enum.Parse(typeof (SymbolType), symt);
					CurveItem ci;
					//Point symbols are only shown in the editor
					if(editorMode)
					{
						ci = this.GraphPane.AddCurve(name, x, y, color, symtype);
						Color symcolor = StringToColor(param.ReadCurveValue(trendId, curveName, "symbolcolor", "White"));
						ci.Symbol.Color = symcolor;
						ci.Symbol.Size = Convert.ToInt32( param.ReadCurveValue(trendId, curveName, "symbolsize", "50"));
						ci.Symbol.PenWidth = Convert.ToSingle(param.ReadCurveValue(trendId, curveName, "symbolpenwidth", "5.0"), nfi);
						ci.Symbol.IsFilled = Convert.ToBoolean(param.ReadCurveValue(trendId, curveName, "symbolfilled", "false"));
						ci.SymbolSelected = sym;	
					}
					else//in TrendViewer
					{
						ci = this.GraphPane.AddCurve(name, x, y, color);
						ci.Symbol.Size = 0;
					}
					ci.SaveName = param.ReadCurveValue(trendId, curveName, "savename","");
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show( " " + Translator.resTranslate("trendControlErrorReadingXMLFileText") + " \"" + trendId + "\". Stacktrace: " + ex.StackTrace);
			}
		}

		private Color StringToColor(string s)
		{
			return (Color) TypeDescriptor.GetConverter(typeof (Color)).ConvertFromString(s);
		}

		
		// Convert double arrays to a string. Breaks and y-conversion
		private string DoubleXArrayToString(double[] array)
		{
			string returnString = "";
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";
			nfi.NumberDecimalDigits = 3;

			for(int i = 0; i < array.Length; i++)
			{
				// Writes three decimals with "." as the separator, each value followed by ";".
				returnString += string.Format(nfi, "{0:N}", array[i]);
				returnString += ";";
			}

			return returnString;
		}

		private string DoubleYArrayToString(double[] array)
		{
			string returnString = "";
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";
			nfi.NumberDecimalDigits = 3;
			double tempNumb;
			if(tempInFahrenheit)
			{
				for(int i = 0; i < array.Length; i++)
				{
					// Exported values are converted back to the stored units: °F less 32 is scaled
					// by 5/9, kPa is divided by 0.133 and cmH2O is divided by 1.360. The
					// flags are checked in this order, so only one conversion applies.
					tempNumb = (array[i] - 32) * 5 / 9;
					returnString += string.Format(nfi, "{0:N}", tempNumb);
					returnString += ";";
				}
			}
			else if(pressureInkPa)
			{
				for(int i = 0; i < array.Length; i++)
				{
					tempNumb = array[i] / 0.133;
					returnString += string.Format(nfi, "{0:N}", tempNumb);
					returnString += ";";
				}
			}
			else if(icpInCmH2O)
			{
				for(int i = 0; i < array.Length; i++)
				{
					tempNumb = array[i] / 1.360;
					returnString += string.Format(nfi, "{0:N}", tempNumb);
					returnString += ";";
				}
			}
			else
			{
				for(int i = 0; i < array.Length; i++)
				{
					returnString += string.Format(nfi, "{0:N}", array[i]);
		 			returnString += ";";
				}
			}
			return returnString;
		}

		/// <summary>
		/// For each curve the output is its save name, then the X line, then the Y line. The
		/// absolute max and min follow only when they were not read as "-1". A BPSys curve also
		/// writes an EditBothCurves flag. One EditEach flag is written after all curves, only when
		/// there is more than one curve.
		/// </summary>
		public string Save()
		{
			string returnString = "";
			string name = "";

			StringWriter strw = new StringWriter();
			foreach (CurveItem ci in this.GraphPane.CurveList)
			{
				name = ci.SaveName;
				returnString = returnString + ci.SaveName + Environment.NewLine;
				returnString = returnString + DoubleXArrayToString(ci.X) + Environment.NewLine;
				returnString = returnString + DoubleYArrayToString(ci.Y) + Environment.NewLine;
				if(absoluteMax != "-1")
				{
					returnString = returnString + absoluteMax + Environment.NewLine;
				}
				if(absoluteMin != "-1")
				{
					returnString = returnString + absoluteMin + Environment.NewLine;
				}
				if(name.Equals("BPSys"))
				{
					returnString = returnString + "EditBothCurves" + Environment.NewLine;
					if(editEach)
					{
						returnString = returnString + "true" + Environment.NewLine;
					}
					else
					{
						returnString = returnString + "false" + Environment.NewLine;
					}
				}
			}
			if(graphPane.CurveList.Count > 1)
			{
				returnString = returnString + "EditEach" + Environment.NewLine;
				if(editEach)
				{
					returnString = returnString + "true" + Environment.NewLine;
				}
				else
				{
					returnString = returnString + "false" + Environment.NewLine;
				}
			}
			return returnString;
		}
		
		public void DeleteAllPoints(object sender, System.EventArgs e)
		{
			PointSelected(this, null);
			foreach(CurveItem ci in graphPane.CurveList)
			{
				// Leaves exactly two points on each curve: the first point and the end point.
				while(ci.Y.Length > 2)
				{
					if(1 == (ci.Y.Length-2))
					{
						//move the last point too,or else the last edge won't be straight
						ci.Y[ci.Y.Length-1] = ci.Y[ci.Y.Length-3];
					}
					ci.DeletePoint(1); 
					Invalidate();
				}
			}
		}

		//******************** Mouse events *****************//

		private void MyMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			double xVal, yVal, yValAbsolute;
			graphPane.ReverseTransform(new PointF(e.X, e.Y), out xVal, out yVal, out yValAbsolute);

			// Zoom when clicked on the Y-axis
			if(xVal < graphPane.XAxis.Min)
			{
				if(e.Button == MouseButtons.Left)
				{
					ZoomIn(yVal);
				}
				else if(e.Button == MouseButtons.Right)
				{
					ZoomOut(yVal);
				}

				//if user has previously selected a point
				if(selectedCurve != null) 
				{
					if(selectedCurve.Selected == true)
					{
						PointSelected(this, selectedCurve);
					}
					else
					{
						//if user has not yet selected a point send message anyway 
						//to have the scrollbar reset to its correct position
						PointSelected(this, null);
					}
				}
				else
				{
					//if user has not yet selected a point send message anyway 
					//to have the scrollbar reset to its correct position
					PointSelected(this, null);
				}
				return;
			}
			
			if(editorMode == false)
			{
				// In viewer mode a click within the capture grace of the cursor starts dragging
				// the jump cursor. No editing happens in this mode.
				if(xVal < graphPane.CursorPos + Def.Pane.CursorCaptureGrace  &&  xVal > graphPane.CursorPos - Def.Pane.CursorCaptureGrace)
				{
					draggingLineCursor = true;
					graphPane.JumpCursorPos = xVal;
					graphPane.IsShowJumpCursor = true;
					((TrendViewer)this.owner).setJumpCursorPosition(graphPane.CursorPos);
					((TrendViewer)this.owner).jumpCursorEnable(true);
				}
				return;
			}
			
			//Selects a point or inserts a new one
			PointF mousePoint = new PointF(e.X, e.Y);
			if(graphPane.FindNearestPoint(mousePoint, out selectedCurve, out selectedIndex))
			{
				// Only inner points can be selected. The first and last points stay fixed while
				// dragging.
				if(selectedIndex > 0 && selectedIndex < selectedCurve.X.Length-1 && e.Button == MouseButtons.Left)
				{
					selectedCurve.SelectedIndex = selectedIndex;
					selectedCurve.Selected = true;
					selectOK = true;
					Cursor.Current = System.Windows.Forms.Cursors.Hand;
					if(PointSelected != null)
					{
						PointSelected(this, selectedCurve);
					}
				}
			}
			else //Find out if user pressed on a curve and then insert the new point
			{  
				PointF insertPoint = new PointF(0, 0);
				// A click on a curve line inserts a point. In linked mode the point goes into
				// every curve. The handler then runs again so the new point is selected and can be
				// dragged at once.
				if(graphPane.FindNearestCurvePoint(mousePoint, out selectedCurve, out insertPoint))
				{
					if(editEach)
					{
						selectedCurve.AddPoint(insertPoint);
					}
					else
					{
						foreach (CurveItem ci in graphPane.CurveList)
						{
							ci.AddPoint(insertPoint);
						}
					}
					Invalidate();
				
					//Recursive call to this method, now the user can edit the new point
					MyMouseDown(sender, e);
				}
				else
				{
					PointSelected(this, null);
				}
			}
		}

		private void MyMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			selectOK = false;

			//Jump cursort handling
			if(editorMode==false && draggingLineCursor == true)
			{
				draggingLineCursor = false;
				double xVal, yVal, yValAbsolute;
				graphPane.ReverseTransform(new PointF(e.X, e.Y), out xVal, out yVal, out yValAbsolute);
				((TrendViewer)this.owner).makeJump(xVal - graphPane.CursorPos);
			}
		}

		private void MyMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//if user is over the Y axis and moves away, the point menu keeps the edit context 
			//from the previous selected point
			if(mouseOnPoint == false)
			{
				this.ContextMenu = null;
			}

			//mark wether the user points on the Y axis or on a curve or not
			if(mouseOnYaxis == true)
			{
				trendToolTip.Active = true;
				trendToolTip.SetToolTip(this, Translator.resTranslate("trendControlClickToZoomInText") + 
												Environment.NewLine + 
												Translator.resTranslate("trendControlRightClickToZoomOutText"));
			}
			else //these mouse pointers only valid over graph pane
			{
				trendToolTip.Active = false;
				if(mouseOnCurve == true && mouseOnPoint == false)
				{
					Cursor.Current = System.Windows.Forms.Cursors.Cross; 
				}

				//Must be in edit mode
				if(mouseOnPoint)
				{
					Cursor.Current = System.Windows.Forms.Cursors.Hand; 
					//show point menu
					this.ContextMenu = pointMenu;
				}
			}
			double xInMouse , yInMouse, yValAbsolute;
			graphPane.ReverseTransform(new PointF(e.X, e.Y), out xInMouse, out yInMouse, out yValAbsolute);
			
		
			if(editorMode == true)//check to see if user is pointed on a mouse
			{
				CurveItem ci;
				int index;
				if(graphPane.FindNearestPoint(new PointF(e.X, e.Y), out ci, out index))
				{
					if(index > 0 && index < ci.X.Length-1)
					{
						mouseOnPoint = true;
					}
				}
				else
				{
					mouseOnPoint = false;
					PointF curvePoint = new PointF(0,0);
					if(graphPane.FindNearestCurvePoint(new PointF(e.X, e.Y), out ci, out curvePoint))
					{
						Cursor.Current = System.Windows.Forms.Cursors.Cross; 
						mouseOnCurve = true;
					}
					else
					{
						mouseOnCurve = false;
					}
				}
			}
			else if(editorMode == false) //mouse handling in TrendViewer
			{
				if(draggingLineCursor || 
				   (xInMouse < graphPane.CursorPos + Def.Pane.CursorCaptureGrace  &&  
				    xInMouse > graphPane.CursorPos - Def.Pane.CursorCaptureGrace))
				{
					Cursor.Current = System.Windows.Forms.Cursors.VSplit;
				}
			}

			// Over the Y axis the magnifier cursor shows, unless a point is being dragged.
			if(xInMouse < graphPane.XAxis.Min  &&  !selectOK)
			{
				mouseOnYaxis = true;
				Cursor.Current = magnifyerCursor;
				return;
			}
			else
			{
				mouseOnYaxis = false;
			}
		
			//End draw ok if mouse still over the position
			if(selectOK)
			{
				// A point moves only while it stays between its neighbours in X and inside the
				// visible Y range. This keeps the X values in order.
				if(xInMouse >= selectedCurve.X[selectedIndex-1] && xInMouse <= selectedCurve.X[selectedIndex+1] &&
					yInMouse>= graphPane.YAxis.Min && yInMouse <= graphPane.YAxis.Max)
				{
					//LinVar was moved 
					if(!editEach)//In this mode all points in the graph is moved the same amount
					{
						// Fire event
						TrendChange(xInMouse,yInMouse);
						//Modify all points in all curves to follow the mouse movement
						for(int i = 0; i< this.GraphPane.CurveList.Count; i++)
						{
							this.GraphPane.CurveList[i].X[selectedIndex] = xInMouse;
							this.GraphPane.CurveList[i].Y[selectedIndex] = yInMouse;
							
							//insert the last point if we are editing the last point
							if(selectedIndex == (selectedCurve.X.Length-2))
							{
								this.GraphPane.CurveList[i].Y[selectedIndex +1] = yInMouse;
							}

							this.Invalidate();	
						}
					}
					else//In this mode all points are moved independent of the others
					{
						
						selectedCurve.X[selectedIndex] = xInMouse;
						selectedCurve.Y[selectedIndex] = yInMouse;
						// Fire event
						TrendChange(xInMouse,yInMouse);
						if(selectedIndex == (selectedCurve.X.Length-2))
						{
							selectedCurve.Y[selectedIndex+1] = yInMouse;
						}
						this.Invalidate();
					}
				}
			}
			else if(draggingLineCursor) //Jump cursort handling, when selectedok is false mouse button is not pressed
			{
				// Leaving the plot area cancels the drag and turns off the owner's jump cursor.
				if(xInMouse > graphPane.XAxis.Max  || 
				   xInMouse < graphPane.XAxis.Min  ||
				   yInMouse > graphPane.YAxis.Max ||
				   yInMouse < graphPane.YAxis.Min  )
				{
					//Stop draggin if dragging outside and clean up internals
					draggingLineCursor = false;
					((TrendViewer)this.owner).jumpCursorEnable(false);
					graphPane.CursorPos = cursorPosBeforeDrag;
				}
				else
				{	
					graphPane.JumpCursorPos = xInMouse;
					Invalidate();
					((TrendViewer)this.owner).setJumpCursorPosition(xInMouse);
				}
			}	
		}

		// Window width of graph
		public void SetTimeRange(int minutes)	
		{
			//Find out the old value if there will be a new point at the end of the graph
			double oldMax = graphPane.XAxis.Min + Convert.ToDouble(minutes);
				
			//The for loop determines the number of points to keep
			//and the while loop deletes the points beyond the new range.
			
			foreach (CurveItem ci in this.GraphPane.CurveList)
			{
				// Remove all points beond the time range
				int xLen = ci.X.Length - 1;
				
				// Walks back from the last point while points lie past the new end time. It leaves
				// xLen at the first index beyond it, or at the old last index if none do. Index 0
				// is never reached, so the first point always stays.
				for(int i = xLen; i >= 1 && ci.X[i] > oldMax; i --)
				{
					xLen = i;
				}

				// Deletes the second-to-last point each time, so the final end point keeps its
				// slot and is moved to the new end time below. If that deletion would remove the
				// selected point, the selection shifts one point left.
				while(ci.X.Length-1 != xLen)
				{
					if(ci == selectedCurve && ci.SelectedIndex == ci.X.Length-2)
					{
						ci.SelectedIndex = ci.SelectedIndex -1;
						selectedIndex--;//make sure to update the local copy too
					}
					ci.DeletePoint(ci.X.Length-2);
				}

				// Add the last point on the L time range axis 
				ci.X[ci.X.Length-1] = oldMax;
				ci.Y[ci.Y.Length-1] = ci.Y[ci.Y.Length-2];				
			}

			graphPane.XAxis.Max = oldMax;
			this.GraphPane.AxisChange();
		}
		
		public void SetViewTimeRange(int start, int end)
		{
			graphPane.XAxis.Min = Convert.ToDouble(start);
			graphPane.XAxis.Max = Convert.ToDouble(end);
			this.GraphPane.AxisChange();
			this.Invalidate();
		}
		
		public void SetValueRange(double yMin, double yMax)
		{
			graphPane.YAxis.Min = yMin;
			graphPane.YAxis.Max = yMax;
			this.GraphPane.AxisChange();
			this.Invalidate();
		}

		public void SetJumpCursorPos(double pos)
		{
			// Outside updates are ignored during a drag, so they do not fight the mouse.
			if(draggingLineCursor==false)
			{
				graphPane.JumpCursorPos = pos;
				Invalidate();
			}
		}
		public void SetJumpCursorEnabled (bool enabled)
		{
			graphPane.IsShowJumpCursor = enabled;
			Invalidate();
		}
		#endregion
	}//end class
}//end namespace
