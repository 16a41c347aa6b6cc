/*
 * Binds a simple FHR pattern to a set of slider and checkbox controls, and lets only one fetal
 * effect be edited at a time. SetPattern copies an incoming pattern into the private setup and
 * then writes its values into the controls. GetPattern reads the controls back into setup before
 * returning it. Control edits go through ValueChanged, which refreshes enablement and, when a
 * listener exists, rebuilds setup and raises PatternChanged. The transferInProgress flag keeps
 * control writes made while loading from being treated as user edits.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CtgMonitor
{
    public partial class CtgSetupCustomFHR : UserControl
    {
        /// <summary>
        /// GetPattern and PatternChanged always hand out this same instance, rebuilt in place, so
        /// anyone holding it sees later edits.
        /// </summary>
        private CtgSimplePattern setup = new CtgSimplePattern();

        public event Action<CtgSimplePattern> PatternChanged;

        bool transferInProgress;

        public CtgSetupCustomFHR()
        {
            InitializeComponent();
        }

        public void SetPattern(CtgSimplePattern value)
        {
            if (value != null)
            {
                // Only the serialized content of value is applied, and value itself is not kept.
                setup.Apply(value.Serialize());
                TransferFromCtgSetup();
            }
        }

        public CtgSimplePattern GetPattern()
        {
            TransferToCtgSetup();
            return setup;
        }

        public void TransferFromCtgSetup()
        {
            if (transferInProgress)
                return;

            try
            {
                // Set before writing the controls, because each write may fire a change handler
                // that must not rebuild setup from half-loaded controls.
                transferInProgress = true;

                FHROffset.Value = setup.GetDouble(CtgParameterNames.HrOffset);
                Hypotension.Value = setup.GetDouble(CtgParameterNames.Acc);
                HeadCompression.Value = setup.GetDouble(CtgParameterNames.EarlyDecel);
                LateDecels.Value = setup.GetDouble(CtgParameterNames.LateDecel);
                CordCompression.Value = setup.GetDouble(CtgParameterNames.VariableDecel);
                // Sinusoid is read as a number, and only exactly 1 checks the box.
                Sinusoid.Value = setup.GetBool(CtgParameterNames.Sinusoid) == 1;

                UpdateControlEnable();
            }
            finally
            {
                transferInProgress = false;
            }
        }

        private void TransferToCtgSetup()
        {
            if (transferInProgress)
                return;

            // Clearing first keeps keys that no control covers from surviving from an applied
            // pattern.
            setup.Clear();
            setup.PatternType = CtgPatternType.SimpleFHR;
            setup.SetValue(CtgParameterNames.HrOffset, FHROffset.Value);
            setup.SetValue(CtgParameterNames.Acc, Hypotension.Value);
            setup.SetValue(CtgParameterNames.EarlyDecel, HeadCompression.Value);
            setup.SetValue(CtgParameterNames.LateDecel, LateDecels.Value);
            setup.SetValue(CtgParameterNames.VariableDecel, CordCompression.Value);
            setup.SetValue(CtgParameterNames.Sinusoid, Sinusoid.Value);
        }

        private void ValueChanged()
        {
            // Runs even during a transfer, so enablement follows each value as it is written.
            UpdateControlEnable();

            if (transferInProgress)
                return;

            if (PatternChanged != null)
            {
                // Setup is rebuilt here only when someone listens; otherwise GetPattern rebuilds
                // it on demand.
                TransferToCtgSetup();
                PatternChanged(setup);
            }
        }

        private void UpdateControlEnable()
        {
            double sumValue = Hypotension.Value;
            UserControl enam = null;

            // Пока при установке FHR фетуса может быть выбран только один параметр.

            foreach (UserControl child in FetusGrid.Children)
            {
                // The first child in FetusGrid with a nonzero slider or a checked box wins, even
                // if later children are also set.
                CtgSetupSlider slider = child as CtgSetupSlider;
                if (slider != null && slider.Value != 0)
                {
                    enam = child;
                    break;
                }

                CtgSetupBool chk = child as CtgSetupBool;
                if (chk != null && chk.Value)
                {
                    enam = child;
                    break;
                }
            }

            foreach (UserControl child in FetusGrid.Children)
            {
                // When nothing is set, every control is enabled again.
                if (enam == null || child == enam)
                    child.IsEnabled = true;
                else
                    child.IsEnabled = false;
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
