#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Resources;
#endregion

namespace ValdaVo
{
	/********************************************************
	 * class TreeViewUtils
	 * 
	 * Provides tree view methods for each pane menu
	 * blank
	 * ICON_SYSTEM
	 * ICON_HIDDEN
	 * ICON_SYSTEM | ICON_HIDDEN
	 * ICON_FOLDER_CLOSED
	 * 
	 *******************************************************/
	public class TreeViewUtils
	{
		/// <summary>
		/// Ends with a space and an opening double quote. The caller appends the handler name and
		/// the closing quote.
		/// </summary>
		public static string HandlerEventsPrefix {
			get { return ValdaVo.Params.resTranslate("versionTextHandlerCapital") + " \""; }
		}

		/// <summary>
		/// String used to denote a system event.
		/// </summary>
		private string systemEventsText = "";
		/// <summary>
		/// The tree view we're dealing with in this instance of the editor.
		/// </summary>
		private TreeView theTree;
		/// <summary>
		/// True to do some en_US to anything else name translation.
		/// </summary>
		/// 
		private bool mustTranslate;
		/// <summary>
		/// Defines what pane we're dealing with. Used to identify translatable names.
		/// </summary>
		private string menuType;
		/// <summary>
		/// Document being built by createXMLTree. Recursive calls share it, and each top-level call
		/// replaces it.
		/// </summary>
		private XmlDocument theDoc;

		public TreeViewUtils()
		{
			systemEventsText = Params.resTranslate("systemEvents");
		}

		public static string ABCMenuType = "ABC";
		public static string MiscMenuType = "MIS";
		public static string MedicMenuType = "MED";
		public static string NoTranslateMenuType = "NOT";
		/// <summary>
		/// Icon indices behave as flags: system adds 1, hidden adds 2, a closed folder starts at 4
		/// and an open folder at 12. For example, folderOpenSystemHidden is 12 + 1 + 2 = 15.
		/// </summary>
		public static int blank = 0;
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

		/// <summary>
		/// Change an en_US English name to this language, if the string defines an original event.
		/// </summary>
		/// <param name="s"> Th translatable.</param>
		/// <returns> The new translation. Does not translate if s does not refer to an original event.</returns>
		public static string translateEvent(string s, string menuType)
		{
			if (s == null)
			{
				return("");
			}

			// Only the last path segment is translated. For "Airway\Intubate", lastsep is 6, so
			// only "Intubate" changes and "Airway\" is kept as is.
			int lastsep = s.LastIndexOf(Path.DirectorySeparatorChar);
			string end = s.ToString();
			bool b = false;
			if (lastsep > -1)
			{
				b = true;
				end = s.Substring(lastsep + 1);
			}

			// For the NOT type or any other unlisted type the name is returned unchanged. A null
			// menuType throws here.
			if (menuType.Equals(ABCMenuType))
				end = Params.DefaultABC.translate(end);
			else if (menuType.Equals(MiscMenuType))
				end = Params.DefaultMisc.translate(end);
			else if (menuType.Equals(MedicMenuType))
				end = Params.DefaultMedication.translate(end);

			if (b)
				s = s.Substring(0, lastsep) + Path.DirectorySeparatorChar + end;
			else
				s = end;
			return(s);
		}

		/// <summary>
		/// Change a translated non_us English name back to en_us, if the string defines an original event.
		/// </summary>
		/// <param name="s"> Th translatable.</param>
		/// <returns> The new translation. Does not translate if s does not refer to an original event.</returns>
		public static string reTranslateEvent(string s, string menuType)
		{
			if(s == null)
			{
				return("");
			}

			int lastsep = s.LastIndexOf(Path.DirectorySeparatorChar);
			string end = s.ToString();
			bool b = false;
			if (lastsep > -1)
			{
				b = true;
				end = s.Substring(lastsep + 1);
			}

			// Reverse of translateEvent. Only the last segment is mapped back to its en_US name.
			if(menuType.Equals(ABCMenuType))
				end = Params.DefaultABC.retranslate(end);
			else if(menuType.Equals(MiscMenuType))
				end = Params.DefaultMisc.retranslate(end);
			else if(menuType.Equals(MedicMenuType))
				end = Params.DefaultMedication.retranslate(end);

			if (b)
				s = s.Substring(0, lastsep) + Path.DirectorySeparatorChar + end;
			else
				s = end;
			return(s);
		}

