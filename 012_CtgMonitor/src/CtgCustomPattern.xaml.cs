/*
 * Edits one simple CTG pattern held in setup by pushing it into four child editors: baseline, UA,
 * BV and FHR. Edits coming back from those editors are reported to PatternChanged subscribers as
 * serialized strings. The transferInProgress flag makes change callbacks return early while setup
 * is being pushed out, so the push itself is not reported back as an edit. Three expanders behave
 * as an accordion, and the save button stores setup as a named entry in CtgPatternCollection
 * through an edit dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CtgMonitor
{
    public partial class CtgCustomPattern : UserControl
    {
        private CtgSimplePattern setup;
        /// <summary>
        /// This event is private, so outside code can subscribe only through
        /// SubscribeToPatternChangedEvent.
        /// </summary>
        private event Action<string> PatternChanged;
        private CtgModel model_;
        /// <summary>
        /// True only while TransferFromCtgSetup runs. Nested transfers and CustomChanged calls
        /// return immediately during that time.
        /// </summary>
        private bool transferInProgress;

        public CtgCustomPattern()
        {
            InitializeComponent();
            setup = new CtgSimplePattern();
            FetusExpander.IsExpanded = true;
        }

        public void Init(CtgModel model)
        {
            model_ = model;
            // Seeds setup from the model's live pattern before the child editors are filled.
            setup.Apply(model.GetLivePattern(), true);
            TransferFromCtgSetup();
        }

        public void SubscribeToPatternChangedEvent(Action<string> theDelegate)
        {
            this.PatternChanged += theDelegate;
        }

        public void TransferFromCtgSetup()
        {
            if (this.transferInProgress)
            {
                return;
            }

            try
            {
                this.transferInProgress = true;
                BaseLine.SetPattern(this.setup);
                CustomUA.SetPattern(this.setup);
                CustomBV.SetPattern(this.setup);
                CustomFHR.SetPattern(this.setup);
            }
            finally
            {
                // Cleared in finally so that an exception from a child editor does not leave every
                // later edit ignored.
                this.transferInProgress = false;
            }
        }

        public void SetPattern(CtgPattern value)
        {
            // Only simple patterns are accepted. Any other CtgPattern leaves setup and the editors
            // unchanged.
            if (value is CtgSimplePattern)
            {
                this.setup.Copy(value);
                this.TransferFromCtgSetup();
            }
        }
 
        private void CustomChanged(string pattern)
        {
            if (this.transferInProgress)
            {
                return;
            }

            // setup is updated from the string only when there is a subscriber. The whole setup is
            // then serialized and sent, not just the changed part.
            if (this.PatternChanged != null)
            {
                this.setup.Apply(pattern, true);
                this.PatternChanged(this.setup.Serialize());
            }
        }

        private void CustomChanged(CtgSimplePattern pattern)
        {
            if (this.transferInProgress)
            {
                return;
            }

            if (this.PatternChanged != null)
            {
                // Sends the given pattern's serialization directly, without changing setup.
                this.PatternChanged(pattern.Serialize());
            }
        }

        private void FetusExpander_Expanded(object sender, RoutedEventArgs e)
        {
            // Opening one expander collapses the other two, so only one section is open at a time.
            this.BaseLineVariability.IsExpanded = false;
            this.MotherExpander.IsExpanded = false;
        }

        private void VariabilityExpander_Expanded(object sender, RoutedEventArgs e)
        {
            this.FetusExpander.IsExpanded = false;
            this.MotherExpander.IsExpanded = false;
        }

        private void MotherExpander_Expanded(object sender, RoutedEventArgs e)
        {
            this.FetusExpander.IsExpanded = false;
            this.BaseLineVariability.IsExpanded = false;
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            Window parentWindow = this.GetParentWindow();

            CtgEditPattern editDlg = new CtgEditPattern();

            // The dialog starts with an empty name and the current setup serialized.
            editDlg.Init("", setup.Serialize(), true);
            if (parentWindow != null)
            {
                // The parent stops being topmost so the modal dialog can appear above it.
                // Afterwards the parent is set back to topmost regardless of its earlier state.
                parentWindow.Topmost = false;
                editDlg.Topmost = true;
            }
            bool? result = editDlg.ShowDialog();

            // ShowDialog returns a nullable bool. The pattern is added only on an explicit true.
            if (result.HasValue && result.Value)
            {
                CtgPatternCollection.Add(editDlg.PatternName.Text, editDlg.PatternType, editDlg.Pattern, true);
            }

            if (parentWindow != null)
            {
                parentWindow.Topmost = true;
            }
        }

        /// <summary>
        /// Walks up the logical tree and returns null if no ancestor is a Window, for example when
        /// the control is not yet hosted.
        /// </summary>
        private Window GetParentWindow()
        {
            DependencyObject parent = LogicalTreeHelper.GetParent(this);

            while (!(parent is Window))
            {
                if (parent == null)
                {
                    break;
                }

                parent = LogicalTreeHelper.GetParent(parent);
            }

            return parent as Window;
        }
    }
}
