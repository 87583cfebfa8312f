using System.Collections.Generic;
using System.Linq;
using DorreNix.Model.Interface;
using DorreNix.Model.ViewModel;
using Gtk;
using Modules.Animation.Model;
using Frame = DorreNix.Model.ViewModel.Frame;

namespace Modules.Animation.Panel
{
	/// <summary>
	/// The chosen block of the timeline panel: rows MinPath..MaxPath (store paths) and frames
	/// MinIndex..MaxIndex; -1 and null when nothing is chosen.
	/// </summary>
	public class ChoosingRect
	{
		public TreePath MinPath { get; set; }
		public TreePath MaxPath { get; set; }
		public int MinIndex { get; set; } = -1;
		public int MaxIndex { get; set; } = -1;

		public void Clear ()
		{
			MinPath = MaxPath = null;
			MinIndex = MaxIndex = -1;
		}
	}

	/// <summary>
	/// Frame selection in the timeline panel with the mouse: a click chooses a cell and the frame
	/// on it, dragging from an empty cell selects the frames of a block of rows and indices, and
	/// dragging a selected frame moves all selected frames (a moved frame replaces one it lands on).
	/// The right button keeps a selection it lands in.
	/// </summary>
	public class ChoosingHandler
	{
		readonly TimelinePanel panel;
		TreePath pressPath;
		int pressIndex;
		bool pressed;
		bool moving;
		int movedBy;

		public ChoosingHandler (TimelinePanel panel)
		{
			this.panel = panel;
		}

		public ChoosingRect ChoosingRect { get; } = new ChoosingRect ();

		static IEnumerable<ITimeline> Rows ()
		{
			var rows = new List<ITimeline> ();
			StructTreeModel.Instance.Foreach ((model, path, iter) => {
				rows.Add (model.GetValue (iter, (int)StructColNumber.Instance) as ITimeline);
				return false;
			});
			return rows.Where (r => r != null);
		}

		/// <summary>
		/// The selected frames of the timelines, in index order.
		/// </summary>
		public List<Frame> SortedSelectedSubFrames {
			get { return Rows ().OfType<Timeline> ().SelectMany (t => t.Frames).Where (f => f.Select).OrderBy (f => f.FrameIndex).ToList (); }
		}

		/// <summary>
		/// The selected frames of every row: those of the timelines, and a node's frame where all
		/// that it stands for are selected.
		/// </summary>
		public IEnumerable<Frame> SelectedFrames {
			get { return Rows ().SelectMany (r => r.Frames).Where (f => f.Select).ToList (); }
		}

		public void Clear ()
		{
			foreach (Frame frame in SortedSelectedSubFrames)
				frame.Select = false;
			ChoosingRect.Clear ();
		}

		public void AddSelectedsFrame (Frame frame)
		{
			frame.Select = true;
		}

		bool CellAt (double x, double y, out TreePath path, out int index)
		{
			index = Panel.TimelineHelper.GetIndexAtPosition ((int)x);
			TreePath filtered;
			panel.GetPathAtPos ((int)x, (int)y, out filtered);
			path = filtered == null ? null : StructTreeModel.Instance.Filter.ConvertPathToChildPath (filtered);
			return path != null;
		}

		static ITimeline RowAt (TreePath path)
		{
			TreeIter iter;
			StructTreeModel.Instance.GetIter (out iter, path);
			return StructTreeModel.Instance.GetValue (iter, (int)StructColNumber.Instance) as ITimeline;
		}

		void Choose (TreePath a, TreePath b, int indexA, int indexB)
		{
			bool aFirst = a.Compare (b) <= 0;
			ChoosingRect.MinPath = aFirst ? a : b;
			ChoosingRect.MaxPath = aFirst ? b : a;
			ChoosingRect.MinIndex = System.Math.Min (indexA, indexB);
			ChoosingRect.MaxIndex = System.Math.Max (indexA, indexB);
		}

		public void OnButtonPressEvent (Gdk.EventButton evnt)
		{
			TreePath path;
			int index;
			bool add = (evnt.State & Gdk.ModifierType.ControlMask) != 0;
			if (!CellAt (evnt.X, evnt.Y, out path, out index)) {
				if (evnt.Button == 1)
					Clear ();
				return;
			}
			Frame frame = RowAt (path).Frames.FirstOrDefault (f => f.FrameIndex == index);
			if (evnt.Button == 1 && frame != null && frame.Select && !add) {
				moving = true;
			} else if (evnt.Button == 1 || frame == null || !frame.Select) {
				if (!add)
					Clear ();
				if (frame != null)
					frame.Select = true;
				Choose (path, path, index, index);
			}
			pressed = evnt.Button == 1;
			pressPath = path;
			pressIndex = index;
			movedBy = 0;
		}

		public void OnMotionNotifyEvent (Gdk.EventMotion evnt)
		{
			TreePath path;
			int index;
			if (!pressed || !CellAt (evnt.X, evnt.Y, out path, out index))
				return;
			if (moving) {
				int delta = index - pressIndex - movedBy;
				List<Frame> frames = SortedSelectedSubFrames;
				if (delta == 0 || frames.Count == 0 || frames [0].FrameIndex + delta < 0)
					return;
				foreach (Frame frame in delta > 0 ? Enumerable.Reverse (frames) : frames)
					frame.FrameIndex += delta;
				movedBy += delta;
				if (ChoosingRect.MinIndex != -1) {
					ChoosingRect.MinIndex += delta;
					ChoosingRect.MaxIndex += delta;
				}
				return;
			}
			foreach (Frame frame in SortedSelectedSubFrames)
				frame.Select = false;
			Choose (pressPath, path, pressIndex, index);
			StructTreeModel.Instance.Foreach ((model, rowPath, iter) => {
				if (rowPath.Compare (ChoosingRect.MinPath) >= 0 && rowPath.Compare (ChoosingRect.MaxPath) <= 0)
					foreach (Frame frame in RowAt (rowPath).Frames.Where (f => f.FrameIndex >= ChoosingRect.MinIndex && f.FrameIndex <= ChoosingRect.MaxIndex))
						frame.Select = true;
				return false;
			});
		}

		public void OnButtonReleaseEvent (Gdk.EventButton evnt)
		{
			if (moving && movedBy != 0) {
				foreach (Frame frame in SortedSelectedSubFrames) {
					var timeline = (Timeline)frame.Timeline;
					foreach (Frame covered in timeline.Frames.Where (f => f != frame && !f.Select && f.FrameIndex == frame.FrameIndex).ToList ())
						covered.RemoveFromTimeline ();
				}
			}
			pressed = moving = false;
		}
	}
}
