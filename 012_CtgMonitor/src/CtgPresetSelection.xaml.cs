/*
 * Lets the user pick fetal heart rate, uterine activity and variability patterns from three list
 * boxes filled from CtgPatternCollection, and add, copy, edit or remove named patterns through a
 * CtgEditPattern dialog. A user selection raises the matching subscribed callback with that
 * pattern's stored string. SetPattern works the other way, selecting the list entry whose stored
 * pattern matches a given CtgPattern and passing that pattern on to the BaseLine control. Both
 * directions share the transferInProgress flag, so a selection made by code is not echoed back to
 * subscribers. Init must run before use, and UnsubscribeFromEvents undoes the collection
 * subscription it makes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for CtgPresetSelection.xaml
    /// </summary>
    public partial class CtgPresetSelection : UserControl
    {
        private CtgModel model_;

        /// <summary>
        /// These four events are private and have no unsubscribe method; handlers can only be added
        /// through the matching Subscribe method.
        /// </summary>
        private event Action<string> UAChanged = null;
        public void SubscribeToUAChangedEvent(Action<string> theDelegate)
        {
            UAChanged += theDelegate;
        }

        private event Action<string> FHChanged = null;
        public void SubscribeToFHChangedEvent(Action<string> theDelegate)
        {
            FHChanged += theDelegate;
        }

        private event Action<string> BVChanged = null;
        public void SubscribeToBVChangedEvent(Action<string> theDelegate)
        {
            BVChanged += theDelegate;
        }

        private event Action<string> FetalHeartRateChanged = null;
        public void SubscribeToFetalHeartRateChangedEvent(Action<string> theDelegate)
        {
            FetalHeartRateChanged += theDelegate;
        }

        /// <summary>
        /// Returns the stored pattern string for the selected name, or
        /// CtgPatternCollection.EmptyPattern when nothing is selected.
        /// </summary>
        private string GetPattern(ListBox ctrl)
        {
            string selected = ctrl.SelectedItem as string;
            if (selected == null)
            {
                return CtgPatternCollection.EmptyPattern;
            }
            return CtgPatternCollection.GetPattern(selected);
        }

        /// <summary>
        /// Set while code moves data in either direction, and both SetPattern and
        /// Patterns_SelectionChanged return at once while it is set. This stops selections made by
        /// SetPattern from raising events, and stops a subscriber that calls SetPattern from
        /// re-entering.
        /// </summary>
        private bool transferInProgress;

        /// <summary>
        /// Rebinds each list after the pattern collection changes. Assigning null first makes the
        /// list box re-read the source, since assigning the same reference again would leave the
        /// property unchanged. Selection is restored by position, not by name, and this runs
        /// outside the transferInProgress guard.
        /// </summary>
        private void UpdateItemSources()
        {
            int index = -1;

            index = FhrPatterns.SelectedIndex;
            FhrPatterns.ItemsSource = null;
            FhrPatterns.ItemsSource = CtgPatternCollection.FetalHeartPatterns;
            FhrPatterns.SelectedIndex = index;

            index = UaPatterns.SelectedIndex;
            UaPatterns.ItemsSource = null;
            UaPatterns.ItemsSource = CtgPatternCollection.UterineActivityPatterns;
            UaPatterns.SelectedIndex = index;

            index = VariabilityPatterns.SelectedIndex;
            VariabilityPatterns.ItemsSource = null;
            VariabilityPatterns.ItemsSource = CtgPatternCollection.VariabilityPatterns;
            VariabilityPatterns.SelectedIndex = index;

        }

        /// <summary>
        /// Handles each list whose category includes the pattern's type. In that list it selects
        /// the first named entry whose stored pattern matches value.Serialize(), or clears the
        /// selection to -1 when nothing matches. The checks are independent, so a type in several
        /// categories updates each of those lists. The pattern goes to BaseLine first, whatever its
        /// type.
        /// </summary>
        public void SetPattern(CtgPattern value)
        {
            if (transferInProgress)
            {
                return;
            }
            try
            {
                transferInProgress = true;
                BaseLine.SetPattern(value);

                List<string> matches;

                if (CtgPatternCollection.IsUterineActivityPattern(value.PatternType))
                {
                    matches = CtgPatternCollection.MatchingUterineActivity(value.Serialize());
                    if (matches.Count > 0)
                    {
                        UaPatterns.SelectedItem = matches[0];
                    }
                    else
                    {
                        UaPatterns.SelectedIndex = -1;
                    }
                }

                if (CtgPatternCollection.IsVaribilityPattern(value.PatternType))
                {
                    matches = CtgPatternCollection.MatchingVariability(value.Serialize());
                    if (matches.Count > 0)
                    {
                        VariabilityPatterns.SelectedItem = matches[0];
                    }
                    else
                    {
                        VariabilityPatterns.SelectedIndex = -1;
                    }
                }

                if (CtgPatternCollection.IsFetalHeartRatePattern(value.PatternType))
                {
                    matches = CtgPatternCollection.MatchingFetalHeart(value.Serialize());
                    if (matches.Count > 0)
                    {
                        FhrPatterns.SelectedItem = matches[0];
                    }
                    else
                    {
                        FhrPatterns.SelectedIndex = -1;
                    }
                }
            }
            finally
            {
                // Cleared in finally, so a throwing lookup does not leave later selections
                // silently ignored.
                transferInProgress = false;
            }
        }

        




        public string FetalHeartPattern
        {
            get
            {
                return GetPattern(FhrPatterns);
            }
        }

        public string UterineActivityPattern
        {
            get
            {
                return GetPattern(UaPatterns);
            }
        }

        public string VariabilityPattern
        {
            get
            {
                return GetPattern(VariabilityPatterns);
            }
        }

        public CtgPresetSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call once after construction. It binds the three lists, applies the model's four stored
        /// patterns so the lists show the current setup, and then subscribes to collection changes.
        /// </summary>
        public void Init(CtgModel model)
        {
            model_ = model;
            FhrPatterns.ItemsSource = CtgPatternCollection.FetalHeartPatterns;
            UaPatterns.ItemsSource = CtgPatternCollection.UterineActivityPatterns;
            VariabilityPatterns.ItemsSource = CtgPatternCollection.VariabilityPatterns;
            SetPattern(CtgPattern.NewPattern(model.FHRPattern));
            SetPattern(CtgPattern.NewPattern(model.BVPattern));
            SetPattern(CtgPattern.NewPattern(model.UAPattern));
            SetPattern(CtgPattern.NewPattern(model.SimplePattern));
            CtgPatternCollection.SubscribeToPatternCollectionChanged(UpdateItemSources);
        }

        /// <summary>
        /// Records which list changed so the buttons act on it, and refreshes the buttons. It then
        /// raises only the event tied to that list, passing the selected pattern string, or
        /// EmptyPattern when the selection was cleared.
        /// </summary>
        private void Patterns_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (transferInProgress)
            {
                return;
            }
            try
            {
                currentListBox = sender as ListBox;
                UpdateButtonStatus(currentListBox.SelectedItem as string);
                // Set before raising events, so a subscriber that calls SetPattern back into this
                // control changes no selections.
                transferInProgress = true;
                if ((currentListBox == FhrPatterns) && (FHChanged != null))
                {
                    FHChanged(FetalHeartPattern);
                }
                if ((currentListBox == VariabilityPatterns) && (BVChanged != null))
                {
                    BVChanged(VariabilityPattern);
                }
                if ((currentListBox == UaPatterns) && (UAChanged != null))
                {
                    UAChanged(UterineActivityPattern);
                }
            }
            finally
            {
                transferInProgress = false;
            }
        }

        /// <summary>
        /// The list box that the Copy, Edit and Remove buttons act on; it is null until a list
        /// gains focus or changes selection.
        /// </summary>
        private ListBox currentListBox = null;

        private void UpdateButtonStatus()
        {
            string selected = currentListBox.SelectedItem as string;
            UpdateButtonStatus(selected);
        }

        /// <summary>
        /// A null or empty name leaves every button as it was. With a name, Add and Copy are
        /// enabled, while Edit and Remove are enabled only for user-defined patterns.
        /// </summary>
        private void UpdateButtonStatus(string patternName)
        {
            if (( patternName == null ) || (patternName == ""))
            {
               return;
            }
            if (currentListBox == null)
            {
                AddBtn.IsEnabled = true;
                CopyBtn.IsEnabled = false;
                EditBtn.IsEnabled = false;
                RemoveBtn.IsEnabled = false;
                return;
            }
            AddBtn.IsEnabled = true;
            CopyBtn.IsEnabled = true;
            EditBtn.IsEnabled = CtgPatternCollection.IsPatternUserDefined(patternName);
            RemoveBtn.IsEnabled = CtgPatternCollection.IsPatternUserDefined(patternName);
        }

        /// <summary>
        /// Opens the dialog on the selected pattern. On OK it stores the result under the possibly
        /// renamed name, re-selects the saved position and refreshes the buttons.
        /// </summary>
        private void EditBtn_Click(object sender, RoutedEventArgs e)
        {
            Window parent = GetParentWindow();

            string name = currentListBox.SelectedItem as string;
            int index = currentListBox.SelectedIndex;
            CtgEditPattern dialog = new CtgEditPattern();
            dialog.Init(name, CtgPatternCollection.GetPattern(name), false);
            // The parent's Topmost is dropped while the dialog is open so the dialog can show
            // above it. Afterwards it is set back to true, whatever its earlier value.
            if (parent != null)
            {
                parent.Topmost = false;
                dialog.Topmost = true;
            }
            bool? result = dialog.ShowDialog();
            if ((result.HasValue) && (result.Value))
            {
                CtgPatternCollection.Update(name, dialog.PatternName.Text, dialog.Pattern);
                currentListBox.SelectedIndex = index;
                UpdateButtonStatus();
            }
            if (parent != null)
            {
                parent.Topmost = true;
            }
        }

        /// <summary>
        /// Starts the dialog from the selected pattern with an empty name. On OK it adds the result
        /// as a user-defined pattern and selects the last entry of the current list.
        /// </summary>
        private void CopyBtn_Click(object sender, RoutedEventArgs e)
        {
            Window parent = GetParentWindow();

            string name = currentListBox.SelectedItem as string;
            CtgEditPattern dialog = new CtgEditPattern();
            dialog.Init("", CtgPatternCollection.GetPattern(name), false);
            if (parent != null)
            {
                parent.Topmost = false;
                dialog.Topmost = true;
            }
            bool? result = dialog.ShowDialog();
            if ((result.HasValue) && (result.Value))
            {
                CtgPatternCollection.Add(dialog.PatternName.Text, dialog.PatternType, dialog.Pattern, true);
                currentListBox.SelectedIndex = currentListBox.Items.Count - 1;
                UpdateButtonStatus();
            }
            if (parent != null)
            {
                parent.Topmost = true;
            }
        }

        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            Window parent = GetParentWindow();

            CtgEditPattern dialog = new CtgEditPattern();
            // Starts from an empty name and pattern. The new pattern's type then decides which
            // list's last entry is selected; a type outside the six cases selects nothing.
            dialog.Init("", "", true);
            if (parent != null)
            {
                parent.Topmost = false;
                dialog.Topmost = true;
            }
            bool? result = dialog.ShowDialog();
            if ((result.HasValue) && (result.Value))
            {
                CtgPatternCollection.Add(dialog.PatternName.Text, dialog.PatternType, dialog.Pattern, true);
                switch (dialog.PatternType)
                {
                    case CtgPatternType.SimpleFHR:
                    case CtgPatternType.CompositeFHR:
                        {
                            FhrPatterns.SelectedIndex = FhrPatterns.Items.Count - 1;
                            break;
                        }
                    case CtgPatternType.SimpleUA:
                    case CtgPatternType.CompositeUA:
                        {
                            UaPatterns.SelectedIndex = UaPatterns.Items.Count - 1;
                            break;
                        }
                    case CtgPatternType.SimpleBV:
                    case CtgPatternType.CompositeBV:
                        {
                            VariabilityPatterns.SelectedIndex = VariabilityPatterns.Items.Count - 1;
                            break;
                        }
                }
                UpdateButtonStatus();
            }
            if (parent != null)
            {
                parent.Topmost = true;
            }
        }

        /// <summary>
        /// With nothing selected (-1) this does nothing. Otherwise it deletes the selected pattern
        /// and moves the selection up one place, or keeps index 0 when the first entry was removed.
        /// Example: removing index 3 selects index 2.
        /// </summary>
        private void RemoveBtn_Click(object sender, RoutedEventArgs e)
        {
            int index = currentListBox.SelectedIndex;
            if (index != -1)
            {
                CtgPatternCollection.Delete(currentListBox.SelectedItem as string);
                if (index > 0)
                {
                    index--;
                }
                currentListBox.SelectedIndex = index;
                UpdateButtonStatus();
            }
        }

        /// <summary>
        /// Tracks the focused list so the buttons act on the list the user last entered.
        /// </summary>
        private void ListBoxGotFocus(object sender, RoutedEventArgs e)
        {
            currentListBox = sender as ListBox;
            UpdateButtonStatus();
        }

        /// <summary>
        /// Passes the serialized baseline pattern to FetalHeartRateChanged subscribers; nothing is
        /// raised when there are none.
        /// </summary>
        private void FhrBaselineChanged(CtgSimplePattern value)
        {
            if (FetalHeartRateChanged != null)
            {
                FetalHeartRateChanged(value.Serialize());
            }
        }

        /// <summary>
        /// Walks up the logical tree to the first Window ancestor and returns null when the tree
        /// ends without one, in which case the Topmost changes in the button handlers are skipped.
        /// </summary>
        private Window GetParentWindow()
        {
            DependencyObject parent = LogicalTreeHelper.GetParent(this);
            while (!(parent is Window))
            {
                parent = LogicalTreeHelper.GetParent(parent);
                if (parent == null)
                {
                    break;
                }
            }
            return parent as Window;
        }

        /// <summary>
        /// Removes the handler that Init added to the pattern collection.
        /// </summary>
        internal void UnsubscribeFromEvents()
        {
            CtgPatternCollection.UnsubscribeFromPatternCollectionChanged(UpdateItemSources);
        }
    }
}
