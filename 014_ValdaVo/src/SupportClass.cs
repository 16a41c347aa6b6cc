/*
 * Holds two string tokenizers. Tokenizer splits on single delimiter chars with String.Split and
 * hands the pieces out in order, counting empty pieces and skipping them in NextToken.
 * TokenizerWithDelims also keeps each delimiter as a token of its own and removes tokens from the
 * front as they are read.
 */
using System;
using System.Collections;
namespace ValdaVo
{
	public class SupportClass
	{
		public SupportClass()
		{
		}
	
		public class Tokenizer 
		{
			private System.Collections.ArrayList elements;
			private string source;
			private string delimiters = " \t\n\r";
			private int currPos = 0;
			private int currSourcePos = 0;
			/// <summary>
			/// Counts the empty pieces from Split; e.g. "a,,b" split on ',' has one. Count and
			/// HasMoreTokens subtract them and add back those already read, so only non-empty
			/// pieces are counted.
			/// </summary>
			private int nrEmptyStrings = 0;
			private int nrEmptyStringsRead = 0;

			public Tokenizer(string source)
			{
				elements = new System.Collections.ArrayList();
				elements.AddRange(source.Split(delimiters.ToCharArray()));

				CountEmptyStrings();
				this.source = source;
			
			}

			/// <summary>
			/// A null source gives an empty tokenizer whose HasMoreTokens is false.
			/// </summary>
			public Tokenizer(string source, string delimiters)
			{
				if(source != null)
				{
					elements = new System.Collections.ArrayList();
					this.delimiters = delimiters;
					elements.AddRange(source.Split(this.delimiters.ToCharArray()));
					CountEmptyStrings();
					this.source = source;
				}
				else
				{
					this.source = "";
					elements = new System.Collections.ArrayList();
				}
			}
			
			public int Count
			{
				get
				{
					return elements.Count-currPos-nrEmptyStrings+nrEmptyStringsRead;
				}
			}

			public bool HasMoreTokens()
			{
				return (((elements.Count-currPos-nrEmptyStrings)+nrEmptyStringsRead) > 0);
			}
			/// <summary>
			/// Unlike NextToken, returns an empty piece as a single space instead of skipping it.
			/// </summary>
			public string NextLine()
			{
				if(!(currPos < elements.Count))
					throw new Exception();
				string nextToken =((string)elements[currPos]);
				currPos++;

				// Adds one for the delimiter after the piece, so getUnparsedSource starts just
				// past it; e.g. after "ab" from "ab cd" it returns "cd".
				currSourcePos += nextToken.Length + 1;
				if(nextToken == string.Empty)
				{
					nextToken = " ";
					nrEmptyStringsRead++;
				}
				return nextToken;
			}
			
			public string NextToken()
			{
				if(!(currPos < elements.Count))
					throw new Exception();
				string nextToken =((string)elements[currPos]);
				currPos++;
				
				currSourcePos += nextToken.Length + 1;
				if(nextToken == string.Empty)
				{
					nrEmptyStringsRead++;
					// Empty pieces are skipped by reading on; if no piece is left, this throws as
					// an exhausted call does.
					return NextToken();
				}
				else
					return nextToken;
				
			}
			

			private void CountEmptyStrings()
			{
				for(int i = 0;i < elements.Count;i++)
					if((string)elements[i] == "")
					{
						nrEmptyStrings++;
					}
			}
			
			public string getUnparsedSource()
			{
				return source.Substring(currSourcePos);
			}



			
		}//SupportClass.Tokenizer Class
		

		public class TokenizerWithDelims 
		{
			private System.Collections.ArrayList elements;
			private string source;
			private string delimiters = " \t\n\r";
			private char[] delimitersArray;

			public TokenizerWithDelims(string source, string delimiters)
			{
				elements = new System.Collections.ArrayList();
				this.delimiters = delimiters;
				delimitersArray = delimiters.ToCharArray();
				this.source = source;
				// E.g. "a+b" with delimiters "+" gives "a", "+", "b"; each run of non-delimiter
				// chars becomes one token.
				for(int i = 0; i < source.Length;i++)
				{
					bool del = false;
					for(int j = 0; j < delimitersArray.Length;j++)
					{
						if(source[i] == delimitersArray[j])
							del = true;
					}
					if(del)
					{
						elements.Add(source[i].ToString());
					}
					else
					{
						string s = "";
						while((del == false)&&(i < source.Length))
						{
							s+= source[i];
							i++;
							if((i < source.Length)&&(delimiters.IndexOf(source[i]) != -1))
							{
								del = true;
								// Steps back so the for loop's increment lands on the delimiter,
								// which the next pass adds as a token.
								i--;
							}
						}
						elements.Add(s);
					}
				}
				this.source = source;
			}

			public int Count
			{
				get
				{
					return elements.Count;
				}
			}

			public bool HasMoreTokens()
			{
				return (elements.Count > 0);
			}	
	
			public string NextToken()
			{
				if(!HasMoreTokens())
					throw new Exception();
				string nextToken =((string)elements[0]);
				elements.RemoveAt(0);
				return nextToken;
			}
		}//SupportClass.TokenizerWithDelims Class
	}
}
