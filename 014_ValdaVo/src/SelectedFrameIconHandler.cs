/*
 * Keeps at most one frame icon selected: the handler remembers the selected item and clears its
 * isSelected flag before marking another. Passing null to SelectFrame only clears the current
 * selection. SelectedItem and IsAnythingSelected read the remembered item, which is null when
 * nothing is selected.
 */
namespace ValdaVo
{
    class SelectedFrameIconHandler
    {
        private BaseFrameIconComponent selectedItem;

        /// <summary>
        /// Selects the frame icon and deselects all others
        /// </summary>
        /// <param name="selectMe">The Frame icon to select</param>
        public void SelectFrame(BaseFrameIconComponent selectMe)
        {
            // Clearing first means that reselecting the same icon leaves it selected, since it is
            // unmarked and then marked again.
            UnSelectCurrentFrame();

            if (selectMe == null)
            {
                return;
            }

            selectedItem = selectMe;
            selectedItem.isSelected = true;
        }

        public void UnSelectCurrentFrame()
        {
            if (selectedItem != null)
            {
                selectedItem.isSelected = false;
                selectedItem = null;
            }
        }

        public BaseFrameIconComponent SelectedItem
        {
            get
            {
                return selectedItem;
            }
            private set
            {
                selectedItem = value;
            }

        }

        public bool IsAnythingSelected()
        {
            if (selectedItem == null)
                return false;
            return true;
        }
    }
}
