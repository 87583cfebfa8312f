using System.Collections.Generic;
using System.Linq;
using DorreNix.Model.ViewModel;
using Frame = DorreNix.Model.ViewModel.Frame;

namespace Modules.Animation.Panel
{
	/// <summary>
	/// Copies the selected frames of the timeline panel and pastes them into the timelines they
	/// came from, starting at the playhead and keeping their distances; a pasted frame replaces
	/// the frame at its index.
	/// </summary>
	public class FrameCopyManager
	{
		readonly List<System.Tuple<Timeline, Frame>> copied = new List<System.Tuple<Timeline, Frame>> ();

		public static FrameCopyManager Instance { get; } = new FrameCopyManager ();

		public TimelinePanel Panel { get; set; }

		public bool CanCopy ()
		{
			return Panel.ChoosingHandler.SortedSelectedSubFrames.Count > 0;
		}

		public bool CanPaste ()
		{
			return copied.Count > 0;
		}

		public void Copy ()
		{
			List<Frame> frames = Panel.ChoosingHandler.SortedSelectedSubFrames;
			if (frames.Count == 0)
				return;
			copied.Clear ();
			copied.AddRange (frames.Select (f => System.Tuple.Create ((Timeline)f.Timeline, (Frame)f.Clone ())));
		}

		public void Cut ()
		{
			List<Frame> frames = Panel.ChoosingHandler.SortedSelectedSubFrames;
			Copy ();
			frames.ForEach (f => f.RemoveFromTimeline ());
			Panel.ChoosingHandler.Clear ();
		}

		public void Paste ()
		{
			if (copied.Count == 0)
				return;
			int offset = TimelineActionManager.Instance.CurrentFrameIndex - copied.Min (c => c.Item2.FrameIndex);
			Panel.ChoosingHandler.Clear ();
			foreach (var item in copied.Where (c => c.Item1.Node.Timelines.Contains (c.Item1))) {
				var frame = (Frame)item.Item2.Clone ();
				frame.FrameIndex += offset;
				item.Item1.GetTimelineFrameAtIndex (frame.FrameIndex, false)?.RemoveFromTimeline ();
				item.Item1.Frames.Add (frame);
				Panel.ChoosingHandler.AddSelectedsFrame (frame);
			}
		}
	}
}
