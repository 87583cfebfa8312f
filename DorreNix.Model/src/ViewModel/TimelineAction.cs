using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// The animation settings of one scene: playing speed (1 = 60 frames a second), loop, the named
	/// frame ranges, and the frames marked for the onion skin.
	/// </summary>
	public class TimelineAction
	{
		public float Speed { get; set; } = 0.5f;
		public bool Loop { get; set; } = true;
		public ObservableCollection<AnimationInfo> AnimationInfos { get; } = new ObservableCollection<AnimationInfo> ();
		public HashSet<int> OnionKeyFrames { get; } = new HashSet<int> ();

		/// <summary>
		/// Builds the node's timelines from what the scene file holds for it.
		/// </summary>
		public static void CreateDefaultTimeline (AbstractNodeObject node)
		{
			_ = node.Timelines;
		}

		/// <summary>
		/// The node's timeline of the property; with create, one is added when the property can have frames.
		/// </summary>
		public static Timeline GetNodeTimeline (AbstractNodeObject node, PropertyInfo property, bool create)
		{
			if (node == null || property == null)
				return null;
			Timeline timeline = node.Timelines.FirstOrDefault (t => t.PropertyInfo.Name == property.Name);
			if (timeline == null && create && FrameTypeManager.Instance.CanCreateFrame (property)) {
				timeline = new Timeline (node, property);
				node.Timelines.Add (timeline);
				TimelineUndoManager.Instance.Record (node, () => node.Timelines.Remove (timeline), () => node.Timelines.Add (timeline));
			}
			return timeline;
		}

		internal XElement ToXElement ()
		{
			return new XElement ("TimelineAction",
				new XAttribute ("Speed", Speed.ToString (CultureInfo.InvariantCulture)), new XAttribute ("Loop", Loop),
				AnimationInfos.Select (a => a.ToXElement ()));
		}

		internal static TimelineAction FromXElement (XElement element)
		{
			var action = new TimelineAction {
				Speed = float.Parse ((string)element.Attribute ("Speed") ?? "0.5", CultureInfo.InvariantCulture),
				Loop = (bool?)element.Attribute ("Loop") ?? true
			};
			foreach (XElement info in element.Elements ("AnimationInfo"))
				action.AnimationInfos.Add (AnimationInfo.FromXElement (info));
			return action;
		}
	}
}
