using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DorreNix.Model.Interface;

namespace DorreNix.Model.ViewModel
{
	public class FrameChangeTimelineRenderArgs : EventArgs
	{
		public bool IsUnRedoing { get; set; }
		public bool IncludeEasingPanel { get; set; }
	}

	/// <summary>
	/// The key frames of one property of a node, ordered by index. Between a frame with Tween set
	/// and the next frame the value moves along the frame's easing curve; elsewhere it holds the
	/// value of the frame before.
	/// </summary>
	public class Timeline : ITimeline
	{
		/// <summary>
		/// Where the last look-up found its frame, so that playing forward finds the next one at once.
		/// </summary>
		public class SearchState
		{
			internal int Position;

			public void ClearSearchState ()
			{
				Position = 0;
			}
		}

		public Timeline (AbstractNodeObject node, PropertyInfo propertyInfo)
		{
			Node = node;
			PropertyInfo = propertyInfo;
			Frames = new FrameCollection (this);
		}

		public AbstractNodeObject Node { get; private set; }
		public PropertyInfo PropertyInfo { get; private set; }
		public FrameCollection Frames { get; private set; }
		public SearchState LastSearch { get; } = new SearchState ();

		/// <summary>
		/// Raised when undo or redo has changed a frame, for the views to redraw.
		/// </summary>
		public event EventHandler<FrameChangeTimelineRenderArgs> TimelineChangeRenderEvent;

		internal void RaiseRender (bool includeEasing)
		{
			TimelineChangeRenderEvent?.Invoke (this, new FrameChangeTimelineRenderArgs { IsUnRedoing = true, IncludeEasingPanel = includeEasing });
		}

		/// <summary>
		/// The frame at the index; with create, a missing one is made holding the node's current value.
		/// </summary>
		public Frame GetTimelineFrameAtIndex (int index, bool create)
		{
			Frame frame = Frames.FirstOrDefault (f => f.FrameIndex == index);
			if (frame == null && create) {
				frame = new Frame (index, FrameTypeManager.CloneValue (PropertyInfo.GetValue (Node)));
				Frames.Add (frame);
			}
			return frame;
		}

		/// <summary>
		/// The property's value at the index (before the first frame, the first frame's); null
		/// without frames.
		/// </summary>
		public object GetValueAt (int index)
		{
			if (Frames.Count == 0)
				return null;
			int i = LastSearch.Position < Frames.Count && Frames [LastSearch.Position].FrameIndex <= index ? LastSearch.Position : 0;
			if (Frames [i].FrameIndex > index)
				return FrameTypeManager.CloneValue (Frames [0].Value);
			while (i + 1 < Frames.Count && Frames [i + 1].FrameIndex <= index)
				i++;
			LastSearch.Position = i;
			Frame frame = Frames [i];
			if (!frame.Tween || i + 1 == Frames.Count || frame.FrameIndex == index)
				return FrameTypeManager.CloneValue (frame.Value);
			Frame next = Frames [i + 1];
			float t = (float)(index - frame.FrameIndex) / (next.FrameIndex - frame.FrameIndex);
			return FrameTypeManager.Instance.Interpolate (frame.Value, next.Value, frame.EasingData.Ease (t));
		}

		public XElement ToXElement ()
		{
			return new XElement ("Timeline", new XAttribute ("Property", PropertyInfo.Name),
				Frames.Select (f => f.ToXElement ()));
		}

		/// <summary>
		/// A timeline of the file; null when the node has no such animatable property.
		/// </summary>
		public static Timeline FromXElement (AbstractNodeObject node, XElement element)
		{
			PropertyInfo property = node.GetType ().GetProperty ((string)element.Attribute ("Property") ?? "");
			if (!FrameTypeManager.Instance.CanCreateFrame (property))
				return null;
			var timeline = new Timeline (node, property);
			foreach (XElement frame in element.Elements ("Frame"))
				timeline.Frames.Add (Frame.FromXElement (property.PropertyType, frame));
			return timeline;
		}
	}

	/// <summary>
	/// The frames of a row, kept ordered by index. Adding and removing a timeline's frames can be
	/// undone.
	/// </summary>
	public class FrameCollection : ObservableCollection<Frame>
	{
		readonly Timeline timeline;

		public FrameCollection (Timeline timeline)
		{
			this.timeline = timeline;
		}

		protected override void InsertItem (int index, Frame item)
		{
			if (timeline != null) {
				index = this.Count (f => f.FrameIndex <= item.FrameIndex);
				item.Timeline = timeline;
				timeline.LastSearch.ClearSearchState ();
				TimelineUndoManager.Instance.Record (timeline.Node, () => Remove (item), () => Add (item), timeline);
			}
			base.InsertItem (index, item);
		}

		protected override void RemoveItem (int index)
		{
			Frame item = this [index];
			if (timeline != null) {
				timeline.LastSearch.ClearSearchState ();
				TimelineUndoManager.Instance.Record (timeline.Node, () => Add (item), () => Remove (item), timeline);
			}
			base.RemoveItem (index);
		}

		/// <summary>
		/// Puts a frame whose index changed back in order; the move is raised also when the order
		/// stays, so that listeners see the new index.
		/// </summary>
		internal void Reorder (Frame item)
		{
			int from = IndexOf (item);
			if (from < 0)
				return;
			int to = this.Count (f => f != item && (f.FrameIndex < item.FrameIndex || f.FrameIndex == item.FrameIndex && IndexOf (f) < from));
			MoveItem (from, to);
			timeline.LastSearch.ClearSearchState ();
		}
	}
}
