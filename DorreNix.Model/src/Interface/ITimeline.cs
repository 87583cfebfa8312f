using DorreNix.Model.ViewModel;

namespace DorreNix.Model.Interface
{
	/// <summary>
	/// A row of the animation pad: a node (its frames gather the frames of its timelines) or one
	/// timeline of a node's property.
	/// </summary>
	public interface ITimeline
	{
		FrameCollection Frames { get; }
	}
}
