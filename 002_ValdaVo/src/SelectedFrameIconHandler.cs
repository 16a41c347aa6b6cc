/*
 * Keeps at most one frame icon selected: SelectFrame clears the old item's isSelected flag before
 * setting the new one's, and a null argument only clears the selection.
 */
namespace ValdaVo {
	using System.Windows.Forms;

	internal class SelectedFrameIconHandler {
		private BaseFrameIconComponent selectedItem;

		public SelectedFrameIconHandler() {
		}

		public void SelectFrame(BaseFrameIconComponent selectMe) {
			UnSelectCurrentFrame();

			if (selectMe == null) {
				return;
			}

			selectedItem = selectMe;
			selectedItem.isSelected = true;
		}

		/// <summary>
		/// Does nothing when no item is held, so SelectFrame can call it first every time.
		/// </summary>
		public void UnSelectCurrentFrame() {
			if (selectedItem != null) {
				selectedItem.isSelected = false;
				selectedItem = null;
			}
		}

		public BaseFrameIconComponent SelectedItem {
			get {
				return this.selectedItem;
			}
			private set {
				this.selectedItem = value;
			}
		}

		public bool IsAnythingSelected() {
			if (selectedItem == null) {
				return false;
			}
			return true;
		}
	}
}
