/*
 * Read-only pair of strings set once in the constructor; ToString returns only the first one.
 */
using System;
namespace ValdaVo
{
	public class StringPair
	{
		private String first;
		private String second;
		public String First
		{
			get
			{
				return first;
			}
		}
		public String Second
		{
			get
			{
				return second;
			}
		}

		public StringPair(String _first, String _second)
		{
			first = _first;
			second = _second;

		}
		public override String ToString()
		{
			return first;
		}

	}
}
