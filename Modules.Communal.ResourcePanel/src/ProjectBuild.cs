/*
 * Chooses the expand icons that the resource panel shows for project nodes. ProjectBuild handles
 * Project data and picks an image named after the project's content type, loading each image once
 * into a cache shared by all instances. UnknowProjectBuild handles UnknowProject data with one
 * fixed image and hands node building to BuildNode instead of its base's OnBuildNode.
 */
using System;
using DorreNix.Projects;
using System.Collections.Generic;
using DorreNix.Projects.Util;
using Xwt.Drawing;
using Gtk;


namespace Modules.Communal.ResourcePanel
{
	[ResourcePanelExtension (typeof(ProjectBuild))]
	public class ProjectBuild : ResourceFileBuild
	{
		public override Type NodeDataType {
			get {
				return typeof(Project);
			}
		}

		/// <summary>
		/// Static and keyed by content type, so one loaded image per key serves every ProjectBuild
		/// instance.
		/// </summary>
		static Dictionary<string, Image> iconCache = new Dictionary<string, Image> ();

		protected override IconInfo GetIcon (object dataObject)
		{
			IconInfo iconInfo = new IconInfo ();
			Project project = dataObject as Project;
			// Data that is not a Project gets an IconInfo with no ExpandIcon set.
			if (project == null) {
				return iconInfo;
			}
			// A blank or whitespace content type falls back to "Scene", giving "Scene.png"; a
			// content type of "Audio" would give "Audio.png".
			string key = string.IsNullOrWhiteSpace (project.ContentType) ? "Scene" : project.ContentType;
			string path = StaticVariable.GetResourceID (key + ".png");
			if (!iconCache.ContainsKey (key)) {
				iconCache.Add (key, ImageIcon.GetIcon (path));
			}
			iconInfo.ExpandIcon = iconCache [key];
			return iconInfo;
		}
	}

	[ResourcePanelExtension (typeof(UnknowProjectBuild))]
	class UnknowProjectBuild : ProjectFileBuild
	{
		public override Type NodeDataType {
			get {
				return typeof(UnknowProject);
			}
		}

		static readonly Image expandIcon = ImageIcon.GetIcon (StaticVariable.GetResourceID ("Other.png"));

		protected override IconInfo GetIcon (object dataObject)
		{
			return new IconInfo () {
				ExpandIcon = expandIcon,
			};
		}

		protected override void OnBuildNode (ITreeBuild treeBuilder, object dataObject, NodeInfo nodeInfo)
		{
			BuildNode (treeBuilder, dataObject, nodeInfo);
		}
	}
}