		/// <summary>
		/// Sets the tree view
		/// </summary>
		public void setTreeView(TreeView treeView)
		{
			theTree = treeView;
		}

		/// <summary>
		/// Sets the menu type translate if needed.
		/// </summary>
		/// <param name="type">The pane type. ABC, Medications, Misc or Not.</param>
		public void setMenuType(string type)
		{
			// A null type throws here. Every other type except NOT turns translation on.
			if (type.Equals(NoTranslateMenuType))
			{
				mustTranslate = false;
				menuType = type;
			}
			else
			{
				mustTranslate = true;
				menuType = type;
			}
		}

		/// <summary>
		/// Loads the defualt events from XML file to this tree view
		/// </summary>
		/// <param name="_treeView">The tree view to load the events into</param>
		/// <param name="_path">Path of the XML file that holds the events to be included here</param>
		/// <param name="_menuType">Type of pane we're dealing with</param>
		public void loadTree(TreeView _treeView, string _path, string _menuType)
		{
			// The translated text becomes the exception's parameter name.
			if (_treeView == null || _path == null || _menuType == null)
			{
				throw new ArgumentNullException(ValdaVo.Params.resTranslate("PassedArgsNotNullText"));
			}

			this.setMenuType(_menuType);
			this.setTreeView(_treeView);

			try
			{
				loadFromXMLFile(_treeView, _path, _menuType);
			}
			catch(System.Exception e)
			{
				// Load failures stop here, so callers see no exception, and any nodes added before
				// the failure stay in the tree.
				e.ToString();
			}
		}

		/// <summary>
		/// Loads from the given XML file into the given tree view.
		/// </summary>
		/// <param name="mftv">Tree view to load from XML file into.</param>
		/// <param name="abs_path">Path of the XML file to load from</param>
		/// <param name="type">Type of required translation</param>
		public void loadFromXMLFile(TreeView mftv, string abs_path, string type)
		{
			this.setMenuType(type);
			this.setTreeView(mftv);

			MyTreeNode2 rootNode = null;
			XmlDocument doc = new XmlDocument();
			// Without a resolver, external DTDs and entities referenced by the file are not
			// fetched.
			doc.XmlResolver = null;
			//Get file here, load stream
			try
			{
				doc.Load(abs_path);
			}
			catch(System.Exception s)
			{
				s.ToString();
				// The original exception is replaced by one carrying the translated message plus
				// the file path.
				throw new System.Exception(Params.resTranslate("ErrReadXmlText") + abs_path);
			}
			// Passing a null parent puts top-level elements directly into theTree.Nodes. The
			// document element itself never becomes a node.
			loadFromXMLFileRecursive(doc.DocumentElement.ChildNodes, rootNode);
		}

