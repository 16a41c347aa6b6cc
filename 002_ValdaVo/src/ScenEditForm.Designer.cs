using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValdaVo
{
	public partial class ScenEdit : System.Windows.Forms.Form
	{
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenEdit));
            this.labelScenarioName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.LogoPictureBoxAlsIA = new System.Windows.Forms.PictureBox();
            this.eventsGroupBox = new System.Windows.Forms.GroupBox();
            this.eventToolPanel = new System.Windows.Forms.Panel();
            this.parameterLimitsEventTool = new GraphicControls.GraphicToggleButton();
            this.headTiltChinLiftTool = new GraphicControls.GraphicToggleButton();
            this.medicationEventTool = new GraphicControls.GraphicToggleButton();
            this.miscEventTool = new GraphicControls.GraphicToggleButton();
            this.abcEventTool = new GraphicControls.GraphicToggleButton();
            this.timeEventTool = new GraphicControls.GraphicToggleButton();
            this.pacingEventTool = new GraphicControls.GraphicToggleButton();
            this.defibEventTool = new GraphicControls.GraphicToggleButton();
            this.precordEventTool = new GraphicControls.GraphicToggleButton();
            this.cprEventTool = new GraphicControls.GraphicToggleButton();
            this.pulseEventTool = new GraphicControls.GraphicToggleButton();
            this.stomachDistentionEventTool = new GraphicControls.GraphicToggleButton();
            this.actionsGroupBox = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.mediaActionTool = new GraphicControls.GraphicToggleButton();
            this.timeoutActionTool = new GraphicControls.GraphicToggleButton();
            this.xrayActionTool = new GraphicControls.GraphicToggleButton();
            this.pulseStrengthActionTool = new GraphicControls.GraphicToggleButton();
            this.vocalSoundActionTool = new GraphicControls.GraphicToggleButton();
            this.airwayActionTool = new GraphicControls.GraphicToggleButton();
            this.auscultationActionTool = new GraphicControls.GraphicToggleButton();
            this.bpActionTool = new GraphicControls.GraphicToggleButton();
            this.ecgActionTool = new GraphicControls.GraphicToggleButton();
            this.fontanelleActionTool = new GraphicControls.GraphicToggleButton();
            this.boggyUtActionTool = new GraphicControls.GraphicToggleButton();
            this.cardioTocoGraphActionTool = new GraphicControls.GraphicToggleButton();
            this.urinePressActionTool = new GraphicControls.GraphicToggleButton();
            this.seizureActionTool = new GraphicControls.GraphicToggleButton();
            this.bleedingUtActionTool = new GraphicControls.GraphicToggleButton();
            this.torsoMotionActionTool = new GraphicControls.GraphicToggleButton();
            this.commentActionTool = new GraphicControls.GraphicToggleButton();
            this.trendMaxMinActionTool = new GraphicControls.GraphicToggleButton();
            this.trendActionTool = new GraphicControls.GraphicToggleButton();
            this.vitalSignsActionTool = new GraphicControls.GraphicToggleButton();
            this.breathingActionTool = new GraphicControls.GraphicToggleButton();
            this.pacingActionTool = new GraphicControls.GraphicToggleButton();
            this.shockActionTool = new GraphicControls.GraphicToggleButton();
            this.LogoPictureBoxSimNewB = new System.Windows.Forms.PictureBox();
            this.LogoPictureBoxSimBaby = new System.Windows.Forms.PictureBox();
            this.LogoPictureBoxValdaVo = new System.Windows.Forms.PictureBox();
            this.LogoPictureBoxSimMom = new System.Windows.Forms.PictureBox();
            this.LogoPictureBoxSimJunior = new System.Windows.Forms.PictureBox();
            this.eventImageList = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.FileMenuItem = new System.Windows.Forms.MenuItem();
            this.newWindowMenuItem = new System.Windows.Forms.MenuItem();
            this.newScenarioMenuItem = new System.Windows.Forms.MenuItem();
            this.openScenarioMenuItem = new System.Windows.Forms.MenuItem();
            this.saveScenarioMenuItem = new System.Windows.Forms.MenuItem();
            this.printScenarioMenuItem = new System.Windows.Forms.MenuItem();
            this.convertMenuItem = new System.Windows.Forms.MenuItem();
            this.convertToFromMenuItem = new System.Windows.Forms.MenuItem();
            this.convertToSimNewBMenuItem = new System.Windows.Forms.MenuItem();
            this.convertOldMenuItem = new System.Windows.Forms.MenuItem();
            this.exitMenuItem = new System.Windows.Forms.MenuItem();
            this.EditMenuItem = new System.Windows.Forms.MenuItem();
            this.copyMenuItem = new System.Windows.Forms.MenuItem();
            this.pasteMenuItem = new System.Windows.Forms.MenuItem();
            this.selectAllMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator1 = new System.Windows.Forms.MenuItem();
            this.editEventMenusMenuItem = new System.Windows.Forms.MenuItem();
            this.configureRemoteMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuItemStartTrendEdit = new System.Windows.Forms.MenuItem();
            this.ViewMenuItem = new System.Windows.Forms.MenuItem();
            this.listUsedMenuItem = new System.Windows.Forms.MenuItem();
            this.toolBoxMenuItem = new System.Windows.Forms.MenuItem();
            this.SettingsMenuItem = new System.Windows.Forms.MenuItem();
            this.pageSettingsMenuItem = new System.Windows.Forms.MenuItem();
            this.printingScaleMenuItem = new System.Windows.Forms.MenuItem();
            this.scale50MenuItem = new System.Windows.Forms.MenuItem();
            this.scale100MenuItem = new System.Windows.Forms.MenuItem();
            this.scale150MenuItem = new System.Windows.Forms.MenuItem();
            this.scale200MenuItem = new System.Windows.Forms.MenuItem();
            this.menuItemShowWarnings = new System.Windows.Forms.MenuItem();
            this.HelpMenuItem = new System.Windows.Forms.MenuItem();
            this.showHelpMenuItem = new System.Windows.Forms.MenuItem();
            this.aboutMenuItem = new System.Windows.Forms.MenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.helpTool = new OpenSaveLibrary.ScaledImageButton();
            this.printTool = new OpenSaveLibrary.ScaledImageButton();
            this.saveTool = new OpenSaveLibrary.ScaledImageButton();
            this.loadTool = new OpenSaveLibrary.ScaledImageButton();
            this.newTool = new OpenSaveLibrary.ScaledImageButton();
            this.redoTool = new GraphicControls.GraphicButton();
            this.undoTool = new GraphicControls.GraphicButton();
            this.deleteTool = new GraphicControls.GraphicButton();
            this.selectTool = new GraphicControls.GraphicToggleButton();
            this.createFrameTool = new GraphicControls.GraphicToggleButton();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.convertValdaVoToALSmenuItem = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxAlsIA)).BeginInit();
            this.eventsGroupBox.SuspendLayout();
            this.eventToolPanel.SuspendLayout();
            this.actionsGroupBox.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxSimNewB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxSimBaby)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxValdaVo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxSimMom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxSimJunior)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelScenarioName
            // 
            resources.ApplyResources(this.labelScenarioName, "labelScenarioName");
            this.labelScenarioName.BackColor = System.Drawing.Color.Silver;
            this.labelScenarioName.Name = "labelScenarioName";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Name = "panel1";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackColor = System.Drawing.Color.Silver;
            this.panel5.Controls.Add(this.LogoPictureBoxAlsIA);
            this.panel5.Controls.Add(this.eventsGroupBox);
            this.panel5.Controls.Add(this.actionsGroupBox);
            this.panel5.Controls.Add(this.LogoPictureBoxSimNewB);
            this.panel5.Controls.Add(this.LogoPictureBoxSimBaby);
            this.panel5.Controls.Add(this.LogoPictureBoxValdaVo);
            this.panel5.Controls.Add(this.LogoPictureBoxSimMom);
            this.panel5.Controls.Add(this.LogoPictureBoxSimJunior);
            this.panel5.Name = "panel5";
            // 
            // LogoPictureBoxAlsIA
            // 
            this.LogoPictureBoxAlsIA.BackColor = System.Drawing.Color.White;
            this.LogoPictureBoxAlsIA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LogoPictureBoxAlsIA, "LogoPictureBoxAlsIA");
            this.LogoPictureBoxAlsIA.Name = "LogoPictureBoxAlsIA";
            this.LogoPictureBoxAlsIA.TabStop = false;
            // 
            // eventsGroupBox
            // 
            resources.ApplyResources(this.eventsGroupBox, "eventsGroupBox");
            this.eventsGroupBox.Controls.Add(this.eventToolPanel);
            this.eventsGroupBox.Name = "eventsGroupBox";
            this.eventsGroupBox.TabStop = false;
            // 
            // eventToolPanel
            // 
            this.eventToolPanel.Controls.Add(this.parameterLimitsEventTool);
            this.eventToolPanel.Controls.Add(this.headTiltChinLiftTool);
            this.eventToolPanel.Controls.Add(this.medicationEventTool);
            this.eventToolPanel.Controls.Add(this.miscEventTool);
            this.eventToolPanel.Controls.Add(this.abcEventTool);
            this.eventToolPanel.Controls.Add(this.timeEventTool);
            this.eventToolPanel.Controls.Add(this.pacingEventTool);
            this.eventToolPanel.Controls.Add(this.defibEventTool);
            this.eventToolPanel.Controls.Add(this.precordEventTool);
            this.eventToolPanel.Controls.Add(this.cprEventTool);
            this.eventToolPanel.Controls.Add(this.pulseEventTool);
            this.eventToolPanel.Controls.Add(this.stomachDistentionEventTool);
            resources.ApplyResources(this.eventToolPanel, "eventToolPanel");
            this.eventToolPanel.Name = "eventToolPanel";
            // 
            // parameterLimitsEventTool
            // 
            resources.ApplyResources(this.parameterLimitsEventTool, "parameterLimitsEventTool");
            this.parameterLimitsEventTool.Name = "parameterLimitsEventTool";
            this.parameterLimitsEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("parameterLimitsEventTool.NormalImage")));
            this.parameterLimitsEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("parameterLimitsEventTool.PressedImage")));
            // 
            // headTiltChinLiftTool
            // 
            resources.ApplyResources(this.headTiltChinLiftTool, "headTiltChinLiftTool");
            this.headTiltChinLiftTool.Name = "headTiltChinLiftTool";
            this.headTiltChinLiftTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("headTiltChinLiftTool.NormalImage")));
            this.headTiltChinLiftTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("headTiltChinLiftTool.PressedImage")));
            // 
            // medicationEventTool
            // 
            resources.ApplyResources(this.medicationEventTool, "medicationEventTool");
            this.medicationEventTool.Name = "medicationEventTool";
            this.medicationEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("medicationEventTool.NormalImage")));
            this.medicationEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("medicationEventTool.PressedImage")));
            // 
            // miscEventTool
            // 
            resources.ApplyResources(this.miscEventTool, "miscEventTool");
            this.miscEventTool.Name = "miscEventTool";
            this.miscEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("miscEventTool.NormalImage")));
            this.miscEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("miscEventTool.PressedImage")));
            // 
            // abcEventTool
            // 
            resources.ApplyResources(this.abcEventTool, "abcEventTool");
            this.abcEventTool.Name = "abcEventTool";
            this.abcEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("abcEventTool.NormalImage")));
            this.abcEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("abcEventTool.PressedImage")));
            // 
            // timeEventTool
            // 
            resources.ApplyResources(this.timeEventTool, "timeEventTool");
            this.timeEventTool.Name = "timeEventTool";
            this.timeEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("timeEventTool.NormalImage")));
            this.timeEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("timeEventTool.PressedImage")));
            // 
            // pacingEventTool
            // 
            resources.ApplyResources(this.pacingEventTool, "pacingEventTool");
            this.pacingEventTool.Name = "pacingEventTool";
            this.pacingEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("pacingEventTool.NormalImage")));
            this.pacingEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("pacingEventTool.PressedImage")));
            // 
            // defibEventTool
            // 
            resources.ApplyResources(this.defibEventTool, "defibEventTool");
            this.defibEventTool.Name = "defibEventTool";
            this.defibEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("defibEventTool.NormalImage")));
            this.defibEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("defibEventTool.PressedImage")));
            // 
            // precordEventTool
            // 
            resources.ApplyResources(this.precordEventTool, "precordEventTool");
            this.precordEventTool.Name = "precordEventTool";
            this.precordEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("precordEventTool.NormalImage")));
            this.precordEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("precordEventTool.PressedImage")));
            // 
            // cprEventTool
            // 
            resources.ApplyResources(this.cprEventTool, "cprEventTool");
            this.cprEventTool.Name = "cprEventTool";
            this.cprEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("cprEventTool.NormalImage")));
            this.cprEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("cprEventTool.PressedImage")));
            // 
            // pulseEventTool
            // 
            resources.ApplyResources(this.pulseEventTool, "pulseEventTool");
            this.pulseEventTool.Name = "pulseEventTool";
            this.pulseEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("pulseEventTool.NormalImage")));
            this.pulseEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("pulseEventTool.PressedImage")));
            // 
            // stomachDistentionEventTool
            // 
            resources.ApplyResources(this.stomachDistentionEventTool, "stomachDistentionEventTool");
            this.stomachDistentionEventTool.Name = "stomachDistentionEventTool";
            this.stomachDistentionEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("stomachDistentionEventTool.NormalImage")));
            this.stomachDistentionEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("stomachDistentionEventTool.PressedImage")));
            // 
            // actionsGroupBox
            // 
            resources.ApplyResources(this.actionsGroupBox, "actionsGroupBox");
            this.actionsGroupBox.Controls.Add(this.panel4);
            this.actionsGroupBox.Name = "actionsGroupBox";
            this.actionsGroupBox.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.mediaActionTool);
            this.panel4.Controls.Add(this.timeoutActionTool);
            this.panel4.Controls.Add(this.xrayActionTool);
            this.panel4.Controls.Add(this.pulseStrengthActionTool);
            this.panel4.Controls.Add(this.vocalSoundActionTool);
            this.panel4.Controls.Add(this.airwayActionTool);
            this.panel4.Controls.Add(this.auscultationActionTool);
            this.panel4.Controls.Add(this.bpActionTool);
            this.panel4.Controls.Add(this.ecgActionTool);
            this.panel4.Controls.Add(this.fontanelleActionTool);
            this.panel4.Controls.Add(this.seizureActionTool);
            this.panel4.Controls.Add(this.boggyUtActionTool);
            this.panel4.Controls.Add(this.bleedingUtActionTool);
            this.panel4.Controls.Add(this.urinePressActionTool);
            this.panel4.Controls.Add(this.torsoMotionActionTool);
            this.panel4.Controls.Add(this.commentActionTool);
            this.panel4.Controls.Add(this.trendMaxMinActionTool);
            this.panel4.Controls.Add(this.trendActionTool);
            this.panel4.Controls.Add(this.vitalSignsActionTool);
            this.panel4.Controls.Add(this.breathingActionTool);
            this.panel4.Controls.Add(this.pacingActionTool);
            this.panel4.Controls.Add(this.shockActionTool);
            this.panel4.Controls.Add(this.cardioTocoGraphActionTool);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // mediaActionTool
            // 
            resources.ApplyResources(this.mediaActionTool, "mediaActionTool");
            this.mediaActionTool.Name = "mediaActionTool";
            this.mediaActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("mediaActionTool.NormalImage")));
            this.mediaActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("mediaActionTool.PressedImage")));
            // 
            // timeoutActionTool
            // 
            resources.ApplyResources(this.timeoutActionTool, "timeoutActionTool");
            this.timeoutActionTool.Name = "timeoutActionTool";
            this.timeoutActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("timeoutActionTool.NormalImage")));
            this.timeoutActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("timeoutActionTool.PressedImage")));
            // 
            // xrayActionTool
            // 
            resources.ApplyResources(this.xrayActionTool, "xrayActionTool");
            this.xrayActionTool.Name = "xrayActionTool";
            this.xrayActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("xrayActionTool.NormalImage")));
            this.xrayActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("xrayActionTool.PressedImage")));
            // 
            // pulseStrengthActionTool
            // 
            resources.ApplyResources(this.pulseStrengthActionTool, "pulseStrengthActionTool");
            this.pulseStrengthActionTool.Name = "pulseStrengthActionTool";
            this.pulseStrengthActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("pulseStrengthActionTool.NormalImage")));
            this.pulseStrengthActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("pulseStrengthActionTool.PressedImage")));
            // 
            // vocalSoundActionTool
            // 
            resources.ApplyResources(this.vocalSoundActionTool, "vocalSoundActionTool");
            this.vocalSoundActionTool.Name = "vocalSoundActionTool";
            this.vocalSoundActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("vocalSoundActionTool.NormalImage")));
            this.vocalSoundActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("vocalSoundActionTool.PressedImage")));
            // 
            // airwayActionTool
            // 
            resources.ApplyResources(this.airwayActionTool, "airwayActionTool");
            this.airwayActionTool.Name = "airwayActionTool";
            this.airwayActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("airwayActionTool.NormalImage")));
            this.airwayActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("airwayActionTool.PressedImage")));
            // 
            // auscultationActionTool
            // 
            resources.ApplyResources(this.auscultationActionTool, "auscultationActionTool");
            this.auscultationActionTool.Name = "auscultationActionTool";
            this.auscultationActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("auscultationActionTool.NormalImage")));
            this.auscultationActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("auscultationActionTool.PressedImage")));
            // 
            // bpActionTool
            // 
            resources.ApplyResources(this.bpActionTool, "bpActionTool");
            this.bpActionTool.Name = "bpActionTool";
            this.bpActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("bpActionTool.NormalImage")));
            this.bpActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("bpActionTool.PressedImage")));
            // 
            // ecgActionTool
            // 
            resources.ApplyResources(this.ecgActionTool, "ecgActionTool");
            this.ecgActionTool.Name = "ecgActionTool";
            this.ecgActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("ecgActionTool.NormalImage")));
            this.ecgActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("ecgActionTool.PressedImage")));
            // 
            // fontanelleActionTool
            // 
            resources.ApplyResources(this.fontanelleActionTool, "fontanelleActionTool");
            this.fontanelleActionTool.Name = "fontanelleActionTool";
            this.fontanelleActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("fontanelleActionTool.NormalImage")));
            this.fontanelleActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("fontanelleActionTool.PressedImage")));
            // 
            // seizureActionTool
            // 
            resources.ApplyResources(this.seizureActionTool, "seizureActionTool");
            this.seizureActionTool.Name = "seizureActionTool";
            this.seizureActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("seizureActionTool.NormalImage")));
            this.seizureActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("seizureActionTool.PressedImage")));
            // 
            // bleedingUtActionTool
            // 
            resources.ApplyResources(this.bleedingUtActionTool, "bleedingUtActionTool");
            this.bleedingUtActionTool.Name = "bleedingUtActionTool";
            this.bleedingUtActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("bleedingUtActionTool.NormalImage")));
            this.bleedingUtActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("bleedingUtActionTool.PressedImage")));
            // 
            // urinePressActionTool
            // 
            resources.ApplyResources(this.urinePressActionTool, "urinePressActionTool");
            this.urinePressActionTool.Name = "urinePressActionTool";
            this.urinePressActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("urinePressActionTool.NormalImage")));
            this.urinePressActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("urinePressActionTool.PressedImage")));
            // 
            // boggyUtActionTool
            // 
            resources.ApplyResources(this.boggyUtActionTool, "boggyUtActionTool");
            this.boggyUtActionTool.Name = "boggyUtActionTool";
            this.boggyUtActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("boggyUtActionTool.NormalImage")));
            this.boggyUtActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("boggyUtActionTool.PressedImage")));
            // 
            // cardioTocoGraphActionTool
            // 
            resources.ApplyResources(this.cardioTocoGraphActionTool, "cardioTocoGraphActionTool");
            this.cardioTocoGraphActionTool.Name = "cardioTocoGraphActionTool";
            this.cardioTocoGraphActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("CtgActionTool.NormalImage")));
            this.cardioTocoGraphActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("CtgActionTool.PressedImage")));
            // 
            // torsoMotionActionTool
            // 
            resources.ApplyResources(this.torsoMotionActionTool, "torsoMotionActionTool");
            this.torsoMotionActionTool.Name = "torsoMotionActionTool";
            this.torsoMotionActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("torsoMotionActionTool.NormalImage")));
            this.torsoMotionActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("torsoMotionActionTool.PressedImage")));
            // 
            // commentActionTool
            // 
            resources.ApplyResources(this.commentActionTool, "commentActionTool");
            this.commentActionTool.Name = "commentActionTool";
            this.commentActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("commentActionTool.NormalImage")));
            this.commentActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("commentActionTool.PressedImage")));
            // 
            // trendMaxMinActionTool
            // 
            resources.ApplyResources(this.trendMaxMinActionTool, "trendMaxMinActionTool");
            this.trendMaxMinActionTool.Name = "trendMaxMinActionTool";
            this.trendMaxMinActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("trendMaxMinActionTool.NormalImage")));
            this.trendMaxMinActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("trendMaxMinActionTool.PressedImage")));
            // 
            // trendActionTool
            // 
            resources.ApplyResources(this.trendActionTool, "trendActionTool");
            this.trendActionTool.Name = "trendActionTool";
            this.trendActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("trendActionTool.NormalImage")));
            this.trendActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("trendActionTool.PressedImage")));
            // 
            // vitalSignsActionTool
            // 
            resources.ApplyResources(this.vitalSignsActionTool, "vitalSignsActionTool");
            this.vitalSignsActionTool.Name = "vitalSignsActionTool";
            this.vitalSignsActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("vitalSignsActionTool.NormalImage")));
            this.vitalSignsActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("vitalSignsActionTool.PressedImage")));
            // 
            // breathingActionTool
            // 
            resources.ApplyResources(this.breathingActionTool, "breathingActionTool");
            this.breathingActionTool.Name = "breathingActionTool";
            this.breathingActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("breathingActionTool.NormalImage")));
            this.breathingActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("breathingActionTool.PressedImage")));
            // 
            // pacingActionTool
            // 
            resources.ApplyResources(this.pacingActionTool, "pacingActionTool");
            this.pacingActionTool.Name = "pacingActionTool";
            this.pacingActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("pacingActionTool.NormalImage")));
            this.pacingActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("pacingActionTool.PressedImage")));
            // 
            // shockActionTool
            // 
            resources.ApplyResources(this.shockActionTool, "shockActionTool");
            this.shockActionTool.Name = "shockActionTool";
            this.shockActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("shockActionTool.NormalImage")));
            this.shockActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("shockActionTool.PressedImage")));
            // 
            // LogoPictureBoxSimNewB
            // 
            this.LogoPictureBoxSimNewB.BackColor = System.Drawing.Color.White;
            this.LogoPictureBoxSimNewB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LogoPictureBoxSimNewB, "LogoPictureBoxSimNewB");
            this.LogoPictureBoxSimNewB.Name = "LogoPictureBoxSimNewB";
            this.LogoPictureBoxSimNewB.TabStop = false;
            // 
            // LogoPictureBoxSimBaby
            // 
            this.LogoPictureBoxSimBaby.BackColor = System.Drawing.Color.White;
            this.LogoPictureBoxSimBaby.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.LogoPictureBoxSimBaby, "LogoPictureBoxSimBaby");
            this.LogoPictureBoxSimBaby.Name = "LogoPictureBoxSimBaby";
            this.LogoPictureBoxSimBaby.TabStop = false;
            // 
            // LogoPictureBoxValdaVo
            // 
            resources.ApplyResources(this.LogoPictureBoxValdaVo, "LogoPictureBoxValdaVo");
            this.LogoPictureBoxValdaVo.BackColor = System.Drawing.Color.White;
            this.LogoPictureBoxValdaVo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LogoPictureBoxValdaVo.Name = "LogoPictureBoxValdaVo";
            this.LogoPictureBoxValdaVo.TabStop = false;
            // 
            // LogoPictureBoxSimMom
            // 
            resources.ApplyResources(this.LogoPictureBoxSimMom, "LogoPictureBoxSimMom");
            this.LogoPictureBoxSimMom.BackColor = System.Drawing.Color.White;
            this.LogoPictureBoxSimMom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LogoPictureBoxSimMom.Name = "LogoPictureBoxSimMom";
            this.LogoPictureBoxSimMom.TabStop = false;
            // 
            // LogoPictureBoxSimJunior
            // 
            resources.ApplyResources(this.LogoPictureBoxSimJunior, "LogoPictureBoxSimJunior");
            this.LogoPictureBoxSimJunior.BackColor = System.Drawing.Color.White;
            this.LogoPictureBoxSimJunior.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LogoPictureBoxSimJunior.Name = "LogoPictureBoxSimJunior";
            this.LogoPictureBoxSimJunior.TabStop = false;
            // 
            // eventImageList
            // 
            this.eventImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("eventImageList.ImageStream")));
            this.eventImageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(199)))), ((int)(((byte)(219)))));
            this.eventImageList.Images.SetKeyName(0, "");
            this.eventImageList.Images.SetKeyName(1, "");
            this.eventImageList.Images.SetKeyName(2, "");
            this.eventImageList.Images.SetKeyName(3, "");
            this.eventImageList.Images.SetKeyName(4, "");
            this.eventImageList.Images.SetKeyName(5, "");
            this.eventImageList.Images.SetKeyName(6, "");
            this.eventImageList.Images.SetKeyName(7, "");
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.FileMenuItem,
            this.EditMenuItem,
            this.ViewMenuItem,
            this.SettingsMenuItem,
            this.HelpMenuItem});
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.Index = 0;
            this.FileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.newWindowMenuItem,
            this.newScenarioMenuItem,
            this.openScenarioMenuItem,
            this.saveScenarioMenuItem,
            this.printScenarioMenuItem,
            this.convertMenuItem,
            this.exitMenuItem});
            resources.ApplyResources(this.FileMenuItem, "FileMenuItem");
            // 
            // newWindowMenuItem
            // 
            this.newWindowMenuItem.Index = 0;
            resources.ApplyResources(this.newWindowMenuItem, "newWindowMenuItem");
            this.newWindowMenuItem.Click += new System.EventHandler(this.OnMenuNewWindow);
            // 
            // newScenarioMenuItem
            // 
            this.newScenarioMenuItem.Index = 1;
            resources.ApplyResources(this.newScenarioMenuItem, "newScenarioMenuItem");
            this.newScenarioMenuItem.Click += new System.EventHandler(this.OnMenuNewScenario);
            // 
            // openScenarioMenuItem
            // 
            this.openScenarioMenuItem.Index = 2;
            resources.ApplyResources(this.openScenarioMenuItem, "openScenarioMenuItem");
            this.openScenarioMenuItem.Click += new System.EventHandler(this.OnMenuLoad);
            // 
            // saveScenarioMenuItem
            // 
            this.saveScenarioMenuItem.Index = 3;
            resources.ApplyResources(this.saveScenarioMenuItem, "saveScenarioMenuItem");
            this.saveScenarioMenuItem.Click += new System.EventHandler(this.OnMenuSave);
            // 
            // printScenarioMenuItem
            // 
            this.printScenarioMenuItem.Index = 4;
            resources.ApplyResources(this.printScenarioMenuItem, "printScenarioMenuItem");
            this.printScenarioMenuItem.Click += new System.EventHandler(this.OnMenuPrint);
            // 
            // convertMenuItem
            // 
            this.convertMenuItem.Index = 5;
            this.convertMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.convertToFromMenuItem,
            this.convertToSimNewBMenuItem,
            this.convertOldMenuItem,
            this.convertValdaVoToALSmenuItem});
            resources.ApplyResources(this.convertMenuItem, "convertMenuItem");
            // 
            // convertToFromMenuItem
            // 
            this.convertToFromMenuItem.Index = 0;
            resources.ApplyResources(this.convertToFromMenuItem, "convertToFromMenuItem");
            this.convertToFromMenuItem.Click += new System.EventHandler(this.OnMenuConvertToFrom);
            // 
            // convertToSimNewBMenuItem
            // 
            this.convertToSimNewBMenuItem.Index = 1;
            resources.ApplyResources(this.convertToSimNewBMenuItem, "convertToSimNewBMenuItem");
            this.convertToSimNewBMenuItem.Click += new System.EventHandler(this.OnMenuConvertToFrom);
            // 
            // convertOldMenuItem
            // 
            this.convertOldMenuItem.Index = 2;
            resources.ApplyResources(this.convertOldMenuItem, "convertOldMenuItem");
            this.convertOldMenuItem.Click += new System.EventHandler(this.OnMenuConvertOld);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Index = 6;
            resources.ApplyResources(this.exitMenuItem, "exitMenuItem");
            this.exitMenuItem.Click += new System.EventHandler(this.OnMenuExit);
            // 
            // EditMenuItem
            // 
            this.EditMenuItem.Index = 1;
            this.EditMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.copyMenuItem,
            this.pasteMenuItem,
            this.selectAllMenuItem,
            this.menuItemSeparator1,
            this.editEventMenusMenuItem,
            this.configureRemoteMenuItem,
            this.menuItemSeparator2,
            this.menuItemStartTrendEdit});
            resources.ApplyResources(this.EditMenuItem, "EditMenuItem");
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Index = 0;
            resources.ApplyResources(this.copyMenuItem, "copyMenuItem");
            this.copyMenuItem.Click += new System.EventHandler(this.OnMenuCopy);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Index = 1;
            resources.ApplyResources(this.pasteMenuItem, "pasteMenuItem");
            this.pasteMenuItem.Click += new System.EventHandler(this.OnMenuPaste);
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.Index = 2;
            resources.ApplyResources(this.selectAllMenuItem, "selectAllMenuItem");
            this.selectAllMenuItem.Click += new System.EventHandler(this.OnMenuSelectAll);
            // 
            // menuItemSeparator1
            // 
            this.menuItemSeparator1.Index = 3;
            resources.ApplyResources(this.menuItemSeparator1, "menuItemSeparator1");
            // 
            // editEventMenusMenuItem
            // 
            this.editEventMenusMenuItem.Index = 4;
            resources.ApplyResources(this.editEventMenusMenuItem, "editEventMenusMenuItem");
            this.editEventMenusMenuItem.Click += new System.EventHandler(this.OnMenuEditEventMenus);
            // 
            // configureRemoteMenuItem
            // 
            this.configureRemoteMenuItem.Index = 5;
            resources.ApplyResources(this.configureRemoteMenuItem, "configureRemoteMenuItem");
            this.configureRemoteMenuItem.Click += new System.EventHandler(this.OnMenuConfigureRemote);
            // 
            // menuItemSeparator2
            // 
            this.menuItemSeparator2.Index = 6;
            resources.ApplyResources(this.menuItemSeparator2, "menuItemSeparator2");
            // 
            // menuItemStartTrendEdit
            // 
            this.menuItemStartTrendEdit.Index = 7;
            resources.ApplyResources(this.menuItemStartTrendEdit, "menuItemStartTrendEdit");
            this.menuItemStartTrendEdit.Click += new System.EventHandler(this.menuItemStartTrendEdit_Click);
            // 
            // ViewMenuItem
            // 
            this.ViewMenuItem.Index = 2;
            this.ViewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.listUsedMenuItem,
            this.toolBoxMenuItem});
            resources.ApplyResources(this.ViewMenuItem, "ViewMenuItem");
            // 
            // listUsedMenuItem
            // 
            this.listUsedMenuItem.Index = 0;
            resources.ApplyResources(this.listUsedMenuItem, "listUsedMenuItem");
            this.listUsedMenuItem.Click += new System.EventHandler(this.OnListEventsTrends);
            // 
            // toolBoxMenuItem
            // 
            this.toolBoxMenuItem.Checked = true;
            this.toolBoxMenuItem.Index = 1;
            resources.ApplyResources(this.toolBoxMenuItem, "toolBoxMenuItem");
            this.toolBoxMenuItem.Click += new System.EventHandler(this.OnToolBox);
            // 
            // SettingsMenuItem
            // 
            this.SettingsMenuItem.Index = 3;
            this.SettingsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.pageSettingsMenuItem,
            this.printingScaleMenuItem,
            this.menuItemShowWarnings});
            resources.ApplyResources(this.SettingsMenuItem, "SettingsMenuItem");
            // 
            // pageSettingsMenuItem
            // 
            this.pageSettingsMenuItem.Index = 0;
            resources.ApplyResources(this.pageSettingsMenuItem, "pageSettingsMenuItem");
            this.pageSettingsMenuItem.Click += new System.EventHandler(this.OnMenuPageSettings);
            // 
            // printingScaleMenuItem
            // 
            this.printingScaleMenuItem.Index = 1;
            this.printingScaleMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.scale50MenuItem,
            this.scale100MenuItem,
            this.scale150MenuItem,
            this.scale200MenuItem});
            resources.ApplyResources(this.printingScaleMenuItem, "printingScaleMenuItem");
            // 
            // scale50MenuItem
            // 
            this.scale50MenuItem.Index = 0;
            this.scale50MenuItem.RadioCheck = true;
            resources.ApplyResources(this.scale50MenuItem, "scale50MenuItem");
            this.scale50MenuItem.Click += new System.EventHandler(this.OnMenuScaleChosen);
            // 
            // scale100MenuItem
            // 
            this.scale100MenuItem.Checked = true;
            this.scale100MenuItem.Index = 1;
            this.scale100MenuItem.RadioCheck = true;
            resources.ApplyResources(this.scale100MenuItem, "scale100MenuItem");
            this.scale100MenuItem.Click += new System.EventHandler(this.OnMenuScaleChosen);
            // 
            // scale150MenuItem
            // 
            this.scale150MenuItem.Index = 2;
            this.scale150MenuItem.RadioCheck = true;
            resources.ApplyResources(this.scale150MenuItem, "scale150MenuItem");
            this.scale150MenuItem.Click += new System.EventHandler(this.OnMenuScaleChosen);
            // 
            // scale200MenuItem
            // 
            this.scale200MenuItem.Index = 3;
            this.scale200MenuItem.RadioCheck = true;
            resources.ApplyResources(this.scale200MenuItem, "scale200MenuItem");
            this.scale200MenuItem.Click += new System.EventHandler(this.OnMenuScaleChosen);
            // 
            // menuItemShowWarnings
            // 
            this.menuItemShowWarnings.Index = 2;
            resources.ApplyResources(this.menuItemShowWarnings, "menuItemShowWarnings");
            this.menuItemShowWarnings.Click += new System.EventHandler(this.menuItemShowWarnings_Click);
            // 
            // HelpMenuItem
            // 
            this.HelpMenuItem.Index = 4;
            this.HelpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.showHelpMenuItem,
            this.aboutMenuItem});
            resources.ApplyResources(this.HelpMenuItem, "HelpMenuItem");
            // 
            // showHelpMenuItem
            // 
            this.showHelpMenuItem.Index = 0;
            resources.ApplyResources(this.showHelpMenuItem, "showHelpMenuItem");
            this.showHelpMenuItem.Click += new System.EventHandler(this.onHelp);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Index = 1;
            resources.ApplyResources(this.aboutMenuItem, "aboutMenuItem");
            this.aboutMenuItem.Click += new System.EventHandler(this.OnMenuAbout);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.Silver;
            this.panel3.Controls.Add(this.helpTool);
            this.panel3.Controls.Add(this.printTool);
            this.panel3.Controls.Add(this.saveTool);
            this.panel3.Controls.Add(this.loadTool);
            this.panel3.Controls.Add(this.newTool);
            this.panel3.Controls.Add(this.redoTool);
            this.panel3.Controls.Add(this.undoTool);
            this.panel3.Controls.Add(this.deleteTool);
            this.panel3.Controls.Add(this.selectTool);
            this.panel3.Controls.Add(this.createFrameTool);
            this.panel3.Controls.Add(this.labelScenarioName);
            this.panel3.Name = "panel3";
            // 
            // helpTool
            // 
            resources.ApplyResources(this.helpTool, "helpTool");
            this.helpTool.DownImage = ((System.Drawing.Image)(resources.GetObject("helpTool.DownImage")));
            this.helpTool.Name = "helpTool";
            this.helpTool.UpImage = ((System.Drawing.Image)(resources.GetObject("helpTool.UpImage")));
            this.helpTool.Click += new System.EventHandler(this.onHelp);
            // 
            // printTool
            // 
            resources.ApplyResources(this.printTool, "printTool");
            this.printTool.DownImage = ((System.Drawing.Image)(resources.GetObject("printTool.DownImage")));
            this.printTool.Name = "printTool";
            this.printTool.UpImage = ((System.Drawing.Image)(resources.GetObject("printTool.UpImage")));
            this.printTool.Click += new System.EventHandler(this.OnMenuPrint);
            // 
            // saveTool
            // 
            resources.ApplyResources(this.saveTool, "saveTool");
            this.saveTool.DownImage = ((System.Drawing.Image)(resources.GetObject("saveTool.DownImage")));
            this.saveTool.Name = "saveTool";
            this.saveTool.UpImage = ((System.Drawing.Image)(resources.GetObject("saveTool.UpImage")));
            this.saveTool.Click += new System.EventHandler(this.OnMenuSave);
            // 
            // loadTool
            // 
            resources.ApplyResources(this.loadTool, "loadTool");
            this.loadTool.DownImage = ((System.Drawing.Image)(resources.GetObject("loadTool.DownImage")));
            this.loadTool.Name = "loadTool";
            this.loadTool.UpImage = ((System.Drawing.Image)(resources.GetObject("loadTool.UpImage")));
            this.loadTool.Click += new System.EventHandler(this.OnMenuLoad);
            // 
            // newTool
            // 
            resources.ApplyResources(this.newTool, "newTool");
            this.newTool.DownImage = ((System.Drawing.Image)(resources.GetObject("newTool.DownImage")));
            this.newTool.Name = "newTool";
            this.newTool.UpImage = ((System.Drawing.Image)(resources.GetObject("newTool.UpImage")));
            this.newTool.Click += new System.EventHandler(this.OnMenuNewScenario);
            // 
            // redoTool
            // 
            this.redoTool.DisabledImage = ((System.Drawing.Image)(resources.GetObject("redoTool.DisabledImage")));
            resources.ApplyResources(this.redoTool, "redoTool");
            this.redoTool.Name = "redoTool";
            this.redoTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("redoTool.NormalImage")));
            this.redoTool.Click += new System.EventHandler(this.OnRedoClicked);
            // 
            // undoTool
            // 
            this.undoTool.DisabledImage = ((System.Drawing.Image)(resources.GetObject("undoTool.DisabledImage")));
            resources.ApplyResources(this.undoTool, "undoTool");
            this.undoTool.Name = "undoTool";
            this.undoTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("undoTool.NormalImage")));
            this.undoTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("undoTool.PressedImage")));
            this.undoTool.Click += new System.EventHandler(this.OnUndoClicked);
            // 
            // deleteTool
            // 
            resources.ApplyResources(this.deleteTool, "deleteTool");
            this.deleteTool.Name = "deleteTool";
            this.deleteTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("deleteTool.NormalImage")));
            this.deleteTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("deleteTool.PressedImage")));
            // 
            // selectTool
            // 
            resources.ApplyResources(this.selectTool, "selectTool");
            this.selectTool.Name = "selectTool";
            this.selectTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("selectTool.NormalImage")));
            this.selectTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("selectTool.PressedImage")));
            // 
            // createFrameTool
            // 
            resources.ApplyResources(this.createFrameTool, "createFrameTool");
            this.createFrameTool.Name = "createFrameTool";
            this.createFrameTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("createFrameTool.NormalImage")));
            this.createFrameTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("createFrameTool.PressedImage")));
            // 
            // printPreviewDialog
            // 
            resources.ApplyResources(this.printPreviewDialog, "printPreviewDialog");
            this.printPreviewDialog.Name = "printPreviewDialog";
            // 
            // convertValdaVoToALSmenuItem
            // 
            this.convertValdaVoToALSmenuItem.Index = 3;
            resources.ApplyResources(this.convertValdaVoToALSmenuItem, "convertValdaVoToALSmenuItem");
            this.convertValdaVoToALSmenuItem.Click += new System.EventHandler(this.OnMenuConvertToFrom);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.Name = "ScenEdit";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxAlsIA)).EndInit();
            this.eventsGroupBox.ResumeLayout(false);
            this.eventToolPanel.ResumeLayout(false);
            this.actionsGroupBox.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxSimNewB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxSimBaby)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxValdaVo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxSimMom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBoxSimJunior)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
