/*
 * An Exception subclass with a parameterless and a message constructor.
 */
using System;

namespace ValdaVo
{
	public class ThisShouldNotHappenException : Exception 
	{
		public ThisShouldNotHappenException():base(){}
		
		public ThisShouldNotHappenException(string message):base(message){}
	}
}
