/*
 * Edits a fetal heart rate baseline through the FetalHeartRate control and keeps it in a private
 * CtgSimplePattern. SetPattern loads a pattern into the control. Control changes rebuild the
 * pattern and raise PatternChanged, and GetPattern rebuilds it on demand. A shared
 * transferInProgress flag keeps loading from counting as a user change.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for CtgSetupFHRBaseLine.xaml
    /// </summary>
    public partial class CtgSetupFHRBaseLine : UserControl
    {
        private CtgSimplePattern setup = new CtgSimplePattern();

        public CtgSetupFHRBaseLine()
        {
            InitializeComponent();
        }

        public event Action<CtgSimplePattern> PatternChanged = null;

        public void SetPattern(CtgPattern value)
        {
            // Other pattern types are ignored. The serialize-and-apply round trip fills this
            // control's own instance instead of keeping the caller's object.
            if (value is CtgSimplePattern)
            {
                setup.Apply(value.Serialize());
                TransferFromCtgSetup();
            }
        }
        private bool transferInProgress;

        public CtgSimplePattern GetPattern()
        {
            TransferToCtgSetup();
            // Returns the internal instance, so later edits in the control change the object the
            // caller holds.
            return setup;
        }
        public void TransferFromCtgSetup()
        {
            if (transferInProgress)
            {
                return;
            }
            try
            {
                // Guards the write below, so any value-change callback it triggers returns before
                // raising PatternChanged.
                transferInProgress = true;
                FetalHeartRate.Value = setup.GetDouble(CtgParameterNames.HrBase);
            }
            finally
            {
                transferInProgress = false;
            }
        }

        private void TransferToCtgSetup()
        {
            if (transferInProgress)
            {
                return;
            }
            // Rebuilt from scratch each time, leaving only the pattern type and HrBase.
            setup.Clear();
            setup.PatternType = CtgPatternType.FetalHeartRateBaseLine;
            setup.SetValue(CtgParameterNames.HrBase, FetalHeartRate.Value);
        }

        private void ValueChanged()
        {
            if (transferInProgress)
            {
                return;
            }
            // The pattern is rebuilt only when someone is subscribed.
            if (PatternChanged != null)
            {
                TransferToCtgSetup();
                PatternChanged(setup);
            }
        }


        private void SliderValueChanged(CtgSetupSlider slider, double value)
        {
            ValueChanged();
        }

        private void ValueChanged(CtgSetupBool arg1, bool arg2)
        {
            ValueChanged();
        }
    }
}
