/*
 * A named frame range with a display colour taken from a rotating palette. Each setter goes
 * through Change, which copies the state before and after the assignment, raises
 * AnimationInfoChanged, and records an undo step only when this range is in the timeline action
 * manager's list. Restore writes those copies back and raises the event without recording again.
 */
using System.Xml.Linq;

namespace DorreNix.Model.ViewModel
{
	public delegate void AnimationInfoChangedHandler ();

	/// <summary>
	/// A named range of frames of a scene's animation, drawn in its own colour on the ruler.
	/// Changes to a range of the current scene can be undone.
	/// </summary>
	public class AnimationInfo
	{
		static readonly System.Drawing.Color[] palette = {
			System.Drawing.Color.FromArgb (255, 230, 126, 34), System.Drawing.Color.FromArgb (255, 46, 204, 113),
			System.Drawing.Color.FromArgb (255, 155, 89, 182), System.Drawing.Color.FromArgb (255, 241, 196, 15),
			System.Drawing.Color.FromArgb (255, 52, 152, 219), System.Drawing.Color.FromArgb (255, 231, 76, 60),
		};
		/// <summary>
		/// Counts parameterless constructions, so each new range takes the next of the six colours;
		/// the seventh wraps back to the first.
		/// </summary>
		static int created;

		string name;
		int startIndex;
		int endIndex;

		public AnimationInfo ()
		{
			RenderColor = palette [created++ % palette.Length];
		}

		/// <summary>
		/// Copies the colour too and leaves the counter alone, so snapshots do not use up palette
		/// colours.
		/// </summary>
		public AnimationInfo (AnimationInfo other)
		{
			name = other.name;
			startIndex = other.startIndex;
			endIndex = other.endIndex;
			RenderColor = other.RenderColor;
		}

		public AnimationInfo (string name, int startIndex, int endIndex) : this ()
		{
			this.name = name;
			this.startIndex = startIndex;
			this.endIndex = endIndex;
		}

		public event AnimationInfoChangedHandler AnimationInfoChanged;

		public System.Drawing.Color RenderColor { get; private set; }

		public string Name {
			get { return name; }
			set { Change (ref name, value); }
		}

		public int StartIndex {
			get { return startIndex; }
			set { Change (ref startIndex, value); }
		}

		public int EndIndex {
			get { return endIndex; }
			set { Change (ref endIndex, value); }
		}

		void Change<T> (ref T field, T value)
		{
			var before = new AnimationInfo (this);
			field = value;
			var after = new AnimationInfo (this);
			AnimationInfoChanged?.Invoke ();
			// Ranges outside the current list change without an undo entry.
			if (TimelineActionManager.Instance.GetAnimationInfoList ().Contains (this))
				TimelineUndoManager.Instance.Record (TimelineActionManager.Instance, () => Restore (before), () => Restore (after));
		}

		internal XElement ToXElement ()
		{
			return new XElement ("AnimationInfo", new XAttribute ("Name", name ?? ""), new XAttribute ("StartIndex", startIndex), new XAttribute ("EndIndex", endIndex));
		}

		internal static AnimationInfo FromXElement (XElement element)
		{
			// A missing StartIndex or EndIndex makes the int cast throw.
			return new AnimationInfo ((string)element.Attribute ("Name"), (int)element.Attribute ("StartIndex"), (int)element.Attribute ("EndIndex"));
		}

		/// <summary>
		/// Sets the fields directly, not through the setters, so undo and redo record nothing new.
		/// </summary>
		void Restore (AnimationInfo state)
		{
			name = state.name;
			startIndex = state.startIndex;
			endIndex = state.endIndex;
			AnimationInfoChanged?.Invoke ();
		}
	}
}
