using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// The timelines of the scene shown in the animation pad and its playhead: moving the playhead
	/// gives every node the values its timelines have at that frame, and playing moves it one frame
	/// a tick at Speed * 60 frames a second through the active range (or all frames), once or in a
	/// loop.
	/// </summary>
	public class TimelineActionManager
	{
		readonly List<Timeline> timelines = new List<Timeline> ();
		TimelineAction action = new TimelineAction ();
		int currentFrameIndex;
		bool applying;
		uint timer;

		public static TimelineActionManager Instance { get; } = new TimelineActionManager ();

		public event Action CurrentFrameIndexChangedEvent;

		/// <summary>
		/// True when playing starts, false when it stops.
		/// </summary>
		public event Action<bool> AnimationPlayEvent;

		/// <summary>
		/// Shows the scene of this root (all its nodes' timelines) with its action; nulls show nothing.
		/// </summary>
		public void Init (AbstractNodeObject root, TimelineAction action)
		{
			Pause ();
			timelines.Clear ();
			AddTimelines (root);
			this.action = action ?? new TimelineAction ();
			ActivedAnimationInfo = null;
			Duration = 0;
		}

		void AddTimelines (AbstractNodeObject node)
		{
			if (node == null)
				return;
			timelines.AddRange (node.Timelines);
			foreach (AbstractNodeObject child in node.Children)
				AddTimelines (child);
		}

		public void Clear ()
		{
			Init (null, null);
		}

		public void AddTimeline (Timeline timeline)
		{
			if (!timelines.Contains (timeline))
				timelines.Add (timeline);
		}

		public void RemoveTimeline (Timeline timeline)
		{
			timelines.Remove (timeline);
		}

		/// <summary>
		/// The index of the last frame of any timeline.
		/// </summary>
		public int Duration { get; private set; }

		public void ReCalcDuration ()
		{
			Duration = timelines.SelectMany (t => t.Frames).Select (f => f.FrameIndex).DefaultIfEmpty (0).Max ();
		}

		/// <summary>
		/// Never below 0.
		/// </summary>
		public int CurrentFrameIndex {
			get { return currentFrameIndex; }
			set {
				value = Math.Max (0, value);
				if (value == currentFrameIndex)
					return;
				currentFrameIndex = value;
				RefreshCurrentFrame ();
				CurrentFrameIndexChangedEvent?.Invoke ();
			}
		}

		/// <summary>
		/// Gives each node the values its timelines have at the current frame.
		/// </summary>
		public void RefreshCurrentFrame ()
		{
			applying = true;
			try {
				foreach (Timeline timeline in timelines.ToList ()) {
					object value = timeline.GetValueAt (currentFrameIndex);
					if (value != null)
						timeline.PropertyInfo.SetValue (timeline.Node, value);
				}
			} finally {
				applying = false;
			}
		}

		public bool IsPlaying { get; private set; }

		public bool Loop {
			get { return action.Loop; }
			set { action.Loop = value; }
		}

		/// <summary>
		/// 1 plays 60 frames a second.
		/// </summary>
		public float Speed {
			get { return action.Speed; }
			set {
				action.Speed = value;
				if (IsPlaying)
					Play ();
			}
		}

		/// <summary>
		/// From the current frame (or the range's start when it is outside the range) to the range's end.
		/// </summary>
		public void Play ()
		{
			StopTimer ();
			int start = RangeStart, end = RangeEnd;
			if (currentFrameIndex < start || currentFrameIndex >= end)
				CurrentFrameIndex = start;
			IsPlaying = true;
			timer = GLib.Timeout.Add ((uint)Math.Max (1, Math.Round (1000 / (Math.Max (Speed, 0.001) * 60))), Tick);
			AnimationPlayEvent?.Invoke (true);
		}

		/// <summary>
		/// Stops playing; with backToStart the playhead returns to the range's start.
		/// </summary>
		public void Pause (bool backToStart = false)
		{
			if (!IsPlaying)
				return;
			StopTimer ();
			IsPlaying = false;
			if (backToStart)
				CurrentFrameIndex = RangeStart;
			AnimationPlayEvent?.Invoke (false);
		}

		void StopTimer ()
		{
			if (timer != 0)
				GLib.Source.Remove (timer);
			timer = 0;
		}

		bool Tick ()
		{
			int next = currentFrameIndex + 1;
			if (next > RangeEnd) {
				if (!Loop) {
					timer = 0;
					Pause ();
					return false;
				}
				next = RangeStart;
			}
			CurrentFrameIndex = next;
			return true;
		}

		int RangeStart {
			get { return ActivedAnimationInfo == null ? 0 : ActivedAnimationInfo.StartIndex; }
		}

		int RangeEnd {
			get { return ActivedAnimationInfo == null ? Duration : ActivedAnimationInfo.EndIndex; }
		}

		/// <summary>
		/// While on, a changed property of a node gets a frame at the current index.
		/// </summary>
		public bool AutoKey { get; set; } = true;

		/// <summary>
		/// False while the playhead itself sets the nodes' values, which must not become frames.
		/// </summary>
		public bool CanAutoKey {
			get { return !applying && !IsPlaying; }
		}

		public bool OnionSkinEnable { get; set; }
		public int OnionPreSkinNum { get; set; } = 1;
		public int OnionSuffSkinNum { get; set; } = 1;

		public void AddOnionKeyFrame (int index)
		{
			action.OnionKeyFrames.Add (index);
		}

		public void RemoveOnionKeyFrame (int index)
		{
			action.OnionKeyFrames.Remove (index);
		}

		/// <summary>
		/// Whether the frame (-1: the current one) is marked for the onion skin.
		/// </summary>
		public bool IsFrameOnionKey (int index)
		{
			return action.OnionKeyFrames.Contains (index == -1 ? currentFrameIndex : index);
		}

		public AnimationInfo ActivedAnimationInfo { get; set; }

		/// <summary>
		/// The ranges of the scene shown: always the same collection for a scene.
		/// </summary>
		public ObservableCollection<AnimationInfo> GetAnimationInfoList ()
		{
			return action.AnimationInfos;
		}
	}
}
