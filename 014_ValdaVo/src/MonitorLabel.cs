/*
 * Draws one monitor field: a translated description at the top left, the content item's text
 * centered vertically in a larger font, and an initial-state word at 70% of the height. The two
 * fonts and the dashed border pen are static, created by the first instance and shared by all.
 * Hovering or focus turns the background light, and it returns to black only once both have ended.
 * Selection paints a light fill and draws the text in sea green. Description and Content ignore
 * new values while Editable is false.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.ComponentModel;//temp


namespace ValdaVo
{
	/// <summary>
	/// Summary description for MonitorLabel.
	/// </summary>
	public class MonitorLabel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Shared by all labels; the first constructor creates them from its own font family.
		/// </summary>
		static Font contentFont;
		static Font descriptionFont;
		static Pen dashPen;

		public string Description {
			get { return _description;   }
			set {  
				if (_editable)  {
					_description = value;   
					this.Invalidate();  
				}
			} 
		}
		
		public MonitorItem Content {
			get { return _content;   }
			set {  
				if (_editable) {
					_content = value;   
					this.Invalidate();  
				}
			} 
		}
	
		public MonitorLayoutPanel.InitialStates InitialState {
			get { return _initialState;   }
			set {  
				_initialState = value;   
				this.Invalidate();  
			} 
		}
	
		/// <summary>
		/// Unlike the other display setters, this one does not repaint.
		/// </summary>
		public MonitorLayoutPanel.FieldTypes FieldType {
			get { return _fieldType;   }
			set {  _fieldType = value;  } 
		}
	
		public bool IsSelected{
			get { return _isSelected;   }
			set 
			{  
				_isSelected = value;  
				this.Invalidate();
			} 
		}
	
		public bool Border{
					get { return _border;   }
					set 
					{  
						_border = value;  
						this.Invalidate();
					} 
				}

		public bool Editable {
			get { return _editable;   }
			set {
				_editable = value;  
			} 
		}
	

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		string _description = string.Empty;
		MonitorItem _content = null;

		MonitorLayoutPanel.InitialStates _initialState = MonitorLayoutPanel.InitialStates.ON;
		MonitorLayoutPanel.FieldTypes _fieldType = MonitorLayoutPanel.FieldTypes.NUMERIC_WAVEFORM;

		bool _isSelected = false;
		bool _border = false;
		bool _editable = true;

	
		/// <summary>
		/// Lets mouse leave and focus loss restore the black background only when the other state
		/// no longer holds.
		/// </summary>
		bool mouseIsOver = false;

		public MonitorLabel()
		{
			this.BackColor = Color.Black;

			if (descriptionFont == null) descriptionFont = new Font(this.Font.FontFamily,8);
			if (contentFont == null) contentFont = new Font(this.Font.FontFamily,14);

			if (dashPen == null) {
				dashPen = new Pen(Brushes.White, 1);
				dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			}
		
			this.Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e) {
			this.BackColor = Color.WhiteSmoke;
			mouseIsOver = true;
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e) {
			if (!this.Focused) this.BackColor = Color.Black;
			mouseIsOver = false;
			base.OnMouseLeave(e);
		}

		protected override void OnGotFocus(EventArgs e) {
			this.BackColor = Color.WhiteSmoke;
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e) {
			if (!mouseIsOver) this.BackColor = Color.Black;
			base.OnLostFocus(e);
		}

		protected override void OnResize(EventArgs e) {
			this.Invalidate();
			base.OnResize (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Selection overrides the current background with a WhiteSmoke fill.
			if (IsSelected) e.Graphics.FillRectangle(Brushes.WhiteSmoke, this.ClientRectangle);
			else
			{
				Brush brush = new SolidBrush(this.BackColor);
				e.Graphics.FillRectangle(brush,this.ClientRectangle);
				brush.Dispose();
			}
		
			Rectangle rect = this.ClientRectangle;
			// DrawRectangle covers width+1 by height+1 pixels, so shrinking by one keeps the right
			// and bottom edges visible.
			rect.Size = new Size(rect.Width-1, rect.Height-1);

			if (Border) e.Graphics.DrawRectangle(dashPen,rect);

			// In the designer the dashed outline is always drawn.
			if (this.DesignMode) e.Graphics.DrawRectangle(dashPen,rect);

			if (descriptionFont == null ||
				contentFont == null ) return;
			StringFormat format = new StringFormat();
			// With centered line alignment, text drawn at Height/2 is centered vertically on that
			// line.
			format.LineAlignment = StringAlignment.Center;
			
			if (IsSelected) e.Graphics.DrawString(Params.resTranslate(_description),descriptionFont,Brushes.LightSeaGreen  ,new PointF(0,0));
			else e.Graphics.DrawString(Params.resTranslate(_description),descriptionFont,Brushes.Gray  ,new PointF(0,0));

			if (_content != null)
			{
				// On hover the background is light, so the content turns gray; otherwise it is
				// WhiteSmoke.
				if (IsSelected) e.Graphics.DrawString(_content.ToString(),contentFont,Brushes.LightSeaGreen,new Point(0,this.Height/2),format);
				else if (mouseIsOver) e.Graphics.DrawString(_content.ToString(),contentFont,Brushes.Gray,new Point(0,this.Height/2),format);
				else e.Graphics.DrawString(_content.ToString(),contentFont,Brushes.WhiteSmoke,new Point(0,this.Height/2),format);
			}


			if (IsSelected) {
				e.Graphics.DrawString(InitialStateEnumToText(_initialState),descriptionFont,Brushes.LightSeaGreen  ,new PointF(0,(float)(0.7*this.Height)));
			} else  {
				e.Graphics.DrawString(InitialStateEnumToText(_initialState),descriptionFont,Brushes.Gray  ,new PointF(0,(float)(0.7*this.Height)));
			}
		}

		/// <summary>
		/// Gives a blank for no content or for items named "NONE" or "Secondary ECG Lead"; any
		/// value other than OFF or IDLE gives "On".
		/// </summary>
		public string InitialStateEnumToText(MonitorLayoutPanel.InitialStates val) {
			if (_content == null || _content.name.Equals("NONE") || _content.name.Equals("Secondary ECG Lead")){
				return " ";
			} else if (val == MonitorLayoutPanel.InitialStates.OFF) {
				return "Off";
			} else if (val == MonitorLayoutPanel.InitialStates.IDLE) {
				return "Idle";
			}
			return "On";
		}

		/// <summary>
		/// Inverse of InitialStateEnumToText, matched case-sensitively. Any other text, including
		/// the blank, maps to ON, and a null string throws.
		/// </summary>
		public MonitorLayoutPanel.InitialStates InitialStateTextToEnum(string str) {
			if (str.Equals("Off")) {
				return MonitorLayoutPanel.InitialStates.OFF;
			} else if (str.Equals("Idle")) {
				return MonitorLayoutPanel.InitialStates.IDLE;
			}
			return MonitorLayoutPanel.InitialStates.ON;
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		
	}
}
