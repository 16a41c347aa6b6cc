/*
 * Exception type offering only a parameterless and a message constructor.
 */
using System;

namespace ValdaVo
{
	public class ThisShouldNotHappenException : System.Exception
	{
		public ThisShouldNotHappenException()
			: base()
		{}

		public ThisShouldNotHappenException(string message)
			: base(message)
		{}
	}
}
