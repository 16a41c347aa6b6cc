/*
 * User control that edits three values of a SimpleBV pattern (LTVBaseGain, LTVBaseFreq and
 * STVBaseGain) through the LTVGain, LTVFreq and STVGain sliders. SetPattern copies a pattern into
 * the internal setup object and pushes its values to the sliders. GetPattern and slider changes
 * pull the slider values back into setup, and each change raises PatternChanged with that same
 * object. The transferInProgress flag keeps the two directions from running into each other.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for CtgSetupCustomBV.xaml
    /// </summary>
    public partial class CtgSetupCustomBV : UserControl
    {
        private CtgSimplePattern setup = new CtgSimplePattern();
        /// <summary>
        /// Subscribers of PatternChanged, kept in a private delegate behind the custom add and
        /// remove accessors.
        /// </summary>
        private Action<CtgSimplePattern> PatternChangedDelegate;
        /// <summary>
        /// True while TransferFromCtgSetup writes the sliders. Slider events raised during that
        /// time are ignored and TransferToCtgSetup does nothing. This keeps a load from being
        /// echoed back as an edit, and keeps setup from being cleared before all three values are
        /// read.
        /// </summary>
        private bool transferInProgress;

        public CtgSetupCustomBV()
        {
            InitializeComponent();
        }

        public event Action<CtgSimplePattern> PatternChanged
        {
            add
            {
                this.PatternChangedDelegate += value;
            }
            remove
            {
                this.PatternChangedDelegate -= value;
            }
        }

        /// <summary>
        /// A null pattern is ignored. Only the serialized string of the argument is applied, so the
        /// argument object itself is not kept.
        /// </summary>
        public void SetPattern(CtgSimplePattern value)
        {
            if (value != null)
            {
                setup.Apply(value.Serialize());
                this.TransferFromCtgSetup();
            }
        }

        /// <summary>
        /// Refreshes setup from the sliders first, then returns the internal instance itself, which
        /// the next edit overwrites.
        /// </summary>
        public CtgSimplePattern GetPattern()
        {
            this.TransferToCtgSetup();
            return setup;
        }

        public void TransferFromCtgSetup()
        {
            if (transferInProgress == false)
            {
                // The finally block resets the flag even if a read or slider assignment throws, so
                // later edits are not silently ignored.
                try
                {
                    transferInProgress = true;
                    LTVGain.Value = setup.GetDouble(CtgParameterNames.LTVBaseGain);
                    LTVFreq.Value = setup.GetDouble(CtgParameterNames.LTVBaseFreq);
                    STVGain.Value = setup.GetDouble(CtgParameterNames.STVBaseGain);
                }
                finally
                {
                    transferInProgress = false;
                }
            }
        }

        private void TransferToCtgSetup()
        {
            if (transferInProgress == false)
            {
                setup.Clear();
                setup.PatternType = CtgPatternType.SimpleBV;
                setup.SetValue(CtgParameterNames.LTVBaseGain, LTVGain.Value);
                setup.SetValue(CtgParameterNames.LTVBaseFreq, LTVFreq.Value);
                setup.SetValue(CtgParameterNames.STVBaseGain, STVGain.Value);
            }
        }

        private void ValueChanged()
        {
            // Nothing is raised when there is no subscriber or while a transfer is running.
            // Subscribers receive the shared setup object.
            if (transferInProgress == false && PatternChangedDelegate != null)
            {
                this.TransferToCtgSetup();
                PatternChangedDelegate(setup);
            }
        }

        private void SliderValueChanged(CtgSetupSlider slider, double value)
        {
            ValueChanged();
        }

        /// <summary>
        /// Handler for CtgSetupBool changes, routed into the same notification path as slider
        /// changes.
        /// </summary>
        private void ValueChanged(CtgSetupBool arg1, bool arg2)
        {
            ValueChanged();
        }
    }
}
