using System;
using System.IO;
using DorreNix.Projects;
using MonoDevelop.Core;

namespace DorreNix.Core
{
	public static partial class Services
	{
		public static partial class ProjectsService
		{
			/// <summary>
			/// Gives the solution file at solutionPath (a copy of a sample, already renamed) the new
			/// name in place of the old one; the rest of the file stays as it is. A file that cannot
			/// be read or written is reported to the monitor.
			/// </summary>
			public static void ChangeSolutionName (IProgressMonitor monitor, string solutionPath, string oldName, string newName)
			{
				try {
					var document = System.Xml.Linq.XDocument.Load (solutionPath);
					if ((string)document.Root.Attribute ("Name") == oldName)
						document.Root.SetAttributeValue ("Name", newName);
					document.Save (solutionPath);
				} catch (Exception ex) when (ex is System.IO.IOException || ex is System.Xml.XmlException || ex is UnauthorizedAccessException) {
					monitor.ReportError ("Renaming the solution " + solutionPath + " failed", ex);
				}
			}

			/// <summary>
			/// Writes a solution without scenes, directory/name/name.ccs, and its resource folder.
			/// </summary>
			public static Solution CreateSolution (string directory, string name)
			{
				var solution = new Solution { Name = name, FileName = Path.GetFullPath (Path.Combine (directory, name, name + ".ccs")) };
				Directory.CreateDirectory (solution.ResourceDirectory);
				solution.Save ();
				return solution;
			}
		}

		public static partial class ProjectOperations
		{
			/// <summary>
			/// Adds the default scene, resources/MainScene.csd with an empty scene, to the current
			/// solution, saves both and opens the scene.
			/// </summary>
			public static Project CreateDefalutSceneProject ()
			{
				Solution solution = ProjectsService.CurrentSolution;
				var scene = new Project (solution, solution.ResourceDirectory.Combine ("MainScene.csd"));
				Directory.CreateDirectory (solution.ResourceDirectory);
				File.WriteAllText (scene.FullPath, "<Scene Name=\"MainScene\" />");
				solution.Projects.Add (scene);
				solution.Save ();
				Workbench.OpenDocument (scene);
				return scene;
			}
		}
	}
}

namespace DorreNix.Projects
{
	public partial class Project
	{
		public FilePath FullPath {
			get { return FileName; }
		}
	}
}
