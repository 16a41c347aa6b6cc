using System.Runtime.InteropServices;
using System.Text;


namespace Ini
{
    /// <summary>
    /// Summary description for INI.
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// The Windows profile functions look up a relative path in the Windows directory, so this
        /// should be a full path.
        /// </summary>
        public string path;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
            string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
                 string key, string def, StringBuilder retVal,
            int size, string filePath);

        /// <summary>
        /// INIFile Constructor.
        /// </summary>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// Write Data to the INI File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// Section name
        /// <PARAM name="Key"></PARAM>
        /// Key Name
        /// <PARAM name="Value"></PARAM>
        /// Value Name
        public void IniWriteValue(string Section,string Key,string Value)
        {
            // A null Value deletes the key, and a null Key deletes the whole section.
            WritePrivateProfileString(Section,Key,Value,this.path);
        }


        /// <summary>
        /// Read Data Value From the Ini File
        /// </summary>
        public string IniReadValue(string Section,string Key)
        {
            // Values longer than the 254 characters that fit in the buffer are cut off. A missing
            // key returns "__not_found__", not an empty string.
            StringBuilder temp = new StringBuilder(255);
            int i=GetPrivateProfileString(Section,Key,"__not_found__",temp, 
                                            255, this.path);
            return temp.ToString();
            
        }
	}
}