		/// <summary>
		/// Makes one tree node out of the given child elem
		/// </summary>
		/// <param nodes="_node">Element to make a treenode out of</param>
		public void loadFromXMLFileRecursive(XmlNodeList _nodes, MyTreeNode2 _treeNode)
		{
			for (int i=0; i<_nodes.Count; i++)
			{
				MyTreeNode2 tn = null;
				XmlElement elem = (XmlElement)_nodes.Item(i);

				string s = elem.Name;
				if (s != null)
				{
					if (s.Equals("Parent-TreeNode"))
					{
						string folder = elem.GetAttribute("Folder");
						tn = new MyTreeNode2(folder);
						tn.IsFolder = true;
						if(_treeNode == null)
							theTree.Nodes.Add(tn);
						else
							_treeNode.Nodes.Add(tn);

						string visible = elem.GetAttribute("Visible");
						if (visible != null && visible.Equals("false"))
							tn.IsHidden = true;
						else
							tn.IsHidden = false;

						string expanded = elem.GetAttribute("Expanded");
						XmlNodeList nodes = elem.ChildNodes;
						// Children are loaded before Expand and before the folder text is
						// translated.
						loadFromXMLFileRecursive(nodes, tn);
						if (expanded != null && expanded.Equals("true"))
							tn.Expand();

						if (mustTranslate)
						{
							if (menuType.Equals(ABCMenuType))
							{
								tn.Text = Params.DefaultABC.translate(tn.Text);
							}
							else if (menuType.Equals(MiscMenuType))
							{
								tn.Text = Params.DefaultMisc.translate(tn.Text);
							}
							else if (menuType.Equals(MedicMenuType))
							{
								tn.Text = Params.DefaultMedication.translate(tn.Text);
							}
						}
					}
					else if (s.Equals("Child-TreeNode"))
					{
						// Only a Child-TreeNode whose first child is text becomes a node, and that
						// text is the event name.
						XmlNode n = elem.FirstChild;
						if (n.NodeType == XmlNodeType.Text)
						{
							string childText = n.Value;

							if (mustTranslate)
							{
								if (menuType.Equals(ABCMenuType))
								{
									childText = Params.DefaultABC.translate(childText);
								}
								else if (menuType.Equals(MiscMenuType))
								{
									childText = Params.DefaultMisc.translate(childText);
								}
								else if (menuType.Equals(MedicMenuType))
								{
									childText = Params.DefaultMedication.translate(childText);
								}
							}

							MyTreeNode2 childTN = new MyTreeNode2(childText);
							if(_treeNode == null)
								theTree.Nodes.Add(childTN);
							else
								_treeNode.Nodes.Add(childTN);
						
							// If no attributes we'll just set to true
							bool visible = true;
							bool theSystem = false;

							// GetAttribute returns an empty string for a missing attribute, so a
							// missing Visible leaves the node visible.
							string visibleString = elem.GetAttribute("Visible");
							string systemString = elem.GetAttribute("SystemEvent");
							if (visibleString != null && systemString != null)
							{
								if (visibleString != null && visibleString.Equals("false"))
									visible = false;
								if (systemString != null && theSystem.Equals("true"))
									theSystem = true;
							}

							// A missing BarCode attribute gives an empty string, not null.
							string Barcode = elem.GetAttribute("BarCode");
							if (Barcode != null)
							{
								childTN.Barcode = Barcode;
							}

							childTN.IsHidden = !visible;
							childTN.IsFolder = false;
							childTN.IsSystemEvent = false;
						}
					}
					else
					{
						XmlNodeList nodes = elem.ChildNodes;
						// Elements with any other name are descended into. Because tn is null
						// here, their nodes are added at the top level of the tree.
						loadFromXMLFileRecursive(nodes, tn);
					}
				}
			}
		}

