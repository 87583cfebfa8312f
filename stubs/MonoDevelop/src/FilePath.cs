// Stand-in for MonoDevelop.Core.FilePath (MonoDevelop IDE platform): a path string with the helpers this program calls.
using System.IO;

namespace MonoDevelop.Core
{
	/// <summary>
	/// Holds one path string and derives names, parents, combinations and absolute or relative
	/// forms through System.IO.Path.
	/// </summary>
	public struct FilePath
	{
		readonly string path;

		public FilePath (string path)
		{
			this.path = path;
		}

		public bool IsNullOrEmpty {
			get { return string.IsNullOrEmpty (path); }
		}

		public string FileName {
			get { return Path.GetFileName (path); }
		}

		public string FileNameWithoutExtension {
			get { return Path.GetFileNameWithoutExtension (path); }
		}

		public FilePath ParentDirectory {
			get { return new FilePath (Path.GetDirectoryName (path)); }
		}

		public FilePath Combine (params string[] paths)
		{
			string result = path;
			foreach (string p in paths)
				result = Path.Combine (result, p);
			return new FilePath (result);
		}

		public FilePath ToAbsolute (FilePath basePath)
		{
			return Path.IsPathRooted (path) ? this : new FilePath (Path.GetFullPath (Path.Combine (basePath.path, path)));
		}

		public FilePath ToRelative (FilePath basePath)
		{
			string root = Path.GetFullPath (basePath.path).TrimEnd (Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath (path);
			return new FilePath (full.StartsWith (root) ? full.Substring (root.Length) : full);
		}

		public override string ToString ()
		{
			return path;
		}

		public static implicit operator string (FilePath p)
		{
			return p.path;
		}

		public static implicit operator FilePath (string p)
		{
			return new FilePath (p);
		}
	}
}
