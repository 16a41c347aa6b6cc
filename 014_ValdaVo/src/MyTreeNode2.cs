/*
 * A tree node that carries hidden, system and folder flags, an encryption flag, a barcode and a
 * sender id. Setting any of the three flags recomputes the node's normal and selected image index
 * at once, so the icons always follow the flags. Nodes turn into XML through TreeViewUtils and are
 * rebuilt from it by loadFromXml. They also support binary serialization and cloning, with child
 * nodes carried along recursively.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Xml;

namespace ValdaVo
{
    [Serializable()]
    public class MyTreeNode2 : TreeNode, ISerializable 
    {
        /// <summary>
        /// These three flags are bit values for setImageIndexFromBools (1, 2 and 4). Change them
        /// only through the properties, or the image index goes stale.
        /// </summary>
        bool isHidden = false;
        bool isSystem = false;
        bool isFolder = false;
        public void setSenderID(string sID)
        {
            senderID = sID;
        }

        public String getSenderID()
        {
            return senderID;
        }

        public bool IsHidden
        {
            get
            {
                return isHidden;
            }
            set
            {
                isHidden = value;
                // Each flag setter recomputes the index, so the order in which flags are set does
                // not matter: the last call reflects all three.
                setImageIndexFromBools();
            }
        }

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
        private bool isEncrypted;
        public bool IsEncrypted
        {
            get
            {
                return isEncrypted;
            }

            set
            {
                // Unlike the three flags, this one has no effect on the image index.
                isEncrypted = value;
            }
        }
        private String barcode = "";
        private String senderID = "";

        /// <summary>
        /// Works out a 0–7 index from the flags, and the selected index is the same plus 8. For
        /// example, hidden and folder give 1 + 4 = 5, so ImageIndex is 5 and SelectedImageIndex is
        /// 13; with no flag set the values are 0 and 8.
        /// </summary>
        private void setImageIndexFromBools()
        {
            int val = 0;
            if (isHidden) val++;
            if (isSystem) val += 2;
            if (isFolder) val += 4;

            this.ImageIndex = val;
            this.SelectedImageIndex = val + 8;
        }

        /// <summary>
        /// Every constructor sets the same NodeFont, so nodes built by any path look the same.
        /// </summary>
        public MyTreeNode2()
        {
            this.NodeFont = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
        } 

        public MyTreeNode2(string text) 
            : base(text)
        {
            this.NodeFont = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
        }

        public MyTreeNode2(string text, bool isEncrypted)
            : base(text)
        {
            this.NodeFont = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular);
            this.IsEncrypted = isEncrypted;
        }

        public string Barcode
        {
            get
            {
                return barcode;
            }

            set
            {
                barcode = value;
            }
        }

        /// <summary>
        /// Builds an XML document with this node as the root (a null parent) after setting the menu
        /// type to "NOT", and returns only its InnerXml string.
        /// </summary>
        public string GetXmlDescription()
        {
            TreeViewUtils tu = new TreeViewUtils();
            tu.setMenuType("NOT");
            XmlDocument doc = tu.createXMLTree(null, this);
            return doc.InnerXml;
        }

        /// <summary>
        /// Rebuilds the node from the root element's attributes and then loads its children from
        /// the element's child nodes through TreeViewUtils, with this node as the parent. Barcode
        /// and IsEncrypted are not read and keep their current values.
        /// </summary>
        public void loadFromXml(string _xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(_xml);
            this.Text = doc.DocumentElement.GetAttribute("name");
            String isFold = doc.DocumentElement.GetAttribute("IsFolder");
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so only the
            // exact text "True" sets the flag. "true", an empty value or a missing attribute all
            // give false.
            if (isFold != null && isFold.Equals("True") )
               this.IsFolder = true;
            else
                this.IsFolder = false;

            String hid = doc.DocumentElement.GetAttribute("IsHidden");
            if (hid != null && hid.Equals("True"))
               this.IsHidden = true;
            else
               this.IsHidden = false;
            
            this.senderID = doc.DocumentElement.GetAttribute("SndId");
            if (this.senderID == null)
                this.senderID = "";

            // No XML attribute is read for the system flag, so a loaded node is never a system
            // event.
            this.IsSystemEvent = false;
            TreeViewUtils tr = new TreeViewUtils();
            tr.loadFromXMLFileRecursive(doc.DocumentElement.ChildNodes, this);
        }
        
        /// <summary>
        /// Deserialization constructor that reads the keys written by GetObjectData. Children come
        /// first; each child is a MyTreeNode2 already rebuilt by this same constructor. Sender id
        /// and encryption are not among the keys read.
        /// </summary>
        public MyTreeNode2(SerializationInfo info, StreamingContext context)
        {
            ArrayList a = (ArrayList)info.GetValue("Nodes", typeof(ArrayList));
            foreach (MyTreeNode2 node in a)
                this.Nodes.Add(node);

            this.Text = info.GetString("Text");
            this.IsFolder = info.GetBoolean("IsFolder");
            this.IsSystemEvent = info.GetBoolean("IsSystemEvent");
            this.IsHidden = info.GetBoolean("IsHidden");
            this.Barcode = info.GetString("Barcode");

            this.setImageIndexFromBools();
        }
        /// <summary>
        /// base.Clone copies the TreeNode state and the children, and the cast needs it to return a
        /// MyTreeNode2. The flags are then copied through their setters, so the clone's image index
        /// matches its flags.
        /// </summary>
        public override Object Clone()
        {
            MyTreeNode2 node = (MyTreeNode2) base.Clone();
            node.IsFolder = this.IsFolder;
            node.IsHidden = this.IsHidden;
            node.IsSystemEvent = this.IsSystemEvent;
            node.setImageIndexFromBools();
            node.Barcode = this.Barcode;
            return node;
        }

        /// <summary>
        /// Writes the flags, text, barcode and children. The children go in as an ArrayList, so
        /// each one is serialized by this same method, down the whole subtree. The foreach casts
        /// every child to MyTreeNode2, so a plain TreeNode child throws an InvalidCastException.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("IsHidden", this.IsHidden);
            info.AddValue("IsFolder", this.IsFolder);
            info.AddValue("IsSystemEvent", this.IsSystemEvent);
            info.AddValue("Text", this.Text);
            info.AddValue("Barcode", this.Barcode);

            ArrayList a = new ArrayList();
            foreach (MyTreeNode2 n in this.Nodes)
                a.Add(n);

            info.AddValue("Nodes", a);
        }
    }
}
