using System;
using System.Collections;
using System.Windows.Forms;

namespace TrendEditor
{
	/// <summary>
	/// The displayed trend controls, in display order. A removed control leaves the panel.
	/// </summary>
	public class TrendControlList : IEnumerable
	{
		private readonly Panel panel;
		private readonly ArrayList list = new ArrayList();

		public TrendControlList(Panel panel)
		{
			this.panel = panel;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public TrendControl this[int index]
		{
			get { return (TrendControl)list[index]; }
			set { list[index] = value; }
		}

		public void Add(TrendControl control)
		{
			list.Add(control);
		}

		public void Remove(int index)
		{
			TrendControl control = this[index];
			list.RemoveAt(index);
			panel.Controls.Remove(control);
			control.Dispose();
		}

		public void Remove(string id)
		{
			int index = IndexOfId(Convert.ToInt32(id));
			if (index >= 0)
				Remove(index);
		}

		/// <summary>Index of the control showing trend id, or -1.</summary>
		public int IndexOfId(int id)
		{
			for (int i = 0; i < list.Count; i++)
				if (this[i].ID == Convert.ToString(id))
					return i;
			return -1;
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
