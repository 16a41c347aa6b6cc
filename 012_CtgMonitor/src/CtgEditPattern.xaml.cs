/*
 * Dialog window for creating or editing a named pattern, either a simple pattern or a composite
 * FHR pattern made of timed sub-patterns. Init must be called after construction: it loads the
 * given pattern string into the FHR, BV and UA editors or into compPattern, and decides whether
 * the user must first pick a type from PatternTypeView. Edits reported to PatternChanged either
 * update the selected sub-pattern of compPattern or go straight to Preview. Sub-pattern selection,
 * type changes and the MinTime and MaxTime boxes all work on the shared compPattern, currType and
 * currCompositeSub. After OK, the caller reads the result through Pattern and PatternType.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Serialization;

namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for CtgEditPattern.xaml
    /// </summary>
    public partial class CtgEditPattern : Window
    {
        /// <summary>
        /// Name passed to Init. An empty value marks a new pattern, which makes the OK handler
        /// refuse names already present in CtgPatternCollection.
        /// </summary>
        private string startName;
        /// <summary>
        /// Composite pattern being edited. Its PatternType follows the chosen type, and its
        /// sub-patterns are addressed by currCompositeSub.
        /// </summary>
        private CtgCompositePattern compPattern = new CtgCompositePattern();
        /// <summary>
        /// Entry chosen in PatternTypeView, assigned only in PatternTypeChanged. While it is null,
        /// UpdateVisibility shows the no-selection layout.
        /// </summary>
        private CtgPatternTypeItem item;
        /// <summary>
        /// Index of the sub-pattern selected in CompositePatternSelection, or -1 when none is
        /// selected. PatternChanged and the MinTime and MaxTime handlers write to this sub-pattern.
        /// </summary>
        private int currCompositeSub;
        /// <summary>
        /// Serialized pattern passed to Init. If it is empty and the composite type is chosen,
        /// PatternTypeChanged replaces it with the FHR editor's current pattern and uses that as
        /// the first sub-pattern.
        /// </summary>
        private string startPattern;
        private CtgSetup setup = new CtgSetup();
        /// <summary>
        /// Decides which source Pattern serializes. It stays SimpleFHR until Init or
        /// PatternTypeChanged sets it.
        /// </summary>
        private CtgPatternType currType = CtgPatternType.SimpleFHR;
        /// <summary>
        /// Choices offered in PatternTypeView. Init can restore an existing pattern only if that
        /// pattern's type appears in this list.
        /// </summary>
        private System.Collections.Generic.List<CtgPatternTypeItem> patternTypes = new List<CtgPatternTypeItem>();

        public CtgEditPattern()
        {
            InitializeComponent();
            // Runs while the item field is still null, so the preview group starts collapsed and
            // every comment label is shown.
            UpdateVisibility();
            CompositePatternSelection.Init(compPattern);

            // Setup pattern type list.
            CtgPatternTypeItem item = new CtgPatternTypeItem(Properties.Resources.TypeSimpleFHR, CtgPatternType.SimpleFHR);
            // The local item declared above shadows the field, so the field stays null here. Each
            // entry's Show flags and IsComposite later drive UpdateVisibility.
            item.ShowFHR = true;
            patternTypes.Add(item);

            item = new CtgPatternTypeItem(Properties.Resources.TypeSimpleBV, CtgPatternType.SimpleBV);
            item.ShowBV = true;
            patternTypes.Add(item);

            item = new CtgPatternTypeItem(Properties.Resources.TypeSimpleUA, CtgPatternType.SimpleUA);
            item.ShowUA = true;
            patternTypes.Add(item);

            item = new CtgPatternTypeItem(Properties.Resources.TypeCompFHR, CtgPatternType.CompositeFHR);
            item.ShowFHR = true;
            item.IsComposite = true;
            patternTypes.Add(item);

            PatternTypeView.ItemsSource = patternTypes;
            PatternTypeView.DisplayMemberPath = "Text";
        }

        /// <summary>
        /// Loads a pattern into the dialog. If the pattern is empty or allowTypeEdit is true, the
        /// type list stays enabled and the editing groups stay hidden until a type is picked.
        /// Otherwise the pattern's own type is selected and then locked.
        /// </summary>
        public void Init(string name, string pattern, bool allowTypeEdit)
        {
            CtgSimplePattern simple = new CtgSimplePattern();

            startName = name;
            startPattern = pattern;
            PatternName.Text = name;

            if (pattern == "" || allowTypeEdit)
            {
                SetPatternTypeSelection(true);

                if (pattern == "")
                {
                    // New pattern
                    simple.Clear();
                    // A new pattern starts each editor from a named preset in
                    // CtgPatternCollection: "Normal" for FHR, "Moderate" for BV and "Not in labor"
                    // for UA. The same simple instance is cleared and refilled for each preset,
                    // and each preset is also applied to Preview in turn.
                    simple.Apply(CtgPatternCollection.GetPattern("Normal"));
                    this.FHR.SetPattern(simple);
                    this.Preview.ApplyPattern(simple);

                    simple.Clear();
                    simple.Apply(CtgPatternCollection.GetPattern("Moderate"));
                    this.BV.SetPattern(simple);
                    this.Preview.ApplyPattern(simple);

                    simple.Clear();
                    simple.Apply(CtgPatternCollection.GetPattern("Not in labor"));
                    this.UA.SetPattern(simple);
                    this.Preview.ApplyPattern(simple);
                }
                else
                {
                    // New combination
                    simple.Clear();
                    // A non-empty pattern with type editing allowed becomes the starting point.
                    // All three editors and Preview receive the same parsed values.
                    simple.Apply(pattern);
                    FHR.SetPattern(simple);
                    BV.SetPattern(simple);
                    UA.SetPattern(simple);
                    Preview.ApplyPattern(simple);
                }
            }
            else
            {
                // Edit existing pattern
                CtgPatternType type = CtgPatternType.LivePattern;
                // Parses the string into its concrete pattern class. Its PatternType then selects
                // the matching list entry below.
                CtgPattern p = CtgPattern.NewPattern(pattern);
                CtgPatternType ptype = p.PatternType;

                // Only the first entry whose Type equals the parsed type is used. If no entry
                // matches, currType, the editors and the list selection keep their previous state.
                for (int i = 0; i < patternTypes.Count; i++)
                {
                    type = patternTypes[i].Type;
                    if (type == ptype)
                    {
                        this.currType = type;
                        switch (type)
                        {
                            case CtgPatternType.CompositeFHR:
                            case CtgPatternType.CompositeBV:
                            case CtgPatternType.CompositeUA:
                                compPattern.PatternType = type;
                                compPattern.Clear();
                                // A composite is copied into compPattern by serializing it and
                                // applying the result. The sub-pattern list and Preview are then
                                // refreshed from compPattern.
                                compPattern.Apply(p.Serialize());
                                CompositePatternSelection.RefreshSubPatterns();
                                Preview.ApplyPattern(compPattern);
                                break;

                            case CtgPatternType.SimpleFHR:
                            case CtgPatternType.SimpleBV:
                            case CtgPatternType.SimpleUA:
                                // For a simple type, the same parsed pattern is cast to
                                // CtgSimplePattern and given to all three editors.
                                FHR.SetPattern(p as CtgSimplePattern);
                                BV.SetPattern(p as CtgSimplePattern);
                                UA.SetPattern(p as CtgSimplePattern);
                                Preview.ApplyPattern(p);
                                break;
                        }
                        // Selects the matching list entry. The list is disabled right after this,
                        // so the type of an existing pattern cannot be changed.
                        PatternTypeView.SelectedIndex = i;
                        break;
                    }
                }

                SetPatternTypeSelection(false);
                // Runs after SetPatternTypeSelection(false), which makes every group visible, so
                // that UpdateVisibility has the last word. With item set, it collapses
                // SubPatternGroup and TimingGroup again for non-composite types.
                UpdateVisibility();
            }
        }

        /// <summary>
        /// Passing true shows only the type list and SelectionComment, and collapses and disables
        /// the editing groups and OK. Passing false reverses all of this, so OK becomes visible
        /// only once the type-selection step is over.
        /// </summary>
        private void SetPatternTypeSelection(bool enableTypeSelection)
        {
            PatternTypeView.IsEnabled = enableTypeSelection;
            SubPatternGroup.IsEnabled = !enableTypeSelection;
            TimingGroup.IsEnabled = !enableTypeSelection;
            FhrGroup.IsEnabled = !enableTypeSelection;
            FhrBaseLineGroup.IsEnabled = !enableTypeSelection;
            BvGroup.IsEnabled = !enableTypeSelection;
            UaGroup.IsEnabled = !enableTypeSelection;
            Visibility visibility = enableTypeSelection ? Visibility.Collapsed : Visibility.Visible;
            SubPatternGroup.Visibility = visibility;
            TimingGroup.Visibility = visibility;
            FhrGroup.Visibility = visibility;
            FhrBaseLineGroup.Visibility = visibility;
            BvGroup.Visibility = visibility;
            UaGroup.Visibility = visibility;
            SelectionComment.Visibility = enableTypeSelection ? Visibility.Visible : Visibility.Collapsed;
            OkBtn.Visibility = enableTypeSelection ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Result read by the caller. Composite types serialize the whole compPattern. Simple types
        /// serialize only the editor that matches currType; for example, SimpleBV takes
        /// BV.GetPattern(). Any other type yields an empty string.
        /// </summary>
        public string Pattern
        {
            get
            {
                if (CtgPatternCollection.IsCompositePattern(currType))
                {
                    return compPattern.Serialize();
                }
                else
                {
                    switch (currType)
                    {
                        case CtgPatternType.SimpleFHR:
                            return FHR.GetPattern().Serialize();

                        case CtgPatternType.SimpleBV:
                            return BV.GetPattern().Serialize();

                        case CtgPatternType.SimpleUA:
                            return UA.GetPattern().Serialize();

                        default:
                            return "";
                    }
                }
            }
        }

        public CtgPatternType PatternType
        {
            get
            {
                return item.Type;
            }
        }

        /// <summary>
        /// Receives the index chosen in CompositePatternSelection, or -1. A valid index loads that
        /// sub-pattern into all three editors as a simple pattern, puts its times into MinTime and
        /// MaxTime, and previews the whole composite. For -1, the editors are only disabled.
        /// </summary>
        private void CompositePatternSelection_SelectionChanged(int subIndex)
        {
            // Sub pattern selected
            currCompositeSub = subIndex;
            if (subIndex != -1)
            {
                // Pattern selected
                this.FHR.IsEnabled = true;
                this.BV.IsEnabled = true;
                this.UA.IsEnabled = true;
                CtgCompositeSubPattern p = compPattern.SubPatterns[subIndex];
                CtgSimplePattern s = p.GetAsSimplePattern();
                FHR.SetPattern(s);
                BV.SetPattern(s);
                UA.SetPattern(s);
                MinTime.Text = p.MinimumTime.ToString();
                MaxTime.Text = p.MaximumTime.ToString();
                Preview.ApplyPattern(compPattern);
            }
            else
            {
                // Invalid selection
                this.FHR.IsEnabled = false;
                this.BV.IsEnabled = false;
                this.UA.IsEnabled = false;
            }
        }

        /// <summary>
        /// Lays out the editing area for the chosen type. A signal's comment label shows only when
        /// the type does not show that signal; for example, SimpleBV hides BvComment but shows
        /// FhrComment and UaComment. SubPatternGroup, TimingGroup and the 260 minimum width of
        /// Composite apply only to composite types.
        /// </summary>
        private void UpdateVisibility()
        {
            if (item != null)
            {
                // One pattern type is anyway selected
                BvComment.Visibility = item.ShowBV ? Visibility.Collapsed : Visibility.Visible;
                FhrComment.Visibility = item.ShowFHR ? Visibility.Collapsed : Visibility.Visible;
                FhrBaseLineComment.Visibility = Visibility.Visible;
                UaComment.Visibility = item.ShowUA ? Visibility.Collapsed : Visibility.Visible;

                SubPatternGroup.Visibility = item.IsComposite ? Visibility.Visible : Visibility.Collapsed;
                Composite.MinWidth = item.IsComposite ? 260 : 0;
                TimingGroup.Visibility = item.IsComposite ? Visibility.Visible : Visibility.Collapsed;
                PreviewGroup.Visibility = Visibility.Visible;
            }
            else
            {
                // No pattern type selected
                Composite.Width = GridLength.Auto;
                SubPatternGroup.Visibility = Visibility.Visible;
                BvComment.Visibility = Visibility.Visible;
                FhrComment.Visibility = Visibility.Visible;
                FhrBaseLineComment.Visibility = Visibility.Visible;
                UaComment.Visibility = Visibility.Visible;
                PreviewGroup.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Receives an edited pattern string. For a composite type with a selected sub-pattern, it
        /// first tries to store the edit in compPattern. For simple types, or when that update
        /// returns false, only Preview shows the single pattern. For a composite type with
        /// currCompositeSub at -1, nothing happens.
        /// </summary>
        private void PatternChanged(string newPattern)
        {
            if (CtgPatternCollection.IsCompositePattern(currType))
            {
                if (currCompositeSub != -1)
                {
                    // On success, the sub-pattern list and Preview are rebuilt from the whole
                    // composite.
                    if (compPattern.UpdateSubPattern(currCompositeSub, newPattern))
                    {
                        CompositePatternSelection.RefreshSubPatterns();
                        Preview.ApplyPattern(compPattern);
                    }
                    else
                    {
                        Preview.ApplyPattern(CtgPattern.NewPattern(newPattern));
                        // The UA sliders are enabled only for a positive, non-NaN UaDuration. For
                        // example, 30 enables them and 0 disables them. A null result, meaning the
                        // parameter is absent, leaves their state unchanged.
                        double? uaValue = CtgPatternCollection.GetValueOfParameterFromPatternString(newPattern, CtgParameterNames.UaDuration);
                        if (uaValue != null)
                        {
                            this.UA.SetUASliderEnableState( (((double)uaValue) > 0) && (!(double.IsNaN((double)uaValue))) );
                        }
                    }
                }
            }
            else
            {
                Preview.ApplyPattern(CtgPattern.NewPattern(newPattern));
                double? uaValue = CtgPatternCollection.GetValueOfParameterFromPatternString(newPattern, CtgParameterNames.UaDuration);
                if (uaValue != null)
                {
                    this.UA.SetUASliderEnableState((((double)uaValue) > 0) && (!(double.IsNaN((double)uaValue))));
                }
                
            }
        }
        /// <summary>
        /// Overload for editors that report a CtgSimplePattern. It converts to the string form so
        /// both kinds of edit share one path.
        /// </summary>
        private void PatternChanged(CtgSimplePattern newPattern)
        {
            PatternChanged(newPattern.Serialize());
        }

        /// <summary>
        /// Handles a new selection in PatternTypeView. It records the chosen entry and type, and
        /// for CompositeFHR makes sure compPattern holds at least one sub-pattern before the
        /// editing groups appear.
        /// </summary>
        private void PatternTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            item = PatternTypeView.SelectedItem as CtgPatternTypeItem;
            this.currType = item.Type;
            switch (item.Type)
            {
                case CtgPatternType.SimpleFHR:
                case CtgPatternType.SimpleBV:
                case CtgPatternType.SimpleUA:
                    // Nothing
                    break;

                case CtgPatternType.CompositeFHR:
                    compPattern.PatternType = item.Type;
                    if (compPattern.Count == 0)
                    {
                        // With no starting pattern, the seed comes from the FHR editor's current
                        // values. Storing it in startPattern means the same string is reused if
                        // the composite is ever empty again.
                        if (startPattern == "")
                        {
                            startPattern = this.FHR.GetPattern().Serialize();
                        }
                        compPattern.Add(0, 60, startPattern);
                    }
                    CompositePatternSelection.RefreshSubPatterns();
                    break;
            }
            // compPattern follows the chosen type in every case, simple types included.
            compPattern.PatternType = item.Type;
            // Reveals the editing groups and OK. UpdateVisibility then hides whatever the chosen
            // type does not use.
            SetPatternTypeSelection(false);
            UpdateVisibility();
        }

        /// <summary>
        /// OK handler. An empty name is refused. For a new pattern (startName empty), a name for
        /// which CtgPatternCollection already returns a pattern is refused as a duplicate. Editing
        /// an existing pattern skips that check, so it can keep its name.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            string newName = PatternName.Text;
            if (newName == "")
            {
                System.Windows.MessageBox.Show(Properties.Resources.EnterPatternName);
                return;
            }
            if (startName == "")
            {
                // For new pattern check that not exists already
                string s = CtgPatternCollection.GetPattern(newName);
                if (s != "")
                {
                    System.Windows.MessageBox.Show(Properties.Resources.WarningDuplicatePatternName);
                    return;
                }
            }

            // Setting DialogResult to true makes ShowDialog return true to the caller.
            this.DialogResult = true;
            this.Close();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        /// <summary>
        /// Commits MinTime to the selected sub-pattern when focus leaves the box. Integers are
        /// clamped to 0..3600, so -5 becomes 0 and 4000 becomes 3600. Text that is not an integer,
        /// such as 12.5, is replaced with the stored value. A valid value refreshes the sub-pattern
        /// list and Preview.
        /// </summary>
        private void MinTime_LostFocus(object sender, RoutedEventArgs e)
        {
            CtgCompositeSubPattern sub = compPattern.SubPatterns[currCompositeSub];
            int value;
            if (Int32.TryParse(MinTime.Text, out value))
            {
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 3600)
                {
                    value = 3600;
                }
                sub.MinimumTime = value;
                // Refresh
                CompositePatternSelection.RefreshSubPatterns();
                Preview.ApplyPattern(compPattern);
            }
            else
            {
                MinTime.Text = sub.MinimumTime.ToString();
            }
        }
        /// <summary>
        /// Applies the same parsing and 0..3600 clamping to MaximumTime. Minimum and maximum are
        /// not checked against each other.
        /// </summary>
        private void MaxTime_LostFocus(object sender, RoutedEventArgs e)
        {
            CtgCompositeSubPattern sub = compPattern.SubPatterns[currCompositeSub];
            int value;
            if (Int32.TryParse(MaxTime.Text, out value))
            {
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 3600)
                {
                    value = 3600;
                }
                sub.MaximumTime = value;
                // Refresh
                CompositePatternSelection.RefreshSubPatterns();
                Preview.ApplyPattern(compPattern);
            }
            else
            {
                MaxTime.Text = sub.MaximumTime.ToString();
            }
        }
    }
}
