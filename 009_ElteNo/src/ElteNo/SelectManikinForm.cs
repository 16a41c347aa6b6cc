/*
 * Lists manikins found in two ways, mDNS services of type "_simlink._tcp" and recent alive-data
 * replies gathered through ClientFacade, and hands the chosen manikin's address and connection
 * targets back to the caller. Two timers drive the dialog once it is shown: every 2000 ms a
 * request for alive data goes out, and every 500 ms updateAvailableManikins rebuilds the name,
 * busy-flag and tooltip lists and repaints the list box only when they changed. Confirming a row
 * runs storeChoices, which resolves the address, raises ipDetermined, fills the public mSelected*
 * fields and saves the name in the current user's registry as the last connection. An advanced
 * panel lets the user pick a local network interface and explicit main and data URIs, and a typed
 * IPv4 address can replace the list. Rows whose revision has a lower Major version than the local
 * one are drawn silver and cannot be confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Net;
using System.Linq;
using Microsoft.Win32;
using System.Reflection;
using NetDataLib;
using System.Collections.Concurrent;
using NetClientLib;
using ObsaVex;
using System.Diagnostics;
using LinkboxSelectionResourceLib;
using LinkboxSelectionForm;
using NetParamLibCS;
using mDNSServices;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;

namespace ElteNo {
   /// <summary>
   /// The public mSelected* fields are written by storeChoices and selectBestChoices and hold the
   /// outcome after the dialog closes, while the constructor's delegate receives the resolved
   /// address as soon as it is known.
   /// </summary>
   public class SelectManikinForm : Form {
      public const int mServerAliveObsolescence = 5000; /* how many ms before alive data is considered too old */
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.PictureBox pictureBox1;
      private System.Windows.Forms.ListBox manikinListBox;
      private System.Windows.Forms.Button cancelButton;
      private System.Windows.Forms.Button OKButton;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.CheckBox SkipCheckBox;
      private System.Windows.Forms.Button advancedButton;
      private System.Windows.Forms.ComboBox sourceNetworkDropdown;
      private System.Windows.Forms.ListBox manikinConnectionListbox;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.TextBox manikinAddressTextBox;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.TextBox manikinDataAddressTextBox;
      private System.Windows.Forms.Button AdvancedConnectButton;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.TextBox manualAddress;
      private System.Windows.Forms.Button helpButton;
      private System.Windows.Forms.Button networkTestButton;
      /// <summary>
      /// Short manikin name as cut by getSelectedManikinFromList; it becomes "localhost" after a
      /// link box start and is replaced by the main target URI in advanced mode.
      /// </summary>
      public string mSelectedManikin = null;
      /// <summary>
      /// Main connection URI; it is null for an mDNS entry without a resolved address and falls
      /// back to the bare name when target lookup throws.
      /// </summary>
      public string mSelectedMainTarget = null;
      /// <summary>
      /// Data connection URI; it is null for mDNS-found manikins and "" when target lookup throws.
      /// </summary>
      public string mSelectedDataTarget = null;
      /// <summary>
      /// Interface picked in the advanced dropdown, or null for its last, any-address entry; its
      /// first IPv4 address becomes the local bind address.
      /// </summary>
      public NetworkInterface mSelectedNetworkInterface = null;
      public FormatterType mSelectedEncoding = FormatterType.BINARY;
      /// <summary>
      /// Type taken from manikinInfoMap for the chosen name; it stays null when the name has no
      /// entry.
      /// </summary>
      public ManikinNameEnum? mSelectedManikinType = null;

      public bool AllowStartingVirtualManikin  = true;
      private List<NetworkInterface> mNetworkInterfaces = null;
      private NetClientManager mNetClientManager = null;
      private ClientFacade mClientFacade = null;
      private Timer mUpdateAvailableManikinsTimer = null;
      private Timer mRequestAvailableManikinsTimer = null;
      /// <summary>
      /// Set during an update tick when alive data arrives from this computer's own host name;
      /// startLinkBoxManikin polls it while waiting.
      /// </summary>
      private bool mLocalManikinReplied = false;
      /// <summary>
      /// Display names of the link box rows; storeChoices matches the selected name against them
      /// with StartsWith.
      /// </summary>
      private string mLinkboxValdaVoName = LinkboxSelectionForm.Properties.Resources.LinkBoxValdaVoListItem;
      private string mLinkboxSimBabyName = LinkboxSelectionForm.Properties.Resources.LinkBoxSimBabyListItem;
      private string mLinkboxValdaVoNameTooltip = LinkboxSelectionForm.Properties.Resources.LinkBoxValdaVoListItemToolTip;
      private string mLinkboxSimBabyNameTooltip = LinkboxSelectionForm.Properties.Resources.LinkBoxSimBabyListItemToolTip;
      /// <summary>
      /// Tooltip text per list box row, kept at the same indexes as manikinListBox items and
      /// manikinListBoxBusyItems.
      /// </summary>
      private List<string> mManikinToolTips = new List<string>();

      /// <summary>
      /// True at a row index when another client holds that manikin's session; such rows cannot be
      /// confirmed.
      /// </summary>
      private List<bool> manikinListBoxBusyItems = new List<bool>();
      /// <summary>
      /// Keyed by the full display text, the name plus type and client suffixes, so a row can be
      /// looked up by its ListBox string; it is cleared and refilled on each update tick.
      /// </summary>
      private Dictionary<string,AliveData> manikinAliveData = new Dictionary<string,AliveData>();
      /// <summary>
      /// Version of the assembly that defines AliveData; only its Major part is compared with each
      /// manikin's mRev.
      /// </summary>
      private string myAlivedataVersion = "0.0.0.0";
      private SortedList<string,string> mDnsCache = new SortedList<string,string>();
      public bool mSkipManikinConnection = false;
      public bool mAllowLocalNetworkSelection = true;

      public bool mQuitOnCancel = false;
      public bool mIsStartingManikin = false;

      /// <summary>
      /// mDNS entries of the current tick keyed by short name; alive data from a sender already
      /// present here is skipped, and selectBestChoices builds its URI from these entries.
      /// </summary>
      private Dictionary<string, mDNSServices.ServiceItem> mDNSAliveData = new Dictionary<string, mDNSServices.ServiceItem>();
      private mDNSServices.mDNSService m_mDNSService;

      private ToolTipImproved tooltips = new ToolTipImproved();

      /// <summary>
      /// Receives the IPv4 address resolved for the chosen manikin, or the manually typed one.
      /// </summary>
      public event SendStringParameter ipDetermined;
      /// <summary>
      /// Starts true in the constructor only so that the immediate advancedButton_Click toggles it
      /// to false and collapses the form.
      /// </summary>
      private bool mAdvancedModeFlag = false;
      /// <summary>
      /// Raised while manikinConnectionListbox fills the address boxes, so that
      /// AdvancedSetting_Changed does not clear the list selection.
      /// </summary>
      private bool mIgnoreSettingUpdatesFlag = false;
      /// <summary>
      /// Milliseconds left before the advanced lists are refreshed again; updateAvailableManikins
      /// counts it down.
      /// </summary>
      private int mUpdateAdvancedListTime = 0;
      /// <summary>
      /// Registry subkey path under HKEY_CURRENT_USER where the last chosen simulator name is kept;
      /// the constructor builds it from the manikin type.
      /// </summary>
      private string mRegistryConnectionKey = null;
      public string mLastConnection = null;

      /// <summary>
      /// Type used for a simulated manikin; SetVirtualManikinType replaces it.
      /// </summary>
      private ManikinNameEnum? virtualManikinType = ManikinNameEnum.ValdaVo3G;
      /// <summary>
      /// Keyed by short manikin name; it is cleared each update tick and refilled from mDNS and
      /// alive data, so a manikin that stops announcing itself loses its entry.
      /// </summary>
      private Dictionary<string, ManikinInfo> manikinInfoMap = new Dictionary<string, ManikinInfo>();
      /// <summary>
      /// When true, the update tick confirms the dialog by itself as soon as the last-used manikin
      /// shows up free and confirmable.
      /// </summary>
      private bool closeOnLinkboxFound = false;
      private IAForManikin iaManikinType;

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// OKButton and helpButton carry DialogResult.OK, so a click on either sets the form's
      /// DialogResult before their Click handlers run, and those handlers reset it to None to keep
      /// the dialog open.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectManikinForm));
         this.pictureBox1 = new System.Windows.Forms.PictureBox();
         this.manikinListBox = new System.Windows.Forms.ListBox();
         this.cancelButton = new System.Windows.Forms.Button();
         this.OKButton = new System.Windows.Forms.Button();
         this.label1 = new System.Windows.Forms.Label();
         this.SkipCheckBox = new System.Windows.Forms.CheckBox();
         this.advancedButton = new System.Windows.Forms.Button();
         this.sourceNetworkDropdown = new System.Windows.Forms.ComboBox();
         this.manikinConnectionListbox = new System.Windows.Forms.ListBox();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.manikinAddressTextBox = new System.Windows.Forms.TextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.manikinDataAddressTextBox = new System.Windows.Forms.TextBox();
         this.AdvancedConnectButton = new System.Windows.Forms.Button();
         this.label6 = new System.Windows.Forms.Label();
         this.manualAddress = new System.Windows.Forms.TextBox();
         this.helpButton = new System.Windows.Forms.Button();
         this.networkTestButton = new System.Windows.Forms.Button();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
         this.SuspendLayout();
         // 
         // pictureBox1
         // 
         this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         resources.ApplyResources(this.pictureBox1, "pictureBox1");
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.TabStop = false;
         // 
         // manikinListBox
         // 
         this.manikinListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.manikinListBox.FormattingEnabled = true;
         resources.ApplyResources(this.manikinListBox, "manikinListBox");
         this.manikinListBox.Name = "manikinListBox";
         this.manikinListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.manikinListBox_DrawItem);
         this.manikinListBox.SelectedValueChanged += new System.EventHandler(this.manikinListBox_SelectedValueChanged);
         this.manikinListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.manikinListBox_KeyUp);
         this.manikinListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.manikinListBox_MouseDoubleClick);
         this.manikinListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.manikinListBox_MouseMove);
         // 
         // cancelButton
         // 
         this.cancelButton.BackColor = System.Drawing.Color.White;
         this.cancelButton.ForeColor = System.Drawing.Color.Black;
         resources.ApplyResources(this.cancelButton, "cancelButton");
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.UseVisualStyleBackColor = false;
         this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
         // 
         // OKButton
         // 
         this.OKButton.BackColor = System.Drawing.Color.White;
         this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.OKButton.ForeColor = System.Drawing.Color.Black;
         resources.ApplyResources(this.OKButton, "OKButton");
         this.OKButton.Name = "OKButton";
         this.OKButton.UseVisualStyleBackColor = false;
         this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.ForeColor = System.Drawing.Color.White;
         this.label1.Name = "label1";
         // 
         // SkipCheckBox
         // 
         resources.ApplyResources(this.SkipCheckBox, "SkipCheckBox");
         this.SkipCheckBox.ForeColor = System.Drawing.Color.White;
         this.SkipCheckBox.Name = "SkipCheckBox";
         this.SkipCheckBox.UseVisualStyleBackColor = true;
         this.SkipCheckBox.CheckedChanged += new System.EventHandler(this.SkipCheckBox_CheckedChanged);
         // 
         // advancedButton
         // 
         this.advancedButton.BackColor = System.Drawing.Color.White;
         this.advancedButton.ForeColor = System.Drawing.Color.Black;
         resources.ApplyResources(this.advancedButton, "advancedButton");
         this.advancedButton.Name = "advancedButton";
         this.advancedButton.UseVisualStyleBackColor = false;
         this.advancedButton.Click += new System.EventHandler(this.advancedButton_Click);
         // 
         // sourceNetworkDropdown
         // 
         this.sourceNetworkDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.sourceNetworkDropdown, "sourceNetworkDropdown");
         this.sourceNetworkDropdown.FormattingEnabled = true;
         this.sourceNetworkDropdown.Name = "sourceNetworkDropdown";
         this.sourceNetworkDropdown.SelectedIndexChanged += new System.EventHandler(this.sourceNetworkDropdown_SelectedIndexChanged);
         // 
         // manikinConnectionListbox
         // 
         resources.ApplyResources(this.manikinConnectionListbox, "manikinConnectionListbox");
         this.manikinConnectionListbox.FormattingEnabled = true;
         this.manikinConnectionListbox.Name = "manikinConnectionListbox";
         this.manikinConnectionListbox.SelectedIndexChanged += new System.EventHandler(this.manikinConnectionListbox_SelectedIndexChanged);
         this.manikinConnectionListbox.DoubleClick += new System.EventHandler(this.manikinConnectionListbox_DoubleClick);
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.ForeColor = System.Drawing.Color.White;
         this.label2.Name = "label2";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.ForeColor = System.Drawing.Color.White;
         this.label3.Name = "label3";
         // 
         // manikinAddressTextBox
         // 
         resources.ApplyResources(this.manikinAddressTextBox, "manikinAddressTextBox");
         this.manikinAddressTextBox.Name = "manikinAddressTextBox";
         this.manikinAddressTextBox.TextChanged += new System.EventHandler(this.AdvancedSetting_Changed);
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.ForeColor = System.Drawing.Color.White;
         this.label4.Name = "label4";
         // 
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.ForeColor = System.Drawing.Color.White;
         this.label5.Name = "label5";
         // 
         // manikinDataAddressTextBox
         // 
         resources.ApplyResources(this.manikinDataAddressTextBox, "manikinDataAddressTextBox");
         this.manikinDataAddressTextBox.Name = "manikinDataAddressTextBox";
         this.manikinDataAddressTextBox.TextChanged += new System.EventHandler(this.AdvancedSetting_Changed);
         // 
         // AdvancedConnectButton
         // 
         this.AdvancedConnectButton.BackColor = System.Drawing.Color.White;
         this.AdvancedConnectButton.ForeColor = System.Drawing.Color.Black;
         resources.ApplyResources(this.AdvancedConnectButton, "AdvancedConnectButton");
         this.AdvancedConnectButton.Name = "AdvancedConnectButton";
         this.AdvancedConnectButton.UseVisualStyleBackColor = false;
         this.AdvancedConnectButton.Click += new System.EventHandler(this.AdvancedConnectButton_Click);
         // 
         // label6
         // 
         resources.ApplyResources(this.label6, "label6");
         this.label6.ForeColor = System.Drawing.Color.White;
         this.label6.Name = "label6";
         // 
         // manualAddress
         // 
         resources.ApplyResources(this.manualAddress, "manualAddress");
         this.manualAddress.Name = "manualAddress";
         // 
         // helpButton
         // 
         this.helpButton.BackColor = System.Drawing.Color.White;
         this.helpButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.helpButton.ForeColor = System.Drawing.Color.Black;
         resources.ApplyResources(this.helpButton, "helpButton");
         this.helpButton.Name = "helpButton";
         this.helpButton.UseVisualStyleBackColor = false;
         this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
         // 
         // networkTestButton
         // 
         resources.ApplyResources(this.networkTestButton, "networkTestButton");
         this.networkTestButton.Name = "networkTestButton";
         this.networkTestButton.UseVisualStyleBackColor = true;
         this.networkTestButton.Click += new System.EventHandler(this.networkTestButton_Click);
         // 
         // SelectManikinForm
         // 
         this.AcceptButton = this.OKButton;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.Black;
         this.ControlBox = false;
         this.Controls.Add(this.networkTestButton);
         this.Controls.Add(this.OKButton);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.helpButton);
         this.Controls.Add(this.label6);
         this.Controls.Add(this.manualAddress);
         this.Controls.Add(this.AdvancedConnectButton);
         this.Controls.Add(this.manikinDataAddressTextBox);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.manikinAddressTextBox);
         this.Controls.Add(this.manikinConnectionListbox);
         this.Controls.Add(this.sourceNetworkDropdown);
         this.Controls.Add(this.advancedButton);
         this.Controls.Add(this.SkipCheckBox);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.manikinListBox);
         this.Controls.Add(this.pictureBox1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Name = "SelectManikinForm";
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectManikinForm_FormClosing);
         this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SelectManikinForm_FormClosed);
         this.Load += new System.EventHandler(this.SelectManikinForm_Load);
         this.Shown += new System.EventHandler(this.SelectManikinForm_Shown);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      /// <summary>
      /// Builds the dialog without starting the timers, because discovery begins in
      /// SelectManikinForm_Shown. connectAndClose enables the automatic confirm of the last-used
      /// manikin, and a_iaManikinType selects the registry key, the picture and the single manikin
      /// type that OK accepts.
      /// </summary>
      public SelectManikinForm(SendStringParameter ipDeterminedAction, bool connectAndClose, IAForManikin a_iaManikinType) {
         this.ipDetermined += ipDeterminedAction;
         TopMost = true;
         closeOnLinkboxFound = connectAndClose;
         iaManikinType = a_iaManikinType;
         // This runs before InitializeComponent, so any mDNS service warning boxes appear before
         // the form's controls exist.
         ConnectToBonjour();
         InitializeComponent();
         BackColor = CommonStyles.SAPSBlack;
         mQuitOnCancel = false;
         mIsStartingManikin = false;
         networkTestButton.Visible = false;
         helpButton.Visible = false;
         // Set to empty rather than null because updateAvailableManikins calls string.Contains
         // with it, which throws on null.
         mSelectedManikin = "";

         mNetClientManager = NetClientManager.sGet();
         mClientFacade = ClientFacade.sGet();
         mNetworkInterfaces = new List<NetworkInterface>();


         // Fills the network dropdown now; the connection list call returns early because the form
         // is not yet visible and not in advanced mode.
         updateSourceNetworks("");
         updateManikinConnectionList();
         // With replies kept for mServerAliveObsolescence (5000 ms), a manikin stays listed when
         // it misses about two of these 2000 ms requests.
         mRequestAvailableManikinsTimer = new Timer();
         mRequestAvailableManikinsTimer.Interval = 2000;
         mRequestAvailableManikinsTimer.Tick += new EventHandler(requestAvailableManikins);
         mUpdateAvailableManikinsTimer = new Timer();
         mUpdateAvailableManikinsTimer.Interval = 500;
         mUpdateAvailableManikinsTimer.Tick += new EventHandler(updateAvailableManikins);

         // Gray text acts as a placeholder; the focus handlers clear it while it is gray and
         // restore it when the box is left empty.
         manualAddress.ForeColor = Color.Gray;
         manualAddress.Text = Translator.gettextTranslate("Enter an IP address or manikin name to connect to");
         manualAddress.GotFocus += new EventHandler(manualAddress_GotFocus);
         manualAddress.LostFocus += new EventHandler(manualAddress_LostFocus);
         manualAddress.TextChanged += new EventHandler(manualAddress_TextChanged);

         // Starts in advanced mode and toggles once, which collapses the form to the short height
         // and ends the button text with ">>".
         mAdvancedModeFlag = true;
         advancedButton_Click(null, null);

         // With no row selected and the address box unfocused, this leaves OK disabled.
         UpdateOKButtonState();

         if (!mAllowLocalNetworkSelection) {
            label2.Visible = false;
            sourceNetworkDropdown.Visible = false;
         }

         if (GetZalrevelConnectionManagerPath() == null) {
            networkTestButton.Visible = false;
         }

         tooltips.SetToolTip(this.manikinListBox, Translator.gettextTranslate("Select the manikin to connect to"));
         tooltips.SetToolTip(this.manualAddress, Translator.gettextTranslate("Enter an IP address or manikin name to connect to"));
         tooltips.SetToolTip(this.OKButton, Translator.gettextTranslate("Click to connect to selected manikin"));
         tooltips.SetToolTip(this.cancelButton, Translator.gettextTranslate("Exit the dialog"));
         tooltips.SetToolTip(this.helpButton, Translator.gettextTranslate("Get help on troubleshooting connections"));

         string registryBaseKey = null;
         this.mRegistryConnectionKey = null;
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElteNo.SelectManikinForm));

         // The key suffix and picture depend on the manikin type; SIM_MOM and SIM_BABY keep the
         // designer's picture, and a type outside the switch keeps the bare base name.
         registryBaseKey = "Legacy Instructor Application";
         switch (iaManikinType)
         {
            case IAForManikin.SIM_NEW_B:
               registryBaseKey += " SimNewB";
               this.pictureBox1.Image = resources.GetObject("pictureBoxSimNewB") as Image;
               break;
            case IAForManikin.SIM_MOM:
               registryBaseKey += " SimMom";
               break;
            case IAForManikin.SIM_BABY:
               registryBaseKey += " SimBaby";
               break;
            case IAForManikin.SIM_JUNIOR:
               registryBaseKey += " SimJunior";
               this.pictureBox1.Image = resources.GetObject("pictureBoxSimJunior") as Image;
               break;
            case IAForManikin.ALS_SIM:
               registryBaseKey += " Als";
               this.pictureBox1.Image = resources.GetObject("pictureBoxALSSim") as Image;
               break;
         }

         if (registryBaseKey != null) {
            RegistryKey thisUserKey = Registry.CurrentUser;
            this.mRegistryConnectionKey = "Software\\Zalrevel Medical\\" + registryBaseKey + "\\LastConnection";
            // OpenSubKey returns null when no connection was stored yet, which leaves
            // mLastConnection null; a stored key without the value yields "".
            using (RegistryKey myApp = thisUserKey.OpenSubKey(this.mRegistryConnectionKey)) {
               if (myApp != null) {
                  mLastConnection = myApp.GetValue("SimulatorName", "").ToString();
                  myApp.Close();
               }
            }
            thisUserKey.Close();
         }
      }

      /// <summary>
      /// Acts only while no mDNS browser exists: it checks the mDNS system service, offers to
      /// install or start it, and then creates a browser for "_simlink._tcp" services. It is called
      /// again on each update tick and does nothing while a browser exists.
      /// </summary>
      private void ConnectToBonjour(){
         if (m_mDNSService == null)
         {
            DialogResult dialogResult = System.Windows.Forms.DialogResult.None;

            switch (HandleService.getStatus)
            {
               case HandleService.ServiceStatus_t.NotInstalled:
                  dialogResult = MessageBox.Show(Translator.gettextTranslate("BonjourServiceNotInstalled"), Translator.gettextTranslate("BonjourService"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  if (DialogResult.OK == dialogResult)
                  {
                     HandleService.installService();
                  }
                  break;

               case HandleService.ServiceStatus_t.Stopped:
                  dialogResult = MessageBox.Show(Translator.gettextTranslate("BonjourServiceStopped"), Translator.gettextTranslate("BonjourService"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  if (DialogResult.OK == dialogResult)
                  {
                     // A non-null return is shown to the user as the reason the start failed.
                     string statusMsg = HandleService.startService();

                     if (statusMsg != null)
                        MessageBox.Show(string.Format(Translator.gettextTranslate("BonjourServiceFailedStart"), statusMsg), Translator.gettextTranslate("BonjourService"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                  }
                  break;

            }

            // The browser is created even when the service was missing or failed to start.
            m_mDNSService = new mDNSServices.mDNSService("_simlink._tcp");
         }
      }

      /// <summary>
      /// Stops both timers and drops the mDNS browser; a later ConnectToBonjour call creates a new
      /// one.
      /// </summary>
      public void Disconnect() {
         mRequestAvailableManikinsTimer.Enabled = false;
         mUpdateAvailableManikinsTimer.Enabled = false;
         if (m_mDNSService != null){
            m_mDNSService.Disconnect();
            m_mDNSService = null;
         }
      }
      private void manualAddress_TextChanged(Object sender, EventArgs e) {
         UpdateOKButtonState();
      }
      /// <summary>
      /// Clears only gray placeholder text, so typed text survives refocusing; it also deselects
      /// the list, so OK is judged by the typed address instead of a row.
      /// </summary>
      private void manualAddress_GotFocus(Object sender, EventArgs e) {
         if (sender is TextBox && ((TextBox)sender).ForeColor == Color.Gray) {
            ((TextBox)sender).Text = "";
            ((TextBox)sender).ForeColor = Color.Black;
         }
         manikinListBox.SelectedItem = null;
         UpdateOKButtonState();
      }
      private void manualAddress_LostFocus(Object sender, EventArgs e) {
         if (sender is TextBox && ((TextBox)sender).Text.Trim().Equals("")) {
            ((TextBox)sender).ForeColor = Color.Gray;
            ((TextBox)sender).Text = Translator.gettextTranslate("Enter an IP address or manikin name to connect to");
         }
      }

      /// <summary>
      /// Stops its own timer once the form is disabled, or hidden while startLinkBoxManikin is not
      /// waiting; the timer is restarted only in Shown.
      /// </summary>
      private void requestAvailableManikins(object sender, EventArgs eventArgs) {
         if ((!Visible && !mIsStartingManikin) || !Enabled) {
            mRequestAvailableManikinsTimer.Stop();
            return;
         }
         ClientFacade.sGet().RequestAliveData();
      }

      private string getManikinTypeName(AliveData aData) {
         return ManikinTypeManager.GetManikinName(ManikinTypeManager.GetManikinTypeFromInt(aData.ValdaVo3GManikinType), true);
      }

      /// <summary>
      /// Maps the raw type numbers 0, 1 and 2 to fixed names; any other value gives "Unknown".
      /// </summary>
      private string getOldManikinTypeName(AliveData aData) {
         string manikinTypeName = "ERROR";
         if (aData.ValdaVo3GManikinType == 0) {
            manikinTypeName = "3G";
         }
         else if (aData.ValdaVo3GManikinType == 1) {
            manikinTypeName = "Essential";
         }
         else if (aData.ValdaVo3GManikinType == 2) {
            manikinTypeName = "Essential Bleeding";
         }
         else {
            return "Unknown";
         }
         return manikinTypeName;
      }

      /// <summary>
      /// The int goes through the same conversion as the type number in alive data.
      /// </summary>
      public void SetVirtualManikinType(int type)
      {
         virtualManikinType = ManikinTypeManager.GetManikinTypeFromInt(type);
      }

      /// <summary>
      /// Creates or updates the entry for a name announced by alive data; the same name seen again
      /// in one tick overwrites the earlier type.
      /// </summary>
      private void AddManikinInfo(string manikinName, AliveData aliveData)
      {
         ManikinInfo info;
         if (!manikinInfoMap.TryGetValue(manikinName, out info))
         {
            info = new ManikinInfo();
            manikinInfoMap.Add(manikinName, info);
         }
         info.ManikinType = ManikinTypeManager.GetManikinTypeFromInt(aliveData.ValdaVo3GManikinType);
         info.IsVirtualManikin = aliveData.IsVirtualManikin;
         info.IsConnectedDirectlyToSimPadLinkBox = false;
      }

      /// <summary>
      /// Reads the manikin type from the mDNS TXT records, each one "key=value", matching the key
      /// without regard to case. For example "Manikin=5" gives 5, which goes through the SimPad
      /// number conversion; without such a record 0 is converted.
      /// </summary>
      private void AddManikinInfo(string manikinName, mDNSServices.ServiceItem serviceItem){
         ManikinInfo info;
         if (!manikinInfoMap.TryGetValue(manikinName, out info)){
            info = new ManikinInfo();
            manikinInfoMap.Add(manikinName, info);
         }

         int t = 0;
         foreach (String s in serviceItem.getTXTArray)
         {
            string[] ss = s.Split(new Char[] { '=' });
            if (ss[0].ToLower().CompareTo("manikin") == 0) t = Int16.Parse(ss[1]);
         }
         info.ManikinType =  ManikinTypeManager.GetManikinTypeFromSimPadInt(t);
         info.IsVirtualManikin = false;
         info.IsConnectedDirectlyToSimPadLinkBox = true;
      }

      /// <summary>
      /// Alive data from this computer is stored under its given host name, so "localhost" is
      /// translated before the lookup.
      /// </summary>
      private ManikinInfo GetManikinInfo(string manikinName) {
         if(manikinName == "localhost")
            manikinName = NetDataLib.HostNameInfo.GetLocalNameGiven();

         ManikinInfo info;
         if (manikinInfoMap.TryGetValue(manikinName, out info)) {
            return info;
         }
         else {
            return null;
         }
      }
      /// <summary>
      /// Checks only that the name is known in manikinInfoMap for the current tick; an unknown name
      /// can show a message that names it.
      /// </summary>
      private bool IsManikinLicensed(string manikinName, bool showMessage) {
         ManikinInfo info = GetManikinInfo(manikinName);
         if (info == null) {
            if (showMessage) {
               System.Windows.Forms.MessageBox.Show(String.Format(LinkboxSelectionForm.Properties.Resources.UnableToDetectManikinType1, manikinName));
            }
            return false;
         }
         return true;
      }

      /// <summary>
      /// Runs every 500 ms. It rebuilds the candidate rows from scratch, first from mDNS services
      /// and then from alive data those do not cover, compares them with the list box and repaints
      /// only on change. It then refreshes the advanced lists on a countdown and reselects the
      /// last-used manikin. The name, busy and tooltip lists are filled in step, so one index
      /// addresses all three.
      /// </summary>
      private void updateAvailableManikins(object sender, EventArgs eventArgs) {
         if ((!Visible && !mIsStartingManikin) || !Enabled) {
            mUpdateAvailableManikinsTimer.Stop();
            return;
         }
         // Captured before the rebuild so the previous selection can be restored by name.
         string currentSelectedManikin = getSelectedManikinFromList();
         List<string> manikinList = new List<string>();
         bool manikinIsBusy;
         List<bool> busyList = new List<bool>();
         List<String> manikinTypeList = new List<String>();

         this.manikinAliveData.Clear();
         this.mDNSAliveData.Clear();
         manikinList.Clear();
         busyList.Clear();

         string thisHost = NetDataLib.HostNameInfo.GetLocalNameGiven();
         mLocalManikinReplied = false;

         AliveData dataObj = new AliveData();

         // Recomputed each tick; every version comparison below uses only its Major part.
         myAlivedataVersion = Assembly.GetAssembly(dataObj.GetType()).GetName().Version.ToString();
         // Only replies younger than 5000 ms count.
         List<AliveData> aliveList = mClientFacade.GetServerAliveDataNoOlderThan(mServerAliveObsolescence);

         // Cleared along with the other maps, so GetManikinInfo and IsManikinLicensed see only
         // manikins heard from in this tick.
         manikinInfoMap.Clear();

         ConnectToBonjour();

         if (m_mDNSService != null){
            ConcurrentDictionary<string, mDNSServices.ServiceItem> cD = m_mDNSService.getServiceList();

            foreach (KeyValuePair<string, mDNSServices.ServiceItem> kVP in cD)
            {
               // The short name keys mDNSAliveData and manikinInfoMap, while the decorated display
               // name built below keys manikinAliveData.
               string name = kVP.Value.shortname;

               AddManikinInfo(name, kVP.Value);

               mDNSAliveData[name] = kVP.Value;
               List<String> lstr = kVP.Value.getTXTArray;
               // A lone "." marks a TXT value as absent; cid is the client holding the session and
               // pmid a mobile device id.
               string cid = ".", manikinType = ".", mobileDeviceId = ".";
               foreach(String s in lstr)
               {
                  string[] ss = s.Split(new Char[] { '=' });

                  if (ss[0].ToLower().CompareTo("cid") == 0 && ss[1].Length > 0)
                  {
                     cid = ss[1];
                  }
                  if (ss[0].ToLower().CompareTo("pmid") == 0 && ss[1].Length > 0)
                  {
                     mobileDeviceId = ss[1];
                  }
                  if (ss[0].ToLower().CompareTo("manikin") == 0 && ss[1].Length > 0)
                  {
                     manikinType = ss[1];
                  }
               }
               // Example: short name "box1" with a manikin record and "cid=abc" becomes "box1
               // [<translated type>] (abc)", which getSelectedManikinFromList later cuts back to
               // "box1".
               if (manikinType.CompareTo(".") != 0)
               {
                  name = name + " [";
                  // Numbers outside the listed SimPadManikinType values show as the translated
                  // "Unknown Manikin".
                  switch ((SimPadManikinType)Int32.Parse(manikinType))
                  {
                     case SimPadManikinType.ALS_SIM:
                        name = name + CultureConverter.translate("ALS Simulator");
                        break;
                     case SimPadManikinType.MCK_BASIC:
                        name = name + CultureConverter.translate("MegaCode Kelly Basic");
                        break;
                     case SimPadManikinType.SOUNDS_TRAINER:
                        name = name + CultureConverter.translate("Sounds Trainer");
                        break;
                     case SimPadManikinType.MCK_ADULT_MALE:
                        name = name + CultureConverter.translate("MegaCode Kelly Adv.");
                        break;
                     case SimPadManikinType.MCK_ADULT_FEMALE:
                        name = name + CultureConverter.translate("Nursing Anne");
                        break;
                     case SimPadManikinType.MCK_CHILD:
                        name = name + CultureConverter.translate("MegaCode Kid");
                        break;
                     case SimPadManikinType.BP_TRAINER:
                        name = name + CultureConverter.translate("BP Trainer");
                        break;
                     case SimPadManikinType.MCK_INFANT:
                        name = name + CultureConverter.translate("Nursing Baby");
                        break;
                     case SimPadManikinType.ECG_TRAINER:
                        name = name + CultureConverter.translate("ECG Trainer");
                        break;
                     case SimPadManikinType.RA_SIM:
                        name = name + CultureConverter.translate("RA Simulator");
                        break;
                     case SimPadManikinType.SIM_JUNIOR:
                        name = name + CultureConverter.translate("SimJunior");
                        break;
                     case SimPadManikinType.SIM_MOM:
                        name = name + CultureConverter.translate("SimMom");
                        break;
                     case SimPadManikinType.SIM_NEW_B:
                        name = name + CultureConverter.translate("SimNewB");
                        break;
                     case SimPadManikinType.SIM_NEW_B_ADV:
                        name = name + CultureConverter.translate("SimNewB Advanced");
                        break;
                     default:
                        name = name + CultureConverter.translate("Unknown Manikin");
                        break;
                  }
                  name = name + "]";
               }
               if (cid.CompareTo(".") != 0)
               {
                  name = name + " (" + cid + ")";
               }

               if (mobileDeviceId.CompareTo(".") != 0)
               {
                  name = name + " (" + mobileDeviceId + ")";
               }
               

               AliveData aliveData = new AliveData();
               aliveData.mSender = kVP.Value.shortname;
               aliveData.IsVirtualManikin = false;

               string thisAppClientId = ClientInfo.GetOwnId();
               // Any client id in the TXT records marks the row busy.
               manikinIsBusy = cid != "." ? true : false;

               if (mobileDeviceId.CompareTo(".") != 0 && thisAppClientId != mobileDeviceId) {
                  aliveData.mRev = "0.0.0.0";
               } else {
                  aliveData.mRev = myAlivedataVersion; 
               }
               manikinAliveData[name] = aliveData;
               manikinList.Add(name);
               busyList.Add(manikinIsBusy);

               string addressListString = "";
               foreach (System.Net.IPAddress ipaddr in kVP.Value.getAddresses()) {
                  if (addressListString.Length == 0) {
                     addressListString = ipaddr.ToString();
                     aliveData.mIP = ipaddr.ToString();
                  }
                  else {
                     addressListString += "; " + ipaddr.ToString();
                  }
               }
               if (addressListString.Length == 0) {
                  addressListString = "Address not resolved";
               }
               manikinTypeList.Add(addressListString);
            }
         }

         // Manikins announced by alive data (not already listed through mDNS): "name [type] (cid)",
         // where cid is the client holding the session, which makes the manikin busy.
         foreach (AliveData aData in aliveList) {
            if (mDNSAliveData.ContainsKey(aData.mSender)) continue;
            // Marks that the local host answered, which startLinkBoxManikin waits for.
            if (aData.mSender == thisHost) mLocalManikinReplied = true;
            AddManikinInfo(aData.mSender, aData);
            string cid = aData.mSession != null ? aData.mSession.mMaster : null;
            string name = aData.mSender + " [" + getManikinTypeName(aData) + "]" + (String.IsNullOrEmpty(cid) ? "" : " (" + cid + ")");
            manikinAliveData[name] = aData;
            manikinList.Add(name);
            busyList.Add(!String.IsNullOrEmpty(cid));
            // The tooltip lists connection hosts; getIPAddresses falls back to the sender's mIP.
            manikinTypeList.Add(getIPAddresses(aData));
         }

         // Adds the virtual manikin line after all per-row entries, worded by whether this
         // computer's host replied.
         if(mLocalManikinReplied) {
            manikinTypeList.Add(CultureConverter.translate("Virtual manikin running on local computer"));
         }else{
            manikinTypeList.Add(CultureConverter.translate("Virtual manikin will be started on local computer"));
         }

         // Nothing is rebuilt when the counts match and every new name is found in the list box
         // with an unchanged tooltip at the found index. For example, a manikin whose second
         // address appears changes only its tooltip, and that still forces a rebuild.
         bool needUpdate = false;
         if (manikinList.Count != manikinListBox.Items.Count) {
            needUpdate = true;
         }
         else {
            for (int i = 0; i < manikinList.Count; i++) {
               string manikinName = manikinList[i];
               bool foundName = false;
               for (int j = 0; j < manikinListBox.Items.Count; j++) {
                  string compareName = manikinListBox.Items[j].ToString();
                  if (manikinName.Equals(compareName)) {
                     foundName = manikinTypeList[i] == mManikinToolTips[j];
                     break;
                  }
               }
               if (!foundName) {
                  needUpdate = true;
                  break;
               }
            }
         }

         // The rebuild refills the list box, busy flags and tooltips together; BeginUpdate and
         // EndUpdate suppress repainting in between.
         if (needUpdate) {
            manikinListBox.BeginUpdate();
            manikinListBox.Items.Clear();
            this.manikinListBoxBusyItems.Clear();
            mManikinToolTips.Clear();
            int ni = 0;
            foreach (string manikinName in manikinList) {
               manikinListBox.Items.Add(manikinName);
               manikinListBoxBusyItems.Add(busyList[ni]);
               mManikinToolTips.Add(manikinTypeList[ni++]);
               // Reselection happens only while the list box has focus, so a rebuild never selects
               // a row while focus is elsewhere, such as in the manual address box.
               if (manikinName.ToString().Contains(this.mSelectedManikin) && manikinListBox.Focused) {
                  this.manikinListBox.SelectedItem = manikinName;
               }
            }
            int curManikinIdx = manikinListBox.Items.IndexOf(currentSelectedManikin);
            if (curManikinIdx >= 0 && manikinListBox.Focused) {
               manikinListBox.SelectedIndex = curManikinIdx;
            }
            // A single row is selected automatically when nothing else is selected and the list
            // box is focused.
            if (manikinListBox.SelectedIndex == -1 && manikinListBox.Items.Count == 1 && manikinListBox.Focused) {
               manikinListBox.SelectedIndex = 0;
            }
            manikinListBox.EndUpdate();
         }
         else {
            // Without changes and outside advanced mode the tick ends here, which skips the OK
            // state refresh and the last-connection check.
            if (!mAdvancedModeFlag) {
               return;
            }
         }

         // The countdown is reset to 2000 and lowered by 500 per tick: 1500, 1000, 500, 0, and the
         // following tick refreshes, so the advanced lists refresh once every 2500 ms.
         if (mAdvancedModeFlag && mUpdateAdvancedListTime <= 0) {
            updateSourceNetworks(currentSelectedManikin);
            updateManikinConnectionList();
            mUpdateAdvancedListTime = 2000;
         }
         else {
            mUpdateAdvancedListTime -= mUpdateAvailableManikinsTimer.Interval;
         }

         UpdateOKButtonState();

         // Reselects the manikin saved in the registry. FindString matches the first row starting
         // with that name, so "box1" matches "box1 [type] (abc)"; a row with an older remote Major
         // is left unselected.
         foreach(KeyValuePair<string,AliveData> kvp in manikinAliveData) {
            if(kvp.Value != null && kvp.Value.mSender == mLastConnection) {
               int lastConnectionIndex = manikinListBox.FindString(mLastConnection);
               if(lastConnectionIndex == -1) break;
               var myVersion = new Version(myAlivedataVersion);
               var remoteVersion = new Version(kvp.Value.mRev);
               if(myVersion.Major > remoteVersion.Major) break;
               manikinListBox.SetSelected(lastConnectionIndex, true);
               // With connectAndClose set, a free and confirmable last-used manikin confirms the
               // dialog without user input.
               if (closeOnLinkboxFound && OKButton.Enabled && !manikinListBoxBusyItems[lastConnectionIndex]) {
                  DialogResult = DialogResult.OK;
                  OKButton_Click(null, null);
               }
               break;
            }
         }
      }

      /// <summary>
      /// With mQuitOnCancel set, closing asks for confirmation first, and declining it keeps the
      /// dialog open.
      /// </summary>
      private void cancelButton_Click(object sender, EventArgs e) {
         DialogResult dr = DialogResult.Cancel;
         if (mQuitOnCancel) {
            dr = MessageBox.Show(CultureConverter.translate("ThisWillQuitAppAreYouSure"), CultureConverter.translate("Quit"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.OK) {
               DialogResult = DialogResult.Cancel;
               OKButton.Enabled = false;
               Close();
            }
         }
         else {
            DialogResult = DialogResult.Cancel;
            OKButton.Enabled = false;
            Close();
         }
         ClientFacade.sGet().RemoveServerAliveJobs();
      }

      /// <summary>
      /// Disables OK at once, so a second click while the connection is being set up does nothing.
      /// A selected row goes through storeChoices; otherwise the typed text must pass VerifyIp and
      /// is handed to ipDetermined. storeChoices resets DialogResult to None for an unknown name,
      /// and the check below then keeps the dialog open.
      /// </summary>
      private void OKButton_Click(object sender, EventArgs e) {
         this.OKButton.Enabled = false;
         if (manikinListBox.SelectedItem != null) {
            storeChoices();
         }
         else {
            if (!useManualConnection()) {
               MessageBox.Show(Translator.gettextTranslate("IP address invalid!"));
               DialogResult = DialogResult.None;
               return;
            }
         }
         if (DialogResult == DialogResult.None) return;
         ClientFacade.sGet().RemoveServerAliveJobs();
         DialogResult = DialogResult.OK;
         Close();
      }

      private bool VerifyIp(string ip) {
         if (ip.Length > 0 &&
         ip.Length < 16 &&
         ip.Count(c => c == '.') == 3) {
            int test = 0;
            foreach (string part in ip.Split('.')) {
               if (!Int32.TryParse(part, out test)) return false;
            }
            return true;
         }
         return false;
      }

      private bool useManualConnection() {
         string ipAddress = manualAddress.Text;
         if (VerifyIp(ipAddress)) {
            ipDetermined(ipAddress);
            return true;
         }
         return false;
      }

      /// <summary>
      /// Keeps mSelectedManikin on the short name and refreshes the networks and connection URIs
      /// for it; the connection list refresh runs only in advanced mode.
      /// </summary>
      private void manikinListBox_SelectedValueChanged(object sender, EventArgs e) {
         String currentSelectedManikin = getSelectedManikinFromList();
         this.mSelectedManikin = currentSelectedManikin;

         UpdateOKButtonState();
         updateSourceNetworks(mSelectedManikin);
         updateManikinConnectionList();
      }

      /// <summary>
      /// Maps the application's manikin kind to the type expected in a manikin's announcement:
      /// SIM_NEW_B expects SimNewBAdv, and any value outside the switch falls back to ALS.
      /// </summary>
      private ManikinNameEnum GetEquivalentManikinType(IAForManikin manikin) {
         switch (manikin) {
            case IAForManikin.SIM_NEW_B:
               return ManikinNameEnum.SimNewBAdv;
            case IAForManikin.SIM_MOM:
               return ManikinNameEnum.SimMom;
            case IAForManikin.SIM_BABY:
               return ManikinNameEnum.SimBaby;
            case IAForManikin.SIM_JUNIOR:
               return ManikinNameEnum.SimJunior;
            case IAForManikin.ALS_SIM:
               return ManikinNameEnum.ALS;
         }
         return ManikinNameEnum.ALS;
      }

      /// <summary>
      /// OK is allowed only for a manikin whose announced type equals the type mapped from the
      /// application's own kind.
      /// </summary>
      private bool IsItOkToConnectToSelectedManikin() {
         String currentSelectedManikin = getSelectedManikinFromList();
         ManikinInfo manikinInfo = GetManikinInfo(currentSelectedManikin);
         ManikinNameEnum manikinName = manikinInfo.ManikinType;
         if (GetEquivalentManikinType(iaManikinType) == manikinName) {
            return true;
         }
         else {
            return false;
         }
      }

      private void UpdateOKButtonState() {
         if ((manikinListBox.SelectedItem != null && !manikinListBoxBusyItems[manikinListBox.SelectedIndex] && IsItOkToConnectToSelectedManikin()) || (this.manualAddress.TextLength > 0 && this.manualAddress.Focused && this.manualAddress.TextLength < 16)) {
            OKButton.Enabled = true;
         }
         else {
            OKButton.Enabled = false;
         }
         try {
            if (manikinListBox.SelectedItem != null) {
               string key = manikinListBox.SelectedItem.ToString();
               AliveData aliveData = manikinAliveData[key];
               if (aliveData != null) {
                  Version myVersion = new Version(myAlivedataVersion);
                  Version aliveNewVersion = new Version(aliveData.mRev);
                  if (myVersion.Major > aliveNewVersion.Major) OKButton.Enabled = false;
               }
            }
         }
         catch { }
      }

      private void SkipCheckBox_CheckedChanged(object sender, EventArgs e) {
         if (SkipCheckBox.Checked) {
            mSkipManikinConnection = true;
         }
         else {
            mSkipManikinConnection = false;
         }
      }

      /// <summary>
      /// Applies the same older-Major guard as UpdateOKButtonState; if the lookup fails, the
      /// exception is swallowed and the double-click proceeds. DialogResult is set to OK after
      /// OKButton_Click has run.
      /// </summary>
      private void manikinListBox_MouseDoubleClick(object sender, MouseEventArgs e) {
         if(manikinListBox.SelectedItem == null)
            return;
         try{
            string key = manikinListBox.SelectedItem.ToString();
            AliveData aliveData = manikinAliveData[key];
            Version myVersion = new Version(myAlivedataVersion);
            Version aliveNewVersion = new Version(aliveData.mRev);
            if(myVersion.Major > aliveNewVersion.Major) return;
         }catch{}
         if (OKButton.Enabled && !manikinListBoxBusyItems[manikinListBox.SelectedIndex]) {
            OKButton_Click(sender, e);
            DialogResult = System.Windows.Forms.DialogResult.OK;
         }
      }

      private void manikinListBox_KeyUp(object sender, KeyEventArgs e) {
         // Return confirms as OK does (storeChoices hands the address to ipDetermined).
         if (e.KeyCode == Keys.Return && OKButton.Enabled) {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            OKButton_Click(sender, e);
         }
      }

      private void sourceNetworkDropdown_SelectedIndexChanged(object sender, EventArgs e) {
         updateManikinConnectionList();
      }

      /// <summary>
      /// Asks ClientFacade for the connection URIs of the selected manikin as seen from the chosen
      /// local address and mirrors them into manikinConnectionListbox. The dropdown's last entry,
      /// whose index equals the interface count, means any local address.
      /// </summary>
      private void updateManikinConnectionList() {
         if (!mAdvancedModeFlag || (!Visible && !mIsStartingManikin)) {
            return;
         }
         if (sourceNetworkDropdown.SelectedIndex > mNetworkInterfaces.Count || sourceNetworkDropdown.SelectedIndex < 0) {
            return;
         }
         IPAddress netIPAddr = IPAddress.Any;
         if (sourceNetworkDropdown.SelectedIndex < mNetworkInterfaces.Count) {
            NetworkInterface netIface = mNetworkInterfaces[sourceNetworkDropdown.SelectedIndex];
            if(netIface.GetIPProperties().UnicastAddresses.Count == 0)
               return;
            // Prefers the first non-IPv6 address and falls back to the interface's first address;
            // an interface with no address leaves the list untouched.
            UnicastIPAddressInformation unicastIPAddressInformation = netIface.GetIPProperties().UnicastAddresses[0];
            var UIPCollection = netIface.GetIPProperties().UnicastAddresses;
            foreach (var e1 in UIPCollection) {
               if (e1.Address.AddressFamily != AddressFamily.InterNetworkV6) {
                  unicastIPAddressInformation = e1;
                  break;
               }
            }
            netIPAddr = unicastIPAddressInformation.Address;
         }
         String currentSelectedManikin = this.getSelectedManikinFromList();
         List<string> connectionAdresses = ClientFacade.sGet().updateManikinConnectionList(currentSelectedManikin, netIPAddr);
         String prevText;
         bool completeUpdate = false;
         // A changed count rebuilds the list and reselects the previously shown text, or selects
         // nothing when that text is gone.
         if (connectionAdresses.Count != manikinConnectionListbox.Items.Count) {
            prevText = manikinConnectionListbox.Text;
            manikinConnectionListbox.Items.Clear();
            foreach (string s in connectionAdresses) {
               manikinConnectionListbox.Items.Add(s);
            }
            manikinConnectionListbox.SelectedIndex = manikinConnectionListbox.Items.IndexOf(prevText);
            return;
         }
         // When the count is the same, any difference rewrites every entry in place and keeps the
         // selected index.
         int i = 0;
         foreach (string s in manikinConnectionListbox.Items) {
            if (connectionAdresses[i] != s) {
               completeUpdate = true;
               break;
            }
            ++i;
         }
         if (completeUpdate) {
            i = 0;
            for (; i < manikinConnectionListbox.Items.Count; ++i) {
               manikinConnectionListbox.Items[i] = connectionAdresses[i];
            }
         }
      }


      /// <summary>
      /// Labels interfaces "[LAN ] name" or "[WLAN] name (strength)" and appends "All available".
      /// An interface counts as wireless by its type or by a link speed of 54 or 11 Mbit/s, and a
      /// zero signal strength still gives the LAN label.
      /// </summary>
      private void updateSourceNetworks(string aHostManikin) {
         int prevIndex = this.sourceNetworkDropdown.SelectedIndex;
         mNetworkInterfaces = ClientFacade.sGet().getAvailableLocalNetworks();
         ComboBox tempComboBox = new ComboBox();
         tempComboBox.Items.Clear();
         string netIfaceName;
         foreach (NetworkInterface netIface in mNetworkInterfaces) {
            netIfaceName = "";
            double wanStrength = 0;
            double speed = (double)netIface.Speed;
            if (netIface.NetworkInterfaceType.Equals(NetworkInterfaceType.Wireless80211) || speed == 54000000 || speed == 11000000) {
               wanStrength = ClientFacade.sGet().getWanStrength(netIface.Description);
            }
            if (wanStrength == 0) {
               netIfaceName = "[LAN ] " + netIface.Name;
            }
            else {
               netIfaceName = "[WLAN] " + netIface.Name + " (" + ClientFacade.sGet().getSignalStrengthDescription(wanStrength) + ")";
            }
            tempComboBox.Items.Add(netIfaceName);
         }
         tempComboBox.Items.Add(CultureConverter.translate("All available"));
         // Only a change in the entry count rewrites the dropdown; a changed signal description
         // alone leaves the old text.
         if (tempComboBox.Items.Count != sourceNetworkDropdown.Items.Count) {
            sourceNetworkDropdown.Items.Clear();
            foreach (object o in tempComboBox.Items) {
               sourceNetworkDropdown.Items.Add(o);
            }
            // Clearing the items resets the selection to -1, so the first interface is chosen;
            // without local network selection the last, any-address entry is forced.
            if (sourceNetworkDropdown.SelectedIndex == -1) {
               sourceNetworkDropdown.SelectedIndex = 0;
            }
            if (!mAllowLocalNetworkSelection) {
               try {
                  sourceNetworkDropdown.SelectedIndex = sourceNetworkDropdown.Items.Count - 1;
               }
               catch (Exception ex) {
                  ClientWarningManager.get().reportException(ex, "SelectManikinForm.UpdateSourceNetworks");
               }
            }
         }
      }

      /// <summary>
      /// Fills the main and data address boxes from the entry at the selected index, raising the
      /// ignore flag so their TextChanged handlers leave this selection in place.
      /// </summary>
      private void manikinConnectionListbox_SelectedIndexChanged(object sender, EventArgs e) {
         mIgnoreSettingUpdatesFlag = true;
         try {
            String curSelection = manikinConnectionListbox.Text;
            int selection = manikinConnectionListbox.Items.IndexOf(curSelection);
            if (selection < 0) {
               return;
            }
            string connectionUri = ClientFacade.sGet().getConnectionUri(selection);
            string dataUri = ClientFacade.sGet().getConnectionDataUri(selection);
            manikinAddressTextBox.Text = connectionUri;
            manikinDataAddressTextBox.Text = dataUri;
         }
         catch (Exception ex) {
            ClientWarningManager.get().reportException(ex, "SelectManikinForm.manikinConnectionListbox_SelectedIndexChanged");
         }

         mIgnoreSettingUpdatesFlag = false;
         UpdateOKButtonState();
      }

      /// <summary>
      /// Toggles between the full form (598 px) and the short one (285 px) and swaps the last two
      /// characters of the button text, so a text ending in "&gt;&gt;" ends in "&lt;&lt;". It then
      /// refreshes the lists and selects the last dropdown entry, the any-address choice.
      /// </summary>
      private void advancedButton_Click(object sender, EventArgs e) {
         mAdvancedModeFlag = !mAdvancedModeFlag;
         if (mAdvancedModeFlag) {
            string t = advancedButton.Text;
            t = t.Substring(0, t.Length - 2) + "<<";
            advancedButton.Text = t;
            Height = 598;
         }
         else {
            string t = advancedButton.Text;
            t = t.Substring(0, t.Length - 2) + ">>";
            advancedButton.Text = t;
            Height = 285;
         }
         sourceNetworkDropdown.Enabled = mAdvancedModeFlag;
         manikinConnectionListbox.Enabled = mAdvancedModeFlag;
         manikinAddressTextBox.Enabled = mAdvancedModeFlag;
         manikinDataAddressTextBox.Enabled = mAdvancedModeFlag;
         AdvancedConnectButton.Enabled = mAdvancedModeFlag;
         updateAvailableManikins(null, null);
         updateSourceNetworks(mSelectedManikin);
         updateManikinConnectionList();
         UpdateOKButtonState();
         sourceNetworkDropdown.SelectedIndex = sourceNetworkDropdown.Items.Count - 1;
      }

      public void selectBestChoices(string hostManikin) {
         // in any case, update the connection list
         updateManikinConnectionList();
         mSelectedManikin = hostManikin;

         // Only the "localhost" alias is replaced by the DNS host name; the mDNS lookup below
         // still uses the argument.
         if (mSelectedManikin == "localhost") {
            mSelectedManikin = System.Net.Dns.GetHostName();
         }

         // we need to find out if it is an old or new manikin, and what url:s to use
         mSelectedEncoding = FormatterType.BINARY;
         mDNSServices.ServiceItem item;
         if (mDNSAliveData.ContainsKey(hostManikin)){
            item = mDNSAliveData[hostManikin];

            List<IPAddress> ips = item.getAddresses();

            if (ips.Count >= 1)
            {
                mSelectedEncoding = FormatterType.BINARY;
                mSelectedManikin = hostManikin;
                mSelectedDataTarget = null;
                mSelectedMainTarget = "net.tcp://" + ips[0].ToString() + ":15021/SapsServices/ManikinService/Binary";
            }else{
               mSelectedEncoding = FormatterType.BINARY;
               mSelectedManikin = null;
               mSelectedDataTarget = null;
               mSelectedMainTarget = null;
            }
         }else{
            try
            {
               int connections = NetDataLib.ClientFacade.sGet().getBestTarget(mSelectedManikin, IPAddress.Any);
   
               mSelectedDataTarget = NetDataLib.ClientFacade.sGet().getConnectionDataUri("wcf");
               if (NetDataLib.ClientFacade.sGet().getNumConnectionEntries() > 0){
                  mSelectedMainTarget = NetDataLib.ClientFacade.sGet().getConnectionUri(connections);
                  }
                  else {
                    // Empty when ClientFacade holds no connection entry for the name.
                    mSelectedMainTarget = "";
                  }
            }
            catch (Exception ex)
            {
               NetDataLib.ClientWarningManager.get().reportTrace("SelectManikinForm::selectBestChoices: " + ex.ToString());
               // On failure the bare manikin name serves as the main target.
               mSelectedMainTarget = mSelectedManikin;
               mSelectedDataTarget = "";
            }
         }

         // Binds to the first IPv4 address of the chosen interface, or to any local address when
         // no interface is chosen or local selection is disallowed.
         IPAddress netIPAddr = IPAddress.Any;
         if (this.mSelectedNetworkInterface != null) {
            UnicastIPAddressInformationCollection UIPCollection = mSelectedNetworkInterface.GetIPProperties().UnicastAddresses;
            if (UIPCollection != null) {
               foreach (UnicastIPAddressInformation uipi in UIPCollection) {
                  if (uipi.Address.AddressFamily == AddressFamily.InterNetwork) {
                     netIPAddr = uipi.Address;
                     break;
                  }
               }
            }
         }
         if (mAllowLocalNetworkSelection) ClientFacade.sGet().SetLocalAddress(netIPAddr);
         else ClientFacade.sGet().SetLocalAddress(IPAddress.Any);
      }

      private String getIPAddresses(AliveData aData) {
         try {
            ClientFacade.sGet().updateManikinConnectionList(aData.mSender, IPAddress.Any);
            int ct = ClientFacade.sGet().getNumConnectionEntries();
            string returnstr = "";
            for (int i = 0; i < ct; ++i) {
               System.Uri uri = new System.Uri(ClientFacade.sGet().getConnectionUri(i));
               returnstr += uri.Host;
               if (i < ct - 1) {
                  returnstr += "; ";
               }
            }
            return returnstr;
         }
         catch (Exception e) {
            ClientWarningManager.get().reportTrace("SelectManikinForm::getIPAddresses: " + e.ToString());
         }
         return aData.mIP;
      }

      /// <summary>
      /// CreateSubKey opens or creates the key; any registry failure is ignored and the connection
      /// goes ahead.
      /// </summary>
      private void storeConnectionInRegistry(string aSimulatorName) {
         try {
            RegistryKey thisUserKey = Registry.CurrentUser;
            using (RegistryKey myApp = thisUserKey.CreateSubKey(mRegistryConnectionKey)) {
               myApp.SetValue("SimulatorName", aSimulatorName, RegistryValueKind.String);
               myApp.Close();
            }
            thisUserKey.Close();
         }
         catch {
         }
      }

      // sets mSelectedManikin, mSelectedMainTarget, mSelectedDataTarget and which network interface is used
      private void storeChoices() {
         this.mSelectedManikin = getSelectedManikinFromList();
         this.mSelectedManikinType = null;

         bool simulateManikinLicensed = false;
         // Link box rows start a local virtual manikin of the matching type and continue as
         // "localhost".
         if (this.mSelectedManikin.StartsWith(mLinkboxSimBabyName)) {
            startLinkBoxManikin(ManikinNameEnum.SimBaby);
            mSelectedManikin = "localhost";
         }
         else if (this.mSelectedManikin.StartsWith(mLinkboxValdaVoName)) {
            startLinkBoxManikin(ManikinNameEnum.ValdaVo);
            mSelectedManikin = "localhost";
         }
         // An unknown name keeps the dialog open through DialogResult.None, yet it is still saved
         // as the last connection.
         if (!simulateManikinLicensed && !IsManikinLicensed(this.mSelectedManikin, true)) {
            this.DialogResult = DialogResult.None;
            storeConnectionInRegistry(mSelectedManikin);
            return;
         }

         if (simulateManikinLicensed) {
            this.mSelectedManikinType = virtualManikinType;
         }
         else {
            ManikinInfo manikinInfo = GetManikinInfo(this.mSelectedManikin);
            if (manikinInfo == null) {
               this.mSelectedManikinType = null;
            }
            else {
               this.mSelectedManikinType = manikinInfo.ManikinType;

               ConcurrentDictionary<string, mDNSServices.ServiceItem> cD = this.m_mDNSService.getServiceList();

               var selectedItem = from linkBox in cD
                                  where linkBox.Value.shortname.Equals(mSelectedManikin)
                                  select linkBox;

               // A manikin that no mDNS service names has its address from alive data; First()
               // throws if the mDNS service that names it resolved no address.
               string address = selectedItem.Any() ? selectedItem.First().Value.getAddresses().First().ToString()
                  : manikinAliveData.Values.First(a => a.mSender == mSelectedManikin).mIP; // a manikin found by alive data

               // ipDetermined receives the address only when a type was found, and before the
               // targets below are chosen.
               this.ipDetermined(address);
            }
         }

         if(mAdvancedModeFlag) {
            this.mSelectedMainTarget = this.manikinAddressTextBox.Text;
            this.mSelectedDataTarget = this.manikinDataAddressTextBox.Text;
            // If we end up creating a main connection here, we should
            // probably auto-update the selected manikin setting here
            // too to be sure. This should however only happen in the
            // cases when we run with an older manikin.
            this.mSelectedManikin = this.mSelectedMainTarget;
            if (sourceNetworkDropdown.SelectedIndex < mNetworkInterfaces.Count) {
               this.mSelectedNetworkInterface = mNetworkInterfaces[sourceNetworkDropdown.SelectedIndex];
            }
            else {
               this.mSelectedNetworkInterface = null;
            }
            this.mSelectedEncoding = FormatterType.BINARY;
         }
         else {
            selectBestChoices(this.mSelectedManikin);
         }
         // An empty name falls back to the main target.
         if (this.mSelectedManikin == "") {
            this.mSelectedManikin = this.mSelectedMainTarget;
         }
         // The local address choice is repeated here because the advanced path never passes
         // through selectBestChoices.
         IPAddress netIPAddr = IPAddress.Any;
         if (this.mSelectedNetworkInterface != null) {
            UnicastIPAddressInformationCollection UIPCollection = this.mSelectedNetworkInterface.GetIPProperties().UnicastAddresses;
            if (UIPCollection != null) {
               foreach (UnicastIPAddressInformation uipi in UIPCollection) {
                  if (uipi.Address.AddressFamily == AddressFamily.InterNetwork) {
                     netIPAddr = uipi.Address;
                     break;
                  }
               }
            }
         }
         if (mAllowLocalNetworkSelection) {
            ClientFacade.sGet().SetLocalAddress(netIPAddr);
         }
         else {
            ClientFacade.sGet().SetLocalAddress(IPAddress.Any);
         }
         // The constructor reads the saved name back as mLastConnection the next time the same
         // registry key is used.
         storeConnectionInRegistry(this.mSelectedManikin);
      }

      /// <summary>
      /// Confirms with the advanced panel's URIs; storeChoices may reset DialogResult to None, but
      /// the form is closed regardless.
      /// </summary>
      private void AdvancedConnectButton_Click(object sender, EventArgs e) {
         DialogResult = System.Windows.Forms.DialogResult.OK;
         storeChoices();
         this.Close();
      }

      /// <summary>
      /// Typing in either address box deselects the connection list entry, since the boxes no
      /// longer match it.
      /// </summary>
      private void AdvancedSetting_Changed(object sender, EventArgs e) {
         if (!mIgnoreSettingUpdatesFlag) {
            manikinConnectionListbox.SelectedIndex = -1;
         }
      }

      /// <summary>
      /// Cuts the list text at the first "(" and then at the first "[" and trims, e.g. "box1 [type]
      /// (abc)" gives "box1". A bracket at position 0 is not cut, and an empty selection yields "".
      /// </summary>
      public string getSelectedManikinFromList() {
         String currentSelectedManikin = manikinListBox.Text;
         if (currentSelectedManikin.IndexOf("(") > 0) {
            currentSelectedManikin = currentSelectedManikin.Substring(0, currentSelectedManikin.IndexOf("(")).Trim();
         }
         if (currentSelectedManikin.IndexOf("[") > 0) {
            currentSelectedManikin = currentSelectedManikin.Substring(0, currentSelectedManikin.IndexOf("[")).Trim();
         }
         return currentSelectedManikin;
      }

      /// <summary>
      /// Takes the same confirmation path as AdvancedConnectButton.
      /// </summary>
      private void manikinConnectionListbox_DoubleClick(object sender, EventArgs e) {
         DialogResult = System.Windows.Forms.DialogResult.OK;
         storeChoices();
         this.Close();
      }

      /// <summary>
      /// Discovery starts here with one immediate request and then both timers; focusing the list
      /// box lets the update tick restore and auto-select rows.
      /// </summary>
      private void SelectManikinForm_Shown(object sender, EventArgs e) {
         this.BringToFront();
         this.Activate();
         requestAvailableManikins(null, null);
         mRequestAvailableManikinsTimer.Start();
         mUpdateAvailableManikinsTimer.Start();
         manikinListBox.Focus();
         BringFocusByMouseClickHack();
      }

      void BringFocusByMouseClickHack() {
      }

      /// <summary>
      /// Opens a documentation viewer whose folder is read from a machine-wide registry value,
      /// passing the help topic as the "doc=" argument.
      /// </summary>
      private void HelpButton_Click(object sender, EventArgs e) {
         string documentationID = "wlanSetupHelp";
         RegistryKey myApp = Registry.LocalMachine.OpenSubKey("Software\\Zalrevel Medical\\Zalrevel DOcumentation Viewer", false);
         string documentationViewerPath = System.IO.Path.Combine(myApp.GetValue("Path").ToString(), "DocumentationViewer.exe");
         string arguments = "doc=" + documentationID;
         System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
         startInfo.FileName = documentationViewerPath;
         startInfo.Arguments = arguments;
         System.Diagnostics.Process.Start(startInfo);
         DialogResult = DialogResult.None;   // allow click again
      }


      /// <summary>
      /// Starts ri_app.exe from the server directory with "manikinmode:&lt;type&gt;" and hides this
      /// form behind a wait dialog. mIsStartingManikin keeps both tick handlers running while the
      /// form is hidden. The loop polls up to 20 times with 500 ms sleeps, about 10 s, until alive
      /// data from the local host sets mLocalManikinReplied, and DoEvents keeps the wait dialog
      /// painted. When the executable is missing, none of this happens.
      /// </summary>
      private void startLinkBoxManikin(ManikinNameEnum type) {
         string path = FolderManager.get().getServerAppDirectory();
         string appPath = Path.Combine(path, "ri_app.exe");
         if (File.Exists(appPath)) {
            ConnectingToManikinDialog connecting = new ConnectingToManikinDialog();
            connecting.Message = global::LinkboxSelectionForm.Properties.Resources.PleaseWaitWhileStartingVirtualManikin;
            connecting.Show();
            System.Windows.Forms.Application.DoEvents();
            mIsStartingManikin = true;
            Hide();
            ProcessStartInfo psi = new ProcessStartInfo(appPath);
            psi.WorkingDirectory = path;
            // A path containing "debug" runs the executable from its parent folder.
            if (path.Contains("debug")) {
               psi.WorkingDirectory = Path.GetDirectoryName(path);
            }
            psi.Arguments += " manikinmode:" + type.ToString();
            Process.Start(psi);
            int loopCount = 0;
            while (!mLocalManikinReplied && loopCount < 20) {
               requestAvailableManikins(null, null);
               System.Threading.Thread.Sleep(500);
               updateAvailableManikins(null, null);
               ++loopCount;
               Application.DoEvents();
            }
            mIsStartingManikin = false;
            System.Threading.Thread.Sleep(1000);
            connecting.Close();
         }
      }

      /// <summary>
      /// Shows the tooltip of the hovered row, setting it only when the text differs from the
      /// current one, and hides the tooltip outside any row.
      /// </summary>
      private void manikinListBox_MouseMove(object sender, MouseEventArgs e) {
         try {
            System.Windows.Forms.ListBox lb = (System.Windows.Forms.ListBox)sender;
            int hoverIndex = lb.IndexFromPoint(e.Location);
            if (mManikinToolTips != null) {
               if (hoverIndex >= 0 && hoverIndex < mManikinToolTips.Count) {
                  if (tooltips.GetToolTip(lb) != mManikinToolTips[hoverIndex]) {
                     tooltips.SetToolTip(lb, mManikinToolTips[hoverIndex]);
                  }
               }
               else {
                  tooltips.Hide(lb);
               }
            }
         }
         catch (Exception) {
         }
      }

      /// <summary>
      /// Returns the manager path from the uninstall registry key. It returns null when the key is
      /// missing or its value is not a string, and only the latter case is reported.
      /// </summary>
      private static string GetZalrevelConnectionManagerPath() {
         RegistryKey setupKey = Registry.LocalMachine.OpenSubKey(
            "Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Zalrevel Connection Service");
         if (setupKey == null) {
            return null;
         }
         
         var managerPath = setupKey.GetValue("ManagerPath") as string;
         
         if (managerPath == null) {
            ClientWarningManager.get().reportError("SelectManikinForm - Error in Zalrevel Connection Service installer registry key");
         }
         
         return managerPath;
      }

      /// <summary>
      /// A missing path shows a message; a failed process start is reported instead of thrown.
      /// </summary>
      private static void StartZalrevelConnectionManager() {
         string managerPath = GetZalrevelConnectionManagerPath();
         if (managerPath == null) {
            MessageBox.Show(LinkboxSelectionForm.Properties.Resources.ZalrevelConnectionManagerIsNotInstalled);
            return;
         }


         try {
            Process.Start(managerPath);
         }
         catch (Exception ex) {
            ClientWarningManager.get().reportException(ex, "SelectManikinForm - Unable to start Zalrevel Connection Manager");
         }
      }

      private void networkTestButton_Click(object sender, EventArgs e) {
         StartZalrevelConnectionManager();
      }

      private void SelectManikinForm_Load(object sender, EventArgs e) {
         this.BringToFront();
         this.Focus();
      }

      /// <summary>
      /// Rows with an older remote Major get a silver background before the row text is drawn;
      /// drawing errors are swallowed, so the background and focus frame still appear.
      /// </summary>
      private void manikinListBox_DrawItem(object sender, DrawItemEventArgs e) {
         e.DrawBackground();
         Graphics g = e.Graphics;

         try {
            if (e.Index >= 0 && e.Index < manikinListBox.Items.Count) {
               string key = manikinListBox.Items[e.Index].ToString();
               if (manikinAliveData.ContainsKey(key)) {
                  AliveData aliveData = manikinAliveData[key];
                  if (aliveData != null) {
                     Version myVersion = new Version(myAlivedataVersion);
                     Version aliveNewVersion = new Version(aliveData.mRev);
                     if (myVersion.Major > aliveNewVersion.Major) g.FillRectangle(new SolidBrush(Color.Silver), e.Bounds);
                  }
               }
               g.DrawString(key, e.Font, new SolidBrush(e.ForeColor), new PointF(e.Bounds.Left, e.Bounds.Top));
            }
         }
         catch { }
         e.DrawFocusRectangle();
      }

      private void SelectManikinForm_FormClosing(object sender, FormClosingEventArgs e) {
      }

      /// <summary>
      /// Drops the mDNS browser; the timers stop themselves on their next tick once the form is no
      /// longer visible.
      /// </summary>
      private void SelectManikinForm_FormClosed(object sender, FormClosedEventArgs e) {
         if (m_mDNSService != null)
         {
            m_mDNSService.Disconnect();
            m_mDNSService = null;
         }
      }
   }
}
