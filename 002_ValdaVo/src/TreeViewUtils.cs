using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ValdaVo
{
    ///<summary>
    ///class to create tree structure from XML. uses recursion :O
    ///</summary>
    public class TreeViewUtils
    {
        public static string ABCMenuType = "ABC";
        public static string MiscMenuType = "MIS";
        public static string MedicMenuType = "MED";
		/// <summary>
		/// Menu type codes are three characters long; addUserEventsToXMLTree matches the first
		/// three characters of each user event path against the code, ignoring case, so "abc"
		/// matches ABCMenuType.
		/// </summary>
		public static string NoTranslateMenuType = "NOT";

        // Name of the leaf containing the default names (translated)
        private string systemEventsText = "";

        //Built-in-text icons
        public static int blank = 0;
        /// <summary>
        /// The icon indices appear to be bit flags: 1 means system, 2 means hidden, 4 means closed
        /// folder, and 8 is added for an open folder. For example, folderOpenSystemHidden = 12 + 1
        /// + 2 = 15.
        /// </summary>
        public static int system = 1;
        public static int hidden = 2;
        public static int systemHidden = 3;
        public static int folderClosed = 4;
        public static int folderClosedHidden = 5;
        public static int folderClosedSystem = 6;
        public static int folderClosedSystemHidden = 7;
        public static int folderOpen = 12;
        public static int folderOpenHidden = 13;
        public static int folderOpenSystem = 14;
        public static int folderOpenSystemHidden = 15;

        private TreeView theTree;
        private bool mustTranslate; //if true the tree is translated
        private string menuType; //ABC, MIS, MED or NOT
        private XmlDocument theDoc; //used for XML

        ///<summary>
        /// Capitalized part of the eventhadlers
        ///</summary>
        public static string HandlerEventsPrefix
        {
            get
            {
                // The value ends with an opening quote. addHandlerEventsToTree closes it after the
                // handler name.
                return Params.resTranslate("versionTextHandlerCapital") + " \"";
            }
        }

        ///<summary>
        /// Constructor
        ///</summary>
        public TreeViewUtils()
        {
            // createXMLTree matches folders against this translated text to skip the system events
            // folder, so it must be in the same language as the text loadSystemEvents gives that
            // folder.
            systemEventsText = Params.resTranslate("systemEvents");
        }

        /// <summary>
        /// Static method for translating a string.
        /// </summary>
        /// <param name="s">String to be translated</param>
        /// <param name="menuType">Decides which collection is to be used to translate with</param>
        /// <returns>The translated string</returns>
        public static string translateEvent(string s, string menuType)
        {
            // A null input gives an empty string, so callers never receive null back.
            if (s == null) { return ""; }
            //we extract the last part only for path;
            //but we cannot do that for an eventhandler because of the prefix
            int lastIndex = s.LastIndexOf(Path.DirectorySeparatorChar);
            // Only the last path segment is translated. For example, "A\B\C" becomes "A\B\" +
            // translate("C"), and the folder part is kept as it is.
            string s1 = s.ToString();
            bool hadPath = false;
            if (lastIndex > -1) { hadPath = true; s1 = s.Substring(lastIndex + 1); }

            // For NoTranslateMenuType or any unknown type, s1 is left unchanged, so the input
            // comes back as it was.
            if (menuType.Equals(TreeViewUtils.ABCMenuType))
            {
                s1 = Params.DefaultABC.translate(s1);
            }
            else if (menuType.Equals(TreeViewUtils.MiscMenuType))
            {
                s1 = Params.DefaultMisc.translate(s1);
            }
            else if (menuType.Equals(TreeViewUtils.MedicMenuType))
            {
                s1 = Params.DefaultMedication.translate(s1);
            }

            if (hadPath)
            {
                s = s.Substring(0, lastIndex) + Path.DirectorySeparatorChar + s1;
            }
            else
            {
                s = s1;
            }

            return s;            
        }

        /// <summary>
        /// Static method for reTranslating a string.
        /// </summary>
        /// <param name="s">String to be reTranslated</param>
        /// <param name="menuType">Decides which collection is to be used to reTranslate with</param>
        /// <returns>The reTranslated string</returns>
        public static string reTranslateEvent(string s, string menuType)
        {
            // This mirrors translateEvent, turning a translated last segment back into its native
            // name. Both methods must split the path the same way for a round trip to give back
            // the original string.
            if (s == null) { return ""; }
            //we extract the last part only for path;
            //but we cannot do that for an eventhandler because of the prefix
            int lastIndex = s.LastIndexOf(Path.DirectorySeparatorChar);
            string s1 = s.ToString();
            bool hadPath = false;
            if (lastIndex > -1) { hadPath = true; s1 = s.Substring(lastIndex + 1); }

            // For NoTranslateMenuType or any unknown type, the segment is returned unchanged.
            if (menuType.Equals(TreeViewUtils.ABCMenuType))
            {
                s1 = Params.DefaultABC.retranslate(s1);
            }
            else if (menuType.Equals(TreeViewUtils.MiscMenuType))
            {
                s1 = Params.DefaultMisc.retranslate(s1);
            }
            else if (menuType.Equals(TreeViewUtils.MedicMenuType))
            {
                s1 = Params.DefaultMedication.retranslate(s1);
            }

            if (hadPath)
            {
                s = s.Substring(0, lastIndex) + Path.DirectorySeparatorChar + s1;
            }
            else
            {
                s = s1;
            }
            return s;
        }

        /// <summary>
        /// Sets the treeview to manipulate
        /// </summary>
        /// <param name="treeView"></param>
        public void setTreeView(TreeView treeView)
        {
            this.theTree = treeView;
        }

        /// <summary>
        /// Sets the boolean mustTranslate which is true (translate) by default.
        /// The treeview must be translated if files are read and contain native names.
        /// The treeview should not be translated if the files contain already translated names
        /// or if eventhandlers are displayed.
        /// </summary>
        /// <param name="type"> Takes full menu type (NoTranslateMenuType, ABCMenuType, MiscMenuType or MedicMenuType) as parameter </param>
        public void setMenuType(string type)
        {
            //do not translate when NoTranslateMenuType is passed as argument
            if (type.Equals(NoTranslateMenuType))
            {
                this.mustTranslate = false;
                this.menuType = type;
                return;
            }
            // Every other value turns translation on, even an unknown code. The translate branches
            // then match nothing, and names pass through unchanged.
            this.mustTranslate = true;
            this.menuType = type;
        }

        /// <summary>
        /// Loads an XML-file into the displayed treeview
        /// </summary>
        /// <param name="_treeView"></param>
        /// <param name="_path"></param>
        /// <param name="_menuType"></param>
        public void loadTree(TreeView _treeView, string _path, string _menuType)
        {
            // menuType must not be null, because setMenuType calls Equals on it.
            if (_treeView==null || _path==null || _menuType==null)
            {
                throw (new ArgumentNullException(Params.resTranslate("PassedArgsNotNullText")));
            }

            // menuType and theTree must be set before loading, because the recursive loader reads
            // both fields.
            this.setMenuType(_menuType);
            this.setTreeView(_treeView);
            try
            {
                // loadFromXMLFile wraps a failed XML read in its own exception, and that exception
                // ends at this catch. A failed load therefore leaves the tree as it was, or partly
                // filled, and shows no error.
                loadFromXMLFile(_treeView, _path, _menuType);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Reads data from an XML-file into a tree
        /// </summary>
        /// <param name="mftv"></param>
        /// <param name="abs_path"></param>
        public void loadFromXMLFile(TreeView mftv, string abs_path, string type) 
        {
            // This sets the fields again so the method also works when called directly instead of
            // through loadTree.
            this.setMenuType(type);
            this.setTreeView(mftv);
            // Null means "add to the TreeView root". The recursive loader checks for it before
            // each Add.
            MyTreeNode2 treenode = null;

            XmlDocument xdoc = new XmlDocument();
            try
            {
                // Load throws on a missing file or malformed XML. The original exception is
                // replaced by one whose message names the path.
                xdoc.Load(abs_path);
            }
            catch (Exception e)
            {
                e.ToString();
                throw (new Exception(Params.resTranslate("ErrReadXmlText") + abs_path));
            }
            // Root node is "TreeViewStructure"
            this.loadFromXMLFileRecursive(xdoc.DocumentElement.ChildNodes,treenode);
        }

        /// <summary>
        /// Loads data from an XMl-tree to a TreeView
        /// </summary>
        /// <param name="_nodes"></param>
        /// <param name="_treeNode"></param>
        public void loadFromXMLFileRecursive(XmlNodeList _nodes, MyTreeNode2 _treeNode)
        {
            // Recursion depth follows the nesting of Parent-TreeNode elements in the file.
            for (int i = 0; i < _nodes.Count; i++)
            {
                MyTreeNode2 newTreeNode = null;
                // The cast assumes every child is an element. Comments or whitespace text nodes in
                // the file would cause an InvalidCastException here.
                XmlElement elt = (XmlElement)_nodes.Item(i);
                
                string eltName = elt.Name;

                if (eltName != null)
                {
                    if (eltName.Equals("Parent-TreeNode"))
                    {
                        //the attribute of a Parent-TreeNode is contained inside the xml element Folder

                        string folderName = elt.GetAttribute("Folder");
                        // GetAttribute returns an empty string rather than null when the attribute
                        // is missing, so a folder without "Folder" gets an empty name.
                        newTreeNode = new MyTreeNode2(folderName);
                        // A folder without children keeps IsFolder, so createXMLTree saves it as a
                        // Parent-TreeNode again.
                        newTreeNode.IsFolder = true;
                        //Add the treenode to treeview or on a treenode
                        if (_treeNode == null) { this.theTree.Nodes.Add(newTreeNode); }
                        else { _treeNode.Nodes.Add(newTreeNode); }
                        //the attribute of the Parent-Treenode is Visible
                        string st1 = elt.GetAttribute("Visible");
                        // Any value other than the exact string "false", including a missing
                        // attribute, makes the folder visible.
                        if (st1 != null && st1.Equals("false"))
                        { newTreeNode.IsHidden = true; }
                        else { newTreeNode.IsHidden = false; }
                        //the attribute of the Parent-Treenode is Expanded
                        string st0 = elt.GetAttribute("Expanded");
                        //get the children nodes of the parent XML node
                        XmlNodeList childNodes = elt.ChildNodes;
                        //add the child node to a tree hierarchically on existing previous node
                        
                        loadFromXMLFileRecursive(childNodes, newTreeNode);

                        // Expand is called after the children are added, because a node without
                        // children has nothing to expand.
                        if (st0 != null && st0.Equals("true"))
                        { newTreeNode.Expand(); }
                        //translate if the menu is to be translated
                        if (this.mustTranslate)
                        {
                            if (menuType.Equals(TreeViewUtils.ABCMenuType))
                            {
                                newTreeNode.Text = Params.DefaultABC.translate(newTreeNode.Text);
                            }
                            else if (menuType.Equals(TreeViewUtils.MiscMenuType))
                            {
                                newTreeNode.Text = Params.DefaultMisc.translate(newTreeNode.Text);
                            }
                            else if (menuType.Equals(TreeViewUtils.MedicMenuType))
                            {
                                newTreeNode.Text = Params.DefaultMedication.translate(newTreeNode.Text);
                            }
                        }
                    }
                    else if (eltName.Equals("Child-TreeNode"))
                    {
                        // the text of this xml element defines the name of the Child-TreeNode
                        XmlNode txtNode = elt.FirstChild;
                        // If the first child is not text, such as a comment, the entry is skipped
                        // entirely and no tree node is created.
                        if (txtNode.NodeType == XmlNodeType.Text)
                        {
                            string English = txtNode.Value;

                            if (this.mustTranslate)
                            {
                                if (menuType.Equals(TreeViewUtils.ABCMenuType))
                                {
                                    English = Params.DefaultABC.translate(English);
                                }
                                else if (menuType.Equals(TreeViewUtils.MiscMenuType))
                                {
                                    English = Params.DefaultMisc.translate(English);
                                }
                                else if (menuType.Equals(TreeViewUtils.MedicMenuType))
                                {
                                    English = Params.DefaultMedication.translate(English);
                                }
                            }
                            
                            // it is a child node so we have the child text inside element and attributes of voices
                            // are contained by the xml element which embodies the text of the child-treenode

                            MyTreeNode2 tr = new MyTreeNode2(English);
                            //Add the treenode to treeview or on a treenode
                            if (_treeNode == null) { this.theTree.Nodes.Add(tr); }
                            else { _treeNode.Nodes.Add(tr); }
                            // In case of hidden attribute there is no such attribute they are all visible
                            // In case of system attribute there is no such attribute they are all not systems
                            bool vis = true;    // Visibility
                            bool sys = false;   // System Event
                            // get visible and system attribute values
                            string visi = elt.GetAttribute("Visible");
                            string syst = elt.GetAttribute("SystemEvent"); 
                            if (visi != null && syst != null)
                            {
                                if (visi != null && visi.Equals("false"))
                                    { vis = false; }
                                if (syst != null && sys.Equals ("true"))
                                    { sys = true; }
                            }
                            // Check for barcode defined
                            string barcode = elt.GetAttribute("BarCode");
                            // GetAttribute never returns null, so a missing BarCode gives an empty
                            // barcode.
                            if (barcode != null ) { tr.Barcode = barcode; }
                            // In the file, Visible holds the opposite of IsHidden.
                            tr.IsHidden = !vis;
                            tr.IsFolder = false;
                            tr.IsSystemEvent = false;
                        }
                    }
                    else
                    {
                        //for any other XML child-node the function recursion is called
                        XmlNodeList xmlnl = elt.ChildNodes;
                        // Elements other than the two known node kinds are looked through. Their
                        // children are loaded with a null parent, so they attach at the TreeView
                        // root.
                        loadFromXMLFileRecursive(xmlnl, newTreeNode); 
                    }

                }//if (eltName != null)

            }
        }

        /// <summary>
        /// Function which loads the user defined system events to the tree.
        /// </summary>
        /// <param name="_treeView"></param>
        /// <param name="_menuType"></param>
        public void loadSystemEvents(TreeView _treeView, string _menuType)
        {
            //Create the <system events> leaf for the tree
            systemEventsText = Params.resTranslate("systemEvents");
            // This folder is recognised on save by its text alone, and createXMLTree never writes
            // it to the file.
            MyTreeNode2 sysTreeNode = new MyTreeNode2(systemEventsText);
            _treeView.Nodes.Add(sysTreeNode);
            sysTreeNode.IsFolder = true;
            sysTreeNode.IsSystemEvent = true;
            sysTreeNode.IsHidden = true;

            AvailableNames AN = null;
            // This checks the menuType field, not the _menuType parameter, so setMenuType or
            // loadTree must have run first. A null field would throw here.
            if (menuType.Equals(TreeViewUtils.ABCMenuType)) { AN = Params.DefaultABC; }
            else if (menuType.Equals(TreeViewUtils.MiscMenuType)) { AN = Params.DefaultMisc; }
            else if (menuType.Equals(TreeViewUtils.MedicMenuType)) { AN = Params.DefaultMedication; } 
            // For NoTranslateMenuType the empty system events folder has already been added before
            // this return.
            if (AN==null) { return; }
            MyTreeNode2 tn;
            foreach (string s in AN.getAllNativeNames())
            {
                // Entries consisting of a single space are left out.
                if (!s.Equals(" "))
                {
                    // The nodes are created from the default name list, not from the file, so on
                    // the next load they come from here again rather than from saved data.
                    tn = new MyTreeNode2(AN.translate(s));
                    sysTreeNode.Nodes.Add(tn);
                    tn.IsSystemEvent = true;
                    //just default system events are added and not the system events in a file
                }
            }

        }

        /// <summary>
        /// Saves the TreeView to the file passed as argument.
        /// </summary>
        /// <param name="treeView">The TreeView to be saved</param>
        /// <param name="path">Path to the file where the tree is saved</param>
        /// <param name="menuType"></param>
        public void saveTree(TreeView treeView, string path, string menuType)
        {
            if (treeView==null || path == null || menuType == null)
            {
                throw (new ArgumentNullException(Params.resTranslate("PassedArgsNotNullText")));
            }

            // menuType decides whether names are turned back into native names before writing, so
            // the same type must be used as at load time.
            this.setMenuType(menuType);
            this.setTreeView(treeView);

            // Passing (null, null) starts a new document with an empty "root" element and walks
            // the whole TreeView.
            XmlDocument xdoc = createXMLTree(null, null);
            try
            {
                // Write errors are caught here and not reported, so the caller cannot tell whether
                // the file was saved.
                xdoc.Save(path); //save to xml file
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        ///<summary>
        /// Creates an XML-Document and XMLTree from the TreeView
        ///</summary>
        /// <returns>The Xml tree</returns>
        /// <param name="element">Node in the xml tree</param>
        /// <param name="_treeNode">Node in the tree</param>
        public XmlDocument createXMLTree(XmlNode element, MyTreeNode2 _treeNode)
        {
            if (element == null)
            {
                if (_treeNode == null)
                {
                    // theDoc is replaced on each top-level call. Recursive calls pass a non-null
                    // element and keep adding to the same document.
                    this.theDoc = new XmlDocument();
                    //create xml-document with head node named root
                    string xmlstr = "<?xml version=\"1.0\"?>";
                    xmlstr += "<root></root>"; //root voice
                    theDoc.LoadXml(xmlstr);
                    element = theDoc.DocumentElement; //root element of the document
                }
                else
                {
                    this.theDoc = new XmlDocument();
                    //create xml-document with head node named root
                    string xmlstr = "<?xml version=\"1.0\"?>";
                    // The name is escaped by hand because it is placed inside a quoted attribute
                    // in raw XML text. "&" must be replaced first, or the other entities would be
                    // escaped twice.
                    xmlstr += "<root name=\"" + _treeNode.Text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;") +
                        "\" IsFolder=\"" + _treeNode.IsFolder.ToString() +
                        "\" IsHidden=\"" + _treeNode.IsHidden.ToString() +
                        "\" SndId=\"" + _treeNode.getSenderID() + "\"></root>";
                    theDoc.LoadXml(xmlstr);
                    element = theDoc.DocumentElement; //root element of the document
                }
            }

            //nodes in the treeview
            TreeNodeCollection nodes = null;
            // A null _treeNode means the TreeView root collection. This needs theTree, set through
            // setTreeView.
            if (_treeNode == null) { nodes = this.theTree.Nodes; }
            else { nodes = _treeNode.Nodes; }
            //check which nodes are folders, and add xml element according to if it is a folder or not
            foreach (MyTreeNode2 tn in nodes)
            {
                bool createParent = false;
                TreeNodeCollection tnc = tn.Nodes;
                // A node with children is saved as a folder even when IsFolder is false. On reload
                // it comes back with IsFolder set to true.
                if (tnc != null && tnc.Count > 0)
                { createParent = true; }
                if (createParent || tn.IsFolder) // A parent node
                {
                    // Matching is by text, so a user folder with the same name as the translated
                    // system events label is also left out of the file.
                    if (tn.Text.Equals(this.systemEventsText))
                    {
                        // don't create xml-element for the system events folder
                        //just continue
                        continue;
                    }
                    else // Is a user (or a system user) event folder
                    {
                        //teh attribute voice for folder node is embodied in the xml attribute value which embodies the type folder
                        string toSave = tn.Text;
                        // The saved name is the native one, so the file stays independent of the
                        // display language.
                        if (this.mustTranslate)
                        {
                            if (menuType.Equals(TreeViewUtils.ABCMenuType))
                            {
                                toSave = Params.DefaultABC.retranslate(toSave);
                            }
                            else if (menuType.Equals(TreeViewUtils.MiscMenuType))
                            {
                                toSave = Params.DefaultMisc.retranslate(toSave);
                            }
                            else if (menuType.Equals(TreeViewUtils.MedicMenuType))
                            {
                                toSave = Params.DefaultMedication.retranslate(toSave);
                            }
                        }
                        XmlElement element1 = theDoc.CreateElement("Parent-TreeNode"); //create new xml element
                        element1.SetAttribute("Folder", toSave); //set an attribute to the xml element of type "Folder" value is the node text
                        // The hidden flag is written only for nodes marked IsFolder. A non-folder
                        // node with children is always saved as visible.
                        if (tn.IsFolder && tn.IsHidden)
                        {
                            element1.SetAttribute("Visible", "false");
                        }
                        else { element1.SetAttribute("Visible", "true"); }
                        // Expanded is written only for real folders. On load, a missing attribute
                        // means collapsed.
                        if (tn.IsFolder)
                        {
                            if (tn.IsExpanded) { element1.SetAttribute("Expanded", "true"); }
                            else { element1.SetAttribute("Expanded", "false"); }
                        }
                        //add new xml element under the current xml tree voice
                        element.AppendChild(element1);
                        // The recursion adds this node's children under element1. It uses the
                        // non-null element branch, so theDoc is not replaced.
                        createXMLTree(element1, tn); //call function recursively

                    }

                }
                else //not a folder
                {
                    XmlElement element2 = theDoc.CreateElement("Child-TreeNode"); //create new xml element
                    string hidden = "true";
                    string system = "false";
                    // The variable is named hidden but holds the Visible value. A hidden node
                    // therefore writes Visible="false", matching the load rule.
                    if (tn.IsHidden) { hidden = "false"; } // if modified below then the getter should also be modified
                    if (tn.IsSystemEvent) { system = "true"; } // if modified below then the getter should also be modified
                    element2.SetAttribute("Visible", hidden); //set XML attributes
                    element2.SetAttribute("SystemEvent", system);
                    // If Barcode is null, SetAttribute writes the attribute as empty.
                    element2.SetAttribute("BarCode", tn.Barcode);
                    //copy and translate node text if such is the case
                    string toSave = tn.Text;
                    if (this.mustTranslate)
                    {
                        if (menuType.Equals(TreeViewUtils.ABCMenuType))
                        {
                            toSave = Params.DefaultABC.retranslate(toSave);
                        }
                        else if (menuType.Equals(TreeViewUtils.MiscMenuType))
                        {
                            toSave = Params.DefaultMisc.retranslate(toSave);
                        }
                        else if (menuType.Equals(TreeViewUtils.MedicMenuType))
                        {
                            toSave = Params.DefaultMedication.retranslate(toSave);
                        }
                    }
                    XmlText txtNode = theDoc.CreateTextNode(toSave); //create new xml text node

                    element.AppendChild(element2); //add xml element to xml tree
                    element2.AppendChild(txtNode);
                }
            }
            return theDoc; //return xml document
        }

        /// <summary>
        /// Adds the user events based on the inputfile to the blank XML tree which is passed as argument
        /// </summary>
        /// <param name="userEvents"></param>
        /// <param name="inPath"></param>
        /// <param name="outPath"></param>
        /// <param name="menuType"></param>
        /// <param name="hide"></param>
        public void addUserEventsToXMLTree(ArrayList userEvents, string inPath, string outPath, string menuType, bool hide)
        {
            if (userEvents == null || inPath == null || outPath == null || menuType == null)
            {
                throw (new ArgumentNullException(Params.resTranslate("PassedArgsNotNullText")));
            }
            
            this.setMenuType(menuType);
            XmlDocument defaultFile = new XmlDocument();
            // inPath and outPath may be the same file, because the whole document is loaded before
            // it is saved.
            defaultFile.Load(inPath);
            if (hide)
            {
                // Hiding happens first, and addEventToXMLTree then sets Visible="true" along the
                // path of each user event. The result is that only user events and their folders
                // stay visible.
                setAttributeForAll(defaultFile, "Visible", "false");
            }
            
            // Each entry must be a string, or the foreach cast throws an InvalidCastException.
            foreach (string userString in userEvents)
            {
                //copy the path, the prefix is cut off below
                string path = string.Copy(userString);
                // Entries shorter than the three-character type prefix are skipped.
                if (path.Length >= 3)
                {
                    string pathbeg1 = menuType.ToLower();
                    string pathbeg2 = path.Substring(0, 3).ToLower();
                    if (pathbeg2.Equals(pathbeg1))
                    {
                        // Only the prefix is removed. For example, "ABC\Airway\Tube" with type
                        // "ABC" becomes "\Airway\Tube". The leading separator then gives an empty
                        // first folder name, which addEventToXMLTree looks up as Folder="".
                        path = path.Substring(3);
                        this.addEventToXMLTree(defaultFile, path);
                    }
                }
            }
            
            //save to xml file
            defaultFile.Save(outPath);
        }

        /// <summary>
        /// Adds the user event to the passed XML tree
        /// </summary>
        /// <param name="_doc">The XMLTree where the user event is to be added</param>
        /// <param name="_path">The user event path, like <abc>/etc... where
        /// abc is ABC or MIS depending on the menu the file derives from </param>
        /// <returns></returns>
        public XmlNode addEventToXMLTree(XmlDocument _doc, string _path)
        {
            //holds the active node
            XmlNode current = null;
            //holds the searched for node
            XmlNode resNode = null;
            //current (searched for) path begins where next separator is
            int i = _path.IndexOf(System.IO.Path.DirectorySeparatorChar);
            while (i > -1)
            {
                string s = _path.Substring(0, i);
                string node = "Parent-TreeNode[@Folder=\"" + s + "\"]";
                //a name containing a quote cannot be searched for
                bool throwNotFound = false;
                // A quote would end the XPath string literal early. resNode is left unchanged on
                // this path.
                if (s.IndexOf("\"") > -1) { throwNotFound = true; }
                if (throwNotFound)
                {
                    //do nothing, imitate plain not found
                }
                else
                {
                    //if current (active) node is null, it is top level, so search from 
                    //node above the top level
                    if (current == null) { resNode = _doc.DocumentElement.SelectSingleNode(node); }
                    //else search from last found node
                    else { resNode = current.SelectSingleNode(node); }
                }
                //if node exists
                if (resNode != null)
                {
                    //if the visible attribute is not set
                    XmlNode resVisible = resNode.Attributes.GetNamedItem("Visible");
                    if (resVisible == null)
                    {
                        //create visible attribute
                        XmlAttribute new_hidden = _doc.CreateAttribute("Visible", "");
                        new_hidden.Value = "true"; //set visible
                        //append visible attribute to found node
                        resNode.Attributes.SetNamedItem(new_hidden);
                    }
                    else//set existing visible attribute true
                    { resVisible.Value = "true"; }
                    // Existing folders are made visible as the path descends, so events added
                    // later are not hidden inside a hidden folder.
                    current = resNode;
                }
                //if node not found, we must create it
                else
                {
                    //create folder node
                    XmlElement new_folder = _doc.CreateElement("Parent-TreeNode");
                    new_folder.SetAttribute("Folder", s);
                    // The clone is what gets appended. The original element is never inserted into
                    // the document.
                    XmlNode temp_node = new_folder.Clone();
                    //if current not set, we are at top level so create here
                    if (current == null) { current = _doc.DocumentElement.AppendChild(temp_node); }
                    //else at inner level, so create at found
                    else { current = current.AppendChild(temp_node); }
                }
                //we now have part of path in current, so cut it of path for search path
                _path = _path.Substring(i + 1);
                i = _path.IndexOf(System.IO.Path.DirectorySeparatorChar);
            }
            // A path ending in a separator, or an event name that is empty or a single space,
            // creates only folders, and the method returns null.
            if (_path != null && !_path.Equals("") && !_path.Equals(" "))
            { // Last one?
                //create new event node
                string node = "Child-TreeNode[.=\"" + _path + "\"]";
                
                //check whether the path to be inserted already exists,
                //in such a case do not create any new node but use the existing
                bool throwNotFound = false;
                if (_path.IndexOf("\"") > -1) { throwNotFound = true; }
                if (throwNotFound)
                {
                    //do nothing, imitate plain not found
                }
                else
                {
                    //if not at top level, search relative to found node
                    if (current == null) { resNode = _doc.DocumentElement.SelectSingleNode(node); }
                    else { resNode = current.SelectSingleNode(node); }
                }
                //check whether the event already exists
                //if found, set it visible and return
                if (resNode != null)
                {
                    // This assumes the existing event has a Visible attribute, as every element
                    // written by createXMLTree and by the code below does.
                    resNode.Attributes.GetNamedItem("Visible").Value = "true";
                    //System node is already set, so set to unhidden will suffice
                    return resNode;
                }
                else
                { //if not, create the node and add the event
                    XmlElement new_event = _doc.CreateElement("Child-TreeNode");
                    new_event.SetAttribute("Visible", "true");
                    new_event.SetAttribute("SystemEvent", "false");
                    XmlText new_text = _doc.CreateTextNode(_path);
                    new_event.AppendChild(new_text);
                    // New events never get a BarCode attribute. They load with an empty barcode.
                    XmlNode temp_node = new_event.Clone();
                    //not at top level, so search relative to found node
                    if (current == null) { resNode = _doc.DocumentElement.AppendChild(temp_node); }
                    else { resNode = current.AppendChild(temp_node); }
                    return resNode;
                }
            }

            return null;
        }


        /// <summary>
        /// Adds the eventhandlers to the passed tree
        /// see also eventHanlderEditor class
        /// </summary>
        /// <param name="theTree"></param>
        /// <param name="usedByHandlers">List of eventhandler events used by the handlers in the client</param>
        /// <param name="prefix"></param>
        public void addHandlerEventsToTree(TreeView theTree, SortedList usedByHandlers, string prefix)
        {
            // usedByHandlers maps each handler name to an ArrayList of event path strings. The
            // list is sorted, so handler nodes appear in key order.
            foreach (DictionaryEntry de in usedByHandlers)
            {
                string handlerName = de.Key as string;
                ArrayList eventList = de.Value as ArrayList;

                // Create a node for the handler
                MyTreeNode2 nextNode = new MyTreeNode2(HandlerEventsPrefix + handlerName + "\"");
                nextNode.NodeFont = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                nextNode.IsFolder = true;

                //for each handler beginning with MIS_ ADD events to the tree "MIS_XXX" node
                bool added = false;
                foreach (string s1 in eventList)
                {
                    // Only events that start with prefix are shown, and the prefix is removed. A
                    // handler node is added only if at least one of its events matched.
                    if (s1.StartsWith(prefix))
                    {
                        added = true;
                        addHandlerEventsToTreeRecursive(nextNode.Nodes, s1.Substring(prefix.Length));
                    }
                }

                if (added)
                {
                    theTree.Nodes.Add(nextNode);
                }
            }
        }

        /// <summary>
        /// Helper-Function for the addHandlerEventsToTree to split event strings and construct the
        /// tree correspondingly.
        /// </summary>
        /// <param name="theNodes"></param>
        /// <param name="evName"></param>
        private void addHandlerEventsToTreeRecursive(TreeNodeCollection theNodes, string evName)
        {
            int nextSub = evName.IndexOf(Path.DirectorySeparatorChar);

            // A separator at index 0 is not treated as a folder split, so a name like "\X" becomes
            // a single leaf with the text "\X".
            if (nextSub > 0)
            {
                MyTreeNode2 sub = null;
                // Search for node
                foreach (MyTreeNode2 tn in theNodes)
                {
                    // Folders are matched by exact text within the current level, so the same
                    // folder reached by several events appears once.
                    if (tn.Text == evName.Substring(0, nextSub))
                    {
                        sub = tn;
                        break;
                    }
                }

                if (sub == null)
                {
                    sub = new MyTreeNode2(evName.Substring(0, nextSub));
                    sub.IsFolder = true;
                    theNodes.Add(sub);
                }

                addHandlerEventsToTreeRecursive(sub.Nodes, evName.Substring(nextSub + 1));
            }
            else
            {
                // Leaves are not checked for duplicates, so the same event listed twice gives two
                // nodes.
                MyTreeNode2 leaf = new MyTreeNode2(evName);
                leaf.IsFolder = false;
                theNodes.Add(leaf);
            }
        }

        /// <summary>
        /// Sets an attribute for the whole XMLDocument passed as argument
        /// </summary>
        /// <param name="_doc">The document, pertaining to a tree of the TreeView, to
        /// manipulate</param>
        /// <param name="attribute"></param>
        /// <param name="val"></param>
        public void setAttributeForAll(XmlDocument _doc, string attribute, string val)
        {
            //set in all childnodes
            XmlNodeList n = _doc.SelectNodes("//Child-TreeNode");
            for (int i = 0; i < n.Count; i++)
            {
                XmlNode nd = n.Item(i);
                nd.Attributes.GetNamedItem(attribute).Value = val;
            }

            //set in all parentnodes
            n = _doc.SelectNodes("//Parent-TreeNode");
            for (int i = 0; i < n.Count; i++)
            {
                XmlNode nd = n.Item(i);
                XmlNode resVisible = nd.Attributes.GetNamedItem(attribute);
                if (resVisible == null)
                {
                    XmlNode new_hidden = _doc.CreateAttribute(attribute);
                    new_hidden.Value = val;
                    nd.Attributes.SetNamedItem(new_hidden);
                }
                else
                {
                    nd.Attributes.GetNamedItem(attribute).Value = val;
                }

            }
        }
        
        public void IsDefaultEvent(string stringToTest)
        {
        }

    }
}
