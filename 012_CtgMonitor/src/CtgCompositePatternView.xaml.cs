/*
 * Lists the sub-patterns of one composite CTG pattern and lets the user reorder, add, copy and
 * remove them. Each button changes the shared pattern object first, then calls RefreshSubPatterns
 * to rebind the list and pick the item to select. Init must run before any button is used, because
 * every handler reads the pattern field without a null check. List selection changes are forwarded
 * as a plain index to subscribers of SelectionChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CtgMonitor
{
    public partial class CtgCompositePatternView : UserControl
    {
        private CtgCompositePattern pattern;
        /// <summary>
        /// Receives the list's SelectedIndex, which is -1 when nothing is selected, for example
        /// while the list is being rebound.
        /// </summary>
        public event Action<int> SelectionChanged;

        public CtgCompositePatternView()
        {
            InitializeComponent();
        }

        public void Init(CtgCompositePattern aPattern)
        {
            this.pattern = aPattern;
            this.SubPatterns.ItemsSource = this.pattern.SubPatterns;
            this.SubPatterns.SelectedIndex = 0;
        }

        private void UpBtn_Click(object sender, RoutedEventArgs e)
        {
            int selected = this.SubPatterns.SelectedIndex;

            // Disallow move up if selected is already the first item
            if (selected <= 0)
            {
                return;
            }

            // The moved item stays selected at its new position: with index 2 selected, Swap(2, 1)
            // runs and index 1 is selected.
            this.pattern.Swap(selected, selected - 1);
            this.RefreshSubPatterns(selected - 1);
        }

        private void DownBtn_Click(object sender, RoutedEventArgs e)
        {
            int selected = this.SubPatterns.SelectedIndex;

            // Disallow move down if selected is already the last item
            if (selected == -1 || selected >= this.pattern.Count - 1)
            {
                return;
            }

            this.pattern.Swap(selected, selected + 1);
            this.RefreshSubPatterns(selected + 1);
        }

        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            // The default sub-pattern depends on the composite kind. Any other PatternType adds
            // nothing, but the refresh below still runs.
            switch (this.pattern.PatternType)
            {
                case CtgPatternType.CompositeFHR:
                    this.pattern.Add(0, 60, CtgPatternCollection.GetPattern("Normal"));
                    break;
                case CtgPatternType.CompositeBV:
                    this.pattern.Add(0, 60, CtgPatternCollection.GetPattern("Moderate"));
                    break;
                case CtgPatternType.CompositeUA:
                    this.pattern.Add(0, 60, CtgPatternCollection.GetPattern("Not in labor"));
                    break;
            }
            this.RefreshSubPatterns(this.pattern.Count - 1);
        }

        private void CopyBtn_Click(object sender, RoutedEventArgs e)
        {
            int selected = this.SubPatterns.SelectedIndex;

            // Disallow copy if no subpattern is selected
            if (selected == -1)
            {
                return;
            }

            this.pattern.Copy(selected);
            // The copy is selected through the last index, Count - 1.
            this.RefreshSubPatterns(this.pattern.Count - 1);
        }

        private void RemoveBtn_Click(object sender, RoutedEventArgs e)
        {
            int selected = this.SubPatterns.SelectedIndex;

            // Disallow remove if no subpattern is selected
            if (selected == -1)
            {
                return;
            }

            // Disallow remove if no more subpatterns
            if (this.pattern.Count == 1)
            {
                return;
            }

            this.pattern.Remove(selected);
            // The item before the removed one is selected. Removing index 0 passes -1, which
            // RefreshSubPatterns turns into 0, the new first item.
            this.RefreshSubPatterns(selected - 1);
        }

        private void SubPatterns_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this.SubPatterns.SelectedIndex);
            }
        }

        /// <summary>
        /// ItemsSource is set to null first so the list rebuilds from the same collection instance;
        /// assigning the same reference again would leave the view unchanged. A -1 index becomes 0.
        /// </summary>
        public void RefreshSubPatterns(int index)
        {
            if (index == -1)
            {
                index = 0;
            }

            this.SubPatterns.ItemsSource = null;
            this.SubPatterns.ItemsSource = this.pattern.SubPatterns;
            this.SubPatterns.SelectedIndex = index;
        }

        /// <summary>
        /// Keeps the current selection after a rebind. If nothing was selected (-1), the first item
        /// is selected.
        /// </summary>
        public void RefreshSubPatterns()
        {
            this.RefreshSubPatterns(this.SubPatterns.SelectedIndex);
        }
    }
}
