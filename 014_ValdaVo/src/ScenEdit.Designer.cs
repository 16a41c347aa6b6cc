using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ValdaVo
{
    public partial class ScenEdit : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenEdit));
            this.labelScenarioName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.logoPictureBoxAlsIA = new System.Windows.Forms.PictureBox();
            this.actionsGroupBox = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.genericHandlerActionTool = new GraphicControls.GraphicToggleButton();
            this.pulseStrengthActionTool = new GraphicControls.GraphicToggleButton();
            this.mediaActionTool = new GraphicControls.GraphicToggleButton();
            this.xrayActionTool = new GraphicControls.GraphicToggleButton();
            this.bpActionTool = new GraphicControls.GraphicToggleButton();
            this.ecgActionTool = new GraphicControls.GraphicToggleButton();
            this.fontanelleActionTool = new GraphicControls.GraphicToggleButton();
            this.seizureActionTool = new GraphicControls.GraphicToggleButton();
            this.cardioTocoGraphActionTool = new GraphicControls.GraphicToggleButton();
            this.bleedingUtActionTool = new GraphicControls.GraphicToggleButton();
            this.boggyUtActionTool = new GraphicControls.GraphicToggleButton();
            this.urinePressActionTool = new GraphicControls.GraphicToggleButton();
            this.torsoMotionActionTool = new GraphicControls.GraphicToggleButton();
            this.commentActionTool = new GraphicControls.GraphicToggleButton();
            this.trendMaxMinActionTool = new GraphicControls.GraphicToggleButton();
            this.timeoutActionTool = new GraphicControls.GraphicToggleButton();
            this.trendActionTool = new GraphicControls.GraphicToggleButton();
            this.vitalSignsActionTool = new GraphicControls.GraphicToggleButton();
            this.breathingActionTool = new GraphicControls.GraphicToggleButton();
            this.vocalSoundActionTool = new GraphicControls.GraphicToggleButton();
            this.airwayActionTool = new GraphicControls.GraphicToggleButton();
            this.auscultationActionTool = new GraphicControls.GraphicToggleButton();
            this.pacingActionTool = new GraphicControls.GraphicToggleButton();
            this.shockActionTool = new GraphicControls.GraphicToggleButton();
            this.logoPictureBoxSimNewB = new System.Windows.Forms.PictureBox();
            this.eventsGroupBox = new System.Windows.Forms.GroupBox();
            this.eventToolPanel = new System.Windows.Forms.Panel();
            this.stomachDistentionEventTool = new GraphicControls.GraphicToggleButton();
            this.eventCommentTool = new GraphicControls.GraphicToggleButton();
            this.timeEventTool = new GraphicControls.GraphicToggleButton();
            this.medicationEventTool = new GraphicControls.GraphicToggleButton();
            this.miscEventTool = new GraphicControls.GraphicToggleButton();
            this.abcEventTool = new GraphicControls.GraphicToggleButton();
            this.pacingEventTool = new GraphicControls.GraphicToggleButton();
            this.defibEventTool = new GraphicControls.GraphicToggleButton();
            this.parameterLimitsEventTool = new GraphicControls.GraphicToggleButton();
            this.cprEventTool = new GraphicControls.GraphicToggleButton();
            this.precordEventTool = new GraphicControls.GraphicToggleButton();
            this.pulseEventTool = new GraphicControls.GraphicToggleButton();
            this.headTiltChinLiftTool = new GraphicControls.GraphicToggleButton();
            this.logoPictureBoxValdaVo = new System.Windows.Forms.PictureBox();
            this.logoPictureBoxSimBaby = new System.Windows.Forms.PictureBox();
            this.logoPictureBoxSimMom = new System.Windows.Forms.PictureBox();
            this.logoPictureBoxSimJunior = new System.Windows.Forms.PictureBox();
            this.eventImageList = new System.Windows.Forms.ImageList(components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu(components);
            this.FileMenuItem = new System.Windows.Forms.MenuItem();
            this.newWindowMenuItem = new System.Windows.Forms.MenuItem();
            this.newScenarioMenuItem = new System.Windows.Forms.MenuItem();
            this.openScenarioMenuItem = new System.Windows.Forms.MenuItem();
            this.saveScenarioMenuItem = new System.Windows.Forms.MenuItem();
            this.printScenarioMenuItem = new System.Windows.Forms.MenuItem();
            this.convertMenuItem = new System.Windows.Forms.MenuItem();
            this.convertToFromMenuItem = new System.Windows.Forms.MenuItem();
            this.convertToSimNewB = new System.Windows.Forms.MenuItem();
            this.convertOldMenuItem = new System.Windows.Forms.MenuItem();
            this.convertValdaVoToALSmenuItem = new System.Windows.Forms.MenuItem();
            this.convertAlsToSimJuniorMenuItem = new System.Windows.Forms.MenuItem();
            this.convertAlsToSimMomMenuItem = new System.Windows.Forms.MenuItem();
            this.convertValdaVoToSimJuniorMenuItem = new System.Windows.Forms.MenuItem();
            this.convertValdaVoToSimMomMenuItem = new System.Windows.Forms.MenuItem();
            this.exitMenuItem = new System.Windows.Forms.MenuItem();
            this.EditMenuItem = new System.Windows.Forms.MenuItem();
            this.copyMenuItem = new System.Windows.Forms.MenuItem();
            this.pasteMenuItem = new System.Windows.Forms.MenuItem();
            this.selectAllMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator1 = new System.Windows.Forms.MenuItem();
            this.editEventMenusMenuItem = new System.Windows.Forms.MenuItem();
            this.configureRemoteMenuItem = new System.Windows.Forms.MenuItem();
            this.patientDescriptionMenuItem = new System.Windows.Forms.MenuItem();
            this.monitorSelectionMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuItemStartTrendEdit = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator3 = new System.Windows.Forms.MenuItem();
            this.menuItemEditHandler = new System.Windows.Forms.MenuItem();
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
            this.connectTool = new GraphicControls.GraphicToggleButton();
            this.createFrameTool = new GraphicControls.GraphicToggleButton();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxAlsIA)).BeginInit();
            this.actionsGroupBox.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxSimNewB)).BeginInit();
            this.eventsGroupBox.SuspendLayout();
            this.eventToolPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxValdaVo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxSimBaby)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxSimMom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxSimJunior)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelScenarioName
            // 
            resources.ApplyResources(this.labelScenarioName, "labelScenarioName");
            this.labelScenarioName.Name = "labelScenarioName";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Name = "panel1";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.logoPictureBoxAlsIA);
            this.panel5.Controls.Add(this.actionsGroupBox);
            this.panel5.Controls.Add(this.logoPictureBoxSimNewB);
            this.panel5.Controls.Add(this.eventsGroupBox);
            this.panel5.Controls.Add(this.logoPictureBoxValdaVo);
            this.panel5.Controls.Add(this.logoPictureBoxSimBaby);
            this.panel5.Controls.Add(this.logoPictureBoxSimMom);
            this.panel5.Controls.Add(this.logoPictureBoxSimJunior);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // logoPictureBoxAlsIA
            // 
            resources.ApplyResources(this.logoPictureBoxAlsIA, "logoPictureBoxAlsIA");
            this.logoPictureBoxAlsIA.BackColor = System.Drawing.Color.White;
            this.logoPictureBoxAlsIA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.logoPictureBoxAlsIA.Name = "logoPictureBoxAlsIA";
            this.logoPictureBoxAlsIA.TabStop = false;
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
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.genericHandlerActionTool);
            this.panel4.Controls.Add(this.pulseStrengthActionTool);
            this.panel4.Controls.Add(this.mediaActionTool);
            this.panel4.Controls.Add(this.xrayActionTool);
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
            this.panel4.Controls.Add(this.timeoutActionTool);
            this.panel4.Controls.Add(this.trendActionTool);
            this.panel4.Controls.Add(this.vitalSignsActionTool);
            this.panel4.Controls.Add(this.breathingActionTool);
            this.panel4.Controls.Add(this.vocalSoundActionTool);
            this.panel4.Controls.Add(this.airwayActionTool);
            this.panel4.Controls.Add(this.auscultationActionTool);
            this.panel4.Controls.Add(this.pacingActionTool);
            this.panel4.Controls.Add(this.shockActionTool);
            this.panel4.Controls.Add(this.cardioTocoGraphActionTool);
            this.panel4.Name = "panel4";
            // 
            // genericHandlerActionTool
            // 
            resources.ApplyResources(this.genericHandlerActionTool, "genericHandlerActionTool");
            this.genericHandlerActionTool.Name = "genericHandlerActionTool";
            this.genericHandlerActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("genericHandlerActionTool.NormalImage")));
            this.genericHandlerActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("genericHandlerActionTool.PressedImage")));
            // 
            // pulseStrengthActionTool
            // 
            resources.ApplyResources(this.pulseStrengthActionTool, "pulseStrengthActionTool");
            this.pulseStrengthActionTool.Name = "pulseStrengthActionTool";
            this.pulseStrengthActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("pulseStrengthActionTool.NormalImage")));
            this.pulseStrengthActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("pulseStrengthActionTool.PressedImage")));
            // 
            // mediaActionTool
            // 
            resources.ApplyResources(this.mediaActionTool, "mediaActionTool");
            this.mediaActionTool.Name = "mediaActionTool";
            this.mediaActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("mediaActionTool.NormalImage")));
            this.mediaActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("mediaActionTool.PressedImage")));
            // 
            // xrayActionTool
            // 
            resources.ApplyResources(this.xrayActionTool, "xrayActionTool");
            this.xrayActionTool.Name = "xrayActionTool";
            this.xrayActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("xrayActionTool.NormalImage")));
            this.xrayActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("xrayActionTool.PressedImage")));
            // 
            // bpActionTool
            // 
            resources.ApplyResources(this.bpActionTool, "bpActionTool");
            this.bpActionTool.Name = "bpActionTool";
            this.bpActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("bpActionTool.NormalImage")));
            this.bpActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("bpActionTool.PressedImage")));
            this.bpActionTool.Click += new System.EventHandler(this.bpActionTool_Click);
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
            // cardioTocoGraphActionTool
            // 
            resources.ApplyResources(this.cardioTocoGraphActionTool, "cardioTocoGraphActionTool");
            this.cardioTocoGraphActionTool.Name = "cardioTocoGraphActionTool";
            this.cardioTocoGraphActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("CtgActionTool.NormalImage")));
            this.cardioTocoGraphActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("CtgActionTool.PressedImage")));
            // 
            // bleedingUtActionTool
            // 
            resources.ApplyResources(this.bleedingUtActionTool, "bleedingUtActionTool");
            this.bleedingUtActionTool.Name = "bleedingUtActionTool";
            this.bleedingUtActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("bleedingUtActionTool.NormalImage")));
            this.bleedingUtActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("bleedingUtActionTool.PressedImage")));
            // 
            // boggyUtActionTool
            // 
            resources.ApplyResources(this.boggyUtActionTool, "boggyUtActionTool");
            this.boggyUtActionTool.Name = "boggyUtActionTool";
            this.boggyUtActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("boggyUtActionTool.NormalImage")));
            this.boggyUtActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("boggyUtActionTool.PressedImage")));
            // 
            // urinePressActionTool
            // 
            resources.ApplyResources(this.urinePressActionTool, "urinePressActionTool");
            this.urinePressActionTool.Name = "urinePressActionTool";
            this.urinePressActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("urinePressActionTool.NormalImage")));
            this.urinePressActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("urinePressActionTool.PressedImage")));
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
            // timeoutActionTool
            // 
            resources.ApplyResources(this.timeoutActionTool, "timeoutActionTool");
            this.timeoutActionTool.Name = "timeoutActionTool";
            this.timeoutActionTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("timeoutActionTool.NormalImage")));
            this.timeoutActionTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("timeoutActionTool.PressedImage")));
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
            // logoPictureBoxSimNewB
            // 
            resources.ApplyResources(this.logoPictureBoxSimNewB, "logoPictureBoxSimNewB");
            this.logoPictureBoxSimNewB.BackColor = System.Drawing.Color.White;
            this.logoPictureBoxSimNewB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.logoPictureBoxSimNewB.Name = "logoPictureBoxSimNewB";
            this.logoPictureBoxSimNewB.TabStop = false;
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
            resources.ApplyResources(this.eventToolPanel, "eventToolPanel");
            this.eventToolPanel.Controls.Add(this.stomachDistentionEventTool);
            this.eventToolPanel.Controls.Add(this.eventCommentTool);
            this.eventToolPanel.Controls.Add(this.timeEventTool);
            this.eventToolPanel.Controls.Add(this.medicationEventTool);
            this.eventToolPanel.Controls.Add(this.miscEventTool);
            this.eventToolPanel.Controls.Add(this.abcEventTool);
            this.eventToolPanel.Controls.Add(this.pacingEventTool);
            this.eventToolPanel.Controls.Add(this.defibEventTool);
            this.eventToolPanel.Controls.Add(this.parameterLimitsEventTool);
            this.eventToolPanel.Controls.Add(this.cprEventTool);
            this.eventToolPanel.Controls.Add(this.precordEventTool);
            this.eventToolPanel.Controls.Add(this.pulseEventTool);
            this.eventToolPanel.Controls.Add(this.headTiltChinLiftTool);
            this.eventToolPanel.Name = "eventToolPanel";
            // 
            // stomachDistentionEventTool
            // 
            resources.ApplyResources(this.stomachDistentionEventTool, "stomachDistentionEventTool");
            this.stomachDistentionEventTool.Name = "stomachDistentionEventTool";
            this.stomachDistentionEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("stomachDistentionEventTool.NormalImage")));
            this.stomachDistentionEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("stomachDistentionEventTool.PressedImage")));
            // 
            // eventCommentTool
            // 
            resources.ApplyResources(this.eventCommentTool, "eventCommentTool");
            this.eventCommentTool.Name = "eventCommentTool";
            this.eventCommentTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("eventCommentTool.NormalImage")));
            this.eventCommentTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("eventCommentTool.PressedImage")));
            // 
            // timeEventTool
            // 
            resources.ApplyResources(this.timeEventTool, "timeEventTool");
            this.timeEventTool.Name = "timeEventTool";
            this.timeEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("timeEventTool.NormalImage")));
            this.timeEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("timeEventTool.PressedImage")));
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
            // parameterLimitsEventTool
            // 
            resources.ApplyResources(this.parameterLimitsEventTool, "parameterLimitsEventTool");
            this.parameterLimitsEventTool.Name = "parameterLimitsEventTool";
            this.parameterLimitsEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("parameterLimitsEventTool.NormalImage")));
            this.parameterLimitsEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("parameterLimitsEventTool.PressedImage")));
            // 
            // cprEventTool
            // 
            resources.ApplyResources(this.cprEventTool, "cprEventTool");
            this.cprEventTool.Name = "cprEventTool";
            this.cprEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("cprEventTool.NormalImage")));
            this.cprEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("cprEventTool.PressedImage")));
            // 
            // precordEventTool
            // 
            resources.ApplyResources(this.precordEventTool, "precordEventTool");
            this.precordEventTool.Name = "precordEventTool";
            this.precordEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("precordEventTool.NormalImage")));
            this.precordEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("precordEventTool.PressedImage")));
            // 
            // pulseEventTool
            // 
            resources.ApplyResources(this.pulseEventTool, "pulseEventTool");
            this.pulseEventTool.Name = "pulseEventTool";
            this.pulseEventTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("pulseEventTool.NormalImage")));
            this.pulseEventTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("pulseEventTool.PressedImage")));
            // 
            // headTiltChinLiftTool
            // 
            resources.ApplyResources(this.headTiltChinLiftTool, "headTiltChinLiftTool");
            this.headTiltChinLiftTool.Name = "headTiltChinLiftTool";
            this.headTiltChinLiftTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("headTiltChinLiftTool.NormalImage")));
            this.headTiltChinLiftTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("headTiltChinLiftTool.PressedImage")));
            // 
            // logoPictureBoxValdaVo
            // 
            resources.ApplyResources(this.logoPictureBoxValdaVo, "logoPictureBoxValdaVo");
            this.logoPictureBoxValdaVo.BackColor = System.Drawing.Color.White;
            this.logoPictureBoxValdaVo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.logoPictureBoxValdaVo.Name = "logoPictureBoxValdaVo";
            this.logoPictureBoxValdaVo.TabStop = false;
            // 
            // logoPictureBoxSimBaby
            // 
            resources.ApplyResources(this.logoPictureBoxSimBaby, "logoPictureBoxSimBaby");
            this.logoPictureBoxSimBaby.BackColor = System.Drawing.Color.White;
            this.logoPictureBoxSimBaby.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.logoPictureBoxSimBaby.Name = "logoPictureBoxSimBaby";
            this.logoPictureBoxSimBaby.TabStop = false;
            // 
            // logoPictureBoxSimMom
            // 
            resources.ApplyResources(this.logoPictureBoxSimMom, "logoPictureBoxSimMom");
            this.logoPictureBoxSimMom.BackColor = System.Drawing.Color.White;
            this.logoPictureBoxSimMom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.logoPictureBoxSimMom.Name = "logoPictureBoxSimMom";
            this.logoPictureBoxSimMom.TabStop = false;
            // 
            // logoPictureBoxSimJunior
            // 
            resources.ApplyResources(this.logoPictureBoxSimJunior, "logoPictureBoxSimJunior");
            this.logoPictureBoxSimJunior.BackColor = System.Drawing.Color.White;
            this.logoPictureBoxSimJunior.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.logoPictureBoxSimJunior.Name = "logoPictureBoxSimJunior";
            this.logoPictureBoxSimJunior.TabStop = false;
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
            this.saveScenarioMenuItem.Click += new System.EventHandler(this.OnMenuSaveAs);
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
            this.convertToSimNewB,
            this.convertOldMenuItem,
            this.convertValdaVoToALSmenuItem,
            this.convertAlsToSimMomMenuItem,
            this.convertAlsToSimJuniorMenuItem,
            this.convertValdaVoToSimJuniorMenuItem,
            this.convertValdaVoToSimMomMenuItem});
            resources.ApplyResources(this.convertMenuItem, "convertMenuItem");
            // 
            // convertToFromMenuItem
            // 
            this.convertToFromMenuItem.Index = 0;
            resources.ApplyResources(this.convertToFromMenuItem, "convertToFromMenuItem");
            this.convertToFromMenuItem.Click += new System.EventHandler(this.OnMenuConvertToFrom);
            // 
            // convertToSimNewB
            // 
            this.convertToSimNewB.Index = 1;
            resources.ApplyResources(this.convertToSimNewB, "convertToSimNewB");
            this.convertToSimNewB.Click += new System.EventHandler(this.OnMenuConvertToFrom);
            // 
            // convertOldMenuItem
            // 
            this.convertOldMenuItem.Index = 2;
            resources.ApplyResources(this.convertOldMenuItem, "convertOldMenuItem");
            this.convertOldMenuItem.Click += new System.EventHandler(this.OnMenuConvertOld);
            // 
            // convertValdaVoToALSmenuItem
            // 
            this.convertValdaVoToALSmenuItem.Index = 3;
            resources.ApplyResources(this.convertValdaVoToALSmenuItem, "convertValdaVoToALSmenuItem");
            this.convertValdaVoToALSmenuItem.Click += new System.EventHandler(this.OnMenuConvertToFrom);
            // 
            // convertAlsToSimMomMenuItem
            // 
            this.convertAlsToSimMomMenuItem.Index = 4;
            resources.ApplyResources(this.convertAlsToSimMomMenuItem, "convertAlsToSimMomMenuItem");
            this.convertAlsToSimMomMenuItem.Click += new System.EventHandler(this.OnMenuConvertToFrom);
            // 
            // convertAlsToSimJuniorMenuItem
            // 
            this.convertAlsToSimJuniorMenuItem.Index = 5;
            resources.ApplyResources(this.convertAlsToSimJuniorMenuItem, "convertAlsToSimJuniorMenuItem");
            this.convertAlsToSimJuniorMenuItem.Click += new System.EventHandler(this.OnMenuConvertToFrom);
            // 
            // convertValdaVoToSimMomMenuItem
            // 
            this.convertValdaVoToSimMomMenuItem.Index = 6;
            resources.ApplyResources(this.convertValdaVoToSimMomMenuItem, "convertValdaVoToSimMomMenuItem");
            this.convertValdaVoToSimMomMenuItem.Click += new System.EventHandler(this.OnMenuConvertToFrom);
            // 
            // convertValdaVoToSimJuniorMenuItem
            // 
            this.convertValdaVoToSimJuniorMenuItem.Index = 7;
            resources.ApplyResources(this.convertValdaVoToSimJuniorMenuItem, "convertValdaVoToSimJuniorMenuItem");
            this.convertValdaVoToSimJuniorMenuItem.Click += new System.EventHandler(this.OnMenuConvertToFrom);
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
            this.patientDescriptionMenuItem,
            this.monitorSelectionMenuItem,
            this.menuItemSeparator2,
            this.menuItemStartTrendEdit,
            this.menuItemSeparator3,
            this.menuItemEditHandler});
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
            // patientDescriptionMenuItem
            // 
            this.patientDescriptionMenuItem.Index = 6;
            resources.ApplyResources(this.patientDescriptionMenuItem, "patientDescriptionMenuItem");
            this.patientDescriptionMenuItem.Click += new System.EventHandler(this.OnMenuPatientDescription);
            // 
            // monitorSelectionMenuItem
            // 
            this.monitorSelectionMenuItem.Index = 7;
            resources.ApplyResources(this.monitorSelectionMenuItem, "monitorSelectionMenuItem");
            this.monitorSelectionMenuItem.Click += new System.EventHandler(this.OnMenuMonitorLayout);
            // 
            // menuItemSeparator2
            // 
            this.menuItemSeparator2.Index = 8;
            resources.ApplyResources(this.menuItemSeparator2, "menuItemSeparator2");
            // 
            // menuItemStartTrendEdit
            // 
            this.menuItemStartTrendEdit.Index = 9;
            resources.ApplyResources(this.menuItemStartTrendEdit, "menuItemStartTrendEdit");
            this.menuItemStartTrendEdit.Click += new System.EventHandler(this.menuItemStartTrendEdit_Click);
            // 
            // menuItemSeparator3
            // 
            this.menuItemSeparator3.Index = 10;
            resources.ApplyResources(this.menuItemSeparator3, "menuItemSeparator3");
            // 
            // menuItemEditHandler
            // 
            this.menuItemEditHandler.Index = 11;
            resources.ApplyResources(this.menuItemEditHandler, "menuItemEditHandler");
            this.menuItemEditHandler.Click += new System.EventHandler(this.menuItemEditHandler_Click);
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
            this.panel3.Controls.Add(this.helpTool);
            this.panel3.Controls.Add(this.printTool);
            this.panel3.Controls.Add(this.saveTool);
            this.panel3.Controls.Add(this.loadTool);
            this.panel3.Controls.Add(this.newTool);
            this.panel3.Controls.Add(this.redoTool);
            this.panel3.Controls.Add(this.undoTool);
            this.panel3.Controls.Add(this.deleteTool);
            this.panel3.Controls.Add(this.selectTool);
            this.panel3.Controls.Add(this.connectTool);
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
            // connectTool
            // 
            resources.ApplyResources(this.connectTool, "connectTool");
            this.connectTool.Name = "connectTool";
            this.connectTool.NormalImage = ((System.Drawing.Image)(resources.GetObject("connectTool.NormalImage")));
            this.connectTool.PressedImage = ((System.Drawing.Image)(resources.GetObject("connectTool.PressedImage")));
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
            // ScenEdit
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(220)))));
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.Name = "ScenEdit";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxAlsIA)).EndInit();
            this.actionsGroupBox.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxSimNewB)).EndInit();
            this.eventsGroupBox.ResumeLayout(false);
            this.eventToolPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxValdaVo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxSimBaby)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxSimMom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBoxSimJunior)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
