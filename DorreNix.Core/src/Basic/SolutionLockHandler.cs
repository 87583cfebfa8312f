using System.Collections.Generic;
using System.IO;

namespace DorreNix.Basic
{
	/// <summary>
	/// Lock files that mark a running program: a lock is an OS file lock that this process holds
	/// until ReleaseLock or exit, so other processes see it while it runs.
	/// </summary>
	public class SolutionLockHandler
	{
		public static readonly SolutionLockHandler Instance = new SolutionLockHandler ();

		readonly List<FileStream> locks = new List<FileStream> ();

		public bool IsFileLocked (string path)
		{
			try {
				using (var stream = new FileStream (path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite)) {
					stream.Lock (0, 1);
					stream.Unlock (0, 1);
					return false;
				}
			} catch (IOException) {
				return true;
			}
		}

		public bool TryLockFile (string path)
		{
			try {
				Directory.CreateDirectory (Path.GetDirectoryName (path));
				var stream = new FileStream (path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
				stream.Lock (0, 1);
				locks.Add (stream);
				return true;
			} catch (IOException) {
				return false;
			}
		}

		public void ReleaseLock ()
		{
			foreach (FileStream stream in locks)
				stream.Dispose ();
			locks.Clear ();
		}
	}
}
