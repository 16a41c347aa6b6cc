using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.ComponentModel;//temp
using ValdaVo;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for UndoRedoException.
	/// </summary>
	public class UndoRedoException : Exception
	{
		/// <summary>
		/// Carries only a message; no inner exception is kept.
		/// </summary>
		public UndoRedoException(string message)
			: base(message)
		{
		}
	}


}
