/*
 * Loads a solution file and publishes the current solution into a folder. OpenSolution makes the
 * loaded solution current; on a load error it reports to the monitor and returns null. Publish
 * writes each scene through the solution's serializer and then copies the resources that the
 * publish type selects. It steps the monitor once per file, and the total work is the scene count
 * plus the resource count.
 */
using System;
using System.IO;
using System.Linq;
using DorreNix.Projects;
using MonoDevelop.Core;

namespace DorreNix.Core
{
	public static partial class Services
	{
		public static partial class ProjectOperations
		{
			public static Solution CurrentSelectedSolution {
				get { return ProjectsService.CurrentSolution; }
			}

			public static Solution OpenSolution (IProgressMonitor monitor, string fileName)
			{
				try {
					monitor.BeginTask ("Opening " + fileName, 1);
					// The solution becomes current only if Load returns, so after a failed load
					// the previous current solution stays.
					ProjectsService.CurrentSolution = Solution.Load (fileName);
					return ProjectsService.CurrentSolution;
				} catch (Exception ex) {
					monitor.ReportError ("Could not open " + fileName, ex);
					return null;
				} finally {
					monitor.EndTask ();
				}
			}

			/// <summary>
			/// Writes each scene of the current solution through its serializer, and beside them the
			/// resources that the publish type asks for, keeping their paths under the resource folder.
			/// </summary>
			public static void Publish (IProgressMonitor monitor, PublishInfo info)
			{
				Solution solution = CurrentSelectedSolution;
				// An id that matches no serializer, including null or empty, gets the manager's
				// default, the first in its list (CSB).
				IGameFileSerializer serializer = ProjectsService.SerializeManager.GetSerializer (solution.Config.CustomSerializer);
				FilePath resources = solution.ResourceDirectory;
				var files = Enumerable.Empty<string> ();
				// Whole copies every file under the resource folder except .csd and .csi scenes,
				// which go through the serializer instead. ReferenceResources copies only the
				// files that the scenes' attributes name. Small, or Whole without a resource
				// folder, copies nothing.
				if (info.Type == PublishType.Whole && Directory.Exists (resources))
					files = Directory.GetFiles (resources, "*", SearchOption.AllDirectories).Where (f => !IsProjectFile (f));
				else if (info.Type == PublishType.ReferenceResources)
					files = solution.Projects.SelectMany (p => p.GetReferencedResources ()).Distinct ();
				// The query is run once, so the work total below and the copy loop see the same
				// files.
				var resourceList = files.ToList ();
				monitor.BeginTask ("Publishing " + solution.Name, solution.Projects.Count + resourceList.Count);
				try {
					foreach (Project project in solution.Projects) {
						// The scene keeps its path under the resource folder and takes the
						// serializer's extension, so resources/ui/Main.csd becomes ui/Main.csb
						// under the publish folder with the default serializer.
						string target = Path.ChangeExtension (Path.Combine (info.PublishDirectory, project.FileName.ToRelative (resources)), serializer.Extension);
						Directory.CreateDirectory (Path.GetDirectoryName (target));
						using (var stream = File.Create (target))
							serializer.Serialize (project.Load (), stream);
						monitor.Log.WriteLine (target);
						monitor.Step (1);
					}
					foreach (string file in resourceList) {
						string target = Path.Combine (info.PublishDirectory, new FilePath (file).ToRelative (resources));
						Directory.CreateDirectory (Path.GetDirectoryName (target));
						File.Copy (file, target, true);
						monitor.Log.WriteLine (target);
						monitor.Step (1);
					}
				} catch (Exception ex) {
					// The first failing file stops the run, and the files written before it stay
					// in the publish folder.
					monitor.ReportError ("Publish failed", ex);
				} finally {
					monitor.EndTask ();
				}
			}

			static bool IsProjectFile (string file)
			{
				// The extension is lower-cased, so .CSD is skipped too.
				string ext = Path.GetExtension (file).ToLower ();
				return ext == ".csd" || ext == ".csi";
			}
		}
	}
}
