using System;
using DorreNix.Basic;

namespace Modules.Communal.SolnoriaAdapter
{
	public class OutputEventArgs : EventArgs
	{
		public OutputEventArgs (string outputInfo)
		{
			OutputInfo = outputInfo;
		}

		public string OutputInfo { get; private set; }
	}

	/// <summary>
	/// The state of a long job that runs on another thread: the job calls Start, Output and End;
	/// a window polls the flags, shows the output and may ask it to Cancel.
	/// </summary>
	public class SolnoriaMonitor
	{
		readonly bool logOutput;
		bool hasEnded;

		/// <param name="logOutput">Also write each output line to the program's log.</param>
		public SolnoriaMonitor (bool logOutput)
		{
			this.logOutput = logOutput;
		}

		public event EventHandler<OutputEventArgs> OutputUpdated;

		public bool HasStarted { get; private set; }

		public bool IsCreating {
			get { return HasStarted && !hasEnded; }
		}

		public bool IsSuccessed { get; private set; }

		/// <summary>
		/// Set by Cancel; the job reads it and stops as soon as it can.
		/// </summary>
		public bool IsCancelled { get; private set; }

		public void Cancel ()
		{
			IsCancelled = true;
		}

		public void Start ()
		{
			HasStarted = true;
		}

		public void Output (string text)
		{
			if (logOutput)
				LogConfig.Logger.Info (text, true);
			var updated = OutputUpdated;
			if (updated != null)
				updated (this, new OutputEventArgs (text));
		}

		public void End (bool success)
		{
			IsSuccessed = success && !IsCancelled;
			hasEnded = true;
		}
	}
}
