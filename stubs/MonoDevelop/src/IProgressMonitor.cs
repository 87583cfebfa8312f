// Stand-in for MonoDevelop.Core.IProgressMonitor (MonoDevelop IDE platform): the members this program calls.
using System;
using System.IO;

namespace MonoDevelop.Core
{
	public interface IProgressMonitor : IDisposable
	{
		TextWriter Log { get; }
		IAsyncOperation AsyncOperation { get; }
		void BeginTask (string name, int totalWork);
		void Step (int work);
		void EndTask ();
		void ReportError (string message, Exception ex);
	}

	public interface IAsyncOperation
	{
		bool Success { get; }
	}
}
