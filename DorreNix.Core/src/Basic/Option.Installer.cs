using System;
using System.IO;

namespace DorreNix.Basic
{
	public static partial class Option
	{
		/// <summary>
		/// The folder of the running program's assemblies, where its helper tools lie.
		/// </summary>
		public static string AssemblyDir {
			get { return AssemblyPath; }
		}

		/// <summary>
		/// True when a file can be written in the folder or, while it does not exist yet, in the
		/// nearest folder above it that does (where it would be created).
		/// </summary>
		public static bool CheckIsWritableDir (string dir)
		{
			try {
				string path = Path.GetFullPath (dir);
				while (!Directory.Exists (path)) {
					path = Path.GetDirectoryName (path);
					if (path == null)
						return false;
				}
				using (File.Create (Path.Combine (path, Path.GetRandomFileName ()), 1, FileOptions.DeleteOnClose)) {
				}
				return true;
			} catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException) {
				return false;
			}
		}

		/// <summary>
		/// Places the user's downloads go.
		/// </summary>
		public static class UserConfig
		{
			/// <summary>
			/// Where downloaded tools are kept by default: SolnoriaStore in the user's home folder,
			/// short enough for the installer's 40-character check on a usual home.
			/// </summary>
			public static string SolnoriaStorePath {
				get { return Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), "SolnoriaStore"); }
			}
		}
	}
}
