/*
 * Extends the Windows Forms tree node with scenario flags (hidden, system event, folder,
 * encrypted), a sender ID and a barcode, and keeps the node's icon in step with the first three
 * flags. Each of those three setters recalculates ImageIndex and SelectedImageIndex, so callers
 * never set icon indexes by hand. TreeViewUtils can turn a node into XML, and loadFromXml rebuilds
 * a node from that XML. ISerializable support stores the flags, text, barcode and children;
 * GetObjectData and the serialization constructor must use the same key names, and every child
 * must itself be a MyTreeNode2.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
namespace ValdaVo
{
    [Serializable()]
    public class MyTreeNode2 : System.Windows.Forms.TreeNode, ISerializable
    {
        private string barcode = "";
        public MyTreeNode2()
        {
            // The three public constructors assign the same 8.25 pt regular font; the
            // serialization constructor does not assign one, so deserialized nodes keep the tree's
            // default font.
            NodeFont = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25, System.Drawing.FontStyle.Regular);
        }
        public MyTreeNode2(string text) : base(text)
        {
            NodeFont = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25, System.Drawing.FontStyle.Regular);
        }

        public MyTreeNode2(string text, bool isEncrypted) : base(text)
        {
            NodeFont = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25, System.Drawing.FontStyle.Regular);
            // The encryption flag is held only in the auto-property and plays no part in the icon
            // calculation.
            IsEncrypted = isEncrypted;
        }
        /// <summary>
        /// loadFromXml fills this from the SndId attribute; GetObjectData does not write it and
        /// Clone does not copy it, so those paths leave it empty.
        /// </summary>
        private string senderID = "";

        public void setSenderID(string sID)
        {
            senderID = sID;
        }

        public string getSenderID()
        {
            return senderID;
        }

        private bool isHidden;
        public bool IsHidden
        {
            get
            {
                return isHidden;
            }
            set
            {
                isHidden = value;
                setImageIndexFromBools();
            }
        }

        private bool isSystem;
        public bool IsSystemEvent
        {
            get
            {
                return isSystem;
            }
            set
            {
                isSystem = value;
                setImageIndexFromBools();
            }
        }

        private bool isFolder;
        public bool IsFolder
        {
            get
            {
                return isFolder;
            }
            set
            {
                isFolder = value;
                setImageIndexFromBools();
            }
        }

        public bool IsEncrypted
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the icon index as a bit sum: hidden adds 1, system adds 2 and folder adds 4,
        /// giving 0 to 7. The selected icon is the same entry shifted by 8, giving 8 to 15. For a
        /// hidden folder that is not a system event, 1 + 4 = 5 and the selected index is 13. The
        /// tree's image list therefore needs at least 16 images in this order.
        /// </summary>
        private void setImageIndexFromBools()
        {
            int imageIndex = 0;
            if (isHidden)
                imageIndex += 1;
            if (isSystem)
                imageIndex += 2;
            if (isFolder)
                imageIndex += 4;
            this.ImageIndex = imageIndex;
            this.SelectedImageIndex = imageIndex + 8;
        }

        public string Barcode { 
            get{
                return barcode;
            }
            set
            {
                barcode = value;
            }
        }
    
        /// <summary>
        /// Has TreeViewUtils, with its menu type set to "NOT", build an XmlDocument from this node,
        /// and returns that document's InnerXml as a string.
        /// </summary>
        public string GetXmlDescription()
        {
            TreeViewUtils treeUtil = new TreeViewUtils();    
            treeUtil.setMenuType("NOT");
            System.Xml.XmlDocument scenarioXml = treeUtil.createXMLTree(null, this);
            return scenarioXml.InnerXml;
        }

        /// <summary>
        /// This function creates a MyTreeNode2 object from the XML text corrosponding
        /// to the XmlDocument.OuterXML. 
        /// </summary>
        /// <param name="_xml"> The outer XML of the XML object describing the MyTreeNode2 object </param>
        public void loadFromXml(string _xml)
        {
            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
            xd.LoadXml(_xml);
            
            // XmlElement.GetAttribute returns an empty string rather than null when an attribute
            // is absent, so a missing name gives empty node text and a missing flag ends up false.
            this.Text = xd.DocumentElement.GetAttribute("name");

            string isFolderAsString = xd.DocumentElement.GetAttribute("IsFolder");
            // The comparison is case-sensitive and matches the "True" text that Boolean.ToString
            // produces; any other value, including "true", clears the flag.
            if (isFolderAsString != null && isFolderAsString.Equals("True"))
            {
                this.IsFolder = true;
            }
            else
            {
                this.IsFolder = false;
            }

            string isHiddenAsString = xd.DocumentElement.GetAttribute("IsHidden");
            if (isHiddenAsString != null && isHiddenAsString.Equals("True"))
            {
                this.IsHidden = true;
            }
            else
            {
                this.IsHidden = false;
            }
            senderID = xd.DocumentElement.GetAttribute("SndId");

            if (senderID == null)
            {
                senderID = "";
            }
  
            // This is set last because each flag setter recalculates the icon. After this call the
            // index reflects the folder and hidden values from the XML, with the system bit
            // cleared.
            this.IsSystemEvent = false;
            
            TreeViewUtils treeUtil = new TreeViewUtils();
            // The child elements go to TreeViewUtils, which fills this node's children from them.
            treeUtil.loadFromXMLFileRecursive(xd.DocumentElement.ChildNodes, this);




        }

        /// <summary>
        /// Rebuilds a node from the keys written by GetObjectData. Children are restored first.
        /// Each element of the stored list is cast to MyTreeNode2, so a list holding any other type
        /// throws InvalidCastException. IsEncrypted is not among the stored keys and comes back
        /// false.
        /// </summary>
        public MyTreeNode2(SerializationInfo info, StreamingContext context)
        {
            System.Collections.ArrayList al = (System.Collections.ArrayList)info.GetValue("Nodes", typeof(System.Collections.ArrayList));
            foreach (MyTreeNode2 tn2 in al)
            {
                Nodes.Add(tn2);
            }
            this.Text = info.GetString("Text");
            this.IsFolder = info.GetBoolean("IsFolder");
            this.IsSystemEvent = info.GetBoolean("IsSystemEvent");
            this.IsHidden = info.GetBoolean("IsHidden");
            this.Barcode = info.GetString("Barcode");
            // The setters have already computed the index; this call repeats it so the final index
            // matches all three restored flags.
            this.setImageIndexFromBools();
        }

        public override object Clone()
        {
            // The cast relies on base.Clone creating an instance of this derived type along with
            // copies of the children. The flags and barcode are then copied by hand.
            MyTreeNode2 mynode = (MyTreeNode2)base.Clone();
            mynode.IsFolder = this.IsFolder;
            mynode.IsHidden = this.IsHidden;
            mynode.IsSystemEvent = this.IsSystemEvent;
            mynode.setImageIndexFromBools();
            mynode.Barcode = this.Barcode;
            return mynode;
        }

        /// <summary>
        /// Writes the three flags, the text, the barcode and an ArrayList of the children. Each
        /// child is cast to MyTreeNode2 in the loop, so a plain TreeNode child makes serialization
        /// throw.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("IsHidden", this.IsHidden);
            info.AddValue("IsFolder", this.IsFolder);
            info.AddValue("IsSystemEvent", this.IsSystemEvent);
            info.AddValue("Text", this.Text);
            info.AddValue("Barcode", this.Barcode);
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            foreach (MyTreeNode2 tn in this.Nodes)
            {
                al.Add(tn);
            }
            info.AddValue("Nodes", al);
        }
    }
}
