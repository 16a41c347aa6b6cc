/*
 * Holds one entry with a name, an identification string, associated code and attributes, plus
 * flags for highlighting and frame-name use. getIDAsArray splits the identification on '§' into
 * its parts, and ToString shows the identification.
 */
using System.Collections;

using System;
namespace ValdaVo
{
	public class ActionListObject
	{
		private String associatedCode;
		private String identification;
		private String attributes;
		private String name;
		/// <summary>
		/// Starts at 0 in the constructor and changes only through the ExtraLines setter.
		/// </summary>
		private int extraLines;
		private bool _isHighlighted = false;
		private bool _isFrameNameObject = false;

		public bool IsFrameNameObject {
			get {
				return _isFrameNameObject;
			}
			set {
				_isFrameNameObject = value;
			}
		}
		public String AssociatedCode
		{
			get
			{
				return associatedCode;
			}
			set
			{
				associatedCode = value;
			}
		}
		public String Identification
		{
			get
			{
				return identification;
			}
			set
			{
				identification = value;
			}
		}
		public String Attributes
		{
			get
			{
				return attributes;
			}
			set
			{
				attributes = value;
			}
		}
		public String Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		public int ExtraLines
		{
			get
			{
				return extraLines;
			}
			set
			{
				extraLines = value;
			}
		}
		public bool IsHighlighted {
			get {
				return _isHighlighted;
			}
			set {
				_isHighlighted = value;
			}
		}
		public ActionListObject(String name,String identification, String associatedCode, String attributes)
		{
			this.name = name;
			this.associatedCode= associatedCode;
			this.identification = identification;
			this.attributes = attributes;
			this.extraLines = 0;
		}
	
		/// <summary>
		/// Splits identification on '§' with SupportClass.Tokenizer, which skips empty pieces, so
		/// "a§§b" gives {"a","b"} and a leading or trailing '§' adds nothing. A null identification
		/// gives an empty array.
		/// </summary>
		public String[] getIDAsArray()
		{
			ArrayList al = new ArrayList();
			ValdaVo.SupportClass.Tokenizer tok = new ValdaVo.SupportClass.Tokenizer(identification,"§");
			while(tok.HasMoreTokens())
				al.Add(tok.NextToken());
			String[] ret = new String[al.Count];
			for(int i = 0;i < al.Count;i++)
			{
				ret[i] = (String)al[i];
			}
			return ret;
		}
		public override String ToString()
		{
			return this.identification;
		}


	}

}
