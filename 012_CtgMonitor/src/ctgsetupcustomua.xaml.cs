/*
 * An editor for the uterine-activity values of a CtgSimplePattern: contraction height, interval,
 * baseline and duration, plus an in-labor toggle. SetPattern copies the values in and pushes them
 * to the controls while transferInProgress suppresses change handlers. Change handlers keep the
 * toggle and the duration consistent, rebuild the private pattern from the controls and raise
 * PatternChanged with it. GetPattern rebuilds and returns that same instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CtgMonitor
{
    /// <summary>
    /// Interaction logic for CtgSetupCustomUA.xaml
    /// </summary>
    public partial class CtgSetupCustomUA : UserControl
    {
        /// <summary>
        /// A single instance is reused for every GetPattern call and PatternChanged event, so
        /// receivers hold a reference that later edits overwrite.
        /// </summary>
        private CtgSimplePattern setup = new CtgSimplePattern();
        // setup that we originally got, which we will modify and return.

        private bool transferInProgress;
        // when we're copying from or to the setup parameter, we don't
        // want the controls tied to us firing events that cause us to do
        // things during the transfer, so we set this flag.
        private Action<CtgSimplePattern> patternChangedDelegate;

        public CtgSetupCustomUA()
        {
            InitializeComponent();
        }

        public event Action<CtgSimplePattern> PatternChanged
        {
            add
            {
                patternChangedDelegate += value;
            }
            remove
            {
                patternChangedDelegate -= value;
            }
        }

        /// <summary>
        /// The values are copied through Serialize/Apply, so the caller's object is not kept; null
        /// is ignored.
        /// </summary>
        public void SetPattern(CtgSimplePattern value)
        {
            if (value != null)
            {
                setup.Apply(value.Serialize());
                TransferFromCtgSetup();
            }
        }
        public CtgSimplePattern GetPattern()
        {
            TransferToCtgSetup();

            return setup;
        }

        public void SetUASliderEnableState(bool enableSliders)
        {
            UaBaseline.IsEnabled = enableSliders;            
            UaHeight.IsEnabled = enableSliders;
            UaPeriod.IsEnabled = enableSliders;                        
        }
        
        /// <summary>
        /// In-labor is derived from duration &gt; 0. For example, a duration of 0 turns the toggle
        /// off and disables height, period and baseline. The duration slider stays enabled so
        /// raising it can start labor.
        /// </summary>
        public void TransferFromCtgSetup()
        {
            if (transferInProgress) return;

            try
            {
                transferInProgress = true;
                UaHeight.Value = setup.GetDouble(CtgParameterNames.UaHeight);                
                UaPeriod.Value = setup.GetDouble(CtgParameterNames.UaInterval);
                UaBaseline.Value = setup.GetDouble(CtgParameterNames.UaBaseLine);
                UaContractionDuration.Value = setup.GetDouble(CtgParameterNames.UaDuration);

                UaInLabor.Value = UaContractionDuration.Value > 0;

                // if not in labor, set the other UA values to 0 
                var enable = UaInLabor.Value;
                UaHeight.IsEnabled = enable;               
                UaPeriod.IsEnabled = enable;
                UaBaseline.IsEnabled = enable; 
                UaContractionDuration.IsEnabled = true; 

            }
            finally
            {
                transferInProgress = false;
            }
        }

        /// <summary>
        /// Clear empties the pattern before the rebuild, so only the type and these five values
        /// remain afterwards. During a transfer it returns early, leaving the pattern unchanged.
        /// </summary>
        private void TransferToCtgSetup()
        {
            if (transferInProgress) return;

            setup.Clear();
            setup.PatternType = CtgPatternType.SimpleUA;
            setup.SetValue(CtgParameterNames.UaHeight, UaHeight.Value);
            setup.SetValue(CtgParameterNames.UaInterval, UaPeriod.Value);
            setup.SetValue(CtgParameterNames.UaBaseLine, UaBaseline.Value);
            setup.SetValue(CtgParameterNames.UaDuration, UaContractionDuration.Value);
            setup.SetValue(CtgParameterNames.UaInLabor, UaInLabor.Value);
        }

        /// <summary>
        /// The duration slider drives the toggle: raising it above 0 turns labor on, and setting it
        /// to 0 turns labor off. The pattern is rebuilt only when a listener exists.
        /// </summary>
        private void SliderValueChanged(CtgSetupSlider slider, double value)
        {
            if (transferInProgress) return;

            if (slider.Name == "UaContractionDuration" )
            {
                if (!UaInLabor.Value && value > 0)
                {
                    UaInLabor.Value = true;
                }
                else if (UaInLabor.Value && value==0)
                {
                    UaInLabor.Value = false;
                }

            }
            
            if (patternChangedDelegate != null)
            {
                TransferToCtgSetup();
                patternChangedDelegate(setup);
            }
        }

        /// <summary>
        /// Keeps duration in step with the toggle. TransferFromCtgSetup derives in-labor from
        /// duration &gt; 0, so a toggle left on with a zero duration would read back as not in
        /// labor.
        /// </summary>
        private void ValueChanged(CtgSetupBool arg1, bool arg2)
        {
            if (transferInProgress) return;
            if (arg1.Name == "UaInLabor")
            {
                var inLabor = UaInLabor.Value;

                UaHeight.IsEnabled = inLabor;                
                UaPeriod.IsEnabled = inLabor;
                UaBaseline.IsEnabled = inLabor;
                if (!inLabor)
                {
                    // A zero duration is what marks the pattern as not in labor when it is read
                    // back.
                    UaContractionDuration.Value = 0;                    
                }
                else if (UaContractionDuration.Value == 0)
                {
                    // reset the contraction duration
                    UaContractionDuration.Value = 1.0;                   
                }
            }
            if (patternChangedDelegate != null)
            {
                TransferToCtgSetup();
                patternChangedDelegate(setup);
            }

        }



    }
}
