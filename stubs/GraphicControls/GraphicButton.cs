// Stand-in for GraphicControls.GraphicButton (the maker's library, not available): a push button drawn with images
// (NormalImage, PressedImage while pressed, DisabledImage while disabled); a click raises Click.
using System.Drawing;

namespace GraphicControls
{
	public class GraphicButton : GraphicButtonBase
	{
		Image disabledImage;

		public Image DisabledImage { get { return disabledImage; } set { disabledImage = value; Invalidate(); } }

		protected override Image CurrentImage
		{
			get { return !Enabled && disabledImage != null ? disabledImage : base.CurrentImage; }
		}
	}
}
