using System;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for FileParseException.
	/// </summary>
	public class FileParseException : System.Exception
    {
        public FileParseException(string Message): base(Message)
        {
        }
	}
}