		/// <summary>
		/// Loads the system events folder
		/// </summary>
		/// <param _treeView>Tree view to load the system events into</param> 
		/// <param _menuType>Type of event we're dealing with</param> 
		public void loadSystemEvents(TreeView _treeView, string _menuType)
		{
			// Re-read so the folder text matches the current language. createXMLTree compares
			// against this text to leave the folder out of saved files.
			systemEventsText = Params.resTranslate("systemEvents");
			MyTreeNode2 systemParent = new MyTreeNode2(systemEventsText);
			_treeView.Nodes.Add(systemParent);
			systemParent.IsFolder = true;
			systemParent.IsSystemEvent = true;
			systemParent.IsHidden = true;

			//We want all the en_US names.
			AvailableNames translatables = null;
			// The table is chosen by the menu type set earlier through setMenuType or loadTree,
			// which must already have been called. If no table matches, the folder is left empty.
			if (menuType.Equals(ABCMenuType))
				translatables = ValdaVo.Params.DefaultABC;
			else if (menuType.Equals(MiscMenuType))
				translatables = ValdaVo.Params.DefaultMisc;
			else if (menuType.Equals(MedicMenuType))
				translatables = ValdaVo.Params.DefaultMedication;

			if (translatables == null)
				return;

			string[] all = translatables.getAllNativeNames();
			foreach(string s in all)
			{
				// Entries that are a single space are not listed.
				if (s.Equals(" "))
					continue;
				string displayName = translatables.translate(s);

				MyTreeNode2 child = new MyTreeNode2(displayName);
				systemParent.Nodes.Add(child);
				child.IsSystemEvent = true;
			}
		}

		/// <summary>
		/// Saves this tree as an XML file
		/// </summary>
		/// <param name="treeView">The tree view to save as an XML file</param>
		/// <param name="path">Path of the file to create</param>
		/// <param name="menuType">Type of event we're dealing with</param>
		public void saveTree(TreeView treeView, string path, string menuType)
		{
			if (treeView == null || path == null || menuType == null)
			{
				throw new ArgumentNullException(ValdaVo.Params.resTranslate("PassedArgsNotNullText"));
			}

			this.setMenuType(menuType);
			this.setTreeView(treeView);

			XmlDocument _doc = createXMLTree(null, null);

			try
			{
				_doc.Save(path);
			}
			catch(System.Exception e)
			{
				e.ToString();
			}
		}

