using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Solnoria.Launcher.Services
{
	public class ZipModel
	{
		/// <summary>
		/// The error.
		/// </summary>
		string error = string.Empty;

		/// <summary>
		/// The is succeed.
		/// </summary>
		bool isSucceed;

		/// <summary>
		/// The ZIP file path.
		/// </summary>
		string zipFilePath;

		/// <summary>
		/// 解压成功或者失败之后触发的事件
		/// </summary>
		public event EventHandler<UnZipEndInfoEventArgs> UnZipEndInfoEvent;

		public ZipModel ()
		{
		}

		/// <summary>
		/// Extracts the zip file in the background and raises UnZipEndInfoEvent when done.
		/// </summary>
		/// <param name='zipFilePath'>
		/// Zip file path.
		/// </param>
		/// <param name='unZipDir'>
		/// Target directory; the zip file's directory when empty.
		/// </param>
		public void UnZip (string zipFilePath, string unZipDir = "")
		{
			this.zipFilePath = zipFilePath;
			if (!File.Exists (zipFilePath)) {
				error = "压缩文件不存在！";
				isSucceed = false;
				// A missing archive still reports through UnZipCallback, so subscribers get this
				// failure on the main loop like any other result.
				UnZipCallback (null);
				return;
			}
			if (unZipDir == string.Empty) {
				unZipDir = Path.GetDirectoryName (zipFilePath);
			}
			if (!Directory.Exists (unZipDir)) {
				Directory.CreateDirectory (unZipDir);
			}
			// BeginInvoke runs the extraction on a pool thread. UnZipCallback fires after it
			// finishes, whether it succeeded or threw.
			new Action (() => {
				try {
					// 使用SharpZip来解压
					using (ZipInputStream s = new ZipInputStream (File.OpenRead (zipFilePath))) {
						ZipEntry theEntry;
						while ((theEntry = s.GetNextEntry ()) != null) {
							string fileName = Path.GetFileName (theEntry.Name);
							// This throws for entries that resolve outside unZipDir. The catch
							// then ends the whole extraction, and files already written stay.
							string fullName = GetEntryPath (unZipDir, theEntry.Name);
							string fullDirectoryPath = Path.GetDirectoryName (fullName);
							if (!Directory.Exists (fullDirectoryPath)) {
								Directory.CreateDirectory (fullDirectoryPath);
							}
							// Directory entries have no file name. Their folder was just created,
							// so nothing is written for them.
							if (fileName == string.Empty) {
								continue;
							}
							using (FileStream streamWriter = File.Create (fullName)) {
								int size = 2048;
								byte[] data = new byte[2048];
								while (true) {
									size = s.Read (data, 0, data.Length);
									if (size > 0) {
										streamWriter.Write (data, 0, size);
									} else {
										break;
									}
								}
							}
						}
						isSucceed = true;
					}
				} catch (Exception e) {
					isSucceed = false;
					error = "解压失败: " + e.Message;
				}
			}).BeginInvoke (new AsyncCallback (UnZipCallback), null);
		}

		/// <summary>
		/// Resolves the full path of a zip entry inside the target directory.
		/// </summary>
		static string GetEntryPath (string baseDir, string entryName)
		{
			string root = Path.GetFullPath (baseDir);
			// The trailing separator stops the prefix check from accepting a sibling, e.g. root
			// "out" matching "out2/x".
			if (!root.EndsWith (Path.DirectorySeparatorChar.ToString ())) {
				root += Path.DirectorySeparatorChar;
			}
			string fullPath = Path.GetFullPath (Path.Combine (root, entryName));
			if (!fullPath.StartsWith (root, StringComparison.Ordinal)) {
				throw new IOException ("Zip entry is outside the target directory: " + entryName);
			}
			return fullPath;
		}

		/// <summary>
		/// Raises UnZipEndInfoEvent on the main loop.
		/// </summary>
		/// <param name='ar'>
		/// Ar.
		/// </param>
		void UnZipCallback (IAsyncResult ar)
		{
			// Ends the background call (null for a missing archive), releasing its async result.
			if (ar != null) {
				((Action)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate).EndInvoke (ar);
			}
			// 如果存在有事件订阅，那么触发这个事件
			if (UnZipEndInfoEvent != null) {
				// Interval 0 queues the handler on the GLib main loop. Returning false removes it
				// after one run.
				GLib.Timeout.Add (0, delegate {
					UnZipEndInfoEvent (this, new UnZipEndInfoEventArgs (isSucceed, error, zipFilePath));
					return false;
				});
			}
		}

	}
}
