/*
 * Draws a static preview of a CTG trace by running the native fetal simulator offline and passing
 * its samples to the CtgMon monitor. Each pattern is turned into setup strings that are merged
 * into one shared CtgSetup. ApplyPattern then steps the simulator once per sample across the whole
 * displayed time and refreshes the charts once at the end. Composite FHR, BV and UA patterns are
 * kept in separate fields, so each cycles through its own sub-patterns, and a composite stays
 * active across later calls until a simple or live pattern of its kind replaces it. Resizing or
 * reloading replays the last applied pattern.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CtgMonitor
{
    public partial class CtgPreviewControl : UserControl
    {
        /// <summary>
        /// Converts sub-pattern Time and the monitor's DisplayedTime into sample counts, so a
        /// sub-pattern Time of 30 becomes a boundary 300 samples later.
        /// </summary>
        private const int SAMPLE_RATE = 10;

        // CTG controls:
        private CtgSetup currentSetup;
        /// <summary>
        /// Null when the native library is missing or when running in the designer; ApplyPattern
        /// returns before its first use of it in that case.
        /// </summary>
        private FetalSimDllWrapper dataSource;
        // Current composite pattern that is being set:
        private CtgCompositePattern compPattFHR;
        /// <summary>
        /// Like the FHR composite, null when no composite of this kind is active; while set,
        /// ApplyPattern replays it from its first sub-pattern on every call.
        /// </summary>
        private CtgCompositePattern compPattBV;
        private CtgCompositePattern compPattUA;
        /// <summary>
        /// Copy of the most recently requested pattern, made through a serialize-and-parse round
        /// trip so replays do not share the caller's object; it is stored even when no data source
        /// exists.
        /// </summary>
        private CtgPattern lastPattern;

        /// <summary>
        /// A missing native simulator DLL is reported to the user instead of crashing; dataSource
        /// then stays null, and ApplyPattern draws nothing.
        /// </summary>
        public CtgPreviewControl()
        {
            try
            {
                InitializeComponent();
                this.CtgMon.InstructorMode = false;
                this.CtgMon.ThisIsInPreviewWindow = true;
                this.CtgMon.ShowVolume = false;
                // One accumulator for all simulator parameters; Apply overwrites only the keys
                // named in its input, so values from earlier patterns persist until another
                // pattern sets them again.
                this.currentSetup = new CtgSetup();
                // Initialize CTG monitor + data source:
                if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                {
                    // Skipped in the designer, which leaves dataSource null there too, so
                    // design-time previews draw nothing.
                    this.dataSource = new FetalSimDllWrapper();
                    this.CtgMon.Connected = true;
                    this.CtgMon.RefreshInterval = 1000;
                }
            }
            catch(DllNotFoundException)
            {
                MessageBox.Show(Properties.Resources.ErrorMissingPreviewDll);
            }
        }

        /// <summary>
        /// Applies the model's four patterns in the order FHR, simple, BV, UA; each call merges
        /// into the same setup and reruns the simulation, so the final trace reflects all four,
        /// with later patterns winning on shared keys, and lastPattern ends up holding the UA
        /// pattern.
        /// </summary>
        public void Init(CtgModel model)
        {
            this.ApplyPattern(CtgPattern.NewPattern(model.FHRPattern));
            this.ApplyPattern(CtgPattern.NewPattern(model.SimplePattern));
            this.ApplyPattern(CtgPattern.NewPattern(model.BVPattern));
            this.ApplyPattern(CtgPattern.NewPattern(model.UAPattern));
        }

        public void Init(string newPattern)
        {
            this.ApplyPattern(CtgPattern.NewPattern(newPattern));
        }

        /// <summary>
        /// Rebuilds the preview from scratch: it restarts the simulator, reapplies kept composites,
        /// merges the new pattern, then generates DisplayedTime × SAMPLE_RATE samples, switching
        /// composite sub-patterns at their boundaries before each simulator step. Only a missing
        /// native library is caught and reported.
        /// </summary>
        public void ApplyPattern(CtgPattern newPattern)
        {
            try
            {
                this.lastPattern = CtgPattern.NewPattern(newPattern.Serialize());
                FetalSimDllWrapper.FetalSimSample sample;
                // The sub-pattern indices start at 0 on every call, so composites always replay
                // from their first sub-pattern, whatever point a previous run reached.
                int currentSubPatternNoFHR = 0;
                int nextSubPatternStartsAtFHR = 0;
                int currentSubPatternNoBV = 0;
                int nextSubPatternStartsAtBV = 0;
                int currentSubPatternNoUA = 0;
                int nextSubPatternStartsAtUA = 0;

                CtgPatternType pType = newPattern.PatternType;
                // With no simulator nothing can be drawn, but lastPattern has already been stored
                // for later replays.
                if (this.dataSource == null)
                {
                    return;
                }
                this.dataSource.Restart();
                // A composite kept from an earlier call restarts at its first sub-pattern.
                if (this.compPattFHR != null)
                {
                    CtgCompositeSubPattern keptFHR = this.compPattFHR.SubPatterns[0];
                    nextSubPatternStartsAtFHR = keptFHR.Time * SAMPLE_RATE;
                    // Kept composites are applied before the switch, so a new pattern merged
                    // afterwards wins on any keys they share.
                    this.currentSetup.Apply(keptFHR.GetAsSimplePattern().GetSetup().Serialize());
                }
                if (this.compPattBV != null)
                {
                    CtgCompositeSubPattern keptBV = this.compPattBV.SubPatterns[0];
                    nextSubPatternStartsAtBV = keptBV.Time * SAMPLE_RATE;
                    this.currentSetup.Apply(keptBV.GetAsSimplePattern().GetSetup().Serialize());
                }
                if (this.compPattUA != null)
                {
                    CtgCompositeSubPattern keptUA = this.compPattUA.SubPatterns[0];
                    nextSubPatternStartsAtUA = keptUA.Time * SAMPLE_RATE;
                    this.currentSetup.Apply(keptUA.GetAsSimplePattern().GetSetup().Serialize());
                }

                // Simple and live patterns null the matching composite so it stops cycling;
                // FetalHeartRateBaseLine only merges its setup and leaves every composite running.
                // A pattern type not listed changes no setting but still triggers a rerun below.
                switch (pType)
                {
                    case CtgPatternType.SimpleFHR:
                        this.compPattFHR = null;
                        this.currentSetup.Apply(newPattern.GetSetup().Serialize());
                        break;
                    case CtgPatternType.SimpleBV:
                        this.compPattBV = null;
                        this.currentSetup.Apply(newPattern.GetSetup().Serialize());
                        break;
                    case CtgPatternType.SimpleUA:
                        this.compPattUA = null;
                        this.currentSetup.Apply(newPattern.GetSetup().Serialize());
                        break;
                    // A live pattern drops all three composites at once, so the trace follows only
                    // the merged setup with no sub-pattern switching.
                    case CtgPatternType.LivePattern:
                        compPattFHR= null;
                        compPattBV= null;
                        compPattUA= null;
                        this.currentSetup.Apply(newPattern.GetSetup().Serialize());
                        break;
                    case CtgPatternType.CompositeFHR:
                        // A fresh copy replaces any kept composite of this kind; its first
                        // sub-pattern is applied now and its Time sets the first boundary, e.g.
                        // Time 30 gives a boundary at sample 300.
                        this.compPattFHR = new CtgCompositePattern();
                        this.compPattFHR.Copy(newPattern);
                        CtgCompositeSubPattern subPatFHR = this.compPattFHR.SubPatterns[currentSubPatternNoFHR];
                        nextSubPatternStartsAtFHR = subPatFHR.Time * SAMPLE_RATE;
                        this.currentSetup.Apply(subPatFHR.GetAsSimplePattern().GetSetup().Serialize());
                        break;
                    case CtgPatternType.CompositeBV:
                        this.compPattBV = new CtgCompositePattern();
                        this.compPattBV.Copy(newPattern);
                        CtgCompositeSubPattern subPatBV = this.compPattBV.SubPatterns[currentSubPatternNoBV];
                        nextSubPatternStartsAtBV = subPatBV.Time * SAMPLE_RATE;
                        this.currentSetup.Apply(subPatBV.GetAsSimplePattern().GetSetup().Serialize());
                        break;
                    case CtgPatternType.CompositeUA:
                        this.compPattUA= new CtgCompositePattern();
                        this.compPattUA.Copy(newPattern);
                        CtgCompositeSubPattern subPatUA = this.compPattUA.SubPatterns[currentSubPatternNoUA];
                        nextSubPatternStartsAtUA = subPatUA.Time * SAMPLE_RATE;
                        this.currentSetup.Apply(subPatUA.GetAsSimplePattern().GetSetup().Serialize());
                        break;
                    case CtgPatternType.FetalHeartRateBaseLine:
                        this.currentSetup.Apply(newPattern.GetSetup().Serialize());
                        break;
                }

                // Clears the monitor before refilling, so the preview shows only this run's
                // samples.
                this.CtgMon.Reset();
                // One iteration per sample; with DisplayedTime 60 the loop runs 600 times.
                for (int ctr = 0; ctr < this.CtgMon.DisplayedTime * SAMPLE_RATE; ctr++)
                {
                    // The comparison is strict, so a switch happens one sample after the boundary.
                    // For a two-item composite with times 30 and 20, index 1 starts at ctr 301 and
                    // the next boundary becomes 500; index 0 returns at ctr 501 with the boundary
                    // at 800, and the modulo keeps the cycle going.
                    if (this.compPattFHR != null && ctr > nextSubPatternStartsAtFHR)
                    {
                        currentSubPatternNoFHR = (currentSubPatternNoFHR + 1) % this.compPattFHR.Count;
                        CtgCompositeSubPattern subPat = this.compPattFHR.SubPatterns[currentSubPatternNoFHR];
                        nextSubPatternStartsAtFHR += subPat.Time * SAMPLE_RATE;
                        this.currentSetup.Apply(subPat.GetAsSimplePattern().GetSetup().Serialize());
                    }
                    if (this.compPattBV != null && ctr > nextSubPatternStartsAtBV)
                    {
                        currentSubPatternNoBV= (currentSubPatternNoBV+ 1) % this.compPattBV.Count;
                        CtgCompositeSubPattern subPat = this.compPattBV.SubPatterns[currentSubPatternNoBV];
                        nextSubPatternStartsAtBV += subPat.Time * SAMPLE_RATE;
                        this.currentSetup.Apply(subPat.GetAsSimplePattern().GetSetup().Serialize());
                    }
                    if (this.compPattUA != null && ctr > nextSubPatternStartsAtUA)
                    {
                        currentSubPatternNoUA= (currentSubPatternNoUA+ 1) % this.compPattUA.Count;
                        CtgCompositeSubPattern subPat = this.compPattUA.SubPatterns[currentSubPatternNoUA];
                        nextSubPatternStartsAtUA += subPat.Time * SAMPLE_RATE;
                        this.currentSetup.Apply(subPat.GetAsSimplePattern().GetSetup().Serialize());
                    }
                    // The current sub-patterns are merged in FHR, BV, UA order before each step,
                    // so UA settings win where keys overlap; only the sample's FHR and UA values
                    // reach the monitor.
                    sample = this.dataSource.Update(this.currentSetup);
                    // CTG monitor add sample:
                    this.CtgMon.AddSamples(sample.FHR, sample.UA);
                }
                // The charts are refreshed once, after all samples have been added.
                this.CtgMon.RefreshCharts();
            }
            catch (DllNotFoundException)
            {
                MessageBox.Show(Properties.Resources.ErrorMissingPreviewDll);
            }
        }

        /// <summary>
        /// Regenerates the trace for the new size; nothing happens before the first pattern has
        /// been applied, and kept composites take part in the replay as well.
        /// </summary>
        private void UserControl_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            if (this.lastPattern != null)
            {
                this.ApplyPattern(this.lastPattern);
            }
        }

        /// <summary>
        /// The same replay on load covers a pattern that was applied before the control was shown.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.lastPattern != null)
            {
                this.ApplyPattern(this.lastPattern);
            }
        }
    }
}