		/// <summary>
		/// Does the work of making a new XML document from the tree.
		/// </summary>
		/// <param name="element">Element to start from or null to start the recursion going</param>
		/// <param name="treeNode">Treenode to generate an XML document from, or null to start this even going</param>
		/// <returns>A new XML document representation of the given tree node</returns>
		public XmlDocument createXMLTree(XmlNode element, MyTreeNode2 _treeNode)
		{
			// Add our initial stuff
			if (element == null)
			{
				// Starting with both arguments null requires theTree to be set, since the root
				// collection is read from it.
				if (_treeNode == null)
				{
					theDoc = new XmlDocument();
					string openingString = @"<?xml version=""1.0""?>";
					openingString += "<root></root>";
					theDoc.LoadXml(openingString);
					element = theDoc.DocumentElement;
				}
				else
				{
					theDoc = new XmlDocument();
					string openingString = @"<?xml version=""1.0""?>";
					openingString += 
						"<root name=\""
						+ _treeNode.Text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "\" IsFolder=\""
						+ _treeNode.IsFolder + "\" IsHidden=\""
						+ _treeNode.IsHidden + "\" SndId=\""
						+ _treeNode.getSenderID() + "\"></root>";
					theDoc.LoadXml(openingString);
					element = theDoc.DocumentElement;
				}
			}

			TreeNodeCollection coll = null;
			if (_treeNode == null)
				coll = theTree.Nodes;
			else
				coll = _treeNode.Nodes;
			// Every node in the collection must be a MyTreeNode2; any other type throws
			// InvalidCastException.
			foreach (MyTreeNode2 tn in coll)
			{
				//The check for null is because XML editor essentiually adds folders when they're created
				bool hasChildren = false;
				TreeNodeCollection nodes = tn.Nodes;
				if (nodes != null)
				{
					if (nodes.Count > 0)
						hasChildren = true;
				}

				// A node with children is written as a Parent-TreeNode even when IsFolder is
				// false.
				if (hasChildren || tn.IsFolder)
				{
					// The system events folder is rebuilt by loadSystemEvents, so it is never
					// saved.
					if(tn.Text.Equals(systemEventsText))
					{
						continue;
					}

					string title = tn.Text;
					// Names are mapped back to en_US so saved files stay language-neutral, which
					// is what loadFromXMLFileRecursive expects.
					if (mustTranslate)
					{
						if (menuType.Equals(ABCMenuType))
						{
							title = Params.DefaultABC.retranslate(title);
						}
						else if (menuType.Equals(MiscMenuType))
						{
							title = Params.DefaultMisc.retranslate(title);
						}
						else if (menuType.Equals(MedicMenuType))
						{
							title = Params.DefaultMedication.retranslate(title);
						}
					}


					XmlElement createdTreeNode = theDoc.CreateElement("Parent-TreeNode");
					createdTreeNode.SetAttribute("Folder", title);
					// Hidden is saved only for real folders. A non-folder parent is always written
					// as visible.
					if (tn.IsFolder && tn.IsHidden)
						createdTreeNode.SetAttribute("Visible", "false");
					else
						createdTreeNode.SetAttribute("Visible", "true");
					if (tn.IsFolder)
					{
						if (tn.IsExpanded)
						{
							createdTreeNode.SetAttribute("Expanded", "true");
						}
						else
						{
							createdTreeNode.SetAttribute("Expanded", "false");
						}
					}
					element.AppendChild(createdTreeNode);
					// The recursive call adds to the shared theDoc. Its return value is that same
					// document.
					createXMLTree(createdTreeNode, tn);
				}
				else
				{
					XmlElement createdTreeNode = theDoc.CreateElement("Child-TreeNode");

					string visible = tn.IsHidden ? "false" : "true";
					string system = tn.IsSystemEvent ? "true" : "false";
					createdTreeNode.SetAttribute("Visible", visible);
					createdTreeNode.SetAttribute("SystemEvent", system);
					createdTreeNode.SetAttribute("BarCode", tn.Barcode);

					string title = tn.Text;
					if (mustTranslate)
					{
						if (menuType.Equals(ABCMenuType))
						{
							title = Params.DefaultABC.retranslate(title);
						}
						else if (menuType.Equals(MiscMenuType))
						{
							title = Params.DefaultMisc.retranslate(title);
						}
						else if (menuType.Equals(MedicMenuType))
						{
							title = Params.DefaultMedication.retranslate(title);
						}
					}
					XmlText text = theDoc.CreateTextNode(title);
					element.AppendChild(createdTreeNode);
					createdTreeNode.AppendChild(text);
				}
			}
			return theDoc;
		}

