/*
 * Bundles five public, untyped lists with no logic of its own; callers fill and read them directly
 * and decide what each holds.
 */
using System.Collections;
using System.Windows.Forms;

namespace ValdaVo
{
	/// <summary>
	/// Summary description for loadSaveObject.
	/// </summary>
	public class loadSaveObject
	{
		public ArrayList filenames = new ArrayList();
		public ArrayList category = new ArrayList();
		public ArrayList displayNames = new ArrayList();
		public ArrayList timeInformation = new ArrayList();
		public ArrayList paths = new ArrayList();
		public loadSaveObject()
		{
		}
	}
}
