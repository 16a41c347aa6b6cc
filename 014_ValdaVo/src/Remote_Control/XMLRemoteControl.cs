using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ValdaVo.Remote_Control
{
	/// <summary>
	/// Reads and writes the remote control table (button name -> event key) as remote.xml:
	///   &lt;RemoteControl&gt;&lt;Button name="A1" event="ABCSuction" /&gt;...&lt;/RemoteControl&gt;
	/// Event keys start with their menu type (ABC, MIS, MED) or SND for a sound.
	/// </summary>
	public class XMLRemoteControl
	{
		public static void SaveRemoteControlToXMLFile(string path, Hashtable table)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("RemoteControl");
			doc.AppendChild(root);
			ArrayList keys = new ArrayList(table.Keys);
			keys.Sort();
			foreach (object key in keys)
			{
				XmlElement button = doc.CreateElement("Button");
				button.SetAttribute("name", key.ToString());
				button.SetAttribute("event", table[key] == null ? "" : table[key].ToString());
				root.AppendChild(button);
			}
			doc.Save(path);
		}

		public static Hashtable LoadRemoteControlFromXMLFile(string path)
		{
			Hashtable table = new Hashtable();
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			foreach (XmlElement button in doc.DocumentElement.GetElementsByTagName("Button"))
				table[button.GetAttribute("name")] = button.GetAttribute("event");
			return table;
		}

		/// <summary>
		/// The sound names (without the "SND" prefix) that buttons of the remote play.
		/// </summary>
		public static ArrayList GetUsedSoundsOnRemoteControl(string path)
		{
			ArrayList sounds = new ArrayList();
			foreach (DictionaryEntry e in LoadRemoteControlFromXMLFile(path))
			{
				string ev = (string)e.Value;
				if (ev.StartsWith("SND") && ev.Length > 3 && !sounds.Contains(ev.Substring(3)))
					sounds.Add(ev.Substring(3));
			}
			return sounds;
		}
	}

	/// <summary>
	/// One button of the remote control picture in RemoteControlSetup: a drop target for menu
	/// items dragged from the trees (string data), showing the event it holds. It can itself be
	/// dragged to the dust bin (data of type HSpot).
	/// </summary>
	public class HSpot : Control
	{
		public delegate void HSpotDDPerformedEvent(HSpot hs);
		public event HSpotDDPerformedEvent HSpotDDPerformed;

		private string eventName = "";

		public HSpot()
		{
			AllowDrop = true;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
		}

		public string EventName
		{
			get { return eventName; }
			set
			{
				eventName = value ?? "";
				Invalidate();
			}
		}

		public Font UsedFont
		{
			get { return Font; }
			set { Font = value; }
		}

		/// <summary>
		/// Shows the button as unassigned.
		/// </summary>
		public void empty()
		{
			eventName = "";
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Etched);
			// the three-letter menu type prefix is not shown
			string text = eventName.Length > 3 ? eventName.Substring(3) : eventName;
			TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			if (e.Data.GetDataPresent(typeof(string)))
				e.Effect = DragDropEffects.Copy;
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			if (!e.Data.GetDataPresent(typeof(string)))
				return;
			EventName = (string)e.Data.GetData(typeof(string));
			if (HSpotDDPerformed != null)
				HSpotDDPerformed(this);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left && eventName.Length > 0)
			{
				DataObject d = new DataObject();
				d.SetData(typeof(HSpot), this);
				DoDragDrop(d, DragDropEffects.Move);
			}
		}
	}
}
