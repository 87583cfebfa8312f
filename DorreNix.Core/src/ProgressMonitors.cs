/*
 * Reports long operations on the console. Task names go to standard output, indented two spaces
 * for each open task when asked, and errors go to standard error. Once an error is reported,
 * Success stays false.
 */
using System;
using System.IO;
using MonoDevelop.Core;

namespace DorreNix.Core
{
	public static partial class Services
	{
		public static class ProgressMonitors
		{
			public static IProgressMonitor GetConsoleProgressMonitor (bool indent, bool showTasks)
			{
				return new ConsoleProgressMonitor (indent, showTasks);
			}
		}
	}

	/// <summary>
	/// Writes the log and errors to the console; a reported error makes the operation fail.
	/// </summary>
	public class ConsoleProgressMonitor : IProgressMonitor, IAsyncOperation
	{
		readonly bool indent, showTasks;
		/// <summary>
		/// Counts the tasks begun and not yet ended, so BeginTask and EndTask must come in pairs
		/// for the indent to stay right.
		/// </summary>
		int depth;

		public ConsoleProgressMonitor (bool indent, bool showTasks)
		{
			this.indent = indent;
			this.showTasks = showTasks;
			Success = true;
		}

		public TextWriter Log {
			get { return Console.Out; }
		}

		public IAsyncOperation AsyncOperation {
			get { return this; }
		}

		public bool Success { get; private set; }

		public void BeginTask (string name, int totalWork)
		{
			// The name is printed before depth rises, so a top-level task gets no indent and a
			// task begun inside it gets two spaces.
			if (showTasks)
				Console.WriteLine ((indent ? new string (' ', depth * 2) : "") + name);
			depth++;
		}

		public void Step (int work)
		{
		}

		public void EndTask ()
		{
			depth--;
		}

		public void ReportError (string message, Exception ex)
		{
			Success = false;
			Console.Error.WriteLine (ex == null ? message : message + ": " + ex.Message);
		}

		public void Dispose ()
		{
		}
	}
}
