/*
 * A dialog lets the user pick an ABC event from a tree and turns that choice into stored attribute
 * text and a condition expression. The constructor builds the designer controls first. It then
 * adds the tree below the text box and fills it from a menu XML file and the scenario's used
 * handler events. Choosing a node sets the full path and its last segment. getAttributes,
 * getAssociatedCode, getIdentification and onExit read these fields, and UnPackAttributes restores
 * them from saved text.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
namespace ValdaVo
{
   public class ABCActionEvent : ScenarioElement
   {
      private MyFileTreeView theTree;
      /// <summary>
      /// Holds the last path segment of the choice, which is used as the display name and the code
      /// name.
      /// </summary>
      private string selectedString = "";
      /// <summary>
      /// Holds the full tree path of the choice, which is what gets saved as attributes.
      /// </summary>
      private String selectedPath = "";
      private MyFileTreeView.FileSelectedEventHandler theTreeHandler;
      private System.Windows.Forms.Label ABCLabel;
      private System.Windows.Forms.TextBox ABCTextBox;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      public ABCActionEvent()
      {
         // Must run first, because InitializeCustomComponents reads the text box position and size
         // and the content panel height.
         InitializeComponent();

         InitializeCustomComponents();

         // set resource strings
         Text = Params.resTranslate("titleABCEventText");
         ABCLabel.Text = Params.resTranslate("titleABCEventText");
         OKButton.Text = Params.resTranslate("labelOkText");
         theCancelButton.Text = Params.resTranslate("labelCancelText");

         AdjustLayout();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      private void InitializeCustomComponents()
      {
         // In design mode the tree is never created, so theTree stays null and methods that use it
         // rely on the non-design path.
         if (!DesignMode)
         {
            //
            // theTree
            //
            theTree = new MyFileTreeView();
            theTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular);
            // Places the tree 8 pixels below the text box at the same width, filling the rest of
            // the panel with an 8-pixel bottom margin; e.g. a text box at Y=30 with height 20 and
            // a panel 300 high give Y=58 and height 234.
            theTree.Location = new System.Drawing.Point(ABCTextBox.Location.X, ABCTextBox.Location.Y + ABCTextBox.Height + 8);
            theTree.Size = new System.Drawing.Size(ABCTextBox.Width, contentPanel.Height - theTree.Location.Y - 8);
            theTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;           
            contentPanel.Controls.Add(theTree);

            // initialize event handling 
            InitializeEventHandling();

            //
            // images
            //
            ImageList images = new ImageList();
            images.ImageStream = (ImageListStreamer)Params.resImages("folderFileImageListStream");
            theTree.ImageList = images;

            // load abc objects tree
            try
            {
               loadMenuNew();
               
               theTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold);
               TreeViewUtils treeViewUtils = new TreeViewUtils();

               ScenEdit.CurrentInstance.updateUserEvents();
               SortedList handlerEvents = ScenEdit.CurrentInstance.UsedHandlerEvents;
               treeViewUtils.addHandlerEventsToTree(theTree, handlerEvents, TreeViewUtils.ABCMenuType);
               // An empty tree here means neither the menu file nor the handler events added any
               // node, so a message is drawn in its place.
               if (theTree.Nodes.Count == 0)
                  theTree.displayBgText(true, Params.resTranslate("NoABCEventsAvailText"));
            }
            catch (Exception e)
            {
               // Any failure while loading shows an error message in the tree area instead of
               // letting the exception leave the constructor.
               theTree.displayBgText(true, Params.resTranslate("ErrLoadingABCEventsText"));
               e.ToString();
            }
         }
      }

      private void loadMenuNew()
      {
         TreeViewUtils menuLoader = new TreeViewUtils();

         // A loaded menu name is appended to the temp URL; an empty name falls back to the default
         // full path.
         if (!Params.loadedABCMenuFile.Equals(""))
         {
            menuLoader.loadFromXMLFile(theTree, Params.GetTempURL() + Params.loadedABCMenuFile, TreeViewUtils.ABCMenuType);
         }
         else
         { // use default
            menuLoader.loadFromXMLFile(theTree, Params.MENU_FILE_ABC_FULLPATH, TreeViewUtils.ABCMenuType);
         } 
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ABCActionEvent));
         this.ABCLabel = new System.Windows.Forms.Label();
         this.ABCTextBox = new System.Windows.Forms.TextBox();
         this.contentPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // contentPanel
         // 
         this.contentPanel.Controls.Add(this.ABCTextBox);
         this.contentPanel.Controls.Add(this.ABCLabel);
         this.contentPanel.DockPadding.All = 8;
         this.contentPanel.Name = "contentPanel";
         this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
         // 
         // bottomPanel
         // 
         this.bottomPanel.DockPadding.Bottom = 8;
         this.bottomPanel.DockPadding.Left = 8;
         this.bottomPanel.DockPadding.Right = 8;
         this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
         this.bottomPanel.Name = "bottomPanel";
         this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
         // 
         // testButton
         // 
         this.testButton.Location = ((System.Drawing.Point)(resources.GetObject("testButton.Location")));
         this.testButton.Name = "testButton";
         // 
         // OKButton
         // 
         this.OKButton.Location = ((System.Drawing.Point)(resources.GetObject("OKButton.Location")));
         this.OKButton.Name = "OKButton";
         this.OKButton.Size = ((System.Drawing.Size)(resources.GetObject("OKButton.Size")));
         this.OKButton.Text = resources.GetString("OKButton.Text");
         // 
         // theCancelButton
         // 
         this.theCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("theCancelButton.Location")));
         this.theCancelButton.Name = "theCancelButton";
         this.theCancelButton.Size = ((System.Drawing.Size)(resources.GetObject("theCancelButton.Size")));
         this.theCancelButton.Text = resources.GetString("theCancelButton.Text");
         //
         // ABCLabel
         //
         this.ABCLabel.AccessibleDescription = resources.GetString("ABCLabel.AccessibleDescription");
         this.ABCLabel.AccessibleName = resources.GetString("ABCLabel.AccessibleName");
         this.ABCLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ABCLabel.Anchor")));
         this.ABCLabel.AutoSize = ((bool)(resources.GetObject("ABCLabel.AutoSize")));
         this.ABCLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ABCLabel.Dock")));
         this.ABCLabel.Enabled = ((bool)(resources.GetObject("ABCLabel.Enabled")));
         this.ABCLabel.Font = ((System.Drawing.Font)(resources.GetObject("ABCLabel.Font")));
         this.ABCLabel.Image = ((System.Drawing.Image)(resources.GetObject("ABCLabel.Image")));
         this.ABCLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ABCLabel.ImageAlign")));
         this.ABCLabel.ImageIndex = ((int)(resources.GetObject("ABCLabel.ImageIndex")));
         this.ABCLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ABCLabel.ImeMode")));
         this.ABCLabel.Location = ((System.Drawing.Point)(resources.GetObject("ABCLabel.Location")));
         this.ABCLabel.Name = "ABCLabel";
         this.ABCLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ABCLabel.RightToLeft")));
         this.ABCLabel.Size = ((System.Drawing.Size)(resources.GetObject("ABCLabel.Size")));
         this.ABCLabel.TabIndex = ((int)(resources.GetObject("ABCLabel.TabIndex")));
         this.ABCLabel.Text = resources.GetString("ABCLabel.Text");
         this.ABCLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ABCLabel.TextAlign")));
         this.ABCLabel.Visible = ((bool)(resources.GetObject("ABCLabel.Visible")));
         // 
         // ABCTextBox
         // 
         this.ABCTextBox.AccessibleDescription = resources.GetString("ABCTextBox.AccessibleDescription");
         this.ABCTextBox.AccessibleName = resources.GetString("ABCTextBox.AccessibleName");
         this.ABCTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ABCTextBox.Anchor")));
         this.ABCTextBox.AutoSize = ((bool)(resources.GetObject("ABCTextBox.AutoSize")));
         this.ABCTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ABCTextBox.BackgroundImage")));
         this.ABCTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ABCTextBox.Dock")));
         this.ABCTextBox.Enabled = ((bool)(resources.GetObject("ABCTextBox.Enabled")));
         this.ABCTextBox.Font = ((System.Drawing.Font)(resources.GetObject("ABCTextBox.Font")));
         this.ABCTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ABCTextBox.ImeMode")));
         this.ABCTextBox.Location = ((System.Drawing.Point)(resources.GetObject("ABCTextBox.Location")));
         this.ABCTextBox.MaxLength = ((int)(resources.GetObject("ABCTextBox.MaxLength")));
         this.ABCTextBox.Multiline = ((bool)(resources.GetObject("ABCTextBox.Multiline")));
         this.ABCTextBox.Name = "ABCTextBox";
         this.ABCTextBox.PasswordChar = ((char)(resources.GetObject("ABCTextBox.PasswordChar")));
         this.ABCTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ABCTextBox.RightToLeft")));
         this.ABCTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("ABCTextBox.ScrollBars")));
         this.ABCTextBox.Size = ((System.Drawing.Size)(resources.GetObject("ABCTextBox.Size")));
         this.ABCTextBox.TabIndex = ((int)(resources.GetObject("ABCTextBox.TabIndex")));
         this.ABCTextBox.Text = resources.GetString("ABCTextBox.Text");
         this.ABCTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ABCTextBox.TextAlign")));
         this.ABCTextBox.Visible = ((bool)(resources.GetObject("ABCTextBox.Visible")));
         this.ABCTextBox.WordWrap = ((bool)(resources.GetObject("ABCTextBox.WordWrap")));
         // 
         // ABCActionEvent
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "ABCActionEvent";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.contentPanel.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      private void InitializeEventHandling()
      {
         // tree handler
         theTreeHandler = new MyFileTreeView.FileSelectedEventHandler(OnSelectedFromTree);
         theTree.FileSelected += theTreeHandler;
      }

      public override bool isEventType()
      {
         return true;
      }

      public override void UnPackAttributes(string attributes)
      {
         // Only the first ';'-separated token is used. With null or empty input there is no token,
         // so selectedPath keeps its current value before translation.
         if (attributes == null) attributes = "";

         SupportClass.Tokenizer theTokenizer = new SupportClass.Tokenizer(attributes, ";");

         if (theTokenizer.HasMoreTokens())
            selectedPath = theTokenizer.NextToken();

         selectedPath = TreeViewUtils.translateEvent(selectedPath, TreeViewUtils.ABCMenuType);

         // Takes the text after the last directory separator as the name; e.g. "Airway\\Suction"
         // gives "Suction", and a path without a separator is used whole.
         int i = selectedPath.LastIndexOf(Path.DirectorySeparatorChar);
         if (i > -1)
            selectedString = selectedPath.Substring(i + 1);
         else
            selectedString = selectedPath.ToString();

         theTree.setSelectedNodeFromPath(selectedPath);
      }

      public override String getAttributes()
      {

         String retStr = selectedPath;

         if (retStr == null)
            retStr = "";
         else
         {

            // For handler events, skips past the first quote after the prefix plus one more
            // character; a quote at index 12 makes the result start at index 14.
            if (retStr.StartsWith(TreeViewUtils.HandlerEventsPrefix))
            {
               retStr = retStr.Substring(retStr.IndexOf("\"", TreeViewUtils.HandlerEventsPrefix.Length) + 2);
            }
            // translate back to server code
            retStr = TreeViewUtils.reTranslateEvent(retStr, TreeViewUtils.ABCMenuType);
         }
         return retStr;
      }

      public override String getAssociatedCode()
      {
         String retStr = selectedString;

         // The name is mapped through DefaultABC before matching, so the five special names below
         // are compared in that mapped form.
         retStr = Params.DefaultABC.retranslate(retStr);

         if (retStr.Equals("$INTUBATION"))
         {
            return "$__IntubationCtr != 0";
         }
         else if (retStr.Equals("IVLine"))
         {
            return "$__IVLineCtr != 0";
         }
         else if (retStr.Equals("Suction")) {
            return "$SigNo == $S_SUCTION";
         }
         else if (retStr.Equals("Oxygen")) {
            return "$SigNo == $S_OXYGEN";
         }
         else if (retStr.Equals("PneumoDecomp")) {
            return "$SigNo == $S_PNEUMO_DECOMP";
         }
         else
         {
            // Any other name is matched as a GUI action string. It is written as bytes in
            // Params.ENCODING, each as \x and two uppercase hex digits, so "Ab" in an
            // ASCII-compatible encoding becomes \x41\x62.
            Byte[] theChars = null;
            System.Text.Encoding e = System.Text.Encoding.GetEncoding(Params.ENCODING);
            try
            {
               theChars = e.GetBytes(retStr);
            }
            catch (System.NotSupportedException exc)
            {
               Console.WriteLine(exc);
            }

            StringWriter theWriter = new StringWriter();
            for (int i = 0; i < theChars.Length; i++)
            {
               theWriter.Write("\\x");
               String code = null;
               if (theChars[i] < 0)
                  code = String.Format("{0:X}", theChars[i] + 256);
               else
                  code = String.Format("{0:X}", theChars[i]);
               // Pads single-digit values, e.g. byte 10 formats as "A" and becomes "0A".
               if (code.Length < 2)
                  code = "0" + code;
               theWriter.Write(code);
            }
            retStr = theWriter.ToString();

            return "($SigNo == $S_GUI_ACTION) && (${GuiAction.Action}==\"" + retStr + "\")";
         }
      }

      public override string getIdentification()
      {
         String retStr = selectedString;

         // Only null gets the error text; an empty name is returned as it is.
         if (retStr == null)
            retStr = Params.resTranslate("ErrNoABCText");

         return retStr;
      }

      public override void onExit()
      {
         String nameStr = selectedString;

         // A missing, empty or single-space name cancels the dialog instead of completing the
         // normal exit.
         if (nameStr == null || nameStr.Equals("") || nameStr.Equals(" "))
         {
            fireCancel();
         }
         else
            base.onExit();
      }

      /// <summary>
      /// Raised through FileSelected; it stores the full path, takes the text after the last
      /// separator as the name and shows that name in the text box.
      /// </summary>
      protected void OnSelectedFromTree(object sender, String filenamefullpath)
      {
         string filename = filenamefullpath;
         selectedPath = filenamefullpath;

         int i = filenamefullpath.LastIndexOf(Path.DirectorySeparatorChar);
         if (i != -1)
            filename = filenamefullpath.Substring(i + 1);

         selectedString = filename;
         ABCTextBox.Text = filename;
      }
   }
}
