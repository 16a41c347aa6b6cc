// Stand-in for OpenSaveLibrary.ButtonMultiStatePopup (the maker's library, not available).
// A button that shows one of NumStates states (the image and text of that state). A short click steps to the next
// state that is not disabled (AllowToggle); holding the mouse down for TimerDelay ms, or a click when AllowToggle is
// off, opens a popup with one button per state, and a click there picks that state. Space/Enter step on, the arrow
// keys step up and down. Every change of State, by the user or by code, raises StateChanged. Behaviour is kept as
// set: in this stand-in a state changes only on a click in every behaviour (no change on hover or drag).
// The state images here are blank placeholders, so the DescriptionText the caller sets is shown as a caption line at
// the top of the control, and the button with the state's text fills the rest of the caller's size. A state the caller
// gave neither text nor image is not offered; a control with no such state (a mode that never sets it up) is drawn
// greyed and does nothing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OpenSaveLibrary
{
	public class ButtonMultiStatePopup : UserControl
	{
		public delegate void PopupEventHandler(Control sender, int state);

		/// <summary>One state's button in the popup; the caller gives its image, colour and whether it is offered.</summary>
		public class StateButton : Button
		{
			Image buttonImage;
			bool buttonIsDisabled;
			internal bool backColorSet;

			public Image ButtonImage
			{
				get { return buttonImage; }
				set { buttonImage = value; }
			}

			public override Color BackColor
			{
				get { return base.BackColor; }
				set { base.BackColor = value; backColorSet = true; }
			}

			public bool ButtonIsDisabled
			{
				get { return buttonIsDisabled; }
				set { buttonIsDisabled = value; Enabled = !value; }
			}
		}

		const int MaxStates = 10;

		public event PopupEventHandler StateChanged;

		readonly StateButton[] buttons = new StateButton[MaxStates];
		readonly string[] buttonTexts = new string[MaxStates];
		readonly Timer holdTimer = new Timer();
		Form popup;
		int numStates;
		int state;
		bool mouseDown;
		bool popupOpenedByHold;

		public ButtonMultiStatePopup()
		{
			for (int i = 0; i < MaxStates; i++)
			{
				buttons[i] = new StateButton();
				buttons[i].Tag = i;
				buttons[i].TextImageRelation = TextImageRelation.ImageAboveText;
				buttons[i].Click += OnPopupButtonClick;
				buttonTexts[i] = "";
			}
			holdTimer.Interval = 500;
			holdTimer.Tick += OnHoldTimer;
			SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			Behaviour = Behaviours.Normal;
			ButtonSize = new Size(16, 16);
			ItemWidth = 50;
			DescriptionText = "";
		}

		public StateButton[] Buttons { get { return buttons; } }
		public string[] ButtonTexts { get { return buttonTexts; } }
		public Behaviours Behaviour { get; set; }
		public bool AllowToggle { get; set; }
		public bool CloseOnPopupSelect { get; set; }
		/// <summary>Size of the image on each popup button.</summary>
		public Size ButtonSize { get; set; }
		/// <summary>Width of each popup button.</summary>
		public int ItemWidth { get; set; }

		string descriptionText;
		public string DescriptionText
		{
			get { return descriptionText; }
			set { descriptionText = value ?? ""; Invalidate(); }
		}

		/// <summary>Milliseconds the mouse is held down before the popup opens.</summary>
		public int TimerDelay
		{
			get { return holdTimer.Interval; }
			set { holdTimer.Interval = Math.Max(1, value); }
		}

		public int NumStates
		{
			get { return numStates; }
			set
			{
				numStates = Math.Max(0, Math.Min(MaxStates, value));
				if (state >= numStates)
					state = 0;
				Invalidate();
			}
		}

		/// <summary>The current state, 0..NumStates-1 (the callers may set one beyond and step it back).</summary>
		public int State
		{
			get { return state; }
			set
			{
				if (value == state)
					return;
				state = value;
				Invalidate();
				if (StateChanged != null)
					StateChanged(this, state);
			}
		}

		/// <summary>A state is offered unless the caller disabled it or gave it neither text nor image.</summary>
		bool Offered(int i)
		{
			return i >= 0 && i < numStates && !buttons[i].ButtonIsDisabled
				&& (!string.IsNullOrEmpty(buttonTexts[i]) || buttons[i].ButtonImage != null);
		}

		bool AnyOffered()
		{
			for (int i = 0; i < numStates; i++)
				if (Offered(i))
					return true;
			return false;
		}

		/// <summary>Steps to the next (or previous) offered state, round the end.</summary>
		void Step(int direction)
		{
			for (int n = 1; n <= numStates; n++)
			{
				int i = ((state + direction * n) % numStates + numStates) % numStates;
				if (Offered(i))
				{
					State = i;
					return;
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || !AnyOffered())
				return;
			Focus();
			mouseDown = true;
			popupOpenedByHold = false;
			holdTimer.Start();
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!mouseDown)
				return;
			mouseDown = false;
			holdTimer.Stop();
			Invalidate();
			if (popupOpenedByHold)
				return;
			if (AllowToggle)
				Step(1);
			else
				ShowPopup();
		}

		void OnHoldTimer(object sender, EventArgs e)
		{
			holdTimer.Stop();
			if (!mouseDown)
				return;
			popupOpenedByHold = true;
			ShowPopup();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (numStates == 0)
				return;
			switch (e.KeyCode)
			{
				case Keys.Space: case Keys.Enter: case Keys.Down: case Keys.Right:
					Step(1); e.Handled = true; break;
				case Keys.Up: case Keys.Left:
					Step(-1); e.Handled = true; break;
			}
		}

		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

		void ShowPopup()
		{
			ClosePopup();
			popup = new Form();
			popup.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			popup.ShowInTaskbar = false;
			popup.StartPosition = FormStartPosition.Manual;
			popup.Text = descriptionText;
			popup.Deactivate += delegate { ClosePopup(); };
			Form owner = FindForm();
			if (owner != null)
				popup.Owner = owner;
			popup.Location = PointToScreen(new Point(0, Height));
			popup.ClientSize = new Size(40, 20);
			// shown first, so that a state button's Visible tells whether the caller hid it
			popup.Show();
			int x = 2;
			int h = Math.Max(ButtonSize.Height + 24, Height);
			// tall enough for each state's image and its text as it wraps in the item width
			for (int i = 0; i < numStates; i++)
				h = Math.Max(h, TextRenderer.MeasureText(buttonTexts[i] ?? "", Font, new Size(Math.Max(1, ItemWidth - 8), 0),
					TextFormatFlags.WordBreak).Height + ButtonSize.Height + 12);
			for (int i = 0; i < numStates; i++)
			{
				StateButton b = buttons[i];
				b.Text = buttonTexts[i];
				b.Image = b.ButtonImage == null ? null : new Bitmap(b.ButtonImage, ButtonSize);
				b.SetBounds(x, 2, ItemWidth, h);
				b.FlatStyle = i == state ? FlatStyle.Flat : FlatStyle.Standard;
				popup.Controls.Add(b);
				if (b.Visible)
					x += ItemWidth + 2;
			}
			popup.ClientSize = new Size(Math.Max(x, 40), h + 4);
		}

		void ClosePopup()
		{
			if (popup == null)
				return;
			Form p = popup;
			popup = null;
			// the state buttons belong to this control, not to the popup
			for (int i = p.Controls.Count - 1; i >= 0; i--)
				p.Controls.RemoveAt(i);
			p.Close();
			p.Dispose();
		}

		void OnPopupButtonClick(object sender, EventArgs e)
		{
			int i = (int)((Control)sender).Tag;
			if (!Offered(i))
				return;
			State = i;
			if (CloseOnPopupSelect)
				ClosePopup();
			else if (popup != null)
				foreach (Control c in popup.Controls)
					((StateButton)c).FlatStyle = (int)c.Tag == state ? FlatStyle.Flat : FlatStyle.Standard;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = ClientRectangle;
			using (SolidBrush b = new SolidBrush(BackColor))
				g.FillRectangle(b, r);
			bool known = state >= 0 && state < numStates;
			// on the button a text given in two lines for the popup ("Pneumo-" / "thorax") reads as one
			string text = known && buttonTexts[state] != null ? buttonTexts[state].Replace("\r", "").Replace("-\n", "").Replace('\n', ' ') : "";
			Image img = known ? buttons[state].ButtonImage : null;
			// a state the caller gave neither text nor image (or no states at all) is drawn greyed, as not in use
			bool inert = text == "" && img == null;
			if (descriptionText != "")
			{
				int captionHeight = Math.Min(r.Height, Font.Height + 1);
				TextRenderer.DrawText(g, descriptionText, Font, new Rectangle(r.X, r.Y, r.Width, captionHeight),
					inert ? SystemColors.GrayText : ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
				r = new Rectangle(r.X, r.Y + captionHeight, r.Width, r.Height - captionHeight);
			}
			if (inert)
				ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched);
			else
			{
				Color back = buttons[state].backColorSet ? buttons[state].BackColor : BackColor;
				using (SolidBrush b = new SolidBrush(back))
					g.FillRectangle(b, r);
				ControlPaint.DrawBorder3D(g, r, mouseDown ? Border3DStyle.Sunken : Border3DStyle.Raised);
			}
			int textHeight = text == "" ? 0 : Font.Height;
			// the image goes above the text where the button is tall enough for both
			int side = img == null ? 0 : Math.Min(r.Width - 6, r.Height - 6 - textHeight);
			if (side >= 8)
				g.DrawImage(img, new Rectangle(r.X + (r.Width - side) / 2, r.Y + 3, side, side));
			if (textHeight > 0)
			{
				Rectangle tr = side >= 8 ? new Rectangle(r.X, r.Bottom - textHeight - 2, r.Width, textHeight) : r;
				TextRenderer.DrawText(g, text, Font, tr, ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
			}
			if (Focused)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(r, -3, -3));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ClosePopup();
				holdTimer.Dispose();
				foreach (StateButton b in buttons)
					b.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
