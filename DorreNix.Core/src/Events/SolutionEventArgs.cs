using System;
using DorreNix.Projects;

namespace DorreNix.Core.Events
{
	public class SolutionEventArgs : EventArgs
	{
		public SolutionEventArgs (Solution solution)
		{
			Solution = solution;
		}

		/// <summary>
		/// The solution now selected; null when it was closed.
		/// </summary>
		public Solution Solution { get; private set; }
	}
}
