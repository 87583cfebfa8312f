using System;

namespace DorreNix.Core.ProjectsOperations
{
	/// <summary>
	/// Tells that the current project (scene) changed.
	/// </summary>
	public class ProjectEventArgs : EventArgs
	{
	}
}
