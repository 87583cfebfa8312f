// Stand-in for MonoDevelop.Core.ProgressMonitoring.SimpleProgressMonitor (MonoDevelop IDE platform): a monitor that keeps its log and errors in memory.
using System;
using System.IO;

namespace MonoDevelop.Core.ProgressMonitoring
{
	/// <summary>
	/// Logs task names and errors in memory; a ReportError call turns Success false.
	/// </summary>
	public class SimpleProgressMonitor : IProgressMonitor, IAsyncOperation
	{
		readonly StringWriter log = new StringWriter ();

		public SimpleProgressMonitor ()
		{
			Success = true;
		}

		public TextWriter Log {
			get { return log; }
		}

		public IAsyncOperation AsyncOperation {
			get { return this; }
		}

		public bool Success { get; private set; }

		public void BeginTask (string name, int totalWork)
		{
			log.WriteLine (name);
		}

		public void Step (int work)
		{
		}

		public void EndTask ()
		{
		}

		public void ReportError (string message, Exception ex)
		{
			Success = false;
			log.WriteLine (ex == null ? message : message + ": " + ex.Message);
		}

		public void Dispose ()
		{
		}
	}
}
