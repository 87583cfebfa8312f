using System.Runtime.CompilerServices;
using System.Xml.Linq;
using DorreNix.Model.ViewModel;
using DorreNix.Projects;

namespace DorreNix.Model.Visiter
{
	/// <summary>
	/// The node trees of the open scenes: each scene file is read once, and its tree is shared by
	/// the pads that show and edit it.
	/// </summary>
	public static partial class GameProjectVisiter
	{
		static readonly ConditionalWeakTable<Project, AbstractNodeObject> roots = new ConditionalWeakTable<Project, AbstractNodeObject> ();

		/// <summary>
		/// The root of the scene's node tree; null without a scene.
		/// </summary>
		public static AbstractNodeObject GetRootNode (Project project)
		{
			if (project == null)
				return null;
			return roots.GetValue (project, p => AbstractNodeObject.Load (p.Load ().Root));
		}

		/// <summary>
		/// Writes the scene's node tree to its file.
		/// </summary>
		public static void Save (Project project)
		{
			new XDocument (GetRootNode (project).ToXElement ()).Save (project.FileName);
		}
	}
}
