using System;
using MonoDevelop.Core;

namespace DorreNix.Core
{
	public static partial class Services
	{
		public static partial class ProjectsService
		{
			/// <summary>
			/// Renaming a copied sample's solution comes with issue "Launcher Samples, Tutorials,
			/// Tools and Downloads tabs".
			/// </summary>
			public static void ChangeSolutionName (IProgressMonitor monitor, string solutionPath, string oldName, string newName)
			{
				throw new NotImplementedException ("Renaming a sample's solution comes with issue \"Launcher Samples, Tutorials, Tools and Downloads tabs\".");
			}
		}
	}
}
