using DorreNix.Core;

namespace Modules.Communal.ProjectSetting
{
	/// <summary>
	/// Default packaging parameters of a solution that has none yet.
	/// </summary>
	public static class ProjectSettingHelper
	{
		/// <summary>
		/// "org.solnoria." and the solution's name, as New Project proposes it.
		/// </summary>
		public static string GetDefaultPackageName ()
		{
			var solution = Services.ProjectOperations.CurrentSelectedSolution;
			return "org.solnoria." + (solution == null ? "game" : solution.Name);
		}

		public static string GetDefaultAndroidVersion ()
		{
			return "android-19";
		}

		public static string GetDefaultFrameworkVersion ()
		{
			return DorreNix.Basic.Option.EditorVersion;
		}

		public static string GetDefaultiOSTarget ()
		{
			return "8.0";
		}

		public static string GetDefaultiOSBundleID ()
		{
			return GetDefaultPackageName ();
		}
	}
}
