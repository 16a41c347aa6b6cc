/*
 * Provides a WinForms scenario-element dialog that edits one ECG change: base rhythm, extrasystole
 * type and frequency, heart rate, a severity value whose meaning depends on the rhythm, artifacts,
 * pulse, EMD/PEA choice and a start delay. Selecting a rhythm runs UpdateGUIControls, which
 * reloads the heart-rate slider range and default, rebuilds the extrasystole list and reconfigures
 * the severity slider from the EcgUtilFuncs tables for that rhythm index. getAttributes writes the
 * controls as a semicolon-separated string, and UnPackAttributes restores controls from such a
 * string, choosing a parser by the loaded scenario version. setAttributes keeps a snapshot of that
 * string so onCancel can restore it, and getIdentification builds the readable one-line summary.
 * Unpacking must apply the rhythm and run UpdateGUIControls before the other fields, since that
 * call resets sliders and lists to the rhythm's defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace ValdaVo
{
    /// <summary>
    /// The dialog keeps no separate model object: every attribute string is produced from the
    /// controls and every unpack writes straight back into them, so control ranges must be set up
    /// for the current rhythm before any value is assigned.
    /// </summary>
    public class SetECG : ValdaVo.ScenarioElement
	{
       
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.Label minuteLabel;
        private ValdaVo.FormattedNumericUpDown secondUpDown;
        private ValdaVo.FormattedNumericUpDown minuteUpDown;
        private System.Windows.Forms.Label delayLabel;
        private System.Windows.Forms.GroupBox ArtifactsGroup;
        private System.Windows.Forms.CheckBox Hz5060CheckBox;
        private System.Windows.Forms.CheckBox MuscularCheckBox;
        /// <summary>
        /// Options source that setAttributes queries; when it reports no loaded options, the cancel
        /// snapshot is not refreshed. It is assigned in the constructor.
        /// </summary>
        ECGOptionsLoader ecgChannel = null;
        private System.Windows.Forms.ListBox RhythmChoice;
        private System.Windows.Forms.GroupBox HeartRateGroup;
        /// <summary>
        /// Holds either a heart rate in beats per minute or, for rhythms with an allowed-rates
        /// list, an index into that list. UpdateGUIControls decides which by resetting Minimum and
        /// Maximum, so Value is only meaningful when read through the EcgUtil helpers with the
        /// current rhythm index.
        /// </summary>
        private System.Windows.Forms.TrackBar HeartRateChoice;
        private System.Windows.Forms.GroupBox ExtraSystoleGroup;
        private System.Windows.Forms.GroupBox RhythmGroup;
        private System.Windows.Forms.GroupBox ExtraSysFreqGroup;
        /// <summary>
        /// Extrasystole frequency slider. The constructor sets its range to 10..100. While
        /// ExtraSysNoChange is checked it is disabled and getAttributes writes "-" instead of its
        /// value.
        /// </summary>
        private System.Windows.Forms.TrackBar ExtrasystoleFrequency;
        private System.Windows.Forms.Label HeartRateTxt;
        private System.Windows.Forms.ListBox ExtraSystChoice;
        /// <summary>
        /// Its meaning follows the rhythm: asystole variant, flutter conduction or AV-block ratio
        /// (1 to 3), VF amplitude (20 to 300), or a hidden value for other rhythms.
        /// updateSeverityControls resets range and default on every rhythm change.
        /// </summary>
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
        /// <summary>
        /// When checked, getAttributes writes "-" in place of a frequency, and UnPackAttributes3X
        /// reads "-" back as this box checked with the frequency slider disabled.
        /// </summary>
        private System.Windows.Forms.CheckBox ExtraSysNoChange;
        private System.Windows.Forms.Label ExtrasystoleFrequencyText;
        /// <summary>
        /// Lookup tables indexed by the RhythmChoice row position. It is created before the rhythm
        /// list is filled, because selecting row 0 there fires handlers that query it.
        /// </summary>
        private EcgUtilFuncs EcgUtil;

        private void setMoldECG(String basicRhythm, String QRStype, String prematureComplex,
                                      int PVCRate, bool electricalArtifacts, bool muscularArtifacts, bool emdPEA)
        {
            // This method is not really used - just kept in as a reminder of older mold code.

            double arrhythmiaAmp = 1.0;
            double prematureAmp = 0.0;
            int prematureNs = 0;
            double prematureRate = 0.0;
            double prematureOn = 0.0;
            double omenAmp = 0.0;
            int omenNs = 0;
            double artefactsAmp = 0.0;
            int artefactsNs = 0;
            String arrhythmiaStr = "";
            String arrhythmiaCode = "";

            // Build up the arrhythmia string.

            if (basicRhythm == "Sinus")
            {
                if (QRStype == "A") arrhythmiaCode = "sinus";              // Sinus
                else if (QRStype == "B") arrhythmiaCode = "sinusIschaemia";    // Sinus Ischaemia
                else if (QRStype == "C") arrhythmiaCode = "sinusAMIAnterior"; // Sinus AMI
                else if (QRStype == "D") arrhythmiaCode = "sinusLBBB";    // Sinus LBBB+LAD
                else if (QRStype == "E") arrhythmiaCode = "sinusLBBB";       // Sinus LBBB-LAD
                else if (QRStype == "F") arrhythmiaCode = "sinusRBBB";    // Sinus RBBB+RAD
                else if (QRStype == "G") arrhythmiaCode = "sinusRBBB";       // Sinus RBBB-RAD
            }
            else if (basicRhythm == "A. tach.") arrhythmiaCode = "svt";// Atrial tachycardia
            else if (basicRhythm == "A. flutt.") arrhythmiaCode = "aFlutter";// Atrial flutter
            else if (basicRhythm == "A. fib.") arrhythmiaCode = "aFib";		// Atrial fibrillation
            else if (basicRhythm == "Junct.") arrhythmiaCode = "ectopicAtrial";// Junctional
            else if (basicRhythm == "Idiov.") arrhythmiaCode = "asystoleIdeoventricular";// Idioventricular
            else if (basicRhythm == "V.tach") arrhythmiaCode = "vt";		// Ventricular tachycardia
            else if (basicRhythm == "Torsade de Pointes") arrhythmiaCode = "torsadeDePoint"; //Torsade de Pointes
            else if (basicRhythm == "V.fibr. very coarse") { arrhythmiaCode = "vf"; arrhythmiaAmp = 5.0; } // Ventricular fibrillation very coarse
            else if (basicRhythm == "V.fibr. coarse ") { arrhythmiaCode = "vf"; arrhythmiaAmp = 4.0; }// Ventricular fibrillation coarse
            else if (basicRhythm == "V.fibr.") { arrhythmiaCode = "vf"; arrhythmiaAmp = 3.0; }// Ventricular fibrillation
            else if (basicRhythm == "V.fibr. fine ") { arrhythmiaCode = "vf"; arrhythmiaAmp = 2.0; }// Ventricular fibrillation fine
            else if (basicRhythm == "V.fibr. very fine ") { arrhythmiaCode = "vf"; arrhythmiaAmp = 1.0; }// Ventricular fibrillation very fine
            else if (basicRhythm == "Asystole") arrhythmiaCode = "asystole";	// Asystole
            else if (basicRhythm == "Agonal rhythm") arrhythmiaCode = "asystoleIdeoventricular"; // Agonal Rhythm
            else if (basicRhythm == "Ventr. standstill") arrhythmiaCode = "asystoleVentricular"; // Ventricular standstill
            else if (basicRhythm == "1o AVB") arrhythmiaCode = "avBlock1";	// AV Block Type I
            else if (basicRhythm == "2o AVB Type-I") arrhythmiaCode = "avBlock2I";	// AV Block Type II-I
            else if (basicRhythm == "2o AVB Type-2") arrhythmiaCode = "avBlock2II";	// AV Block Type II-2
            else if (basicRhythm == "3o AVB") arrhythmiaCode = "avBlock3";	// AV Block Type III
            else if (basicRhythm == "Pacemaker Atr.") arrhythmiaCode = "pacerDDD";	// Pacemaker Atrial
            else if (basicRhythm == "Pacem. AV-seq.") arrhythmiaCode = "pacerDDD";// Pacemaker AV sequential
            else if (basicRhythm == "Pacemaker LOC ") arrhythmiaCode = "pacerVVIMalefunction";// Pacemaker LOC
            else if (basicRhythm == "Pacemaker No Ps") arrhythmiaCode = "pacerVVI";// Pacemaker No P-waves
            else if (basicRhythm == "Pacemaker P=90 Q=80") arrhythmiaCode = "pacerVVI";// Pacemaker P=90 Q=80
            else if (basicRhythm == "Pacemaker P=90 Q=100") arrhythmiaCode = "pacerVVI";// Pacemaker P=90 Q=100
            else if (basicRhythm == "Pacemaker A.fib") arrhythmiaCode = "pacerVVI";// Pacemaker A.fib
            else { /*do nothing*/}
            arrhythmiaStr = arrhythmiaCode;


            // Premature complexes.

            if (prematureComplex == "" || prematureComplex == " ")
            {
                prematureAmp = 0.0;
                prematureNs = 0;
                prematureOn = 0;
                prematureRate = 0.0;
                omenAmp = 0.0;
                omenNs = 0;
            }
            else if (prematureComplex == "Unifocal PVC")
            {
                prematureOn = 0;
                if (PVCRate == 999)
                {
                    prematureAmp = 1.0;
                    prematureNs = 1;
                }
                else
                {
                    prematureAmp = PVCRate / 60.0;
                    prematureNs = 1;
                }
            }
            else if (prematureComplex == "PJC")
            {
                if (PVCRate == 999)
                {
                    omenAmp = 1.0;
                    omenNs = 1;
                }
                else
                {
                    omenAmp = PVCRate / 60.0;
                    omenNs = 1;
                }
            }
            else if (prematureComplex == "PVC RonT")
            {
                prematureOn = 1;
                if (PVCRate == 999)
                {
                    prematureAmp = 1.0;
                    prematureNs = 1;
                }
                else
                {
                    prematureAmp = PVCRate / 60.0;
                    prematureNs = 1;
                }
            }
            else if (prematureComplex == "Coupled PVC")
            {
                prematureOn = 0;
                if (PVCRate == 999)
                {
                    prematureAmp = 1.0;
                    prematureRate = 1.0;
                    prematureNs = 1;
                }
                else
                {
                    prematureAmp = PVCRate / 60.0;
                    prematureRate = 1.0;
                    prematureNs = 1;
                }
            }
            else { /* Do nothing */ }

            // Artifacts.

            if (electricalArtifacts)
            {
                artefactsNs = 20;
                artefactsAmp = -0.10;
            }
            else if (muscularArtifacts)
            {
                artefactsNs = 10;
                artefactsAmp = -0.05;
            }
            else
            {
                artefactsNs = 0;
                artefactsAmp = 0.0;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
       
        /// <summary>
        /// Order matters here. InitializeComponent wires RhythmChoice_SelectedIndexChanged, so the
        /// SelectedIndex assignment after the list is filled runs UpdateGUIControls and configures
        /// every slider and list for the first rhythm before the dialog is shown.
        /// </summary>
        public SetECG(ECGOptionsLoader hcf)
        {
            EcgUtil = new EcgUtilFuncs();

            OKButton.Name = "OKButton";
            theCancelButton.Name = "theCancelButton";

            ecgChannel = hcf;

            InitializeComponent();
            InitializeEventHandling();

            #region ECG Client

            // Each row is added in EcgUtil index order, so a row position equals the rhythm index
            // that getAttributes, getIdentification and getCurrentEcgIndex pass back to EcgUtil.
            RhythmChoice.Items.Clear();
            for (int ecgIndex = 0; ecgIndex < EcgUtil.numberEcgs(); ecgIndex++)
            {
                RhythmChoice.Items.Add((object)(Params.resTranslate(EcgUtil.getEcgDesc(ecgIndex))));
            }
            RhythmChoice.SelectedIndex = 0;
            #endregion

            // The range is set after the first UpdateGUIControls run. Nothing later in this class
            // changes it, so 10..100 is the clamp range the 2.x table mapping and the 3.x range
            // check rely on.
            ExtrasystoleFrequency.Minimum = 10;
            ExtrasystoleFrequency.Maximum = 100;

            AdjustLayout();
            // Set after AdjustLayout so that this fixed position is the final one.
            PulseEnabled.Location = new Point(450, 120);

            // Runs last so the translated texts replace the ones applied from resources in
            // InitializeComponent.
            TranslateGUIstrings();
        }

        private SetECG()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never creates the components container, so it stays null and
            // only the base class disposal does any work.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetECG));
			
          this.ArtifactsGroup = new System.Windows.Forms.GroupBox();
          this.Hz5060CheckBox = new System.Windows.Forms.CheckBox();
          this.MuscularCheckBox = new System.Windows.Forms.CheckBox();
          this.secondLabel = new System.Windows.Forms.Label();
          this.minuteLabel = new System.Windows.Forms.Label();
          this.secondUpDown = new ValdaVo.FormattedNumericUpDown();
          this.minuteUpDown = new ValdaVo.FormattedNumericUpDown();
          this.delayLabel = new System.Windows.Forms.Label();
          this.HeartRateGroup = new System.Windows.Forms.GroupBox();
          this.HeartRateTxt = new System.Windows.Forms.Label();
          this.label3 = new System.Windows.Forms.Label();
          this.label4 = new System.Windows.Forms.Label();
          this.HeartRateChoice = new System.Windows.Forms.TrackBar();
          this.ExtraSystoleGroup = new System.Windows.Forms.GroupBox();
          this.ExtraSystChoice = new System.Windows.Forms.ListBox();
          this.RhythmGroup = new System.Windows.Forms.GroupBox();
          this.RhythmChoice = new System.Windows.Forms.ListBox();
          this.SeverityGroup = new System.Windows.Forms.GroupBox();
          this.severityMidLabel = new System.Windows.Forms.Label();
          this.severityHighLabel = new System.Windows.Forms.Label();
          this.severityLowLabel = new System.Windows.Forms.Label();
          this.SeveritySlider = new System.Windows.Forms.TrackBar();
          this.ExtraSysFreqGroup = new System.Windows.Forms.GroupBox();
          this.label1 = new System.Windows.Forms.Label();
          this.label2 = new System.Windows.Forms.Label();
          this.ExtrasystoleFrequency = new System.Windows.Forms.TrackBar();
          this.ExtraSysNoChange = new System.Windows.Forms.CheckBox();
          this.PulseEnabled = new System.Windows.Forms.CheckBox();
          this.groupBoxPEAEMD = new System.Windows.Forms.GroupBox();
          this.radioBtnPEApea = new System.Windows.Forms.RadioButton();
          this.radioBtnPEAnoPEA = new System.Windows.Forms.RadioButton();
          this.radioBtnPEAnoChange = new System.Windows.Forms.RadioButton();
          this.ExtrasystoleFrequencyText = new System.Windows.Forms.Label();
          this.contentPanel.SuspendLayout();
          this.ArtifactsGroup.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).BeginInit();
          this.HeartRateGroup.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.HeartRateChoice)).BeginInit();
          this.ExtraSystoleGroup.SuspendLayout();
          this.RhythmGroup.SuspendLayout();
          this.SeverityGroup.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.SeveritySlider)).BeginInit();
          this.ExtraSysFreqGroup.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.ExtrasystoleFrequency)).BeginInit();
          this.groupBoxPEAEMD.SuspendLayout();
          this.SuspendLayout();
          this.contentPanel.Controls.Add(this.groupBoxPEAEMD);
          this.contentPanel.Controls.Add(this.ExtraSysFreqGroup);
          this.contentPanel.Controls.Add(this.SeverityGroup);
          this.contentPanel.Controls.Add(this.RhythmGroup);
          this.contentPanel.Controls.Add(this.ExtraSystoleGroup);
          this.contentPanel.Controls.Add(this.HeartRateGroup);
          this.contentPanel.Controls.Add(this.secondLabel);
          this.contentPanel.Controls.Add(this.minuteLabel);
          this.contentPanel.Controls.Add(this.secondUpDown);
          this.contentPanel.Controls.Add(this.minuteUpDown);
          this.contentPanel.Controls.Add(this.delayLabel);
          this.contentPanel.Controls.Add(this.ArtifactsGroup);
          this.contentPanel.Controls.Add(this.PulseEnabled);
          resources.ApplyResources(this.contentPanel, "contentPanel");
          resources.ApplyResources(this.bottomPanel, "bottomPanel");
          resources.ApplyResources(this.testButton, "testButton");
          resources.ApplyResources(this.OKButton, "OKButton");
          resources.ApplyResources(this.theCancelButton, "theCancelButton");
          this.ArtifactsGroup.Controls.Add(this.Hz5060CheckBox);
          this.ArtifactsGroup.Controls.Add(this.MuscularCheckBox);
          resources.ApplyResources(this.ArtifactsGroup, "ArtifactsGroup");
          this.ArtifactsGroup.Name = "ArtifactsGroup";
          this.ArtifactsGroup.TabStop = false;
          resources.ApplyResources(this.Hz5060CheckBox, "Hz5060CheckBox");
          this.Hz5060CheckBox.Name = "Hz5060CheckBox";
          this.Hz5060CheckBox.CheckedChanged += new System.EventHandler(this.OnHz5060CheckChanged);
          resources.ApplyResources(this.MuscularCheckBox, "MuscularCheckBox");
          this.MuscularCheckBox.Name = "MuscularCheckBox";
          this.MuscularCheckBox.CheckedChanged += new System.EventHandler(this.OnMuscularCheckChanged);
          resources.ApplyResources(this.secondLabel, "secondLabel");
          this.secondLabel.Name = "secondLabel";
          resources.ApplyResources(this.minuteLabel, "minuteLabel");
          this.minuteLabel.Name = "minuteLabel";
          resources.ApplyResources(this.secondUpDown, "secondUpDown");
          this.secondUpDown.Maximum = new System.Decimal(new int[] {
                                                                       59,
                                                                       0,
                                                                       0,
                                                                       0});
          this.secondUpDown.Name = "secondUpDown";
          resources.ApplyResources(this.minuteUpDown, "minuteUpDown");
          this.minuteUpDown.Maximum = new System.Decimal(new int[] {
                                                                       999,
                                                                       0,
                                                                       0,
                                                                       0});
          this.minuteUpDown.Name = "minuteUpDown";
          resources.ApplyResources(this.delayLabel, "delayLabel");
          this.delayLabel.Name = "delayLabel";
          
          this.HeartRateGroup.Controls.Add(this.HeartRateTxt);
          this.HeartRateGroup.Controls.Add(this.label3);
          this.HeartRateGroup.Controls.Add(this.label4);
          this.HeartRateGroup.Controls.Add(this.HeartRateChoice);
          resources.ApplyResources(this.HeartRateGroup, "HeartRateGroup");
          this.HeartRateGroup.Name = "HeartRateGroup";
          this.HeartRateGroup.TabStop = false;
          // 
          // HeartRateTxt
          // 
          resources.ApplyResources(this.HeartRateTxt, "HeartRateTxt");
          this.HeartRateTxt.Name = "HeartRateTxt";
          // 
          // label3
          // 
          resources.ApplyResources(this.label3, "label3");
          this.label3.Name = "label3";
          // 
          // label4
          // 
          resources.ApplyResources(this.label4, "label4");
          this.label4.Name = "label4";
          // 
          // HeartRateChoice
          // 
          resources.ApplyResources(this.HeartRateChoice, "HeartRateChoice");
          this.HeartRateChoice.Name = "HeartRateChoice";
          this.HeartRateChoice.TickFrequency = 0;
          this.HeartRateChoice.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
          this.HeartRateChoice.Scroll += new System.EventHandler(this.HeartRateChoice_Scroll);
          // 
          // ExtraSystoleGroup
          // 
          this.ExtraSystoleGroup.Controls.Add(this.ExtraSystChoice);
          resources.ApplyResources(this.ExtraSystoleGroup, "ExtraSystoleGroup");
          this.ExtraSystoleGroup.Name = "ExtraSystoleGroup";
          this.ExtraSystoleGroup.TabStop = false;
          // 
          // ExtraSystChoice
          // 
          resources.ApplyResources(this.ExtraSystChoice, "ExtraSystChoice");
          this.ExtraSystChoice.Name = "ExtraSystChoice";
          this.ExtraSystChoice.SelectedIndexChanged += new System.EventHandler(ExtraSystChoice_SelectedIndexChanged);
          // 
          // RhythmGroup
          // 
          this.RhythmGroup.Controls.Add(this.RhythmChoice);
          resources.ApplyResources(this.RhythmGroup, "RhythmGroup");
          this.RhythmGroup.Name = "RhythmGroup";
          this.RhythmGroup.TabStop = false;
          // 
          // RhythmChoice
          // 
          resources.ApplyResources(this.RhythmChoice, "RhythmChoice");
          this.RhythmChoice.Name = "RhythmChoice";
          this.RhythmChoice.SelectedIndexChanged += new System.EventHandler(RhythmChoice_SelectedIndexChanged);
          // 
          // SeverityGroup
          // 
          this.SeverityGroup.Controls.Add(this.severityMidLabel);
          this.SeverityGroup.Controls.Add(this.severityHighLabel);
          this.SeverityGroup.Controls.Add(this.severityLowLabel);
          this.SeverityGroup.Controls.Add(this.SeveritySlider);
          resources.ApplyResources(this.SeverityGroup, "SeverityGroup");
          this.SeverityGroup.Name = "SeverityGroup";
          this.SeverityGroup.TabStop = false;
          // 
          // severityMidLabel
          // 
          resources.ApplyResources(this.severityMidLabel, "severityMidLabel");
          this.severityMidLabel.Name = "severityMidLabel";
          // 
          // severityHighLabel
          // 
          resources.ApplyResources(this.severityHighLabel, "severityHighLabel");
          this.severityHighLabel.Name = "severityHighLabel";
          // 
          // severityLowLabel
          // 
          resources.ApplyResources(this.severityLowLabel, "severityLowLabel");
          this.severityLowLabel.Name = "severityLowLabel";
          // 
          // SeveritySlider
          // 
          resources.ApplyResources(this.SeveritySlider, "SeveritySlider");
          this.SeveritySlider.LargeChange = 1;
          this.SeveritySlider.Maximum = 2;
          this.SeveritySlider.Name = "SeveritySlider";
          this.SeveritySlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
          this.SeveritySlider.Scroll += new System.EventHandler(this.SeveritySlider_Scroll);
          // 
          // ExtraSysFreqGroup
          // 
          this.ExtraSysFreqGroup.Controls.Add(this.ExtrasystoleFrequencyText);
          this.ExtraSysFreqGroup.Controls.Add(this.label1);
          this.ExtraSysFreqGroup.Controls.Add(this.label2);
          this.ExtraSysFreqGroup.Controls.Add(this.ExtrasystoleFrequency);
          this.ExtraSysFreqGroup.Controls.Add(this.ExtraSysNoChange);
          resources.ApplyResources(this.ExtraSysFreqGroup, "ExtraSysFreqGroup");
          this.ExtraSysFreqGroup.Name = "ExtraSysFreqGroup";
          this.ExtraSysFreqGroup.TabStop = false;
          // 
          // label1
          // 
          resources.ApplyResources(this.label1, "label1");
          this.label1.Name = "label1";
          // 
          // label2
          // 
          resources.ApplyResources(this.label2, "label2");
          this.label2.Name = "label2";
          // 
          // ExtrasystoleFrequency
          // 
          resources.ApplyResources(this.ExtrasystoleFrequency, "ExtrasystoleFrequency");
          this.ExtrasystoleFrequency.Name = "ExtrasystoleFrequency";
          this.ExtrasystoleFrequency.TickFrequency = 0;
          this.ExtrasystoleFrequency.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
          this.ExtrasystoleFrequency.ValueChanged += new System.EventHandler(this.ExtrasystoleFrequency_ValueChanged);
          // 
          // ExtraSysNoChange
          // 
          resources.ApplyResources(this.ExtraSysNoChange, "ExtraSysNoChange");
          this.ExtraSysNoChange.Name = "ExtraSysNoChange";
          this.ExtraSysNoChange.CheckedChanged += new System.EventHandler(this.ExtraSysNoChange_CheckedChanged);
          // 
          // PulseEnabled
          // 
          resources.ApplyResources(this.PulseEnabled, "PulseEnabled");
          this.PulseEnabled.Name = "PulseEnabled";
          // 
          // groupBoxPEAEMD
          // 
          this.groupBoxPEAEMD.Controls.Add(this.radioBtnPEApea);
          this.groupBoxPEAEMD.Controls.Add(this.radioBtnPEAnoPEA);
          this.groupBoxPEAEMD.Controls.Add(this.radioBtnPEAnoChange);
          resources.ApplyResources(this.groupBoxPEAEMD, "groupBoxPEAEMD");
          this.groupBoxPEAEMD.Name = "groupBoxPEAEMD";
          this.groupBoxPEAEMD.TabStop = false;
          // 
          // radioBtnPEApea
          // 
          resources.ApplyResources(this.radioBtnPEApea, "radioBtnPEApea");
          this.radioBtnPEApea.Name = "radioBtnPEApea";
          // 
          // radioBtnPEAnoPEA
          // 
          resources.ApplyResources(this.radioBtnPEAnoPEA, "radioBtnPEAnoPEA");
          this.radioBtnPEAnoPEA.Name = "radioBtnPEAnoPEA";
          // 
          // radioBtnPEAnoChange
          // 
          this.radioBtnPEAnoChange.Checked = true;
          resources.ApplyResources(this.radioBtnPEAnoChange, "radioBtnPEAnoChange");
          this.radioBtnPEAnoChange.Name = "radioBtnPEAnoChange";
          this.radioBtnPEAnoChange.TabStop = true;
          // 
          // ExtrasystoleFrequencyText
          // 
          resources.ApplyResources(this.ExtrasystoleFrequencyText, "ExtrasystoleFrequencyText");
          this.ExtrasystoleFrequencyText.Name = "ExtrasystoleFrequencyText";
          // 
          // SetECG
          // 
          resources.ApplyResources(this, "$this");
          this.Name = "SetECG";
          this.Load += new System.EventHandler(this.SetECG_Load);
          this.contentPanel.ResumeLayout(false);
          this.ArtifactsGroup.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.secondUpDown)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.minuteUpDown)).EndInit();
          this.HeartRateGroup.ResumeLayout(false);
          this.HeartRateGroup.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.HeartRateChoice)).EndInit();
          this.ExtraSystoleGroup.ResumeLayout(false);
          this.RhythmGroup.ResumeLayout(false);
          this.SeverityGroup.ResumeLayout(false);
          this.SeverityGroup.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.SeveritySlider)).EndInit();
          this.ExtraSysFreqGroup.ResumeLayout(false);
          this.ExtraSysFreqGroup.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.ExtrasystoleFrequency)).EndInit();
          this.groupBoxPEAEMD.ResumeLayout(false);
          this.ResumeLayout(false);
        
        }
        #endregion
        
        public override bool isEventType()
        {
            return false;
        }

        /// <summary>
        /// Picks the parser from the scenario file version: 3.1 and later use the current format,
        /// while 3.0, 2.x and the 1.0 SimBaby files use the older token order. Older ValdaVo files
        /// and versions above 3 only show a message and change nothing.
        /// </summary>
        public override void UnPackAttributes(String attributes)
        {
            /**
             * Anything new here should probably go in a
             * new PackDataEvent class instead, packing everything
             * is conflicting with new simulators not using all
             * features.
             */
            
           
            if(attributes == null)
            {
                // A null string is handled as empty. The 2.x parser then falls back to
                // Params.LAST_ECG_ATTRIBUTES. The 3.x parser finds no tokens and only runs
                // UpdateGUIControls, which leaves the rhythm defaults in place.
                attributes = "";
            }

            /**
             * If the version is 3.2 or higher OR 3.1 use new unpackAttribute3X function
             */
            if(RuntimeModeController.CurrentScenarioVersionMajor() == 3 && 
               RuntimeModeController.CurrentScenarioVersionMinor() >= 2)
            {
                UnPackAttributes3X(attributes);
            }
            else if(RuntimeModeController.CurrentScenarioVersionMajor() == 3 && 
                RuntimeModeController.CurrentScenarioVersionMinor() == 1)
            {
                UnPackAttributes3X(attributes);
            }
            else if(RuntimeModeController.CurrentScenarioVersionMajor() == 3 && 
              RuntimeModeController.CurrentScenarioVersionMinor() == 0)
            {
                UnPackAttributes2X(attributes);
            }
            else if(RuntimeModeController.CurrentScenarioVersionMajor() == 2)
            {
                UnPackAttributes2X(attributes);
            }
            else if(RuntimeModeController.CurrentScenarioVersionMajor() == 1 && 
                    RuntimeModeController.CurrentScenarioVersionMinor() == 0 && 
                    RuntimeModeController.IsSimBabyMode())
            {
                UnPackAttributes2X(attributes);
            }
            else if(RuntimeModeController.CurrentScenarioVersionMajor() < 2 &&
                RuntimeModeController.IsValdaVoMode())
            {
                // Only a message appears and the controls keep their values. A version that
                // matches no branch, such as a 1.x file outside SimBaby and ValdaVo modes, changes
                // nothing and shows nothing.
                MessageBox.Show(Params.resTranslate("OlderThan2xText"));
            }
            else if(RuntimeModeController.CurrentScenarioVersionMajor() > 3)
            {
                MessageBox.Show(Params.resTranslate("BackToFutureText"));
            }
        }

        /// <summary>
        /// Stores the current controls as the string onCancel will restore. When the options source
        /// reports nothing loaded, only a console line is written and any earlier snapshot stays.
        /// </summary>
        public override void setAttributes()
        {
            if (!ecgChannel.IsECGOptionsLoaded())
            {
                System.Console.WriteLine("SetWatingRhythm.setAttributes: No contact with HeartSim Host exception.");
            }
            else
            {
                theCancelAttributes = getAttributes();
            }
        }

        /// <summary>
        /// Writes ten semicolon-terminated fields in the order UnPackAttributes3X reads them:
        /// rhythm type, extrasystole system name, frequency or "-", heart rate, severity, artifact
        /// (M, E or -), pulse (P or -), delay minutes, delay seconds and EMD/PEA (P, p or -). For
        /// example, VF with the frequency left unchanged, muscular artifacts, no pulse, a 1 min 30
        /// s delay and PEA unchanged ends in ";-;&lt;rate&gt;;150;M;-;1;30;-;".
        /// </summary>
        public override string getAttributes()
        {
            string res = "";
            if (RhythmChoice.SelectedIndex != -1)
            {
                res += EcgUtil.getEcgType(RhythmChoice.SelectedIndex) + ";";
            }
            else
            {
                // A missing rhythm is written as a single space so that every later field keeps
                // its position.
                res += " ;";
            }

            if (ExtraSystChoice.SelectedIndex != -1)
            {
                res += EcgUtil.getVesSvesSystemName(
                    (ExtraSystChoice.SelectedItem as EcgUtilFuncs.ListBoxItemExtraSys).type) + ";";
            }
            else
            {
                // With no extrasystole row selected, the no-extrasystole type's system name is
                // written, so this field is never empty.
                res += EcgUtil.getVesSvesSystemName(EcgVesSvesType.noVesSves) + ";";
            }


            if (ExtraSysNoChange.Checked) res += "-;";
            else res += ExtrasystoleFrequency.Value + ";";

            // The slider value is passed through getAllowedIntValue with the current rhythm index,
            // so the stored number is not always the raw slider position. When the rhythm has an
            // allowed-rates list, UnPackAttributes3X turns it back into a slider value with
            // getAllowedHrIndex.
            res += EcgUtil.getAllowedIntValue(getCurrentEcgIndex(), HeartRateChoice.Value)
                 +";" + SeveritySlider.Value + ";";

            // Muscular is checked first. The two CheckedChanged handlers normally keep at most one
            // of the boxes checked anyway.
            if (MuscularCheckBox.Checked) res += "M;";
            else if (Hz5060CheckBox.Checked) res += "E;";
            else res += "-;";

            if (PulseEnabled.Checked) res += "P;";
            else res += "-;";

            res += minuteUpDown.Value.ToString() + ";" + secondUpDown.Value.ToString() + ";";

            // If none of the three radio buttons is checked, nothing is appended here and the
            // string has nine fields.
            if (radioBtnPEApea.Checked) res += "P;";
            else if (radioBtnPEAnoPEA.Checked) res += "p;";
            else if (radioBtnPEAnoChange.Checked) res += "-;";
            return res;
        }

        public override string getAssociatedCode() 
        {
            return " ";
        }

        /// <summary>
        /// Builds the readable summary: the rhythm text and rate, the extrasystoles, artifacts, PEA
        /// choice and delay. A long result is split with a marker after the first colon.
        /// </summary>
        public override string getIdentification()
        {
            string result = "";

            if (RhythmChoice.SelectedIndex != -1)
            {
                result += EcgUtil.getEcgDesc(RhythmChoice.SelectedIndex);

                // Add the different Asystole - P-waves - Agonal labels to the IdString.
                if (EcgUtil.getEcgType(RhythmChoice.SelectedIndex) == "asystole")
                {
                    // For asystole the variant label replaces the description, because this is an
                    // assignment and not an append. The text is then only the translated variant
                    // label followed by ": ".
                    if (SeveritySlider.Value == 1)      result = Params.resTranslate("Asystole");
                    else if (SeveritySlider.Value == 2) result = Params.resTranslate("P-waves");
                    else if (SeveritySlider.Value == 3) result = Params.resTranslate("AgonalText");
                }

                result += ": ";
            }
            else
            {
                result += Params.resTranslate("NoRhythmText");
            }

            // Add the heart rate to the identification string.
            if (RhythmChoice.SelectedIndex != -1)
            {
                // Flutter shows a ventricular rate taken from the conduction setting. Severity 1,
                // 2 and 3 give 75, 100 and 150, matching the 75/4:1, 100/3:1 and 150/2:1 labels
                // set in updateSeverityControls.
                if (EcgUtil.getEcgType(RhythmChoice.SelectedIndex) == "aFlutter")
                {
                    if (SeveritySlider.Value == 1) result += "75";
                    else if (SeveritySlider.Value == 2) result += "100";
                    else if (SeveritySlider.Value == 3) result += "150";
                }
                else if (EcgUtil.getEcgType(RhythmChoice.SelectedIndex) == "avBlock2I" ||
                         EcgUtil.getEcgType(RhythmChoice.SelectedIndex) == "avBlock2II")
                {
                    // Second-degree AV blocks show the ratio label for the current severity. For
                    // example, avBlock2II with severity 2 appends "3:2", the middle label set in
                    // updateSeverityControls.
                    switch (SeveritySlider.Value)
                    {
                        case 1: result += severityLowLabel.Text; break;
                        case 2: result += severityMidLabel.Text; break;
                        case 3: result += severityHighLabel.Text; break;
                    }
                }
                else
                {
                    // Other rhythms turn the slider value, which may be a list index, into its
                    // display rate string.
                    result += EcgUtil.getAllowedHrStringValue(RhythmChoice.SelectedIndex, HeartRateChoice.Value);
                }
            }
            else
            {
                // With no rhythm row selected, the raw slider value is shown.
                result += HeartRateChoice.Value.ToString();
            }
           
            String theUnit = "";
            theUnit = EcgUtil.getAllowedUnitText(RhythmChoice.SelectedIndex);

            // The translated beats-per-minute unit is added only when the rhythm's unit text is
            // "rpm". Any other unit adds nothing.
            if (theUnit == "rpm") result += " " + Params.resTranslate("beatsPerMinuteText");



            // Add the extrasystole frequency to the identification string.
            if ((ExtraSystChoice.SelectedIndex != -1) && (ExtraSystChoice.SelectedIndex != 0))
            {
                // Row 0 of the extrasystole list is taken as no extrasystole and is skipped. A
                // checked no-change box leaves only a space after the colon.
                result += ", ";
                result += ExtraSystChoice.SelectedItem.ToString() + ":";
                if (ExtraSysNoChange.Checked) result += " ";
                else result += ExtrasystoleFrequency.Value.ToString();
            }
            

            // Add any artefacts to the IdString.
            result += MuscularCheckBox.Checked ? ", "+Params.resTranslate("muscularText") : "";
            // The artifact boxes are mutually exclusive, so normally at most one of these two
            // texts appears.
            result += Hz5060CheckBox.Checked ? ", "+Params.resTranslate("eaText"): "";

            // Add whether or not to allow the PEA pulse.
            result += radioBtnPEApea.Checked   ? ", "+Params.resTranslate("EmdPeaFrameTextOn"): "";
            // A PEA text is added only for the two explicit choices. The no-change radio button
            // adds nothing.
            result += radioBtnPEAnoPEA.Checked ? ", "+Params.resTranslate("EmdPeaFrameTextOff"): "";
 
            // Add the delay time.
            if ((minuteUpDown.Value != 0) || (secondUpDown.Value != 0))
            {
                // The delay is shown only when it is non-zero. For example, 5 min 7 s appends ",
                // <delay text>: 05 <minute text> 07 <second text>".
                result =  result+ ", "+Params.resTranslate("delayActionText")+": ";
                // Add a '0' before the minute if it's less than 10.
                if (minuteUpDown.Value < 10) result += "0";
                result = result+minuteUpDown.Value + " "+Params.resTranslate("minuteText")+" ";
                // Add a '0' before the seconds if it's less than 10.
                if (secondUpDown.Value < 10) result+= "0";
                result= result+secondUpDown.Value + " "+Params.resTranslate("secText");
            }

            // Format the text string.
            String part1; String part2;

            // Above 45 characters the marker "§ " is put after the first colon. "Sinus: 80 ..."
            // becomes "Sinus:§  80 ...". If there is no colon, IndexOf returns -1, so the marker
            // goes in front of the whole unchanged string.
            if (result.Length > 45)
            {
                part1 = result.Substring(0, result.IndexOf(":") + 1) + "§ ";
                part2 = result.Substring(result.IndexOf(":") + 1);
                return part1 + part2;
            }
            else return result;
        }

        protected override void onCancel()
        {
            // Restores the controls from the snapshot taken by setAttributes, using the same
            // version-based dispatch as scenario data.
            UnPackAttributes(theCancelAttributes);
        }

        public override void onExit()
        {
            base.onExit();
        }

        /// <summary>
        /// Replaces control texts with translations. The severity labels and the heart-rate group
        /// title are not set here, because updateSeverityControls and UpdateGUIControls set them
        /// each time the rhythm changes.
        /// </summary>
        private void TranslateGUIstrings()
        {
            ///* ECG Radio Buttons *///
            groupBoxPEAEMD.Text = Params.resTranslate("EmdPeaRadioGroup");
            radioBtnPEAnoChange.Text = Params.resTranslate("NochangeTxt");
            radioBtnPEAnoPEA.Text = Params.resTranslate("EmdPeaRadioOff");
            radioBtnPEApea.Text = Params.resTranslate("EmdPeaRadioOn");
            ExtraSysNoChange.Text = Params.resTranslate("NochangeTxt");
            Hz5060CheckBox.Text = Params.resTranslate("Hz5060labelText");
            MuscularCheckBox.Text = Params.resTranslate("muscularLabelText");
            ///* Labels *///
            this.Text = Params.resTranslate("ecgActionToolText");
            OKButton.Text = Params.resTranslate("labelOkText");
            theCancelButton.Text = Params.resTranslate("labelCancelText");
            RhythmGroup.Text = Params.resTranslate("choiceBasicRhythmText");
            ExtraSystoleGroup.Text = Params.resTranslate("ExtraSystoleText");
            ExtraSysFreqGroup.Text = Params.resTranslate("ExtraSystFreqText");
            ArtifactsGroup.Text = Params.resTranslate("artifactsText");
            delayLabel.Text = Params.resTranslate("delayText");
            secondLabel.Text = Params.resTranslate("secText");
            minuteLabel.Text = Params.resTranslate("minuteText");

        }

        /// <summary>
        /// Reads the fields in the order getAttributes writes them. Every field is optional, so a
        /// shorter string updates only its leading fields. Numeric fields go through Int32.Parse,
        /// which throws FormatException on non-numeric text. Frequency, rate and severity values
        /// outside their slider range are skipped, not clamped.
        /// </summary>
        private void UnPackAttributes3X(string attributes)
        {
            SupportClass.Tokenizer attrTokenizer = new SupportClass.Tokenizer(attributes, ";");
            string strData = "";
            string Rhythm = "";
            
            
            if (attrTokenizer.HasMoreTokens())
            {
                Rhythm = attrTokenizer.NextToken();
                int ecgIndex = EcgUtil.findEcgIndex(Rhythm);
                if (ecgIndex != -1)
                {
                    // A rhythm token that findEcgIndex does not know leaves the current row
                    // selected. UpdateGUIControls still runs for that row.
                    setSelectedText(RhythmChoice, EcgUtil.getEcgDesc(ecgIndex));
                }
            }

            // This must run before the remaining fields. It resets the heart-rate range and
            // default, rebuilds the extrasystole list and resets the severity slider, so running
            // it later would overwrite the values read below.
            UpdateGUIControls();
            
            
            if (attrTokenizer.HasMoreTokens())
            {
                strData = attrTokenizer.NextToken();
                EcgVesSvesType whichVes = EcgUtil.getEcgVesSvesTypeFromSystemName(strData);
                // lastVesSvesType is used here as the no-match result. In that case the selection
                // kept by updateVesSvesListCtrl stays.
                if (whichVes != EcgVesSvesType.lastVesSvesType)
                {
                    string vesSvesName = EcgUtil.getVesSvesName(whichVes);
                    setSelectedText(ExtraSystChoice, Params.resTranslate(vesSvesName));
                }
            }
  
            if (attrTokenizer.HasMoreTokens())
            {
                strData = attrTokenizer.NextToken();
                if (strData.Equals("-"))
                {
                    ExtraSysNoChange.Checked = true;
                    ExtrasystoleFrequency.Enabled = false;
                }
                else
                {
                    ExtraSysNoChange.Checked = false;
                    ExtrasystoleFrequency.Enabled = true;
                    int frequency = Int32.Parse(strData);
                    // A frequency outside 10..100, for example 5, leaves the slider at its earlier
                    // value, while the no-change box stays cleared and the slider stays enabled.
                    if (frequency >= ExtrasystoleFrequency.Minimum && frequency <= ExtrasystoleFrequency.Maximum)
                    {
                        ExtrasystoleFrequency.Value = frequency;
                    }
                }
            }

            if (attrTokenizer.HasMoreTokens())
            {
                strData = attrTokenizer.NextToken();
                int heartRate = Int32.Parse(strData);
                // In ValdaVo mode the stored number is used directly as the slider value. In other
                // modes, when the rhythm uses a list of allowed rates, the stored rate is turned
                // into its index in that list, which is what the slider holds.
                if (RuntimeModeController.IsValdaVoMode())
                {
                    if (heartRate >= HeartRateChoice.Minimum && heartRate <= HeartRateChoice.Maximum)
                    {
                        HeartRateChoice.Value = heartRate;
                        HeartRateTxt.Text = heartRate.ToString();
                    }
                }
                else
                {
                    // For a list-based rhythm, the stored rate becomes its position in the allowed
                    // list. If 120 is the fourth allowed rate, the slider gets 3 and the label
                    // shows the string for that index.
                    int sliderValue = EcgUtil.allowedValuesSet(getCurrentEcgIndex())
                        ? EcgUtil.getAllowedHrIndex(getCurrentEcgIndex(), heartRate)
                        : EcgUtil.getAllowedIntValue(getCurrentEcgIndex(), heartRate);
                    // A converted value outside the slider range is skipped, so the default chosen
                    // by UpdateGUIControls stays.
                    if (sliderValue >= HeartRateChoice.Minimum
                        && sliderValue <= HeartRateChoice.Maximum)
                    {
                        HeartRateChoice.Value = sliderValue;
                        HeartRateTxt.Text = EcgUtil.getAllowedHrStringValue(getCurrentEcgIndex(), 
                            sliderValue);
                    }
                }
            }

            if (attrTokenizer.HasMoreTokens())
            {
                strData = attrTokenizer.NextToken();
                int severity = Int32.Parse(strData);
                if (severity >= SeveritySlider.Minimum && severity <= SeveritySlider.Maximum)
                {
                    SeveritySlider.Value = severity;
                }
                // For asystole, the heart-rate slider is pinned to the variant's fixed rate after
                // the severity is applied. This overrides any rate read from the field before it.
                if (Rhythm == "asystole")
                {
                    SetAsystoleHr(SeveritySlider.Value);
                }
            }
            
            if (attrTokenizer.HasMoreTokens())
            {
                strData = attrTokenizer.NextToken();

                // "M" and "E" check one artifact box and "-" clears both; any other token leaves
                // them as they were.
                if (strData.Equals("M"))
                {
                    MuscularCheckBox.Checked = true;
                    Hz5060CheckBox.Checked = false;
                }
                else if (strData.Equals("E"))
                {
                    Hz5060CheckBox.Checked = true;
                    MuscularCheckBox.Checked = false;
                }
                else if (strData.Equals("-"))
                {
                    Hz5060CheckBox.Checked = false;
                    MuscularCheckBox.Checked = false;
                }
            }

            if (attrTokenizer.HasMoreTokens())
            {
                strData = attrTokenizer.NextToken();
                if (strData.Equals("P"))
                {
                    PulseEnabled.Checked = true;
                }
                else //using '-' to represent a non checked flag
                {
                    PulseEnabled.Checked = false;
                }
            }

            if (attrTokenizer.HasMoreTokens())
            {
                strData = attrTokenizer.NextToken();
                minuteUpDown.Value = (System.Decimal)Int32.Parse(strData);
            }

            if (attrTokenizer.HasMoreTokens())
            {
                strData = attrTokenizer.NextToken();
                secondUpDown.Value = (System.Decimal)Int32.Parse(strData);
            }

            // Any token other than P, p or - leaves the radio selection as it was.
            if (attrTokenizer.HasMoreTokens())
            {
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
        }
        
        /// <summary>
        /// Parses the older token order: muscular flag, electrical flag, EMD/PEA, extrasystole
        /// rate, arrhythmia, QRS type, premature complex, heart rate, an artifact number, delay
        /// minutes and delay seconds. The arrhythmia, QRS type and heart rate together select a map
        /// entry that supplies the base rhythm and severity. The extrasystole rate and heart rate
        /// are collected first and applied only after UpdateGUIControls has reset the controls.
        /// </summary>
        private void UnPackAttributes2X(string attributes)
        {
            // Both artifact boxes are cleared first, because the flags read below can only set
            // them.
            MuscularCheckBox.Checked = false;
            Hz5060CheckBox.Checked = false;
            
            string premature = " "; // Empty string.
            string arrhythmia = " ";
            string qrsType = " ";
            int heartRate = -1;
            int extraSysRate = -1;
            int mapIndex = -1;

            // An empty string reuses the last stored ECG attributes and runs them through the
            // version dispatch again. If that value is null or empty as well, an empty token list
            // is parsed: only the map lookup with blank values, UpdateGUIControls and the "None"
            // extrasystole selection take effect.
            if (attributes == "" && Params.LAST_ECG_ATTRIBUTES != null && Params.LAST_ECG_ATTRIBUTES != "")
                UnPackAttributes(Params.LAST_ECG_ATTRIBUTES);
            else
            {
                SupportClass.Tokenizer attrTokenizer = new SupportClass.Tokenizer(attributes, ";");
                string strData;

                if (attrTokenizer.HasMoreTokens())
                {
                    strData = attrTokenizer.NextToken();
                    // The first token only checks the muscular box when it is "M". Any other text
                    // leaves it cleared.
                    if (strData.Equals("M"))
                    {
                        MuscularCheckBox.Checked = true;
                    }
                    if (attrTokenizer.HasMoreTokens())
                    {
                        strData = attrTokenizer.NextToken();
                        if (strData.Equals("E")) Hz5060CheckBox.Checked = true;
                    }

                    if (attrTokenizer.HasMoreTokens())
                    {
                        strData = attrTokenizer.NextToken();
                        if (strData.Equals("P"))
                        {
                            //this sets the EMD/PEA setting.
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

                    if (attrTokenizer.HasMoreTokens())
                    {
                        strData = attrTokenizer.NextToken();
                        try
                        {
                            // A single space means the frequency is left unchanged, which matches
                            // what the 3.x format writes as "-".
                            if (strData.Equals(" "))
                            {
                                ExtraSysNoChange.Checked = true;
                                ExtrasystoleFrequency.Enabled = false;
                            }
                            else
                            {
                                ExtraSysNoChange.Checked = false;
                                ExtrasystoleFrequency.Enabled = true;
                                if (strData.Equals("bigem."))
                                {
                                    // The old bigeminy token maps to the top of the frequency
                                    // range, 100.
                                    extraSysRate = ExtrasystoleFrequency.Maximum;
                                }
                                else
                                {
                                    extraSysRate = Int32.Parse(strData);
                                    int calcFreq = -1;
                                    // Old rates map to frequency-slider values through this table.
                                    // For example, 10 becomes 30, 30 becomes 80, and an unlisted
                                    // number such as 7 becomes 10.
                                    switch(extraSysRate)
                                    {
                                        case 2: calcFreq = 10; break;     //2:0.08
                                        case 5: calcFreq = 20; break;    //5:0.16
                                        case 10: calcFreq = 30; break;    //10:0.33
                                        case 15: calcFreq = 45; break;    //15:0.5
                                        case 20: calcFreq = 60; break;    //20:0.66
                                        case 30: calcFreq = 80; break;    //30:1.0
                                        default: calcFreq = 10; break;
                                    }
                                    
                                    if(calcFreq > ExtrasystoleFrequency.Maximum)
                                        extraSysRate = ExtrasystoleFrequency.Maximum;
                                    else if(calcFreq < ExtrasystoleFrequency.Minimum)
                                        extraSysRate = ExtrasystoleFrequency.Minimum;
                                    else
                                        extraSysRate = calcFreq;
                                }
                            }
                        }
                        catch (System.ArgumentException ex)
                        {
                            ex.ToString();
                        }
                    }

                    if (attrTokenizer.HasMoreTokens())
                    {
                        arrhythmia = attrTokenizer.NextToken();
                    }
                    if (attrTokenizer.HasMoreTokens())
                    {
                        qrsType = attrTokenizer.NextToken();
                    }
                    if (attrTokenizer.HasMoreTokens())
                    {
                        premature = attrTokenizer.NextToken();
                    }
                    if (attrTokenizer.HasMoreTokens())
                    {
                        strData = attrTokenizer.NextToken();

                        if (strData.Equals(" "))
                        {
                            // A blank rate is kept as -1, which later leaves the rhythm's default
                            // heart rate in place.
                            heartRate = -1;
                        }
                        else
                        {
                            heartRate = Int32.Parse(strData);
                        }
                    }

                    if (attrTokenizer.HasMoreTokens())
                    {
                        string artifactNum = attrTokenizer.NextToken();
                    }
              
                    // delay in minute
                    if (attrTokenizer.HasMoreTokens())
                    {
                        strData = attrTokenizer.NextToken();
                        minuteUpDown.Value = (System.Decimal)Int32.Parse(strData);
                    }

                    // delay in second
                    if (attrTokenizer.HasMoreTokens())
                    {
                        strData = attrTokenizer.NextToken();
                        secondUpDown.Value = (System.Decimal)Int32.Parse(strData);
                    }
                }
                // -1 from getMapIndex means no entry matched. In that case the rhythm row and the
                // severity are not changed by the lookup.
                mapIndex = EcgUtil.getMapIndex(arrhythmia, qrsType, heartRate);
                int rhythmIndex = -1;

                if (mapIndex != -1)
                {
                    rhythmIndex = EcgUtil.findEcgIndex(EcgUtil.getBaseRhythm(mapIndex));
                    setSelectedText(RhythmChoice, EcgUtil.getEcgDesc(rhythmIndex));
                }

                // As in the 3.x parser, this resets the controls to the rhythm's defaults, so only
                // values assigned after it survive.
                UpdateGUIControls();

                if (mapIndex != -1)
                {
                    // An amplitude of -1 is skipped, and so is any value outside the severity
                    // range that updateSeverityControls just set.
                    if (EcgUtil.getAmplitude(mapIndex) != -1)
                    {

                        if (EcgUtil.getAmplitude(mapIndex) >= SeveritySlider.Minimum
                            && EcgUtil.getAmplitude(mapIndex) <= SeveritySlider.Maximum)
                        {
                            SeveritySlider.Value = EcgUtil.getAmplitude(mapIndex);
                            string baseRhythm = EcgUtil.getBaseRhythm(mapIndex);
                            if (baseRhythm == "asystole")
                            {
                                SetAsystoleHr(SeveritySlider.Value);
                            }
                        }
                    }
                }
                EcgVesSvesType whichVes;
                string vesSvesName;

                // Old junctional and atrial premature tokens both select the supraventricular
                // entry, looked up by its system name "SVES".
                if (premature == "PJC" || premature == "PAC")
                {
                    premature = "SVES";
                    whichVes = EcgUtil.getEcgVesSvesTypeFromSystemName(premature);
                    vesSvesName = EcgUtil.getVesSvesName(whichVes);
                    setSelectedText(ExtraSystChoice, vesSvesName);
                }
                else if (premature == "" || premature == " ")
                {
                    // A blank premature token selects the row whose text is "None".
                    premature = "None";
                    setSelectedText(ExtraSystChoice, premature);
                }
                else if (premature == "Multifocal PVC")
                {
                    // No longer a displayed choice.
                    premature = "Unifocal PVC";
                    setSelectedText(ExtraSystChoice, premature);
                }
                else
                {
                    // Any other token is looked up by system name. If setSelectedText finds no
                    // matching row, the extrasystole selection is cleared.
                    whichVes = EcgUtil.getEcgVesSvesTypeFromSystemName(premature);
                    vesSvesName = EcgUtil.getVesSvesName(whichVes);
                    setSelectedText(ExtraSystChoice, vesSvesName);
                }

                // Applied after UpdateGUIControls so the rhythm defaults do not replace it. The
                // mapping above only produces values within 10..100.
                if (extraSysRate != -1)
                {
                    ExtrasystoleFrequency.Value = extraSysRate;
                }
                if (heartRate != -1)
                {
                    // The stored number is used directly as the slider value, and a value outside
                    // the current range is skipped.
                    if (heartRate >= HeartRateChoice.Minimum && heartRate <= HeartRateChoice.Maximum)
                    {
                        HeartRateChoice.Value = heartRate;
                        HeartRateTxt.Text = "XXX";
                    }
                }
            }



        }

        private void setSelectedText(ComboBox c, String s)
        {
            int i = 0;	// The current index.
            foreach (string item in c.Items)
            {
                if (item.Equals(s))
                {
                    c.SelectedIndex = i;
                    return;
                }
                i++;
            }
            c.SelectedIndex = -1;	// Not in list.
        }


        /// <summary>
        /// Selects the first row whose text equals s. It compares ListBoxItemExtraSys.description
        /// when row 0 is such an item, and the string itself otherwise. No match clears the
        /// selection. Row 0 decides the mode, so the list must not be empty, and every row must be
        /// of the same kind as row 0.
        /// </summary>
        private void setSelectedText(ListBox c, String s)
        {
            int i = 0;	// The current index.

            if (c.Items[0] is EcgUtilFuncs.ListBoxItemExtraSys)
            {
                foreach (EcgUtilFuncs.ListBoxItemExtraSys item in c.Items)
                {
                    if (item.description.Equals(s))
                    {
                        c.SelectedIndex = i;
                        return;
                    }
                    i++;
                }
            }
            else
            {
                foreach (string item in c.Items)
                {
                    if (item.Equals(s))
                    {
                        c.SelectedIndex = i;
                        return;
                    }
                    i++;
                }
            }
            c.SelectedIndex = -1;	// Not in list.
        }

        /// <summary>
        /// Makes the two artifact boxes exclusive. Unchecking the other box fires its own handler,
        /// which does nothing because that box is then unchecked, so the two handlers never loop.
        /// </summary>
        private void OnMuscularCheckChanged(object sender, System.EventArgs e)
        {
            if (MuscularCheckBox.Checked)
                Hz5060CheckBox.Checked = false;
        }

        /// <summary>
        /// The mirror of OnMuscularCheckChanged: checking the mains box clears the muscular box.
        /// </summary>
        private void OnHz5060CheckChanged(object sender, System.EventArgs e)
        {
            if (Hz5060CheckBox.Checked)
                MuscularCheckBox.Checked = false;
        }

        /// <summary>
        /// Keeps the frequency slider disabled while the no-change box is checked, matching how
        /// getAttributes then skips its value.
        /// </summary>
        private void ExtraSysNoChange_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ExtraSysNoChange.Checked)
                ExtrasystoleFrequency.Enabled = false;
            else
                ExtrasystoleFrequency.Enabled = true;
        }

        /// <summary>
        /// Reconfigures the dialog for the current rhythm. It sets the heart-rate slider range and
        /// default, the rate label, the extrasystole list, the severity controls and the heart-rate
        /// group title, in that order.
        /// </summary>
        private void UpdateGUIControls()
        {
            int defaultHr;
            // With an allowed-rates list, the slider holds an index from 0 to count-1. The default
            // rate's index is stored negated so that it reaches the editable branch below. For
            // example, a default at index 2 gives -2 and then Value 2 with the slider enabled.
            if (EcgUtil.allowedValuesSet(getCurrentEcgIndex()))
            {
                HeartRateChoice.Minimum = 0;
                HeartRateChoice.Maximum
                    = EcgUtil.getAllowedHeartRates(getCurrentEcgIndex()).Length - 1;
                defaultHr = -1 * EcgUtil.getAllowedHrIndex(getCurrentEcgIndex(),
                    EcgUtil.getDefaultHr(getCurrentEcgIndex()));
            }
            else
            {
                // Without a list, the slider covers the rhythm's minimum to maximum rate directly,
                // and a positive default means a fixed rate.
                HeartRateChoice.Minimum = EcgUtil.getMinHr(getCurrentEcgIndex());
                HeartRateChoice.Maximum = EcgUtil.getMaxHr(getCurrentEcgIndex());
                defaultHr = EcgUtil.getDefaultHr(getCurrentEcgIndex());
            }
            HeartRateGroup.Enabled = true;
            HeartRateChoice.Enabled = true;
            // A zero default or a single-value range locks the slider at its minimum and disables
            // the group. In list mode, a default at index 0 also lands here, giving Value 0 and a
            // disabled slider.
            if (defaultHr == 0 || HeartRateChoice.Maximum == HeartRateChoice.Minimum)
            {
                HeartRateChoice.Value = HeartRateChoice.Minimum;
                HeartRateChoice.Enabled = false;
                HeartRateGroup.Enabled = false;
            }
            else if (defaultHr > 0)
            {
                // A positive default, which only occurs in min/max mode, fixes the rate: the
                // slider shows it and cannot be moved.
                HeartRateChoice.Value = defaultHr;
                HeartRateChoice.Enabled = false;
                HeartRateGroup.Enabled = false;
            }
            else
            {
                // A negative default is an editable starting value: its magnitude becomes the
                // slider value and the slider stays enabled.
                HeartRateChoice.Value = -defaultHr;
            }

            if (HeartRateChoice.Value > HeartRateChoice.Maximum)
                HeartRateChoice.Value = HeartRateChoice.Maximum;
            else if (HeartRateChoice.Value < HeartRateChoice.Minimum)
                HeartRateChoice.Value = HeartRateChoice.Minimum;

            // The label is always produced through the helper, so in list mode it shows the rate
            // at the index, not the index itself.
            HeartRateTxt.Text = EcgUtil.getAllowedHrStringValue(getCurrentEcgIndex(), HeartRateChoice.Value);

            
            // The extrasystole list and severity controls are set up after the slider.
            // updateSeverityControls can then override the heart-rate slider for asystole through
            // SetAsystoleHr.
            updateVesSvesListCtrl();
            updateSeverityControls();
            // Labels depending on the heart type

            switch (EcgUtil.getAtrial(getCurrentEcgIndex()))
            {
                // getAtrial values 0, 1 and 2 choose the group title. Any other value keeps the
                // previous title.
                case 0: HeartRateGroup.Text = Params.resTranslate("heartRateText"); break;
                case 1: HeartRateGroup.Text = Params.resTranslate("Atrial rate"); break;
                case 2: HeartRateGroup.Text = Params.resTranslate("Rate"); break;
            }
        }

        /// <summary>
        /// Returns the first selected row, or 0 when nothing is selected. Unlike SelectedIndex it
        /// never returns -1, so EcgUtil always receives a row index.
        /// </summary>
        private int getCurrentEcgIndex()
        {
            for (int i = 0; i < RhythmChoice.Items.Count; i++)
            {
                if (RhythmChoice.GetSelected(i))
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds the extrasystole list for the current rhythm. choice is the selected row
        /// position in the old list, not a type. After the rebuild, the same position is selected
        /// again if it is not beyond noOfSysts.
        /// </summary>
        private void updateVesSvesListCtrl()
        {
            EcgVesSvesType choice = (EcgVesSvesType)getSelectedVesSves();

            ExtraSystChoice.Items.Clear();
          
            int noOfSysts = 0; // "None" is always present.


            int basideEcgIndex = getCurrentEcgIndex();
            bool ecgAllowVes = EcgUtil.allowVes(basideEcgIndex);
            bool ecgAllowSves = EcgUtil.allowSves(basideEcgIndex);
            bool ecgAllowMultiPvc = EcgUtil.allowMultifocalPVC(basideEcgIndex);

            // Walks the first seven EcgVesSvesType values in enum order. Each is added unless one
            // of the filters below excludes it.
            for (int i = 0; i < 7; i++)
            {
                bool enterIt = true;
                EcgVesSvesType type = (EcgVesSvesType)i;
                bool typeHaveVes = EcgUtil.haveVes(type);
                bool typeHaveSves = EcgUtil.haveSves(type);
                bool typeHaveMultifPVC = EcgUtil.haveMultifocalPVC(type);


                // A type is dropped when it contains ventricular or supraventricular complexes
                // that the rhythm does not allow.
                if (typeHaveVes && !ecgAllowVes) enterIt = false;
                if (typeHaveSves && !ecgAllowSves) enterIt = false;

                // The occasional junctional type is never offered in SimNewB or ALS-based modes.
                if (type == EcgVesSvesType.occasionalPJC && (RuntimeModeController.IsSimNewBMode()
                    || RuntimeModeController.IsAlsBased()))
                {
                    enterIt = false;
                }

                // By operator precedence this is (ALS-based or SimNewB, and the type is multifocal
                // PVC) or (the type has multifocal PVC and the rhythm disallows it).
                if ((RuntimeModeController.IsAlsBased() || RuntimeModeController.IsSimNewBMode()) 
                    && type == EcgVesSvesType.multiFocalPVC
                    || typeHaveMultifPVC && !ecgAllowMultiPvc)
                {
                    enterIt = false;
                }

                // A rhythm that allows none of the three kinds keeps only the entry whose name is
                // "None".
                if (!ecgAllowVes && !ecgAllowSves && !ecgAllowMultiPvc
                    && EcgUtil.getVesSvesName(type) != "None") enterIt = false;


                if (enterIt)
                {
                    ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(type));
                    noOfSysts++;
                }
            }

            // After the decrement, noOfSysts is the entry count minus one, so the list is enabled
            // only with three or more entries. For example, None plus one type gives 1, which
            // disables the list and hides the frequency group.
            noOfSysts--;
            if (noOfSysts > 1)
            {
                ExtraSystChoice.Enabled = true;
                ExtraSysFreqGroup.Visible = true;
            }
            else
            {
                ExtraSystChoice.Enabled = false;
                ExtraSysFreqGroup.Visible = false;
                // Clears the selection of row 0, so the list must hold at least one entry here.
                ExtraSystChoice.SetSelected(0, false);
            }

            // A previous position past noOfSysts clears the selection of row 0. Otherwise that
            // position is selected, which also fires ExtraSystChoice_SelectedIndexChanged.
            if ((int)choice > noOfSysts)
            {
                ExtraSystChoice.SetSelected(0, false);
            }
            else
            {
                ExtraSystChoice.SetSelected((int)choice, true);
            }
        }

        /// <summary>
        /// First selected row position, or 0 when nothing is selected. The rest of the code treats
        /// row 0 as no extrasystole.
        /// </summary>
        private int getSelectedVesSves()
        {
            for (int i = 0; i < ExtraSystChoice.Items.Count; ++i)
            {
                if (ExtraSystChoice.GetSelected(i)) return i;
            }
            return 0;
        }

        /// <summary>
        /// Resets the severity labels and group visibility to defaults, then sets the severity
        /// slider range, default and labels for the rhythm type. Rhythms in the final else branch
        /// hide the severity group and keep the slider's previous range.
        /// </summary>
        private void updateSeverityControls()
        {
            string basicRhythm = EcgUtil.getEcgType(getCurrentEcgIndex());

            SeveritySlider.TickFrequency=0;
            severityLowLabel.Text = "-";
            severityMidLabel.Text = " "; 
            severityHighLabel.Text = "+";
            HeartRateGroup.Visible = true;
            PulseEnabled.Visible = false;
            groupBoxPEAEMD.Visible = true;

            // VF and asystole have no adjustable rate or PEA choice, so both groups are hidden
            // before the rhythm-specific branch runs.
            if (basicRhythm == "vf" || basicRhythm == "asystole")
            {
                groupBoxPEAEMD.Visible = false;
                HeartRateGroup.Visible = false;
            }

            if (basicRhythm == "hyperKalemia")
            {
                SeverityGroup.Visible = false;
                SeverityGroup.Text = Params.resTranslate("Severity");
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 4;
                SeveritySlider.Value = 2;
                SeveritySlider.TickFrequency = 1;
            }
            else if (basicRhythm == "asystole")
            {
                // The asystole variant slider is shown only outside SimNewB and ALS-based modes.
                // Its default of 1 pins the heart rate at 0 through SetAsystoleHr.
                if (!RuntimeModeController.IsSimNewBMode() && !RuntimeModeController.IsAlsBased()) SeverityGroup.Visible = true;
                else SeverityGroup.Visible = false;
                SeverityGroup.Text = " ";
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 3;
                SeveritySlider.Value = 1;
                SeveritySlider.TickFrequency = 1;
                severityLowLabel.Text = Params.resTranslate("Asystole");
                severityMidLabel.Text = Params.resTranslate("P-waves");
                severityHighLabel.Text = Params.resTranslate("AgonalText");
                SetAsystoleHr(SeveritySlider.Value);
            }
            else if (basicRhythm == "aFlutter")
            {
                HeartRateGroup.Visible = false;
                SeverityGroup.Visible = true;
                SeverityGroup.Text = Params.resTranslate("heartrateConductionText");
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 3;
                // The flutter default depends on the mode: SimBaby starts at 3 (150/2:1), SimNewB
                // at 2 (100/3:1), and other modes at 1 (75/4:1).
                if (RuntimeModeController.IsSimBabyMode()) SeveritySlider.Value = 3;
                else if (RuntimeModeController.IsSimNewBMode()) SeveritySlider.Value = 2;
                else SeveritySlider.Value = 1;
                SeveritySlider.TickFrequency = 1;
                severityLowLabel.Text = "75/4:1";
                severityMidLabel.Text = "100/3:1";
                severityHighLabel.Text = "150/2:1";
            }
            else if (basicRhythm == "avBlock2I")
            {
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
            }
            else if (basicRhythm == "avBlock2II")
            {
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
            }
            else if (basicRhythm == "sinusAMIInferior" || basicRhythm == "sinusAMIAnterior")
            {
                SeverityGroup.Visible = false;
                SeverityGroup.Text = Params.resTranslate("STElevationText");
                SeveritySlider.Minimum = 1;
                SeveritySlider.Maximum = 4;
                SeveritySlider.Value = 3;
                SeveritySlider.TickFrequency = 1;
            }
            else if (basicRhythm == "vf")
            {
                SeverityGroup.Visible = true;
                SeverityGroup.Text = Params.resTranslate("AmplitudeText");
                // VF severity is an amplitude from 20 to 300 with a default of 150 and no tick
                // marks. getIdentification does not show it.
                SeveritySlider.Minimum = 20;
                SeveritySlider.Maximum = 300;
                SeveritySlider.Value = 150;
                SeveritySlider.TickFrequency = 0;
            }
            else if (basicRhythm=="torsadeDePoint")
            {
                HeartRateGroup.Visible = false;
            }
            else if (basicRhythm=="ventricularStandstill")
            {
                HeartRateGroup.Visible = false;
                SeverityGroup.Visible = false;
                SeveritySlider.Minimum = 1;
                SeveritySlider.Value = 1;
            }
            else
            {
                SeverityGroup.Visible = false;
            }
        }
        
        /// <summary>
        /// Pins the heart-rate slider to one value by setting Minimum, Maximum and Value together.
        /// Severity 1 or 2 gives 0, severity 3 gives 8, and any other value falls back to 0. The
        /// next UpdateGUIControls call resets the range.
        /// </summary>
        private void SetAsystoleHr(int slidervalue)
        {
            switch(slidervalue)
            {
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
        

        /// <summary>
        /// Any rhythm change reconfigures everything for the new rhythm, so heart-rate and severity
        /// values picked for the previous rhythm are replaced by defaults.
        /// </summary>
        private void RhythmChoice_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateGUIControls();
        }

        /// <summary>
        /// Only the label follows the slider while scrolling. In list mode the slider value is an
        /// index, so the helper supplies the rate text.
        /// </summary>
        private void HeartRateChoice_Scroll(object sender, System.EventArgs e)
        {
           HeartRateTxt.Text = EcgUtil.getAllowedHrStringValue(getCurrentEcgIndex(), HeartRateChoice.Value);
        }
        private void SetECG_Load(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Row 0 hides the frequency group. When the group reappears after being hidden, the
        /// frequency resets to 25. In SimNewB mode the group is always hidden, whatever was chosen.
        /// </summary>
        private void ExtraSystChoice_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(getSelectedVesSves() == 0)
            {
                ExtraSysFreqGroup.Visible = false;
            }
            else
            {
                if(!ExtraSysFreqGroup.Visible)
                {
                    ExtrasystoleFrequency.Value = 25;
                }
                ExtraSysFreqGroup.Visible = true;
            }
            if (RuntimeModeController.IsSimNewBMode()) ExtraSysFreqGroup.Visible = false;
        }

        /// <summary>
        /// Only asystole ties the heart rate to the severity slider. For other rhythms, moving the
        /// slider changes nothing else until the next save.
        /// </summary>
        private void SeveritySlider_Scroll(object sender, System.EventArgs e)
        {
            string basicRhythm = EcgUtil.getEcgType(getCurrentEcgIndex());

            if (basicRhythm == "asystole")
            {
                SetAsystoleHr(SeveritySlider.Value);
            }
        }

        private void getTheECGTable(string Rhythm)
        {
            Rhythm = Params.Rhythm.retranslate(Rhythm);
        }
        

        private void InitializeEventHandling()
        {
        }

    

        /// <summary>
        /// Keeps the numeric label equal to the slider. The handler fires for changes made in code
        /// as well as by dragging.
        /// </summary>
        private void ExtrasystoleFrequency_ValueChanged(object sender, System.EventArgs e)
        {
            ExtrasystoleFrequencyText.Text = ExtrasystoleFrequency.Value.ToString();
        }


        private void setHostChannelFilter(ECGOptionsLoader hcf)
        {
            ecgChannel = hcf;
        }

        private void noDataAvailable()
        {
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
            RhythmChoice.Items.Add((object)Params.resTranslate("NoDataAvailableText"));
            RhythmChoice.SelectedIndexChanged -= new System.EventHandler(this.OnRhythmChoiceChanged);
            RhythmChoice.SelectedIndex = 0;
        }

        private void OnRhythmChoiceChanged(object sender, System.EventArgs e)
        {
            if (RhythmChoice.SelectedIndex != -1)
                getTheECGTable(RhythmChoice.SelectedItem.ToString());
            else
            {
                if (RhythmChoice.Items.Count > 0)
                    RhythmChoice.SelectedIndex = 0;
            }
        }

        private void updateComplexListCtrl()
        {
            int ecgIndex = getCurrentEcgIndex();
            ExtraSystChoice.Items.Clear();
            ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.noVesSves));
            ExtraSystoleGroup.Enabled = false;
            ExtraSystChoice.Enabled = false;
            if (EcgUtil.allowVes(ecgIndex))
            {
                ExtraSystoleGroup.Enabled = true;
                ExtraSystChoice.Enabled = true;
            }
        
            if (EcgUtil.allowSves(ecgIndex))
            {
                ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.occasionalVes));
                ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.occasionalVes));
                ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.occasionalPOnT));
                ExtraSystChoice.Items.Add(EcgUtil.GetNewListBoxItemExtraSys(EcgVesSvesType.occasionalSves));
            }
        }

        private void addItems(ComboBox c, String texts, bool skipEmpty)
        {
            String str = "";
            SupportClass.Tokenizer strtok = new SupportClass.Tokenizer(texts, ";");
            while (strtok.HasMoreTokens())
            {
                str = strtok.NextToken();

                if (!skipEmpty)
                    c.Items.Add(str);
                else if (str.Trim().Length != 0)
                    c.Items.Add(str);
            }
        }
    }
}
