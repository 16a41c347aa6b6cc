/*
 * Pairs each native name with a translation looked up in a ResourceManager and converts between
 * the two by position. Both arrays are filled in the constructor and share indexes, so translate
 * and retranslate find a match in one array and return the entry at the same index in the other.
 */
using System;
using System.Resources;
namespace ValdaVo
{
	public class AvailableNames
	{		
		private System.String[]	nativeNames;
		private System.String[]	translatedNames;

		/// <summary>
		/// The other members read the arrays' Length, so they need a non-null inStr here. Without a
		/// resource manager, every translation is the resource text for NoTextString.
		/// </summary>
		public AvailableNames(System.String[] inStr, ResourceManager rm)
		{
			if(inStr!=null)
			{
				nativeNames = new System.String [inStr.Length];
				translatedNames = new System.String [inStr.Length];
				for (int i=0;i<inStr.Length;i++)
				{
					nativeNames[i]=inStr[i];
					translatedNames[i]=Params.resTranslate("NoTextString");    // Standard text
				}
			
				if (rm!=null)
				{
					for (int i=0;i<nativeNames.Length;i++)
					{
						System.String temp;
						temp = rm.GetString(nativeNames[i]);
						// An empty resource becomes a single space and a missing one (null)
						// becomes empty, so translate treats only missing resources as
						// untranslated.
						if(temp == "")
							temp = " ";
						if(temp == null)
							temp = "";
						translatedNames[i]=temp;
					}
				}
			}
			

		}
		/// <summary>
		/// Joins the native names with ';', e.g. {"a","b"} gives "a;b".
		/// </summary>
		public override String ToString()
		{
			String s="";
			for(int i=0;i<nativeNames.Length;i++)
			{
				if(i==0)
					s = nativeNames[i];
				else
					s = s+";"+nativeNames[i];
			}
			return s;
	
		}
		public String ToStringTranslate()
		{
			String s="";
			for(int i=0;i<translatedNames.Length;i++)
			{
				if(i==0)
					s = translatedNames[i];
				else
					s = s+";"+translatedNames[i];
			}
			return s;
	
		}
		public bool Equals(System.String s)
		{
			int i=0;
			while(i<nativeNames.Length)
			{	
				if(s.Equals(nativeNames[i]))
					return true;
				i++;
			}
			return false;
		}
		public bool EqualsTranslate(System.String s)
		{
			int i=0;
			while(i<translatedNames.Length)
			{	
				if(s.Equals(translatedNames[i]))
					return true;
				i++;
			}
			return false;
		}
		public String translate(System.String s)
		{
			int i=0;
			while(i<nativeNames.Length)
			{	
				// A match with an empty translation does not stop the loop, so a later entry with
				// the same native name can still supply one.
				if(nativeNames[i].Equals(s) && !translatedNames[i].Equals(""))
					//sökt sträng hittad och översatt sträng finns, returnera den
					return translatedNames[i];
				i++;
			}
			//strängen hittas ej eller saknar översättning
			//och returneras oförändrad
			return s;
		}
		/// <summary>
		/// Returns the native name at the first index whose translation equals s.
		/// </summary>
		public String retranslate(System.String s)
		{
			int i=0;
			while(i<translatedNames.Length)
			{
				if(s.Equals(translatedNames[i]))
					//sökt string sträng hittad
					return nativeNames[i];
				i++;
			
			}
			//strängen som skulle översättas hittas ej i kolumnen med översatta
			//då finns den inte med i listan och returneras oförändrad
			return s;		
		}

		public String getFirst()
		{
			return nativeNames[0];
		}
		
		public String[] getAllNativeNames()
		{
			return nativeNames;
		}
	
	
	
	
	
	}
}
