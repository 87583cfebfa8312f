/*
 * Supplies the expand icon for file nodes in the resource panel, with one builder class per file
 * data type. Each class loads its image once into a static readonly field when the type is
 * initialized. Each GetIcon override returns a new IconInfo holding its own class's image,
 * whatever the data object. Node building in every class passes straight to the base
 * implementation.
 */
using System;
using DorreNix.Projects;
using DorreNix.Projects.Util;
using Xwt.Drawing;
using Gtk;


namespace Modules.Communal.ResourcePanel
{
	[ResourcePanelExtension(typeof(ProjectFileBuild))]
	class ProjectFileBuild : ResourceFileBuild
	{
		public override Type NodeDataType
		{
			get { return typeof(ProjectFile); }
		}
		static readonly Image expandIcon = ImageIcon.GetIcon (StaticVariable.GetResourceID ("file.png"));

		protected override IconInfo GetIcon (object dataObject)
		{
			// The data object is not inspected, so every node handled here gets the same icon.
			return new IconInfo () {
				ExpandIcon = expandIcon,
			};
		}
        protected override void OnBuildNode(ITreeBuild treeBuilder, object dataObject, NodeInfo nodeInfo)
        {
            base.OnBuildNode(treeBuilder, dataObject, nodeInfo);
        }
	}

	[ResourcePanelExtension(typeof(GameProjectFileBuild))]
	class GameProjectFileBuild : ProjectFileBuild
	{
		public override Type NodeDataType {
			get {
				return typeof(GameProjectFile);
			}
		}
		
		/// <summary>
		/// Hides the ProjectFileBuild field of the same name; this class's GetIcon reads this
		/// field.
		/// </summary>
		static readonly Image expandIcon = ImageIcon.GetIcon (StaticVariable.GetResourceID ("Images.commonFile.png"));
		
		protected override IconInfo GetIcon (object dataObject)
		{
			return new IconInfo () {
				ExpandIcon = expandIcon,
			};
		}
        protected override void OnBuildNode(ITreeBuild treeBuilder, object dataObject, NodeInfo nodeInfo)
        {
            // Forwards to ProjectFileBuild.OnBuildNode, which in turn forwards to
            // ResourceFileBuild.
            base.OnBuildNode(treeBuilder, dataObject, nodeInfo);
        }
	}

	[ResourcePanelExtension(typeof(PlistProjectFileBuild))]
	class PlistProjectFileBuild : ProjectFileBuild
	{
		public override Type NodeDataType {
			get {
				return typeof(ProjectFile);
			}
		}
		
		static readonly Image expandIcon = ImageIcon.GetIcon (StaticVariable.GetResourceID ("csi.png"));

		protected override IconInfo GetIcon (object dataObject)
		{
			return new IconInfo () {
				ExpandIcon = expandIcon,
			};
		}

		protected override void OnBuildNode (ITreeBuild treeBuilder, object dataObject, NodeInfo nodeInfo)
		{
			base.OnBuildNode (treeBuilder, dataObject, nodeInfo);
		}
	}
}
