using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DorreNix.Model.ViewModel;
using DorreNix.Projects;

namespace DorreNix.Model.Visiter
{
	public static partial class GameProjectVisiter
	{
		static readonly ConditionalWeakTable<Project, HashSet<string>> names = new ConditionalWeakTable<Project, HashSet<string>> ();

		/// <summary>
		/// A 3D scene's root element is "Scene3D".
		/// </summary>
		public static bool Is3DProject (Project project)
		{
			return project != null && project.ContentType == "Scene3D";
		}

		/// <summary>
		/// The animation settings kept in the scene's root; null when the root is no canvas.
		/// </summary>
		public static TimelineAction GetCurrentTimelineAction (Project project)
		{
			return (GetRootNode (project) as CanvasObject)?.TimelineAction;
		}

		/// <summary>
		/// The names in use in the scene: those of its nodes when first asked for, then kept by
		/// AddName and RemoveName.
		/// </summary>
		static HashSet<string> Names (Project project)
		{
			return names.GetValue (project, p => new HashSet<string> (All (GetRootNode (p)).Select (n => n.Name)));
		}

		internal static IEnumerable<AbstractNodeObject> All (AbstractNodeObject node)
		{
			return node == null ? Enumerable.Empty<AbstractNodeObject> () : new[] { node }.Concat (node.Children.SelectMany (All));
		}

		/// <summary>
		/// A new name not yet in use: the node's kind and a number, e.g. Sprite_2.
		/// </summary>
		public static string CreateObjectName (Project project, VisualObject node)
		{
			string kind = node.GetType ().Name;
			if (kind.EndsWith ("Object"))
				kind = kind.Substring (0, kind.Length - "Object".Length);
			int number = 1;
			while (Names (project).Contains (kind + "_" + number))
				number++;
			AddName (project, kind + "_" + number);
			return kind + "_" + number;
		}

		/// <summary>
		/// A name may hold letters, digits and underscores only and must not be in use in the scene.
		/// </summary>
		public static bool IsObjectNameStandardized (Project project, string name)
		{
			return !string.IsNullOrWhiteSpace (name) && !Gtk.RegexModel.HasSpecialCharacter (name) && !Names (project).Contains (name);
		}

		public static void AddName (Project project, string name)
		{
			Names (project).Add (name);
		}

		public static void RemoveName (Project project, string name)
		{
			Names (project).Remove (name);
		}
	}
}
