/*
 * Looks up localized text by key in an embedded resource set, falling back to the key itself, and
 * tests whether a string is plain ASCII.
 */
using System;
using System.Reflection;
using System.Resources;


namespace TrendEditor
{
	public class Translator
	{
    private static ResourceManager translateResource =
			new ResourceManager("TrendEditor.translate", 
			Assembly.GetExecutingAssembly());

    public static string resTranslate(string name) 
		{
      string val = translateResource.GetString(name);
      // A missing key returns the key unchanged, so callers always get a non-null string.
      if (val == null) 
        val = name;
      
      // Resource text stores line breaks and tabs as literal backslash sequences; these become
      // real characters here.
      return val.Replace("\\n", Environment.NewLine).Replace("\\t","\t");
		}

    public static bool isAscii(string testString)
    {
      System.Text.Encoding anASCIIEncoding = System.Text.Encoding.ASCII;
      byte[] bytes = anASCIIEncoding.GetBytes(testString);
      char[] anASCIICharArray = new char[anASCIIEncoding.GetCharCount(bytes,
                                                                      0,
                                                                      bytes.Length)];
      anASCIIEncoding.GetChars(bytes, 0, bytes.Length, anASCIICharArray, 0);
      string decodedString = new string(anASCIICharArray);

      // Non-ASCII characters encode to '?', so "é" decodes as "?" and the comparison fails.
      return decodedString == testString;
    }
	}
}
