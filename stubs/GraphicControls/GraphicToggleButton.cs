// Stand-in for GraphicControls.GraphicToggleButton (the maker's library, not available): a button that stays down
// (Active, drawn with PressedImage) or up (NormalImage). A click by the user flips Active and raises Toggled; setting
// Active from code only changes the look.
using System;

namespace GraphicControls
{
	public class GraphicToggleButton : GraphicButtonBase
	{
		bool active;

		public event EventHandler Toggled;

		public bool Active
		{
			get { return active; }
			set { active = value; Invalidate(); }
		}

		protected override bool ShowsPressed { get { return active || mousePressed; } }

		protected override void OnClick(EventArgs e)
		{
			Active = !active;
			base.OnClick(e);
			if (Toggled != null)
				Toggled(this, EventArgs.Empty);
		}
	}
}
