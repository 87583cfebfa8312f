using System;
using System.IO;

namespace DorreNix.Basic
{
	/// <summary>
	/// Logger writes to the program's log file in the user's config folder while IsLogActivated;
	/// Output is the same log under the name some callers use.
	/// </summary>
	public static partial class LogConfig
	{
		public static bool IsLogActivated = true;

		public static readonly Log Logger = new Log ();

		public static Log Output {
			get { return Logger; }
		}
	}

	public partial class Log
	{
		/// <summary>
		/// Every line that is logged, whether or not it is written to the file.
		/// </summary>
		public event Action<string> Output;

		public void Debug (string message)
		{
			Write ("DEBUG", message, null);
		}

		public void Info (string message, bool force = false)
		{
			Write ("INFO", message, null);
		}

		public void Error (string message, Exception ex = null)
		{
			Write ("ERROR", message, ex);
		}

		void Write (string level, string message, Exception ex)
		{
			string line = string.Format ("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, level, message, ex == null ? "" : " " + ex);
			var output = Output;
			if (output != null)
				output (line);
			if (!LogConfig.IsLogActivated)
				return;
			try {
				File.AppendAllText (Path.Combine (Option.UserCustomerConfigFolder, Option.CurrentIDE + ".log"), line + Environment.NewLine);
			} catch (IOException) {
			}
		}
	}
}
