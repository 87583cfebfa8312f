// Stand-in for MonoDevelop.Core.FileService (MonoDevelop IDE platform): the file operations this program calls.
using System.IO;

namespace MonoDevelop.Core
{
	public static class FileService
	{
		/// <summary>
		/// Copies a folder with all its files and sub-folders, overwriting files that exist.
		/// </summary>
		public static void CopyDirectory (string sourcePath, string destPath)
		{
			Directory.CreateDirectory (destPath);
			foreach (string file in Directory.GetFiles (sourcePath))
				File.Copy (file, Path.Combine (destPath, Path.GetFileName (file)), true);
			foreach (string dir in Directory.GetDirectories (sourcePath))
				CopyDirectory (dir, Path.Combine (destPath, Path.GetFileName (dir)));
		}

		public static void RenameFile (string oldPath, string newPath)
		{
			File.Move (oldPath, newPath);
		}
	}
}
