using System;
using DorreNix.Model.ViewModel;
using Gtk;

namespace Modules.Animation.Model
{
	/// <summary>
	/// The columns of the tree store.
	/// </summary>
	public enum StructColNumber
	{
		Instance = 0
	}

	/// <summary>
	/// The rows of the animation pad: a node's timelines, then its child nodes, under each node.
	/// The object tree and the timeline panel both show Filter, which hides the timeline rows of a
	/// node whose IsExpanded is off. Adding and removing rows is bracketed by Before/End events.
	/// </summary>
	public class StructTreeModel : TreeStore
	{
		public static StructTreeModel Instance { get; } = new StructTreeModel ();

		StructTreeModel () : base (typeof (object))
		{
			Filter = new TreeModelFilter (this, null);
			Filter.VisibleFunc = (model, iter) => {
				var timeline = model.GetValue (iter, (int)StructColNumber.Instance) as Timeline;
				return timeline == null || timeline.Node.IsExpanded;
			};
		}

		public TreeModelFilter Filter { get; private set; }

		public event EventHandler BeforeAddItem;
		public event EventHandler EndAddItem;
		public event EventHandler BeforeRemoveItem;
		public event EventHandler EndRemoveItem;

		public new TreeIter AppendValues (params object[] values)
		{
			BeforeAddItem?.Invoke (this, EventArgs.Empty);
			TreeIter iter = base.AppendValues (values);
			EndAddItem?.Invoke (this, EventArgs.Empty);
			return iter;
		}

		public new TreeIter InsertWithValues (TreeIter parent, int position, params object[] values)
		{
			BeforeAddItem?.Invoke (this, EventArgs.Empty);
			TreeIter iter = base.InsertWithValues (parent, position, values);
			EndAddItem?.Invoke (this, EventArgs.Empty);
			return iter;
		}

		public new bool Remove (ref TreeIter iter)
		{
			BeforeRemoveItem?.Invoke (this, EventArgs.Empty);
			bool result = base.Remove (ref iter);
			EndRemoveItem?.Invoke (this, EventArgs.Empty);
			return result;
		}

		/// <summary>
		/// The row of the item in the store; TreeIter.Zero when it has none.
		/// </summary>
		public TreeIter GetItemIter (object item)
		{
			TreeIter found = TreeIter.Zero;
			Foreach ((model, path, iter) => {
				if (model.GetValue (iter, (int)StructColNumber.Instance) != item)
					return false;
				found = iter;
				return true;
			});
			return found;
		}

		/// <summary>
		/// The item's path in the store; null when it has no row.
		/// </summary>
		public TreePath GetItemPath (object item)
		{
			TreeIter iter = GetItemIter (item);
			return iter.Equals (TreeIter.Zero) ? null : GetPath (iter);
		}

		/// <summary>
		/// The item's path in Filter; null when its row is missing or hidden.
		/// </summary>
		public TreePath GetItemFilteredPath (object item)
		{
			TreePath path = GetItemPath (item);
			return path == null ? null : Filter.ConvertChildPathToPath (path);
		}
	}
}
