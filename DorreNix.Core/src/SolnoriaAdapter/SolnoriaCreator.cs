using System;
using System.IO;
using System.Linq;
using DorreNix.Basic;
using DorreNix.Projects;
using static DorreNix.Core.Services;

namespace Modules.Communal.SolnoriaAdapter
{
	/// <summary>
	/// Creates engine projects from the engine's templates. A template is a project named
	/// HelloSolnoria with the package name org.solnoria.hellosolnoria: its editor solution
	/// (HelloSolnoria.ccs, default scene resources/MainScene.csd), its code and its build files.
	/// </summary>
	public class SolnoriaCreator
	{
		const string TemplateName = "HelloSolnoria";
		const string TemplatePackage = "org.solnoria.hellosolnoria";
		const string AndroidAbi = "APP_ABI := armeabi-v7a";

		/// <summary>
		/// Copies the template of the chosen language into the project's folder, putting the
		/// project's name and package name in place of the template's in file names and texts;
		/// with UseSource the engine's sources go to its folder "solnoria", without UseCodeIDE the
		/// Code IDE's ".project" file is left out, and UseX86 adds x86 to the Android build. Reports
		/// each file through the monitor. A cancelled or failed run removes the folder it created.
		/// </summary>
		public void CreateSolnoriaSolution (CreateParams prms, SolnoriaMonitor monitor)
		{
			monitor.Start ();
			string target = prms.ProjectPath;
			bool created = !Directory.Exists (target), success = false;
			try {
				string template = prms.EngineInfo.GetTemplatePath (prms.Language);
				monitor.Output (string.Format ("Creating {0} in {1} from {2}", prms.ProjName, target, template));
				if (!Directory.Exists (template))
					throw new DirectoryNotFoundException ("The engine has no " + prms.Language + " template");
				Directory.CreateDirectory (target);
				int count = Copy (template, target, prms, monitor);
				if (prms.UseSource && !monitor.IsCancelled)
					count += Copy (Path.Combine (prms.EngineInfo.RootPath, "sources"), Path.Combine (target, "solnoria"), prms, monitor);
				success = !monitor.IsCancelled;
				monitor.Output (success ? string.Format ("{0} files created", count) : "Cancelled");
			} catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
				monitor.Output (ex.Message);
			}
			if (!success && created && Directory.Exists (target))
				Directory.Delete (target, true);
			monitor.End (success);
		}

		static int Copy (string source, string target, CreateParams prms, SolnoriaMonitor monitor)
		{
			int count = 0;
			foreach (string file in Directory.GetFiles (source, "*", SearchOption.AllDirectories)) {
				if (monitor.IsCancelled)
					break;
				string relative = file.Substring (source.Length).TrimStart (Path.DirectorySeparatorChar);
				if (!prms.UseCodeIDE && Path.GetFileName (file) == ".project")
					continue;
				string renamed = relative.Replace (TemplateName, prms.ProjName);
				string dest = Path.Combine (target, renamed);
				Directory.CreateDirectory (Path.GetDirectoryName (dest));
				byte[] bytes = File.ReadAllBytes (file);
				if (bytes.Contains ((byte)0))
					File.WriteAllBytes (dest, bytes);
				else
					File.WriteAllText (dest, Replace (File.ReadAllText (file), prms));
				monitor.Output (relative == renamed ? renamed : relative + " -> " + renamed);
				count++;
			}
			return count;
		}

		static string Replace (string text, CreateParams prms)
		{
			text = text.Replace (TemplatePackage, prms.PackageName ?? TemplatePackage).Replace (TemplateName, prms.ProjName);
			return prms.UseX86 ? text.Replace (AndroidAbi, AndroidAbi + " x86") : text;
		}

		/// <summary>
		/// Records a new project: its solution (or, without one, the .ccs named after the project
		/// in its folder) goes to the top of the recent projects.
		/// </summary>
		public void SaveStatus (CreateParams prms, Solution solution)
		{
			string file = solution != null ? (string)solution.FileName : Path.Combine (prms.ProjectPath, prms.ProjName + ".ccs");
			if (File.Exists (file))
				RecentFileService.AddFile (file);
		}
	}

	public static class LogWrapper
	{
		public static class LogToolService
		{
			public static void LogSolnoriaInfo (string format, params object[] args)
			{
				LogConfig.Logger.Info (string.Format (format, args));
			}
		}
	}
}
