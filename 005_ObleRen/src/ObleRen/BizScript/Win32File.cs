using System.Collections;
using System.IO;

namespace ObleRen.BizScript
{
	/// <summary>
	/// File listing and reading for the document import functions.
	/// </summary>
	public static class Win32File
	{
		/// <summary>
		/// Adds every file under folder (and its subfolders) that matches pattern to files: the
		/// full name as key, its length as value.
		/// </summary>
		public static void GetFiles(string folder, Hashtable files, string pattern)
		{
			foreach (string file in Directory.GetFiles(folder, pattern, SearchOption.AllDirectories))
				files[file] = new FileInfo(file).Length;
		}

		public static FileStream OpenRead(string file)
		{
			return new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
		}
	}
}