		/// <summary>
		/// Adds an ArrayList of user created events to an XML document
		/// </summary>
		/// <param name="userEvents">ArrayList of events to add</param>
		/// <param name="inPath">Path that holds XML events.</param>
		/// <param name="outPath">Path to write to.</param>
		/// <param name="menuType">Type of event we're dealing with.</param>
		/// <param name="hide">True if we should hide current nodes when adding new nodes</param>
		public void addUserEventsToXMLTree(ArrayList userEvents, string inPath, string outPath, string menuType, bool hide)
		{
			if (userEvents == null || inPath == null || outPath == null || menuType == null)
			{
				throw new ArgumentNullException(ValdaVo.Params.resTranslate("PassedArgsNotNullText"));
			}

			this.setMenuType(menuType);

			XmlDocument _doc = new XmlDocument();
			_doc.XmlResolver = null;

			// Load and Save errors propagate from this method, unlike loadTree and saveTree.
			_doc.Load(inPath);

			// Add new parent nodes
			if(hide)
				setAttributeForAll(_doc, "Visible", "false");

			foreach (string s in userEvents)
			{
				string test = String.Copy(s);
				// Each entry starts with a three-letter type, matched case-insensitively. With
				// menuType "ABC", "ABCAirway\Intubate" is added as "Airway\Intubate", and entries
				// shorter than 3 are skipped.
				if (test.Length < 3)
				{
					continue;
				}
				string type = menuType.ToLower();
				string prefix = test.Substring(0, 3).ToLower();
				if (!prefix.Equals(type))
				{
					continue;
				}

				test = test.Substring(3);
				addEventToXMLTree(_doc, test);
			}

			_doc.Save(outPath);
		}
		/// <summary>
		/// Adds one event to a given XML document
		/// </summary>
		/// <param name="_doc">Path of XML file we're dealing with</param>
		/// <param name="_path">Treenode path string</param>
		public XmlNode addEventToXMLTree(XmlDocument _doc, string _path)
		{
			XmlNode tempParentNode = null;
			XmlNode foundNode = null;

			// Each leading segment names a folder that is looked up among the current parent's
			// direct children. For "Airway\Tubes\ET", the folders are "Airway" and "Tubes" and the
			// child is "ET".
			int firstInd = _path.IndexOf(Path.DirectorySeparatorChar);

			while (firstInd > -1)
			{
				string folderFound = _path.Substring(0, firstInd);
				
				// Find all the nodes that are folders
				string XpathString = "Parent-TreeNode[@Folder=\"" + folderFound + "\"]";

				bool xpathThrows = false;
				// A name containing a double quote would end the XPath literal early, so no lookup
				// is made for it.
				if (folderFound.IndexOf("\"") > -1)
					xpathThrows = true;

				if (xpathThrows)
				{
					0.ToString();
				}
				else
				{
					if (tempParentNode == null)
						foundNode = _doc.DocumentElement.SelectSingleNode(XpathString);
                    else
						foundNode = tempParentNode.SelectSingleNode(XpathString);
				}

				// If we have a node already then we'll use that
				if (foundNode != null)
				{
					// A folder that already exists is made visible, creating the attribute if it
					// is absent.
					XmlNode attrnode = foundNode.Attributes.GetNamedItem("Visible");
					if (attrnode == null)
					{
						XmlAttribute attr = _doc.CreateAttribute("Visible","");
						attr.Value = "true";
						foundNode.Attributes.SetNamedItem(attr); 
					}
					else
						attrnode.Value = "true";

					tempParentNode = foundNode;
				}
				else
				{
					XmlElement createdTreeNode = _doc.CreateElement("Parent-TreeNode");

					createdTreeNode.SetAttribute("Folder", folderFound);
					XmlNode cloned = createdTreeNode.Clone();
					// The clone is what gets appended, and AppendChild returns it, so later
					// segments nest under the inserted node.
					if (tempParentNode == null)
						tempParentNode = _doc.DocumentElement.AppendChild(cloned);
					else
						tempParentNode = tempParentNode.AppendChild(cloned);
				}

				_path = _path.Substring(firstInd + 1);
				firstInd = _path.IndexOf(Path.DirectorySeparatorChar);
			}
			
			// An empty or single-space last segment, as with a trailing separator, adds only the
			// folders and returns null.
			if (_path != null && !_path.Equals("") && !_path.Equals(" "))
			{
				// Create new child node
				string XpathString = "Child-TreeNode[.=\"" + _path + "\"]";

				bool xpathThrows = false;
				if (_path.IndexOf("\"") > -1)
					xpathThrows = true;

				if (xpathThrows)
				{
					0.ToString();
				}
				else
				{
					if (tempParentNode == null)
						foundNode = _doc.DocumentElement.SelectSingleNode(XpathString);
					else
						foundNode = tempParentNode.SelectSingleNode(XpathString);
				}

				// If we already have this child then just set visibility
				if (foundNode != null)
				{

					foundNode.Attributes.GetNamedItem("Visible").Value = "true";
					return foundNode;
				}
				else
				{
					XmlElement createdTreeNode = _doc.CreateElement("Child-TreeNode");

					createdTreeNode.SetAttribute("Visible", "true");
					createdTreeNode.SetAttribute("SystemEvent", "false");
					XmlText text = _doc.CreateTextNode(_path);
					createdTreeNode.AppendChild(text);
					XmlNode cloned = createdTreeNode.Clone();

					if (tempParentNode == null)
						foundNode = _doc.DocumentElement.AppendChild(cloned);
					else
						foundNode = tempParentNode.AppendChild(cloned);
					return foundNode;
				}
			}
			else
				return null;
		}

