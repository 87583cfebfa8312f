using DorreNix.Projects;

namespace DorreNix.Model.Visiter
{
	public static partial class GameProjectVisiter
	{
		/// <summary>
		/// What the scene file holds, a NodeType name ("Scene", "Layer", ...); null without a scene.
		/// </summary>
		public static string GetProjectType (Project project)
		{
			return project == null ? null : project.ContentType;
		}
	}
}
