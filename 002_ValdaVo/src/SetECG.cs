/*
 * Edits one scenario action that sets the simulated ECG: rhythm, heart rate, premature-complex
 * type and frequency, severity, artifacts, pulse, PEA state and a start delay. The constructor
 * fills the rhythm list from EcgUtilFuncs. Every rhythm change runs UpdateGUIControls, which
 * rescales the heart-rate slider, rebuilds the extrasystole list and sets up the severity slider
 * for that rhythm. getAttributes writes the control state as a semicolon-separated string in a
 * fixed field order. UnPackAttributes picks a parser by scenario version to restore that state,
 * and its 3.x parser reads fields in the same order. setAttributes keeps a snapshot of the string
 * so onCancel can replay it, and getIdentification builds a one-line summary of the same state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RadTrainCommon;
using Common;

namespace ValdaVo {
    /// <summary>
    /// Action frame for changing the ECG rhythm.
    /// </summary>
    public class SetECG : ScenarioElement {
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.Label minuteLabel;
        private FormattedNumericUpDown secondUpDown;
        private FormattedNumericUpDown minuteUpDown;
        private System.Windows.Forms.Label delayLabel;
        private System.Windows.Forms.GroupBox ArtifactsGroup;
        private System.Windows.Forms.CheckBox Hz5060CheckBox;
        private System.Windows.Forms.CheckBox MuscularCheckBox;
        /// <summary>
        /// Designer container for non-visual components; Dispose releases it together with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox RhythmChoice;
        private System.Windows.Forms.GroupBox HeartRateGroup;
        private System.Windows.Forms.TrackBar HeartRateChoice;
        private System.Windows.Forms.GroupBox ExtraSystoleGroup;
        private System.Windows.Forms.GroupBox RhythmGroup;
        private System.Windows.Forms.GroupBox ExtraSysFreqGroup;
        private System.Windows.Forms.TrackBar ExtrasystoleFrequency;
        private System.Windows.Forms.Label HeartRateTxt;
        private System.Windows.Forms.ListBox ExtraSystChoice;
        private System.Windows.Forms.TrackBar SeveritySlider;
        private System.Windows.Forms.Label severityLowLabel;
        private System.Windows.Forms.Label severityHighLabel;
        private System.Windows.Forms.Label severityMidLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox SeverityGroup;
        private System.Windows.Forms.CheckBox PulseEnabled;
        private System.Windows.Forms.GroupBox groupBoxPEAEMD;
        private System.Windows.Forms.RadioButton radioBtnPEAnoChange;
        private System.Windows.Forms.RadioButton radioBtnPEAnoPEA;
        private System.Windows.Forms.RadioButton radioBtnPEApea;
        private System.Windows.Forms.CheckBox ExtraSysNoChange;
        private System.Windows.Forms.Label ExtrasystoleFrequencyText;
        /// <summary>
        /// Rhythm and extrasystole lookup tables. The constructor adds item i of RhythmChoice from
        /// entry i here, so a list position and a table index are interchangeable throughout the
        /// class.
        /// </summary>
        private EcgUtilFuncs EcgUtil;

        /// <summary>
        /// Disposes the designer components only on an explicit dispose (disposing true), then lets
        /// the base class release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void setMoldECG(string basicRhythm, string QRStype, string prematureComplex, int PVCRate, bool electricalArtifacts, bool muscularArtifacts, bool emdPEA) {
            #region add artifacts
            double SignalAmplifier = 1.0;

            #endregion

            double PVCFrequency = 0;
            int PrematureComplexes = 0;

            double PJCFrequency = 0;
            int JunctionalComplexes = 0;

            int PVCType = 0;


            double pAtrPrime = 0.0;
            #region determine PQRST

            string bRhythm = "";
            if (basicRhythm == "Sinus") {
                if (QRStype == "A") { //normal
                    bRhythm = "sinus";
                } else if (QRStype == "B") { // ST changes
                    bRhythm = "sinusIschaemia";
                } else if (QRStype == "C") { //ST-Elev
                    bRhythm = "sinusAMIAnterior";
                } else if (QRStype == "D") {
                    bRhythm = "sinusLBBB";
                } else if (QRStype == "E") {
                    bRhythm = "sinusLBBB";
                } else if (QRStype == "F") {
                    bRhythm = "sinusRBBB";
                } else if (QRStype == "G") {
                    bRhythm = "sinusRBBB";
                }
            } else if (basicRhythm == "A. tach.") {
                bRhythm = "svt";
            } else if (basicRhythm == "A. flutt.") {
                bRhythm = "aFlutter";
            } else if (basicRhythm == "A. fib.") {
                bRhythm = "aFib";
            } else if (basicRhythm == "Junct.") {
                bRhythm = "ectopicAtrial";
            } else if (basicRhythm == "Idiov.") {
                bRhythm = "asystoleIdeoventricular";
            } else if (basicRhythm == "V.tach") {
                bRhythm = "vt";
            } else if (basicRhythm == "Torsade de Pointes") {
                bRhythm = "torsadeDePoint";
            } else if (basicRhythm == "V.fibr. very coarse") {
                bRhythm = "vf";
                SignalAmplifier = 5;
            } else if (basicRhythm == "V.fibr. coarse ") {
                bRhythm = "vf";
                SignalAmplifier = 4;
            } else if (basicRhythm == "V.fibr.") {
                bRhythm = "vf";
                SignalAmplifier = 3;
            } else if (basicRhythm == "V.fibr. fine ") {
                bRhythm = "vf";
                SignalAmplifier = 2;
            } else if (basicRhythm == "V.fibr. very fine ") {
                bRhythm = "vf";
                SignalAmplifier = 1;
            } else if (basicRhythm == "Asystole") {
                bRhythm = "asystole";
            } else if (basicRhythm == "Agonal rhythm") {
                bRhythm = "asystoleIdeoventricular";
            } else if (basicRhythm == "Ventr. standstill") {
                bRhythm = "asystoleVentricular";
            } else if (basicRhythm == "1o AVB") {
                bRhythm = "avBlock1";
            } else if (basicRhythm == "2o AVB Type-I") {
                bRhythm = "avBlock2I";
            } else if (basicRhythm == "2o AVB Type-2") {
                bRhythm = "avBlock2II";
            } else if (basicRhythm == "3o AVB") {
                bRhythm = "avBlock3";
            } else if (basicRhythm == "Pacemaker Atr.") {
                bRhythm = "pacerDDD";
            } else if (basicRhythm == "Pacem. AV-seq.") {
                bRhythm = "pacerDDD";
            } else if (basicRhythm == "Pacemaker LOC ") {
                bRhythm = "pacerVVIMalefunction";
            } else if (basicRhythm == "Pacemaker No Ps") {
                bRhythm = "pacerVVI";
            } else if (basicRhythm == "Pacemaker P=90 Q=80") {
                bRhythm = "pacerVVI";
            } else if (basicRhythm == "Pacemaker P=90 Q=100") {
                bRhythm = "pacerVVI";
            } else if (basicRhythm == "Pacemaker A.fib") {
                bRhythm = "pacerVVI";
            }
            #endregion

            #region determine VEB

            if (prematureComplex == "" || prematureComplex == " ") {
                PVCFrequency = 0;
                PrematureComplexes = 0;

                PJCFrequency = 0;
                PVCType = 0;
                JunctionalComplexes = 0;
                pAtrPrime = 0;
            } else if (prematureComplex == "Unifocal PVC") {
                PVCType = 0;
                if (PVCRate == 999) {
                    PVCFrequency = 1.0;
                    PrematureComplexes = 1;
                } else {
                    PVCFrequency = (double)PVCRate / 60;
                    PrematureComplexes = 1;
                }
            } else if (prematureComplex == "PJC") {
                if (PVCRate == 999) {
                    PJCFrequency = 1.0;
                    JunctionalComplexes = 1;
                } else {
                    PJCFrequency = (double)PVCRate / 60;
                    JunctionalComplexes = 1;
                }
            } else if (prematureComplex == "PVC RonT") {
                PVCType = 1;
                if (PVCRate == 999) {
                    PVCFrequency = 1.0;
                    PrematureComplexes = 1;
                } else {
                    PVCFrequency = (double)PVCRate / 60;
                    PrematureComplexes = 1;
                }
            } else if (prematureComplex == "Coupled PVC") {
                PVCType = 0;
                if (PVCRate == 999) {
                    PVCFrequency = 1;
                    pAtrPrime = 1;
                    PrematureComplexes = 1;
                } else {
                    PVCFrequency = (double)PVCRate / 60;
                    pAtrPrime = 1;
                    PrematureComplexes = 1;
                }
            }
            #endregion

            #region determine Artifacts
            int noiseRate;	// value between 0 and 100
            double noisePeriod; // in seconds
            if (electricalArtifacts) {
                noiseRate = 20;
                noisePeriod = -0.1;
            } else if (muscularArtifacts) {
                noiseRate = 10;
                noisePeriod = -0.05;
            } else {
                noiseRate = 0;
                noisePeriod = 0;
            }

            #endregion
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public SetECG( ECGOptionsLoader hcf ) {
            // Must exist before InitializeComponent and before the rhythm list is filled.
            // Selecting the first rhythm below fires RhythmChoice_SelectedIndexChanged, which
            // calls UpdateGUIControls, and that method reads EcgUtil.
            EcgUtil = new EcgUtilFuncs();

            OKButton.Name = "OKButton";
            theCancelButton.Name = "theCancelButton";

            // The loader checked by setAttributes before it takes a cancel snapshot.
            ecgChannel = hcf;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitializeEventHandling();

            // Clears any items that came from the resource file so that list positions line up
            // one-to-one with EcgUtil indexes.
            RhythmChoice.Items.Clear();
            for (int i = 0; i < EcgUtil.numberEcgs(); i++ ) {
                // Only the displayed text is translated; the position still identifies the EcgUtil
                // entry that getAttributes stores.
                RhythmChoice.Items.Add(Params.resTranslate(EcgUtil.getEcgDesc(i)));
            }
            // Setting the index raises SelectedIndexChanged, so the sliders and the extrasystole
            // list are already set up for rhythm 0 when the dialog first shows.
            RhythmChoice.SelectedIndex = 0;

            // The frequency range is 10 to 100. UnPackAttributes3X ignores stored values outside
            // it, and UnPackAttributes2X clamps converted values into it.
            ExtrasystoleFrequency.Minimum = 10;
            ExtrasystoleFrequency.Maximum = 100;
            AdjustLayout();
            // A fixed position for the pulse checkbox, set after the layout pass so it is not
            // overwritten by it.
            PulseEnabled.Location = new Point(450,120);
            // Runs last so the translated texts replace those applied from resources in
            // InitializeComponent.
            TranslateGUIstrings();
        }

        /// <summary>
        /// Creates no controls; only the public constructor yields a dialog whose members are
        /// usable.
        /// </summary>
        private SetECG() {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates every control, applies sizes and text from the resource file, and wires the
        /// handlers that drive the dialog (rhythm, extrasystole, slider and checkbox changes). The
        /// seconds box is capped at 59 and the minutes box at 999. The severity maximum of 2 set
        /// here is replaced by updateSeverityControls for every rhythm that uses that slider.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetECG));
            ArtifactsGroup = new System.Windows.Forms.GroupBox();
            Hz5060CheckBox = new System.Windows.Forms.CheckBox();
            MuscularCheckBox = new System.Windows.Forms.CheckBox();
            secondLabel = new System.Windows.Forms.Label();
            minuteLabel = new System.Windows.Forms.Label();
            secondUpDown = new FormattedNumericUpDown();
            minuteUpDown = new FormattedNumericUpDown();
            delayLabel = new System.Windows.Forms.Label();
            HeartRateGroup = new System.Windows.Forms.GroupBox();
            HeartRateTxt = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            HeartRateChoice = new System.Windows.Forms.TrackBar();
            ExtraSystoleGroup = new System.Windows.Forms.GroupBox();
            ExtraSystChoice = new System.Windows.Forms.ListBox();
            RhythmGroup = new System.Windows.Forms.GroupBox();
            RhythmChoice = new System.Windows.Forms.ListBox();
            SeverityGroup = new System.Windows.Forms.GroupBox();
            severityMidLabel = new System.Windows.Forms.Label();
            severityHighLabel = new System.Windows.Forms.Label();
            severityLowLabel = new System.Windows.Forms.Label();
            SeveritySlider = new System.Windows.Forms.TrackBar();
            ExtraSysFreqGroup = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ExtrasystoleFrequency = new System.Windows.Forms.TrackBar();
            ExtraSysNoChange = new System.Windows.Forms.CheckBox();
            PulseEnabled = new System.Windows.Forms.CheckBox();
            groupBoxPEAEMD = new System.Windows.Forms.GroupBox();
            radioBtnPEApea = new System.Windows.Forms.RadioButton();
            radioBtnPEAnoPEA = new System.Windows.Forms.RadioButton();
            radioBtnPEAnoChange = new System.Windows.Forms.RadioButton();
            ExtrasystoleFrequencyText = new System.Windows.Forms.Label();
            contentPanel.SuspendLayout();
            ArtifactsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(secondUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(minuteUpDown)).BeginInit();
            HeartRateGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(HeartRateChoice)).BeginInit();
            ExtraSystoleGroup.SuspendLayout();
            RhythmGroup.SuspendLayout();
            SeverityGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(SeveritySlider)).BeginInit();
            ExtraSysFreqGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ExtrasystoleFrequency)).BeginInit();
            groupBoxPEAEMD.SuspendLayout();
            SuspendLayout();
            //
            // contentPanel
            //
            contentPanel.Controls.Add(groupBoxPEAEMD);
            contentPanel.Controls.Add(ExtraSysFreqGroup);
            contentPanel.Controls.Add(SeverityGroup);
            contentPanel.Controls.Add(RhythmGroup);
            contentPanel.Controls.Add(ExtraSystoleGroup);
            contentPanel.Controls.Add(HeartRateGroup);
            contentPanel.Controls.Add(secondLabel);
            contentPanel.Controls.Add(minuteLabel);
            contentPanel.Controls.Add(secondUpDown);
            contentPanel.Controls.Add(minuteUpDown);
            contentPanel.Controls.Add(delayLabel);
            contentPanel.Controls.Add(ArtifactsGroup);
            contentPanel.Controls.Add(PulseEnabled);
            resources.ApplyResources(contentPanel, "contentPanel");
            //
            // bottomPanel
            //
            resources.ApplyResources(bottomPanel, "bottomPanel");
            //
            // testButton
            //
            resources.ApplyResources(testButton, "testButton");
            //
            // OKButton
            //
            resources.ApplyResources(OKButton, "OKButton");
            //
            // theCancelButton
            //
            resources.ApplyResources(theCancelButton, "theCancelButton");
            //
            // ArtifactsGroup
            //
            ArtifactsGroup.Controls.Add(Hz5060CheckBox);
            ArtifactsGroup.Controls.Add(MuscularCheckBox);
            resources.ApplyResources(ArtifactsGroup, "ArtifactsGroup");
            ArtifactsGroup.Name = "ArtifactsGroup";
            ArtifactsGroup.TabStop = false;
            //
            // Hz5060CheckBox
            //
            resources.ApplyResources(Hz5060CheckBox, "Hz5060CheckBox");
            Hz5060CheckBox.Name = "Hz5060CheckBox";
            Hz5060CheckBox.CheckedChanged += new System.EventHandler(OnHz5060CheckChanged);
            //
            // MuscularCheckBox
            //
            resources.ApplyResources(MuscularCheckBox, "MuscularCheckBox");
            MuscularCheckBox.Name = "MuscularCheckBox";
            MuscularCheckBox.CheckedChanged += new System.EventHandler(OnMuscularCheckChanged);
            //
            // secondLabel
            //
            resources.ApplyResources(secondLabel, "secondLabel");
            secondLabel.Name = "secondLabel";
            //
            // minuteLabel
            //
            resources.ApplyResources(minuteLabel, "minuteLabel");
            minuteLabel.Name = "minuteLabel";
            //
            // secondUpDown
            //
            resources.ApplyResources(secondUpDown, "secondUpDown");
            secondUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            secondUpDown.Name = "secondUpDown";
            //
            // minuteUpDown
            //
            resources.ApplyResources(minuteUpDown, "minuteUpDown");
            minuteUpDown.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            minuteUpDown.Name = "minuteUpDown";
            //
            // delayLabel
            //
            resources.ApplyResources(delayLabel, "delayLabel");
            delayLabel.Name = "delayLabel";
            //
            // HeartRateGroup
            //
            HeartRateGroup.Controls.Add(HeartRateTxt);
            HeartRateGroup.Controls.Add(label3);
            HeartRateGroup.Controls.Add(label4);
            HeartRateGroup.Controls.Add(HeartRateChoice);
            resources.ApplyResources(HeartRateGroup, "HeartRateGroup");
            HeartRateGroup.Name = "HeartRateGroup";
            HeartRateGroup.TabStop = false;
            //
            // HeartRateTxt
            //
            resources.ApplyResources(HeartRateTxt, "HeartRateTxt");
            HeartRateTxt.Name = "HeartRateTxt";
            //
            // label3
            //
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            //
            // label4
            //
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            //
            // HeartRateChoice
            //
            resources.ApplyResources(HeartRateChoice, "HeartRateChoice");
            HeartRateChoice.Name = "HeartRateChoice";
            HeartRateChoice.TickFrequency = 0;
            HeartRateChoice.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            HeartRateChoice.Scroll += new System.EventHandler(HeartRateChoice_Scroll);
            //
            // ExtraSystoleGroup
            //
            ExtraSystoleGroup.Controls.Add(ExtraSystChoice);
            resources.ApplyResources(ExtraSystoleGroup, "ExtraSystoleGroup");
            ExtraSystoleGroup.Name = "ExtraSystoleGroup";
            ExtraSystoleGroup.TabStop = false;
            //
            // ExtraSystChoice
            //
            resources.ApplyResources(ExtraSystChoice, "ExtraSystChoice");
            ExtraSystChoice.Name = "ExtraSystChoice";
            ExtraSystChoice.SelectedIndexChanged += new System.EventHandler(ExtraSystChoice_SelectedIndexChanged);
            //
            // RhythmGroup
            //
            RhythmGroup.Controls.Add(RhythmChoice);
            resources.ApplyResources(RhythmGroup, "RhythmGroup");
            RhythmGroup.Name = "RhythmGroup";
            RhythmGroup.TabStop = false;
            //
            // RhythmChoice
            //
            resources.ApplyResources(RhythmChoice, "RhythmChoice");
            RhythmChoice.Name = "RhythmChoice";
            RhythmChoice.SelectedIndexChanged += new System.EventHandler(RhythmChoice_SelectedIndexChanged);
            //
            // SeverityGroup
            //
            SeverityGroup.Controls.Add(severityMidLabel);
            SeverityGroup.Controls.Add(severityHighLabel);
            SeverityGroup.Controls.Add(severityLowLabel);
            SeverityGroup.Controls.Add(SeveritySlider);
            resources.ApplyResources(SeverityGroup, "SeverityGroup");
            SeverityGroup.Name = "SeverityGroup";
            SeverityGroup.TabStop = false;
            //
            // severityMidLabel
            //
            resources.ApplyResources(severityMidLabel, "severityMidLabel");
            severityMidLabel.Name = "severityMidLabel";
            //
            // severityHighLabel
            //
            resources.ApplyResources(severityHighLabel, "severityHighLabel");
            severityHighLabel.Name = "severityHighLabel";
            //
            // severityLowLabel
            //
            resources.ApplyResources(severityLowLabel, "severityLowLabel");
            severityLowLabel.Name = "severityLowLabel";
            //
            // SeveritySlider
            //
            resources.ApplyResources(SeveritySlider, "SeveritySlider");
            SeveritySlider.LargeChange = 1;
            SeveritySlider.Maximum = 2;
            SeveritySlider.Name = "SeveritySlider";
            SeveritySlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            SeveritySlider.Scroll += new System.EventHandler(SeveritySlider_Scroll);
            //
            // ExtraSysFreqGroup
            //
            ExtraSysFreqGroup.Controls.Add(ExtrasystoleFrequencyText);
            ExtraSysFreqGroup.Controls.Add(label1);
            ExtraSysFreqGroup.Controls.Add(label2);
            ExtraSysFreqGroup.Controls.Add(ExtrasystoleFrequency);
            ExtraSysFreqGroup.Controls.Add(ExtraSysNoChange);
            resources.ApplyResources(ExtraSysFreqGroup, "ExtraSysFreqGroup");
            ExtraSysFreqGroup.Name = "ExtraSysFreqGroup";
            ExtraSysFreqGroup.TabStop = false;
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // label2
            //
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            //
            // ExtrasystoleFrequency
            //
            resources.ApplyResources(ExtrasystoleFrequency, "ExtrasystoleFrequency");
            ExtrasystoleFrequency.Name = "ExtrasystoleFrequency";
            ExtrasystoleFrequency.TickFrequency = 0;
            ExtrasystoleFrequency.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            ExtrasystoleFrequency.ValueChanged += new System.EventHandler(ExtrasystoleFrequency_ValueChanged);
            //
            // ExtraSysNoChange
            //
            resources.ApplyResources(ExtraSysNoChange, "ExtraSysNoChange");
            ExtraSysNoChange.Name = "ExtraSysNoChange";
            ExtraSysNoChange.CheckedChanged += new System.EventHandler(ExtraSysNoChange_CheckedChanged);
            //
            // PulseEnabled
            //
            resources.ApplyResources(PulseEnabled, "PulseEnabled");
            PulseEnabled.Name = "PulseEnabled";
            //
            // groupBoxPEAEMD
            //
            groupBoxPEAEMD.Controls.Add(radioBtnPEApea);
            groupBoxPEAEMD.Controls.Add(radioBtnPEAnoPEA);
            groupBoxPEAEMD.Controls.Add(radioBtnPEAnoChange);
            resources.ApplyResources(groupBoxPEAEMD, "groupBoxPEAEMD");
            groupBoxPEAEMD.Name = "groupBoxPEAEMD";
            groupBoxPEAEMD.TabStop = false;
            //
            // radioBtnPEApea
            //
            resources.ApplyResources(radioBtnPEApea, "radioBtnPEApea");
            radioBtnPEApea.Name = "radioBtnPEApea";
            //
            // radioBtnPEAnoPEA
            //
            resources.ApplyResources(radioBtnPEAnoPEA, "radioBtnPEAnoPEA");
            radioBtnPEAnoPEA.Name = "radioBtnPEAnoPEA";
            //
            // radioBtnPEAnoChange
            //
            radioBtnPEAnoChange.Checked = true;
            resources.ApplyResources(radioBtnPEAnoChange, "radioBtnPEAnoChange");
            radioBtnPEAnoChange.Name = "radioBtnPEAnoChange";
            radioBtnPEAnoChange.TabStop = true;
            //
            // ExtrasystoleFrequencyText
            //
            resources.ApplyResources(ExtrasystoleFrequencyText, "ExtrasystoleFrequencyText");
            ExtrasystoleFrequencyText.Name = "ExtrasystoleFrequencyText";
            //
            // SetECG
            //
            resources.ApplyResources(this, "$this");
            Name = "SetECG";
            Load += new System.EventHandler(SetECG_Load);
            contentPanel.ResumeLayout(false);
            ArtifactsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(secondUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(minuteUpDown)).EndInit();
            HeartRateGroup.ResumeLayout(false);
            HeartRateGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(HeartRateChoice)).EndInit();
            ExtraSystoleGroup.ResumeLayout(false);
            RhythmGroup.ResumeLayout(false);
            SeverityGroup.ResumeLayout(false);
            SeverityGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(SeveritySlider)).EndInit();
            ExtraSysFreqGroup.ResumeLayout(false);
            ExtraSysFreqGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(ExtrasystoleFrequency)).EndInit();
            groupBoxPEAEMD.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        
        public override bool isEventType()
        {
            return false;
        }

        /* Overrides */
        public override void UnPackAttributes(string attributes)
        {
            // A null string becomes empty so the parsers always get a string. For the older
            // layout, an empty string falls back to the last stored ECG attributes.
            if (attributes == null) attributes = "";

            // Scenario 3.1 and later use the positional format. 3.0, 2.x and SimBaby 1.0 use the
            // older layout. Older ValdaVo versions and majors above 3 only show a message and leave
            // the controls unchanged.
            if (RuntimeModeController.CurrentScenarioVersionMajor() == 3 && RuntimeModeController.CurrentScenarioVersionMinor() >= 2) {
                UnPackAttributes3X(attributes);
            } else if (RuntimeModeController.CurrentScenarioVersionMajor() == 3 && RuntimeModeController.CurrentScenarioVersionMinor() == 1) {
                UnPackAttributes3X(attributes);
            } else if (RuntimeModeController.CurrentScenarioVersionMajor() == 3 && RuntimeModeController.CurrentScenarioVersionMinor() == 0) {
                UnPackAttributes2X(attributes);
            } else if (RuntimeModeController.CurrentScenarioVersionMajor() == 2) {
                UnPackAttributes2X(attributes);
            } else if (RuntimeModeController.CurrentScenarioVersionMajor() == 1 && RuntimeModeController.CurrentScenarioVersionMinor() == 0 && RuntimeModeController.IsSimBabyMode()) {
                UnPackAttributes2X(attributes);
            } else if (RuntimeModeController.CurrentScenarioVersionMajor() < 2 && RuntimeModeController.IsValdaVoMode()) {
                System.Windows.Forms.MessageBox.Show(Params.resTranslate("OlderThan2xText"));
            } else if (RuntimeModeController.CurrentScenarioVersionMajor() > 3) {
                // Any version not matched above, such as major 1 outside both SimBaby and ValdaVo
                // mode, falls through and leaves the controls as they are.
                System.Windows.Forms.MessageBox.Show(Params.resTranslate("BackToFutureText"));
            }
        }

        /// <summary>
        /// Records the state that Cancel returns to.
        /// </summary>
        public override void setAttributes()
        {
            // Without loaded ECG options the method returns early, so theCancelAttributes keeps
            // its earlier value and onCancel replays that.
            if (!ecgChannel.IsECGOptionsLoaded()) {
                System.Console.WriteLine("SetWatingRhythm.setAttributes: No contact with HeartSim Host exception.");
                return;
            }
            // The snapshot is in the same format UnPackAttributes parses, so onCancel can restore
            // it directly.
            theCancelAttributes = getAttributes( );
        }
        
        /// <summary>
        /// Writes ten fields, each ending in ';'. The order is: rhythm type, extrasystole system
        /// name, frequency or '-', heart rate, severity, artifact letter, pulse letter, minutes,
        /// seconds, PEA letter. For example, with the frequency set to No change, muscular
        /// artifacts, no pulse, a 1 min 5 s delay and PEA on, the string ends in
        /// ";-;&lt;rate&gt;;&lt;severity&gt;;M;-;1;5;P;".
        /// </summary>
        public override string getAttributes()
        {
            string ret = "";
            if (RhythmChoice.SelectedIndex != -1) {
                ret += EcgUtil.getEcgType(RhythmChoice.SelectedIndex) + ";";
            } else {
                // A blank rhythm field keeps every later field at its usual position.
                ret += " ;";
            }
            if (ExtraSystChoice.SelectedIndex != -1) {
                // Stores the internal system name of the item's type, not its displayed
                // description. UnPackAttributes3X maps the name back to a translated description
                // to reselect the item.
                ret += EcgUtil.getVesSvesSystemName((ExtraSystChoice.SelectedItem as EcgUtilFuncs.ListBoxItemExtraSys).type) + ";";
            } else {
                ret += EcgUtil.getVesSvesSystemName(EcgVesSvesType.noVesSves) + ";";
            }
            if (ExtraSysNoChange.Checked) {
                ret += "-;";
            } else {
                // The raw slider value, which is between 10 and 100.
                ret += ExtrasystoleFrequency.Value + ";";
            }
            // For rhythms with an allowed-value table the slider holds a table index
            // (UpdateGUIControls sets its range to 0..n-1). getAllowedIntValue is therefore used
            // here to turn the slider position into the stored rate.
            ret += EcgUtil.getAllowedIntValue(getCurrentEcgIndex(), HeartRateChoice.Value) + ";";
            ret += SeveritySlider.Value + ";";
            // The CheckedChanged handlers keep the two artifact boxes mutually exclusive, so one
            // letter is enough. M means muscular, E means electrical and '-' means none.
            if (MuscularCheckBox.Checked) {
                ret += "M;";
            } else if (Hz5060CheckBox.Checked) {
                ret += "E;";
            } else {
                ret += "-;";
            }
            if (PulseEnabled.Checked) {
                ret += "P;";
            } else {
                ret += "-;";
            }
			
			// The delay is written as two separate fields, minutes first.
			ret += minuteUpDown.Value.ToString( ) + ";" + secondUpDown.Value.ToString( )+";";

            // Upper-case P means PEA on, lower-case p means PEA off and '-' means no change. The
            // parsers tell the first two apart only by case.
            if (radioBtnPEApea.Checked)
            {
                ret += "P;";
            }
            else if (radioBtnPEAnoPEA.Checked)
            {
                ret += "p;";
            }
            else if (radioBtnPEAnoChange.Checked)
            {
                ret += "-;";
            }
            return ret;
        }
        
        public override string getAssociatedCode()
        {
            return " ";
        }
        
        /// <summary>
        /// Builds the summary text for this action. It starts with the rhythm description and a
        /// colon, then adds the rate or conduction setting, a unit, the extrasystole, artifacts,
        /// PEA and the delay. A long result gets a marker after the first colon.
        /// </summary>
        public override string getIdentification()
        {
            string outString = "";
            if (RhythmChoice.SelectedIndex != -1) {
                outString += EcgUtil.getEcgDesc(RhythmChoice.SelectedIndex);
                // For asystole, the rhythm description is replaced by the name of the chosen
                // severity position: 1 is asystole, 2 is P-waves and 3 is agonal. These match the
                // rates that SetAsystoleHr pins.
                if (EcgUtil.getEcgType(RhythmChoice.SelectedIndex) == "asystole") {
                    if (SeveritySlider.Value == 1) {
                        outString = Params.resTranslate("Asystole");
                    } else if (SeveritySlider.Value == 2) {
                        outString = Params.resTranslate("P-waves");
                    } else if (SeveritySlider.Value == 3) {
                        outString = Params.resTranslate("AgonalText");
                    }
                }
                // The wrapping step at the end splits the text at the first colon, which is this
                // one whenever a rhythm is selected.
                outString += ": ";
            } else {
                outString += Params.resTranslate("NoRhythmText");
            }
            string uText;
            if (RhythmChoice.SelectedIndex != -1) {
                if (EcgUtil.getEcgType(RhythmChoice.SelectedIndex) == "aFlutter") {
                    // For flutter, the severity position gives the ventricular rate: 1 gives 75, 2
                    // gives 100 and 3 gives 150. These match the "75/4:1", "100/3:1" and "150/2:1"
                    // slider labels.
                    if (SeveritySlider.Value == 1) {
                        outString += "75";
                    } else if (SeveritySlider.Value == 2) {
                        outString += "100";
                    } else if (SeveritySlider.Value == 3) {
                        outString += "150";
                    }
                } else if (
                    (EcgUtil.getEcgType(RhythmChoice.SelectedIndex) == "avBlock2I") ||
                    (EcgUtil.getEcgType(RhythmChoice.SelectedIndex) == "avBlock2II")
                    ) {
                    // Second-degree block shows the conduction ratio label that currently sits at
                    // the slider position. For example, avBlock2I at position 2 shows "4:3".
                    switch (SeveritySlider.Value) {
                        case 1:
                            outString += severityLowLabel.Text;
                            break;
                        case 2:
                            outString += severityMidLabel.Text;
                            break;
                        case 3:
                            outString += severityHighLabel.Text;
                            break;
                    }
                } else {
                    // Formats the slider position through the rhythm's allowed-value table, so an
                    // index-based slider still shows a rate.
                    outString += EcgUtil.getAllowedHrStringValue(RhythmChoice.SelectedIndex, HeartRateChoice.Value);
                }
            } else {
                // With no rhythm selected there is no table, so the raw slider value is shown.
                outString += HeartRateChoice.Value;
            }

            uText = "";
            uText = EcgUtil.getAllowedUnitText(RhythmChoice.SelectedIndex);
            // The beats-per-minute suffix is added only when the rhythm's unit text is "rpm".
            if (uText == "rpm") {
                outString = outString + " " + Params.resTranslate("beatsPerMinuteText");
            }

            // Position 0 of the extrasystole list is the None entry, so nothing is added for None
            // or for no selection.
            if (ExtraSystChoice.SelectedIndex != -1 && ExtraSystChoice.SelectedIndex != 0) {
                outString += ", ";
                outString += ExtraSystChoice.SelectedItem.ToString() + ":";
                // With No change checked, a space stands in for the frequency, so the text reads
                // "<name>: ".
                if (ExtraSysNoChange.Checked) {
                    outString += " ";
                } else {
                    outString += ExtrasystoleFrequency.Value;
                }
            }

            outString = outString
                + (MuscularCheckBox.Checked ? ", "+Params.resTranslate("muscularText") : "")
                + (Hz5060CheckBox.Checked   ? ", "+Params.resTranslate("eaText" ) : "")
                + (radioBtnPEApea.Checked   ? ", " + Params.resTranslate("EmdPeaFrameTextOn") : "")
                + (radioBtnPEAnoPEA.Checked ? ", " + Params.resTranslate("EmdPeaFrameTextOff") : "");

            // The delay appears only when it is nonzero. Each part is zero-padded to two digits,
            // so 5 min 7 s shows as "05 <min> 07 <sec>".
            if (minuteUpDown.Value != 0 || secondUpDown.Value != 0) {
                outString += ", "+Params.resTranslate("delayActionText") + ": ";
                if ( minuteUpDown.Value < 10 ) outString += "0";
                outString += minuteUpDown.Value + " " + Params.resTranslate("minuteText") + " ";

                if ( secondUpDown.Value < 10 ) outString += "0";
                outString += secondUpDown.Value + " "+Params.resTranslate("secText");
            }

            // Text over 45 characters gets "§ " inserted right after the first colon. For example,
            // "Sinus: 80 ..." becomes "Sinus:§  80 ...". If there is no colon, IndexOf returns -1
            // and the marker goes in front of the whole text.
            if (outString.Length > 45) {
                string sPart1 = outString.Substring(0, outString.IndexOf(":") + 1) + "§ ";
                string sPart2 = outString.Substring(outString.IndexOf(":") + 1);
                return sPart1 + sPart2;
            } else {
                return outString;
            }
        }

        #region Methods, internal

        /// <summary>
        /// Cancel the action
        /// </summary>
        protected override void onCancel() {
            // Replays the snapshot from setAttributes through the same version-dependent parser
            // used for loading.
            UnPackAttributes(theCancelAttributes);
        }

        /// <summary>
        /// Called when the edit window closes.
        /// </summary>
        public override void onExit() {
            base.onExit();
        }

        /// <summary>
        /// Replaces resource texts with translated strings. The heart-rate and severity group
        /// headings are left out here because UpdateGUIControls and updateSeverityControls set them
        /// for each rhythm.
        /// </summary>
        private void TranslateGUIstrings() {

            groupBoxPEAEMD.Text = Params.resTranslate("EmdPeaRadioGroup");
            radioBtnPEAnoChange.Text = Params.resTranslate("NochangeTxt");
            radioBtnPEAnoPEA.Text = Params.resTranslate("EmdPeaRadioOff");
            radioBtnPEApea.Text = Params.resTranslate("EmdPeaRadioOn");
			ExtraSysNoChange.Text = Params.resTranslate("NochangeTxt");
            Hz5060CheckBox.Text = Params.resTranslate("Hz5060labelText");
            MuscularCheckBox.Text = Params.resTranslate("muscularLabelText");
            Text = Params.resTranslate("ecgActionToolText");
            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");
            RhythmGroup.Text= Params.resTranslate("choiceBasicRhythmText");
            ExtraSystoleGroup.Text = Params.resTranslate("ExtraSystoleText");
            ExtraSysFreqGroup.Text = Params.resTranslate("ExtraSystFreqText");
            ArtifactsGroup.Text = Params.resTranslate("artifactsText");
            delayLabel.Text = Params.resTranslate("delayText");
            secondLabel.Text = Params.resTranslate("secText");
            minuteLabel.Text = Params.resTranslate("minuteText");

        }

        /// <summary>
        /// Reads the fields in the order getAttributes writes them. Each field is read only while
        /// tokens remain, so a shorter string leaves the later controls as they are. A non-numeric
        /// token where a number is expected makes Int32.Parse throw.
        /// </summary>
        private void UnPackAttributes3X(string attributes) {
            SupportClass.Tokenizer attrTokenizer = new SupportClass.Tokenizer(attributes, ";");
            string strData = "";

            string strEcgType = "";
            if (attrTokenizer.HasMoreTokens()) {
                strEcgType = attrTokenizer.NextToken();
                // A type that is not in the table gives -1 and leaves the current rhythm selected.
                int iEcgIndex = EcgUtil.findEcgIndex(strEcgType);
                if (iEcgIndex != -1) {
                    // A successful selection raises SelectedIndexChanged, which reconfigures the
                    // controls.
                    setSelectedText(RhythmChoice, EcgUtil.getEcgDesc(iEcgIndex));
                }
            }
            // Called again explicitly so the rate range, extrasystole list and severity range
            // match the stored rhythm before the other fields are applied. This call resets rate
            // and severity to their defaults, so it has to run before those fields are restored.
            UpdateGUIControls();

            if (attrTokenizer.HasMoreTokens()) {
                strData = attrTokenizer.NextToken();
                EcgVesSvesType eVesSves = EcgUtil.getEcgVesSvesTypeFromSystemName(strData);
                // lastVesSvesType is the not-found result; in that case the current list selection
                // is kept.
                if (eVesSves != EcgVesSvesType.lastVesSvesType) {
                    string name = EcgUtil.getVesSvesName(eVesSves);
                    setSelectedText(ExtraSystChoice, Params.resTranslate(name));
                }
            }

            if (attrTokenizer.HasMoreTokens()) {
                strData = attrTokenizer.NextToken();
                // '-' stands for No change, and the slider is disabled just as the checkbox
                // handler would do.
                if (strData.Equals("-")) {
                    ExtraSysNoChange.Checked = true;
                    ExtrasystoleFrequency.Enabled = false;
                } else {
                    ExtraSysNoChange.Checked = false;
                    ExtrasystoleFrequency.Enabled = true;
                    int iData = Int32.Parse(strData);
                    // An out-of-range value is ignored and the slider keeps its default from the
                    // reconfiguration above.
                    if (iData >= ExtrasystoleFrequency.Minimum && iData <= ExtrasystoleFrequency.Maximum) {
                        ExtrasystoleFrequency.Value = iData;
                    }
                }
            }

            if (attrTokenizer.HasMoreTokens()) {
                strData = attrTokenizer.NextToken();
                int iHeartRate = Int32.Parse(strData);
                // In ValdaVo mode the stored number is the slider value itself, and it is applied
                // only if it fits the range UpdateGUIControls set.
                if (RuntimeModeController.IsValdaVoMode()) {
                    if (iHeartRate >= HeartRateChoice.Minimum && iHeartRate <= HeartRateChoice.Maximum) {
                        HeartRateChoice.Value = iHeartRate;
                        HeartRateTxt.Text = iHeartRate+"";
                    }
                } else {
                    // Outside ValdaVo mode the stored rate is first mapped through the rhythm's
                    // allowed-value table, so the slider can hold an index into that table rather
                    // than a raw rate.
                    int iSliderValue = EcgUtil.allowedValuesSet(getCurrentEcgIndex())
                        ? EcgUtil.getAllowedHrIndex(getCurrentEcgIndex(), iHeartRate)
                        : EcgUtil.getAllowedIntValue(getCurrentEcgIndex(), iHeartRate);
                    // The mapped value is range-checked against the slider as configured for the
                    // current rhythm.
                    if (iSliderValue >= HeartRateChoice.Minimum 
                     && iSliderValue <= HeartRateChoice.Maximum) {
                        HeartRateChoice.Value = iSliderValue;
                        // The label shows the rate from the table, not the index.
                        HeartRateTxt.Text = EcgUtil.getAllowedHrStringValue(getCurrentEcgIndex(), iSliderValue);
                    }
                }
            }

            if (attrTokenizer.HasMoreTokens()) {
                strData = attrTokenizer.NextToken();
                int iSeverity = Int32.Parse(strData);
                // The range depends on the rhythm. For example, 150 fits the vf range of 20..300
                // but is ignored for asystole, whose range is 1..3.
                if (iSeverity >= SeveritySlider.Minimum && iSeverity <= SeveritySlider.Maximum) {
                    SeveritySlider.Value = iSeverity;
                }
                // For asystole the severity position fixes the heart rate, so the rate slider is
                // pinned after the severity has been restored.
                if (strEcgType == "asystole") {
                    SetAsystoleHr(SeveritySlider.Value);
                }
            }

            if (attrTokenizer.HasMoreTokens()) {
                strData = attrTokenizer.NextToken();
                // "M" and "E" check one artifact box; "-" clears both.
                if (strData.Equals("M")) {
                    MuscularCheckBox.Checked = true;
                    Hz5060CheckBox.Checked = false;
                } else if (strData.Equals("E")) {
                    Hz5060CheckBox.Checked = true;
                    MuscularCheckBox.Checked = false;
                } else if (strData.Equals("-")) {
                    Hz5060CheckBox.Checked = false;
                    MuscularCheckBox.Checked = false;
                }

            }

            if (attrTokenizer.HasMoreTokens()) // ValdaVo only
            {
                strData = attrTokenizer.NextToken();
                // Any token other than "P" clears the pulse box.
                if (strData.Equals("P"))
                {
                    PulseEnabled.Checked = true;
                }
                else
                {
                    PulseEnabled.Checked = false;
                }
            }

            if( attrTokenizer.HasMoreTokens( ) ) {
                strData = attrTokenizer.NextToken( );
                // NumericUpDown throws ArgumentOutOfRangeException for values outside its range,
                // which is 0..999 for minutes and 0..59 for seconds.
                minuteUpDown.Value = Int32.Parse( strData );
            }
            if( attrTokenizer.HasMoreTokens( ) ) {
                strData = attrTokenizer.NextToken( );
                secondUpDown.Value = Int32.Parse( strData );
            }

            if (attrTokenizer.HasMoreTokens())
            {
                strData = attrTokenizer.NextToken();
                // Same encoding as getAttributes. An unknown token leaves the radio buttons
                // unchanged.
                if (strData.Equals("P"))
                {
                    radioBtnPEApea.Checked = true;
                }
                else if (strData.Equals("p"))
                {
                    radioBtnPEAnoPEA.Checked = true;
                }
                else if (strData.Equals("-"))
                {
                    radioBtnPEAnoChange.Checked = true;
                }

            }
        }

        /// <summary>
        /// Parses the older layout. Its fields are: muscular flag, electrical flag, PEA,
        /// extrasystole rate, base rhythm, QRS type, premature complex, rate, an ignored field,
        /// minutes and seconds. The old rhythm name, QRS type and rate are mapped through an
        /// EcgUtil table to choose the rhythm and amplitude.
        /// </summary>
        private void UnPackAttributes2X(string attributes) {
            // Both artifact boxes start cleared because the old format only signals a flag when it
            // is present.
            MuscularCheckBox.Checked = false;
            Hz5060CheckBox.Checked = false;

            string sBaseRhythm = " ";
            string sQrsType = " ";
            string sSves = " ";
            int iPvcRate = -1;
            int iExtraSysRate = -1;
            int iAmplitude = -1;
            // With an empty string and a stored last ECG string, that stored string is parsed
            // through the version dispatch instead. The recursion ends because the stored string
            // is not empty.
            if (attributes == "" && Params.LAST_ECG_ATTRIBUTES != null && Params.LAST_ECG_ATTRIBUTES != "") {
                UnPackAttributes(Params.LAST_ECG_ATTRIBUTES); 
                return;
            }

            SupportClass.Tokenizer attrTokenizer = new SupportClass.Tokenizer(attributes, ";");
            string strData;
            // Every field is read only after a first token exists. Without one, the blank defaults
            // above go straight to the mapping step.
            if (attrTokenizer.HasMoreTokens()) {
                strData = attrTokenizer.NextToken();
                if (strData.Equals("M")) {
                    MuscularCheckBox.Checked = true;
                }
                if (attrTokenizer.HasMoreTokens()) {
                    strData = attrTokenizer.NextToken();
                    if (strData.Equals("E")) {
                        Hz5060CheckBox.Checked = true;
                    }
                }
                // Same P, p and '-' encoding as the newer layout.
                if (attrTokenizer.HasMoreTokens()) {
                    strData = attrTokenizer.NextToken();
                    if (strData.Equals("P"))
                    {
                        radioBtnPEApea.Checked = true;
                    }
                    else if (strData.Equals("p"))
                    {
                        radioBtnPEAnoPEA.Checked = true;
                    }
                    else if (strData.Equals("-"))
                    {
                        radioBtnPEAnoChange.Checked = true;
                    }
                }
                if (attrTokenizer.HasMoreTokens()) {
                    strData = attrTokenizer.NextToken();
                    try {
                        // A single space means No change. "bigem." selects the slider maximum. Old
                        // numeric rates are converted: 2→10, 5→20, 10→30, 15→45, 20→60, 30→80, and
                        // any other value gives 10. The result is then clamped to the slider
                        // range, so an old rate of 15 becomes 45.
                        if (strData.Equals(" ")) {
                            ExtraSysNoChange.Checked = true;
                            ExtrasystoleFrequency.Enabled = false;
                        } else {
                            ExtraSysNoChange.Checked = false;
                            ExtrasystoleFrequency.Enabled = true;
                            if (strData.Equals("bigem.")) {
                                iExtraSysRate = ExtrasystoleFrequency.Maximum;
                            } else {
                                iExtraSysRate = Int32.Parse(strData);
                                int temp = -1;
                                switch (iExtraSysRate) {
                                    case 2: temp = 10; break;
                                    case 5: temp = 20; break;
                                    case 10: temp = 30; break;
                                    case 15: temp = 45; break;
                                    case 20: temp = 60; break;
                                    case 30: temp = 80; break;
                                    default: temp = 10; break;
                                }
                                if (temp > ExtrasystoleFrequency.Maximum) {
                                    iExtraSysRate = ExtrasystoleFrequency.Maximum;
                                } else if (temp < ExtrasystoleFrequency.Minimum) {
                                    iExtraSysRate = ExtrasystoleFrequency.Minimum;
                                } else {
                                    iExtraSysRate = temp;
                                }
                            }
                        }
                    } catch (ArgumentException ae) {
                        ae.ToString();
                    }
                }
                // The base rhythm, QRS type and premature-complex fields are only stored here;
                // they are applied after all tokens have been read.
                if (attrTokenizer.HasMoreTokens()) {
                    sBaseRhythm = attrTokenizer.NextToken();
                }
                if (attrTokenizer.HasMoreTokens()) {
                    sQrsType = attrTokenizer.NextToken();
                }
                if (attrTokenizer.HasMoreTokens()) {
                    sSves = attrTokenizer.NextToken();
                }
                if (attrTokenizer.HasMoreTokens()) {
                    strData = attrTokenizer.NextToken();
                    // A blank rate is stored as -1, and both the mapping step and the final range
                    // check then treat it as no rate.
                    if (strData.Equals(" ")) {
                        iPvcRate = -1;
                    } else {
                        iPvcRate = Int32.Parse(strData);
                    }
                }
                if (attrTokenizer.HasMoreTokens()) {
                    // This field is read and discarded so that minutes and seconds stay at their
                    // positions.
                    attrTokenizer.NextToken();
                }
                if (attrTokenizer.HasMoreTokens()) {
                    strData = attrTokenizer.NextToken();
                    minuteUpDown.Value = Int32.Parse(strData);
                }
                if (attrTokenizer.HasMoreTokens()) {
                    strData = attrTokenizer.NextToken();
                    secondUpDown.Value = Int32.Parse(strData);
                }
            }

            // The old base rhythm, QRS type and rate select a row in the mapping table. -1 means
            // no row matched, and the current rhythm then stays selected.
            int iIndex = EcgUtil.getMapIndex(sBaseRhythm, sQrsType, iPvcRate);
            int iEcg = -1;

            if (iIndex != -1) {
                iEcg = EcgUtil.findEcgIndex(EcgUtil.getBaseRhythm(iIndex));
                setSelectedText(RhythmChoice, EcgUtil.getEcgDesc(iEcg));
            }

            // Reconfigures the ranges and defaults for the chosen rhythm before the amplitude,
            // extrasystole and rate are applied, because this call resets them.
            UpdateGUIControls();

            // The row's amplitude becomes the severity only when it is set (not -1) and fits the
            // range just configured.
            if (iIndex != -1 && EcgUtil.getAmplitude(iIndex) != -1
              && EcgUtil.getAmplitude(iIndex) >= SeveritySlider.Minimum
              && EcgUtil.getAmplitude(iIndex) <= SeveritySlider.Maximum) {
                SeveritySlider.Value = EcgUtil.getAmplitude(iIndex);
                string strEcgType = EcgUtil.getBaseRhythm(iIndex);
                if (strEcgType == "asystole")
                {
                    // As in the newer parser, asystole pins the heart rate to match the severity.
                    SetAsystoleHr(SeveritySlider.Value);
                }
            }

            // Old premature-complex names are converted. PJC and PAC become the SVES type. A blank
            // becomes the "None" entry. Multifocal PVC becomes "Unifocal PVC". Any other name is
            // looked up by its system name and selected by its description.
            if (sSves == "PJC" || sSves == "PAC") {
                sSves = "SVES";
                EcgVesSvesType testVal = EcgUtil.getEcgVesSvesTypeFromSystemName(sSves);
                string desc = EcgUtil.getVesSvesName(testVal);
                setSelectedText(ExtraSystChoice, desc);

            } else if (sSves == "" || sSves == " ") {
                sSves = "None";
                setSelectedText(ExtraSystChoice, sSves);
            } else if (sSves == "Multifocal PVC") {
                sSves = "Unifocal PVC";
                setSelectedText(ExtraSystChoice, sSves);
            } else {
                EcgVesSvesType testVal = EcgUtil.getEcgVesSvesTypeFromSystemName(sSves);
                string desc = EcgUtil.getVesSvesName(testVal);
                setSelectedText(ExtraSystChoice, desc);
            }

            // The converted rate is applied after the extrasystole selection. That selection can
            // raise ExtraSystChoice_SelectedIndexChanged, which sets the frequency to 25, so
            // applying the stored rate afterwards keeps it.
            if (iExtraSysRate != -1) {
                ExtrasystoleFrequency.Value = iExtraSysRate;
            }
            // The old rate field goes to the heart-rate slider only if it fits the current range.
            if (iPvcRate != -1 && iPvcRate >= HeartRateChoice.Minimum && iPvcRate <= HeartRateChoice.Maximum) {
                HeartRateChoice.Value = iPvcRate;
                HeartRateTxt.Text = "XXX";
            }
        }

        /// <summary>
        /// Linear search for the first item that equals the text exactly. If none matches, the
        /// index is set to -1, which clears the selection.
        /// </summary>
        private void setSelectedText(ComboBox c, string s) {
            int i = 0;
            foreach (string ss in c.Items) {
                if (ss.Equals(s)) {
                    c.SelectedIndex = i;
                    return;
                }
                i++;
            }
            c.SelectedIndex = -1;
        }

        /// <summary>
        /// The type of the first item decides how items are compared: by description for
        /// extrasystole items, otherwise as plain strings. The list therefore needs at least one
        /// item. If nothing matches, the selection is cleared with -1.
        /// </summary>
        private void setSelectedText(ListBox c, string s) {
            int i = 0;
            if (c.Items[0] is EcgUtilFuncs.ListBoxItemExtraSys) {
                foreach (EcgUtilFuncs.ListBoxItemExtraSys ss in c.Items) {
                    if (ss.description.Equals(s)) {
                        c.SelectedIndex = i;
                        return;
                    }
                    i++;
                }
            } else {
                foreach (string ss in c.Items) {
                    if (ss.Equals(s)) {
                        c.SelectedIndex = i;
                        return;
                    }
                    i++;
                }
            }
            c.SelectedIndex = -1;
        }

        private void OnMuscularCheckChanged(object sender, EventArgs e) {
            // Checking one artifact box clears the other. The cleared box's handler then sees it
            // unchecked and does nothing, so the two handlers do not loop.
            if (MuscularCheckBox.Checked) {
                Hz5060CheckBox.Checked = false;
            }
        }

        private void OnHz5060CheckChanged(object sender, EventArgs e) {
            if (Hz5060CheckBox.Checked) {
                MuscularCheckBox.Checked = false;
            }
        }

        private void ExtraSysNoChange_CheckedChanged(object sender, EventArgs e) {
            // The frequency slider is usable only while No change is unchecked.
            if (ExtraSysNoChange.Checked)
            {
                ExtrasystoleFrequency.Enabled = false;
            }
            else
            {
                ExtrasystoleFrequency.Enabled = true;
            }
        }

        /// <summary>
        /// Sets up the heart-rate slider for the selected rhythm, then rebuilds the extrasystole
        /// list and severity controls. temp carries the mode. With an allowed-value table, the
        /// slider spans indexes 0..n-1 and temp is the negated index of the default rate; for
        /// example, a default at index 1 gives temp -1 and an enabled slider at position 1. Without
        /// a table, the range is minHr..maxHr and a positive default fixes and disables the slider.
        /// A temp of 0, or a single-value range, pins the slider at its minimum and disables it.
        /// </summary>
        private void UpdateGUIControls() {
            int temp = 0;

            if (EcgUtil.allowedValuesSet(getCurrentEcgIndex())) {
                HeartRateChoice.Minimum = 0;
                HeartRateChoice.Maximum = EcgUtil.getAllowedHeartRates(getCurrentEcgIndex()).Length - 1;
                temp = -1 * EcgUtil.getAllowedHrIndex(getCurrentEcgIndex(), EcgUtil.getDefaultHr(getCurrentEcgIndex()));
            } else {
                HeartRateChoice.Minimum = EcgUtil.getMinHr(getCurrentEcgIndex());
                HeartRateChoice.Maximum = EcgUtil.getMaxHr(getCurrentEcgIndex());
                temp = EcgUtil.getDefaultHr(getCurrentEcgIndex());
            }

            HeartRateGroup.Enabled = true;
            HeartRateChoice.Enabled = true;
            if (temp == 0 || (HeartRateChoice.Maximum == HeartRateChoice.Minimum)) {
                HeartRateChoice.Value = HeartRateChoice.Minimum;
                HeartRateChoice.Enabled = false;
                HeartRateGroup.Enabled = false;
            } else if (temp > 0) {
                HeartRateChoice.Value = temp;
                HeartRateChoice.Enabled = false;
                HeartRateGroup.Enabled = false;
            } else if (temp < 0) {
                HeartRateChoice.Value = -temp;
            }

            if (HeartRateChoice.Value > HeartRateChoice.Maximum) {
                HeartRateChoice.Value = HeartRateChoice.Maximum;
            } else if (HeartRateChoice.Value < HeartRateChoice.Minimum) {
                HeartRateChoice.Value = HeartRateChoice.Minimum;
            }
            // The label is formatted through the table, so an index-based slider still shows a
            // rate.
            HeartRateTxt.Text = EcgUtil.getAllowedHrStringValue(getCurrentEcgIndex(), HeartRateChoice.Value);

            // The extrasystole list is rebuilt before the severity setup. For asystole,
            // updateSeverityControls then pins the heart-rate slider again through SetAsystoleHr,
            // overriding the setup above.
            updateVesSvesListCtrl();
            updateSeverityControls();
            // display correct heart rate frame heading
            switch (EcgUtil.getAtrial(getCurrentEcgIndex())) {
                case 0: // heartrate applies to ventricle
                    HeartRateGroup.Text = Params.resTranslate("heartRateText");
                    break;
                case 1: // heartrate applies to atrial
                    HeartRateGroup.Text = Params.resTranslate("Atrial rate");
                    break;
                case 2:
                    HeartRateGroup.Text = Params.resTranslate("Rate");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the first selected position. With nothing selected it falls back to 0, so
        /// EcgUtil lookups still receive an index when the list is not empty.
        /// </summary>
        private int getCurrentEcgIndex() {
            for (int i = 0; i < RhythmChoice.Items.Count; i++) {
                if (RhythmChoice.GetSelected(i)) {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds the extrasystole list from types 0..6, keeping only those the current rhythm
        /// and runtime mode allow. The old selected position is remembered first. numInFrame counts
        /// the entries kept, excluding None, and decides whether the list and the frequency group
        /// are active.
        /// </summary>
        private void updateVesSvesListCtrl() {
            // This is a list position from getSelectedVesSves, cast to the type enum. It is used
            // again as a position when reselecting below.
            EcgVesSvesType oldVesSves = (EcgVesSvesType)getSelectedVesSves();
            ExtraSystChoice.Items.Clear();
            int numInFrame = 0;
            int currEcgIndex = getCurrentEcgIndex();
            bool allowedVes = EcgUtil.allowVes(currEcgIndex);
            bool allowedSves = EcgUtil.allowSves(currEcgIndex);
            bool allowedMultifocal = EcgUtil.allowMultifocalPVC(currEcgIndex);

            for (int index = 0; index < 7; index++) {
                EcgVesSvesType currVesSves = (EcgVesSvesType)index;
                bool haveVes = EcgUtil.haveVes(currVesSves);
                bool haveSves = EcgUtil.haveSves(currVesSves);
                bool haveMultifocal = EcgUtil.haveMultifocalPVC(currVesSves);

                bool addVesSves = true; // put to false if anything is wrong
                if (haveVes && allowedVes == false) {
                    addVesSves = false;
                }
                if (haveSves && allowedSves == false) {
                    addVesSves = false;
                }
                // Occasional PJC is left out in SimNewB and ALS-based modes.
                if (currVesSves == EcgVesSvesType.occasionalPJC) {
                    if (RuntimeModeController.IsSimNewBMode() || RuntimeModeController.IsAlsBased()) {
                        addVesSves = false;
                    }
                }
                // Multifocal PVC is left out in those modes, and also whenever the rhythm does not
                // allow it.
                if (((RuntimeModeController.IsAlsBased() || RuntimeModeController.IsSimNewBMode()) && 
                    (currVesSves == EcgVesSvesType.multiFocalPVC)) || 
                    (haveMultifocal && allowedMultifocal == false)) 
                {
                    addVesSves = false;
                }
                // When the rhythm allows none of the three kinds, only the entry named "None"
                // survives.
                if (allowedVes == false && allowedSves == false && allowedMultifocal == false && EcgUtil.getVesSvesName(currVesSves) != "None"
                    ) {
                    addVesSves = false;
                }

                if (addVesSves) {
                    ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(currVesSves));
                    numInFrame++;
                }
            }

            // Subtracts the None entry, which the check above always keeps.
            numInFrame--;  // do not count None

            // if allowable ves or sves ExtraSysFreqGroup group should be active
            if (numInFrame > 1) {
                ExtraSystChoice.Enabled = true;
                ExtraSysFreqGroup.Visible = true;
            } else {
                ExtraSystChoice.Enabled = false;
                ExtraSysFreqGroup.Visible = false;
                ExtraSystChoice.SetSelected(0, false); // Set to none
            }

            // reselect from list
            if ((int)oldVesSves > numInFrame) { // new ecgtype does not allow previously selected
                ExtraSystChoice.SetSelected(0, false); // Set to none
            } else {
                ExtraSystChoice.SetSelected((int)oldVesSves, true);
            }
        }

        /// <summary>
        /// Resets labels and visibility, then sets the severity slider's range, default value,
        /// ticks and labels for the current rhythm type. Each branch writes a default value, so any
        /// stored severity must be restored after this runs, as both parsers do.
        /// </summary>
        private void updateSeverityControls() {
            string ecgType = EcgUtil.getEcgType(getCurrentEcgIndex());
            SeveritySlider.TickFrequency = 0;
            severityLowLabel.Text = "-";
            severityMidLabel.Text = " ";
            severityHighLabel.Text = "+";
            HeartRateGroup.Visible = true;
			
            // The pulse box is hidden for every rhythm, but getAttributes still writes its state.
            PulseEnabled.Visible = false;
			groupBoxPEAEMD.Visible = true;
            // Ventricular fibrillation and asystole hide both the PEA choice and the heart-rate
            // group.
            if (ecgType == "vf" || ecgType == "asystole") {
                groupBoxPEAEMD.Visible = false;
                HeartRateGroup.Visible = false;
            }
            // Hyperkalemia sets a 1..4 range with a default of 2, but keeps the group hidden.
            if (ecgType == "hyperKalemia") {
                SeverityGroup.Visible = false;
                SeverityGroup.Text = Params.resTranslate("Severity");
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 4;
                SeveritySlider.Value = 2;
                SeveritySlider.TickFrequency = 1;
            } else if (ecgType == "asystole") {
                // The asystole choice (1 asystole, 2 P-waves, 3 agonal) is shown only outside
                // SimNewB and ALS-based modes. The heart rate is pinned to match the default.
                if (!RuntimeModeController.IsSimNewBMode() && !RuntimeModeController.IsAlsBased()) {
                    SeverityGroup.Visible = true;
                } else {
                    SeverityGroup.Visible = false;
                }
                SeverityGroup.Text = " ";
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 3;
                SeveritySlider.Value = 1;
                SeveritySlider.TickFrequency = 1;
                severityLowLabel.Text = Params.resTranslate("Asystole");
                severityMidLabel.Text = Params.resTranslate("P-waves");
                severityHighLabel.Text = Params.resTranslate("AgonalText");
                SetAsystoleHr(SeveritySlider.Value);
            } else if (ecgType == "aFlutter") {
                HeartRateGroup.Visible = false;
                SeverityGroup.Visible = true;
                SeverityGroup.Text = Params.resTranslate("heartrateConductionText");
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 3;
                // The default conduction depends on the mode: SimBaby starts at 150/2:1, SimNewB
                // at 100/3:1, and all others at 75/4:1.
                if (RuntimeModeController.IsSimBabyMode()) {
                    SeveritySlider.Value = 3;
                } else if (RuntimeModeController.IsSimNewBMode()) {
                    SeveritySlider.Value = 2;
                } else {
                    SeveritySlider.Value = 1;
                }
                SeveritySlider.TickFrequency = 1;
                severityLowLabel.Text = "75/4:1";
                severityMidLabel.Text = "100/3:1";
                severityHighLabel.Text = "150/2:1";
            } else if (ecgType == "avBlock2I") {
                // The positions map to conduction ratios 3:2, 4:3 and 5:4. getIdentification shows
                // these label texts.
                SeverityGroup.Visible = true;
                SeverityGroup.Text = Params.resTranslate("conductionText");
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 3;
                SeveritySlider.Value = 1;
                SeveritySlider.TickFrequency = 1;
                severityLowLabel.Text = "3:2";
                severityMidLabel.Text = "4:3";
                severityHighLabel.Text = "5:4";
                HeartRateGroup.Visible = false;
            } else if (ecgType == "avBlock2II") {
                // The positions map to conduction ratios 2:1, 3:2 and 4:3.
                SeverityGroup.Visible = true;
                SeverityGroup.Text = Params.resTranslate("conductionText");
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 3;
                SeveritySlider.Value = 1;
                SeveritySlider.TickFrequency = 1;
                severityLowLabel.Text = "2:1";
                severityMidLabel.Text = "3:2";
                severityHighLabel.Text = "4:3";
                HeartRateGroup.Visible = false;
            } else if (ecgType == "sinusAMIInferior" || ecgType == "sinusAMIAnterior") {
                // The AMI types get a 1..4 range with a default of 3, but the group stays hidden.
                SeverityGroup.Visible = false;
                SeverityGroup.Text = Params.resTranslate("STElevationText");
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 4;
                SeveritySlider.Value = 3;
                SeveritySlider.TickFrequency = 1;
            } else if (ecgType == "vf") {
                // For vf the slider is a continuous amplitude from 20 to 300, starting at 150,
                // with no tick marks.
                SeverityGroup.Visible = true;
                SeverityGroup.Text = Params.resTranslate("AmplitudeText");
                SeveritySlider.Minimum = 20;
                SeveritySlider.Maximum = 300;
                SeveritySlider.Value = 150;
                SeveritySlider.TickFrequency = 0;
            } else if (ecgType == "torsadeDePoint") {
                HeartRateGroup.Visible = false;
            } else if (ecgType == "ventricularStandstill") {
                // Only the minimum and value are set here; the maximum is left from the previous
                // rhythm.
                HeartRateGroup.Visible = false;
                SeverityGroup.Visible = false;
                SeveritySlider.Minimum = 1;
                SeveritySlider.Value = 1;
            } else {
                // All other rhythms hide the group and leave the slider range as it was.
                SeverityGroup.Visible = false;
            }
        }
        /// <summary>
        /// Pins the heart-rate slider by setting min, max and value to one number. Positions 1 and
        /// 2 (asystole, P-waves) give 0, position 3 (agonal) gives 8, and any other value gives 0.
        /// </summary>
        private void SetAsystoleHr(int slidervalue) {
            switch (slidervalue) {
                case 1:
                case 2:
                    HeartRateTxt.Text = "0";
                    HeartRateChoice.Minimum = 0;
                    HeartRateChoice.Maximum = 0;
                    HeartRateChoice.Value = 0;
                    break;
                case 3:
                    HeartRateTxt.Text = "8";
                    HeartRateChoice.Minimum = 8;
                    HeartRateChoice.Maximum = 8;
                    HeartRateChoice.Value = 8;
                    break;
                default:
                    HeartRateTxt.Text = "0";
                    HeartRateChoice.Minimum = 0;
                    HeartRateChoice.Maximum = 0;
                    HeartRateChoice.Value = 0;
                    break;
            }
        }

        private void RhythmChoice_SelectedIndexChanged(object sender, EventArgs e) {
            // Each rhythm change rebuilds the rate, extrasystole and severity controls from
            // scratch.
            UpdateGUIControls();
        }

        private void HeartRateChoice_Scroll(object sender, EventArgs e) {
            // Updates the label while dragging, formatting the slider position through the
            // rhythm's table.
            HeartRateTxt.Text = EcgUtil.getAllowedHrStringValue(getCurrentEcgIndex(), HeartRateChoice.Value);
        }

        private void SetECG_Load(object sender, EventArgs e) {
        }

        private void ExtraSystChoice_SelectedIndexChanged(object sender, EventArgs e) {
            // Choosing None hides the frequency group. The first switch away from None starts the
            // frequency at 25. SimNewB mode hides the group whatever is chosen.
            if (getSelectedVesSves() == 0) { // None
                ExtraSysFreqGroup.Visible = false;
            } else {
                if (ExtraSysFreqGroup.Visible == false) { // selection changed from none
                    ExtrasystoleFrequency.Value = 25;
                }
                ExtraSysFreqGroup.Visible = true;
            }
            if(RuntimeModeController.IsSimNewBMode()) {
                ExtraSysFreqGroup.Visible = false;
            }
        }

        /// <summary>
        /// Returns the first selected list position, or 0 (the None entry) when nothing is
        /// selected. This is a position in the current list, not an EcgVesSvesType value.
        /// </summary>
        private int getSelectedVesSves() {
            for (int i = 0; i < ExtraSystChoice.Items.Count; i++) {
                if (ExtraSystChoice.GetSelected(i)) {
                    return i;
                }
            }
            return 0;
        }

        private void SeveritySlider_Scroll(object sender, EventArgs e) {
            string ecgType = EcgUtil.getEcgType(getCurrentEcgIndex());
            // Only asystole links severity to heart rate, so only that rhythm re-pins the rate
            // when the slider moves.
            if (ecgType == "asystole") {
                SetAsystoleHr(SeveritySlider.Value);
            }
        }

        private void getTheECGTable(string Rhythm) {
            Rhythm = Params.Rhythm.retranslate(Rhythm);
        }

        /* Field(s) related to prepoppulation */
        private ECGOptionsLoader ecgChannel;

        #region Layout GUI helper

        private void InitializeEventHandling() {
        }

        private void ExtrasystoleFrequency_ValueChanged( object sender, EventArgs e ) {
            // Fires for programmatic changes too, so the label stays in step with the value
            // restored by the parsers.
            ExtrasystoleFrequencyText.Text = ExtrasystoleFrequency.Value.ToString( );
        }

        #endregion

        #region No host contact helpers

        /// <summary>
        /// Replaces the loader that setAttributes checks before taking a snapshot.
        /// </summary>
        private void setHostChannelFilter( ECGOptionsLoader hcf ) {
            ecgChannel = hcf;
        }

        /// <summary>
        /// Disables every editing control including OK. It appends a translated placeholder to the
        /// rhythm list and selects position 0.
        /// </summary>
        private void noDataAvailable( ) {
            // No events, disable it all
            OKButton.Enabled = false;
            SeveritySlider.Enabled = false;
            ExtrasystoleFrequency.Enabled = false;
            RhythmChoice.Enabled = false;
            ExtraSystChoice.Enabled = false;
            Hz5060CheckBox.Enabled = false;
            MuscularCheckBox.Enabled = false;
            HeartRateChoice.Enabled = false;
            minuteUpDown.Enabled = false;
            secondUpDown.Enabled = false;
            RhythmChoice.Items.Add(Params.resTranslate( "NoDataAvailableText" ) );
            RhythmChoice.SelectedIndexChanged -= null;
            RhythmChoice.SelectedIndex = 0;
        }
        #endregion

        private void OnRhythmChoiceChanged( object sender, EventArgs e ) {
            // With no selection and a non-empty list, this falls back to the first rhythm.
            if( RhythmChoice.SelectedIndex != -1 ) {
                getTheECGTable( RhythmChoice.SelectedItem.ToString( ) );
            } else if( RhythmChoice.Items.Count > 0 ) { 
                RhythmChoice.SelectedIndex = 0;
            }
        }
            
        #region Complex list controls

        /// <summary>
        /// Starts the list with the None entry. The group and list become enabled only when the
        /// rhythm allows ventricular complexes; further entries are added only when it allows
        /// supraventricular complexes.
        /// </summary>
        private void updateComplexListCtrl( ) {
            int types = getCurrentEcgIndex( );
            ExtraSystChoice.Items.Clear( );
            ExtraSystChoice.Items.Add( EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.noVesSves) );
            ExtraSystoleGroup.Enabled = false;
            ExtraSystChoice.Enabled = false;

            if (EcgUtil.allowVes(types)) {
                ExtraSystoleGroup.Enabled = true;
                ExtraSystChoice.Enabled = true;
            }

            if (EcgUtil.allowSves(types)) {
                ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.occasionalVes));
                ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.occasionalVes));
                ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.occasionalPOnT));
                ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.occasionalSves));
            }
        }

        /// <summary>
        /// Splits the text on ';' and adds each token to the combo box in order. With skipEmpty
        /// set, tokens that are empty or whitespace-only are skipped.
        /// </summary>
        private void addItems( ComboBox c, string texts, bool skipEmpty ) {
            string item = "";
            SupportClass.Tokenizer filenameTokenizer = new SupportClass.Tokenizer( texts, ";" );
            while( filenameTokenizer.HasMoreTokens( ) ) {
                item = filenameTokenizer.NextToken( );
                if( !skipEmpty ) {
                    c.Items.Add( item );
                } else if( item.Trim( ).Length != 0 ) {
                    c.Items.Add( item ); 
                }
            }
        }
        #endregion	 
        #endregion
    }
}
