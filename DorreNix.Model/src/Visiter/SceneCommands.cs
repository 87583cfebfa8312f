using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DorreNix.Core;
using DorreNix.Core.Commands;
using DorreNix.Model.Event;
using DorreNix.Model.ViewModel;
using DorreNix.Projects;
using DorreNix.UndoManager;
using MonoDevelop.Components.Commands;

namespace DorreNix.Model.Visiter
{
	/// <summary>
	/// The editor's commands on the active scene, a global command handler of its main window: Save,
	/// and the delete, copy, cut and paste of nodes that the pads ask for by their events. Each change
	/// of the node tree is one undo step and marks the document dirty; the pads follow the tree's
	/// collection events.
	/// </summary>
	public class SceneCommands
	{
		List<XElement> copies = new List<XElement> ();

		public SceneCommands ()
		{
			Services.EventsService.GetEvent<DeleteVisualObjectsEvent> ().Subscribe (objects => Change ("Delete", () => Delete (objects)));
			Services.EventsService.GetEvent<CopyVisualObjectsEvent> ().Subscribe (Copy);
			Services.EventsService.GetEvent<CutVisualObjectsEvent> ().Subscribe (objects => Change ("Cut", () => {
				Copy (objects);
				Delete (objects);
			}));
			Services.EventsService.GetEvent<PasteVisualObjectsEvent> ().Subscribe (payload => Change ("Paste", Paste));
		}

		static Project Project {
			get { return Services.Workbench.ActiveDocument.Project; }
		}

		[CommandHandler (CmdEnum.Save)]
		void OnSave ()
		{
			GameProjectVisiter.Save (Project);
			Services.Workbench.ActiveDocument.IsDirty = false;
		}

		[CommandUpdateHandler (CmdEnum.Save)]
		void OnSaveUpdate (CommandInfo info)
		{
			info.Enabled = Services.Workbench.ActiveDocument != null;
		}

		/// <summary>
		/// The nodes among the objects, leaving out the scene's root.
		/// </summary>
		static List<AbstractNodeObject> Nodes (IEnumerable<VisualObject> objects)
		{
			return objects.OfType<AbstractNodeObject> ().Where (n => n.Parent != null).ToList ();
		}

		void Copy (IReadOnlyList<VisualObject> objects)
		{
			copies = Nodes (objects).Select (n => n.ToXElement ()).ToList ();
		}

		static void Change (string name, Action change)
		{
			using (CompositeTask.Run (name))
				change ();
			Services.Workbench.ActiveDocument.IsDirty = true;
		}

		/// <summary>
		/// The nodes leave the selection too, so that the pads no longer show them.
		/// </summary>
		static void Delete (IEnumerable<VisualObject> objects)
		{
			foreach (AbstractNodeObject node in Nodes (objects))
				AddOrRemove (node, node.Parent, false);
			var none = new VisualObject[0];
			Services.EventsService.GetEvent<SelectedVisualObjectsChangeEvent> ().Publish (new SelectedVisualObjectsChangeEventArgs (none, none));
		}

		/// <summary>
		/// The copies go under the selected node's parent, or the root; a copied name in use is
		/// replaced by a new one.
		/// </summary>
		void Paste ()
		{
			AbstractNodeObject root = GameProjectVisiter.GetRootNode (Project);
			AbstractNodeObject parent = Nodes (GameProjectVisiter.All (root).Where (n => n.IsSelected)).FirstOrDefault ()?.Parent ?? root;
			foreach (XElement copy in copies) {
				AbstractNodeObject node = AbstractNodeObject.Load (copy);
				foreach (AbstractNodeObject named in GameProjectVisiter.All (node))
					if (!GameProjectVisiter.IsObjectNameStandardized (Project, named.Name))
						named.Name = GameProjectVisiter.CreateObjectName (Project, named);
				AddOrRemove (node, parent, true);
			}
		}

		/// <summary>
		/// Adds the node at the parent's end or removes it, as a task of the undo history; the scene's
		/// names follow.
		/// </summary>
		static void AddOrRemove (AbstractNodeObject node, AbstractNodeObject parent, bool add)
		{
			Project project = Project;
			int index = add ? parent.Children.Count : parent.Children.IndexOf (node);
			Action insert = () => {
				parent.Children.Insert (index, node);
				foreach (AbstractNodeObject named in GameProjectVisiter.All (node))
					GameProjectVisiter.AddName (project, named.Name);
			};
			Action remove = () => {
				parent.Children.Remove (node);
				foreach (AbstractNodeObject named in GameProjectVisiter.All (node))
					GameProjectVisiter.RemoveName (project, named.Name);
			};
			(add ? insert : remove) ();
			TimelineUndoManager.Instance.Record (parent, add ? remove : insert, add ? insert : remove);
		}
	}
}