		/// <summary>
		/// Add handler events to a given tree view
		/// </summary>
		/// <param name="treeView">Tree view to add event to</param>
		/// <param name="usedByHandlers">handler events to be added to thee given tree view</param>
		/// <param name="prefix">"prefix" + ABC/MIS/MED</param>
		public void addHandlerEventsToTree(TreeView theTree, System.Collections.SortedList usedByHandlers, string prefix)
		{
			foreach (DictionaryEntry pair in usedByHandlers)
			{
				string name = pair.Key as string;
				ArrayList value = pair.Value as ArrayList;
				// The node text becomes the translated word followed by the handler name in double
				// quotes.
				MyTreeNode2 newNode = new MyTreeNode2(HandlerEventsPrefix + name + "\"");
				newNode.NodeFont = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
				newNode.IsFolder = true;

				bool validHandler = false;
				foreach (string evName in value)
				{
					// Only events starting with prefix are added, with the prefix stripped. The
					// handler folder is added only if at least one event matched.
					if (evName.StartsWith(prefix))
					{
						validHandler = true;
						addHandlerEventsToTreeRecursive(newNode.Nodes, evName.Substring(prefix.Length));
					}
				}

				if (validHandler)
				{
					theTree.Nodes.Add(newNode);
				}
			}
		}

		/// <summary>
		/// Add path of events to treeview currently being worked on
		/// </summary>
		private void addHandlerEventsToTreeRecursive(TreeNodeCollection theNodes, string evName)
		{
			int index = evName.IndexOf(Path.DirectorySeparatorChar);
			// Requiring index > 0 means a path starting with a separator is added whole as a leaf.
			if (index > 0)
			{
				MyTreeNode2 foundNode = null;
				foreach (MyTreeNode2 node in theNodes)
				{
					// Folders are matched by exact text, so events with shared leading segments
					// merge under one folder.
					if (node.Text == evName.Substring(0, index))
					{
						foundNode = node;
						break;
					}
				}

				if (foundNode == null)
				{
					foundNode = new MyTreeNode2(evName.Substring(0, index));
					foundNode.IsFolder = true;
					theNodes.Add(foundNode);
				}
					
				addHandlerEventsToTreeRecursive(foundNode.Nodes, evName.Substring(index + 1));
			}
			else
			{
				MyTreeNode2 newNode = new MyTreeNode2(evName);
				newNode.IsFolder = false;
				theNodes.Add(newNode);
			}
		}

		/// <summary>
		/// Mark all events in the given tree file with given attribute
		/// </summary>
		public void setAttributeForAll(XmlDocument _doc, string attribute, string val)
		{
			XmlNodeList coll = _doc.SelectNodes("//Child-TreeNode");
			for (int i=0; i < coll.Count; i++)
			{
				XmlNode node = coll.Item(i);
				// Every Child-TreeNode must already carry the attribute. Parent-TreeNodes below
				// get it created when it is missing.
				node.Attributes.GetNamedItem(attribute).Value = val;
			}
			
			coll = _doc.SelectNodes("//Parent-TreeNode");
			for (int i=0; i < coll.Count; i++)
			{
				XmlNode node = coll.Item(i);
				XmlNode named = node.Attributes.GetNamedItem(attribute);
				if (named == null)
				{
					XmlNode attr = _doc.CreateAttribute(attribute);
					attr.Value = val;
					node.Attributes.SetNamedItem(attr);
				}
				else
					node.Attributes.GetNamedItem(attribute).Value = val;
			}
		}
		
		public void IsDefaultEvent(string stringToTest)
		{
		}
	}
}
