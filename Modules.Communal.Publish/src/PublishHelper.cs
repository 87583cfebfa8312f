using System.IO;
using DorreNix.Projects;
using static DorreNix.Core.Services;

namespace Modules.Communal.Publish
{
	/// <summary>
	/// Which publish targets the current solution has: an engine project keeps the Code IDE's
	/// project file (.project), the Visual Studio project (proj.win32) and the Xcode project
	/// (proj.ios_mac) in its folder.
	/// </summary>
	public static class PublishHelper
	{
		public static bool CanPublishToSolnoriaCodeIDE ()
		{
			return File.Exists (InSolutionFolder (".project"));
		}

		public static bool CanPublishToVS ()
		{
			return Directory.Exists (InSolutionFolder ("proj.win32"));
		}

		public static bool CanPublishToXcode ()
		{
			return Directory.Exists (InSolutionFolder ("proj.ios_mac"));
		}

		static string InSolutionFolder (string name)
		{
			Solution solution = ProjectOperations.CurrentSelectedSolution;
			return solution == null ? name : Path.Combine (solution.BaseDirectory, name);
		}
	}
}
