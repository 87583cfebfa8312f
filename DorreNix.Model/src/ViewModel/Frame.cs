using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DorreNix.Model.Interface;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// A key frame: the value of its timeline's property at its index, and whether (and along which
	/// easing curve) the value moves on to the next frame. Changes to a frame of a timeline can be
	/// undone.
	/// </summary>
	public class Frame
	{
		int frameIndex;
		bool tween;
		object value;
		EasingValue easingData = new EasingValue (TweenType.Liner);

		public Frame (int frameIndex, object value)
		{
			this.frameIndex = frameIndex;
			this.value = value;
		}

		protected Frame ()
		{
		}

		/// <summary>
		/// The row the frame belongs to: its Timeline, or the node for a HandlerFrame.
		/// </summary>
		public ITimeline Timeline { get; internal set; }

		/// <summary>
		/// Where the panel drew the frame last.
		/// </summary>
		public Gdk.Rectangle Rect { get; set; }

		public virtual bool Select { get; set; }

		public virtual int FrameIndex {
			get { return frameIndex; }
			set {
				int old = frameIndex;
				Change (() => SetIndex (value), () => SetIndex (old), false);
			}
		}

		void SetIndex (int index)
		{
			frameIndex = index;
			(Timeline as Timeline)?.Frames.Reorder (this);
		}

		public virtual bool Tween {
			get { return tween; }
			set {
				bool old = tween;
				Change (() => tween = value, () => tween = old, true);
			}
		}

		/// <summary>
		/// The curve from this frame to the next; never null.
		/// </summary>
		public virtual EasingValue EasingData {
			get { return easingData; }
			set {
				EasingValue old = easingData;
				Change (() => easingData = value ?? new EasingValue (TweenType.Liner), () => easingData = old, true);
			}
		}

		public object Value {
			get { return value; }
			set {
				object old = this.value;
				Change (() => this.value = value, () => this.value = old, false);
			}
		}

		void Change (Action apply, Action revert, bool easing)
		{
			apply ();
			var timeline = Timeline as Timeline;
			if (timeline != null)
				TimelineUndoManager.Instance.Record (timeline.Node, revert, apply, timeline, easing);
		}

		/// <summary>
		/// Keeps the node's current value of the timeline's property in the frame.
		/// </summary>
		public virtual void UpdateProperty (AbstractNodeObject node)
		{
			var timeline = Timeline as Timeline;
			if (timeline != null)
				Value = FrameTypeManager.CloneValue (timeline.PropertyInfo.GetValue (node));
		}

		public virtual void RemoveFromTimeline ()
		{
			(Timeline as Timeline)?.Frames.Remove (this);
		}

		/// <summary>
		/// A copy belonging to no timeline.
		/// </summary>
		public virtual object Clone ()
		{
			return new Frame (frameIndex, FrameTypeManager.CloneValue (value)) { tween = tween, easingData = (EasingValue)easingData.Clone () };
		}

		internal XElement ToXElement ()
		{
			var element = new XElement ("Frame", new XAttribute ("Index", frameIndex), new XAttribute ("Value", FrameTypeManager.Instance.Format (value)));
			if (tween)
				element.Add (new XAttribute ("Tween", easingData.ToString ()));
			return element;
		}

		internal static Frame FromXElement (Type type, XElement element)
		{
			var frame = new Frame ((int)element.Attribute ("Index"), FrameTypeManager.Instance.Parse (type, (string)element.Attribute ("Value")));
			var tween = (string)element.Attribute ("Tween");
			if (tween != null) {
				frame.tween = true;
				frame.easingData = EasingValue.Parse (tween);
			}
			return frame;
		}
	}

	/// <summary>
	/// The frame of a node's row at one index: it stands for the frames of the node's timelines at
	/// that index, and what is done to it is done to each of them.
	/// </summary>
	public class HandlerFrame : Frame
	{
		public HandlerFrame (AbstractNodeObject node, List<Frame> frames)
		{
			Timeline = node;
			Frames = frames;
		}

		public List<Frame> Frames { get; private set; }

		public override bool Select {
			get { return Frames.All (f => f.Select); }
			set { Frames.ForEach (f => f.Select = value); }
		}

		public override int FrameIndex {
			get { return Frames [0].FrameIndex; }
			set { Frames.ForEach (f => f.FrameIndex = value); }
		}

		public override bool Tween {
			get { return Frames.All (f => f.Tween); }
			set { Frames.ForEach (f => f.Tween = value); }
		}

		public override EasingValue EasingData {
			get { return Frames [0].EasingData; }
			set { Frames.ForEach (f => f.EasingData = (EasingValue)value.Clone ()); }
		}

		public override void UpdateProperty (AbstractNodeObject node)
		{
			Frames.ForEach (f => f.UpdateProperty (node));
		}

		public override void RemoveFromTimeline ()
		{
			Frames.ToList ().ForEach (f => f.RemoveFromTimeline ());
		}

		public override object Clone ()
		{
			return new HandlerFrame ((AbstractNodeObject)Timeline, Frames.Select (f => (Frame)f.Clone ()).ToList ());
		}
	}
}
