// Stand-in for GraphicControls.TreeViewWithPaint (the maker's library, not available): a TreeView that raises Paint
// after it has drawn itself, so that its owner can draw over the tree (drop lines); PaintLines is the owner's switch
// for that drawing.
using System.Windows.Forms;

namespace GraphicControls
{
	public class TreeViewWithPaint : TreeView
	{
		const int WM_PAINT = 0x000F;

		public bool PaintLines { get; set; }

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT)
			{
				using (System.Drawing.Graphics g = CreateGraphics())
					OnPaint(new PaintEventArgs(g, ClientRectangle));
			}
		}
	}
}
