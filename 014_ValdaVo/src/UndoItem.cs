using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Serialization;

using System.ComponentModel;//temp
using ValdaVo;

namespace ValdaVo
{
	/// <summary>
	/// An UndoItem contains a single item that can be undone.  
	/// It can also contain other UndoItems.
	/// All UndoItems stored nested in the principal UndoItem should be undone first.
	/// This allows us to define fairly complex undo operations, such as file converts.
	/// </summary>
	public class UndoItem
	{
		public string UndoString  {
			get  { return undoString;  }
		}

		/// <summary>
		/// Returns the live list, not a copy, so items added through it also count for isComposite.
		/// </summary>
		public System.Collections.ArrayList Composites  {
			get  { return compositeObjects;  }
		}

		public string Description  {
			set  { description = value;  }
			get  { return description;   }
		}
		
		//member variables
		string undoString;
		string description = "";  // used for menu dispaly
		System.Collections.ArrayList compositeObjects;


		//constructors
		public UndoItem(string _undoString)  {
			undoString = _undoString;
			compositeObjects = new ArrayList();
		}

		public UndoItem(string _undoString, string _description)  {
			undoString = _undoString;
			description = _description;
			compositeObjects = new ArrayList();
		}

		
		
		/// <summary>
		/// Nested items are kept in the order added; any addition makes isComposite true.
		/// </summary>
		public void addComposite(UndoItem _ui)  {
			compositeObjects.Add(_ui);
		}

		/// <summary>
		/// The undo string given to the constructor does not count; only nested items do.
		/// </summary>
		public bool isComposite()  {
			return compositeObjects.Count > 0;
		}
	}
}
