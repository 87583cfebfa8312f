using DorreNix.Projects;

namespace DorreNix.Core
{
	public static partial class Services
	{
		public static partial class ProjectOperations
		{
			/// <summary>
			/// Writes a solution without scenes, path/name/name.ccs (ProjectsService.CreateSolution).
			/// </summary>
			public static Solution CreateNewSolution (string path, string name)
			{
				return ProjectsService.CreateSolution (path, name);
			}
		}
	}
}

namespace DorreNix.Projects
{
	public partial class Solution
	{
		/// <summary>
		/// Values the parts keep with the solution while it is open.
		/// </summary>
		public MonoDevelop.Core.PropertyBag UserProperties { get; } = new MonoDevelop.Core.PropertyBag ();
	}
}
