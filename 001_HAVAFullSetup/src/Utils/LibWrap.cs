/*
 * Finds the first file or folder matching a mask such as "C:\Images\*.img", as the kernel's
 * FindFirstFile does, written in managed code so it works on every platform. The name found,
 * without its folder, is put in FindData.fileName; it stays empty when nothing matches.
 */
using System;
using System.IO;

namespace HAVAFullSetup
{
	public class FindData
	{
		public string fileName = "";
	}

	public class LibWrap
	{
		/// <summary>
		/// Fills findFileData.fileName with the first match of the mask, in ordinal name order, and
		/// returns whether there was one. A mask without a folder is looked up in the current
		/// folder.
		/// </summary>
		public static bool FindFirstFile(string fileName, FindData findFileData)
		{
			findFileData.fileName = "";
			// Backslashes separate folders on Windows only; elsewhere they are turned into the
			// platform's separator before the mask is split.
			string strMask = fileName;
			if (Path.DirectorySeparatorChar != '\\')
				strMask = strMask.Replace('\\', Path.DirectorySeparatorChar);

			string strFolder = Path.GetDirectoryName(strMask);
			if (strFolder == null || strFolder.Length == 0)
				strFolder = Directory.GetCurrentDirectory();
			string strPattern = Path.GetFileName(strMask);
			if (strPattern.Length == 0 || !Directory.Exists(strFolder))
				return false;

			string[] arrEntries = Directory.GetFileSystemEntries(strFolder, strPattern);
			if (arrEntries.Length == 0)
				return false;
			Array.Sort(arrEntries, StringComparer.Ordinal);
			findFileData.fileName = Path.GetFileName(arrEntries[0]);
			return true;
		}
	}
}
