using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace DorreNix.Model.ViewModel
{
	public abstract partial class AbstractNodeObject
	{
		ObservableCollection<Timeline> timelines;
		List<XElement> timelineElements = new List<XElement> ();
		bool isExpanded = true;

		/// <summary>
		/// The timelines of the node's properties, built from the scene file when first asked for.
		/// </summary>
		public ObservableCollection<Timeline> Timelines {
			get {
				if (timelines == null) {
					timelines = new ObservableCollection<Timeline> ();
					foreach (XElement element in timelineElements) {
						Timeline timeline = Timeline.FromXElement (this, element);
						if (timeline != null)
							timelines.Add (timeline);
					}
					timelineElements = null;
				}
				return timelines;
			}
		}

		/// <summary>
		/// Whether the animation pad shows the node's timeline rows.
		/// </summary>
		public bool IsExpanded {
			get { return isExpanded; }
			set {
				if (isExpanded == value)
					return;
				isExpanded = value;
				RaisePropertyChanged ("IsExpanded");
			}
		}

		public bool Visible {
			get { return GetAttribute ("Visible") != "False"; }
			set { SetAttribute ("Visible", value); }
		}

		public override IEnumerable<VisualObject> GetVisualChildren ()
		{
			return Children;
		}

		/// <summary>
		/// One frame per index at which any timeline of the node has a frame, standing for all of them.
		/// </summary>
		public override FrameCollection Frames {
			get {
				var frames = new FrameCollection (null);
				foreach (var group in Timelines.SelectMany (t => t.Frames).GroupBy (f => f.FrameIndex).OrderBy (g => g.Key))
					frames.Add (new HandlerFrame (this, group.ToList ()));
				return frames;
			}
		}

		/// <summary>
		/// Whether a node may be dropped into this one (Into...) or beside it (Before, After): never
		/// into itself or into one of its own descendants.
		/// </summary>
		public virtual bool CanDrop (object item, Gtk.TreeViewDropPosition position, bool copy)
		{
			var node = item as AbstractNodeObject;
			if (node == null)
				return false;
			if (position == Gtk.TreeViewDropPosition.Before || position == Gtk.TreeViewDropPosition.After)
				return Parent != null && Parent.CanDrop (node, Gtk.TreeViewDropPosition.IntoOrAfter, copy);
			for (AbstractNodeObject p = this; p != null; p = p.Parent)
				if (p == node)
					return false;
			return true;
		}

		/// <summary>
		/// A drag over the node: accepted with the action the drag suggests. Args are the drag
		/// context, x, y and time.
		/// </summary>
		public virtual bool DragOver (Gtk.DragMotionArgs e)
		{
			var context = (Gdk.DragContext)e.Args [0];
			Gdk.Drag.Status (context, context.SuggestedAction, (uint)e.Args [3]);
			return true;
		}

		protected List<XElement> TakeElements (string name)
		{
			List<XElement> taken = otherElements.Where (e => e.Name == name).ToList ();
			otherElements.RemoveAll (taken.Contains);
			return taken;
		}

		/// <summary>
		/// Reads the node's lock and its timelines from its element.
		/// </summary>
		protected void ReadAnimation ()
		{
			CanEdit = GetAttribute ("Lock") != "True";
			timelineElements = TakeElements ("Timeline");
		}

		protected void WriteAnimation (XElement element)
		{
			element.SetAttributeValue ("Lock", CanEdit ? null : "True");
			if (timelines == null)
				element.Add (timelineElements);
			else
				element.Add (timelines.Where (t => t.Frames.Count > 0).Select (t => t.ToXElement ()));
		}
	}
}
