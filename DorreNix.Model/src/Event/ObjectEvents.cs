using System.Collections.Generic;
using System.Linq;
using DorreNix.Lib.Prism;
using DorreNix.Model.DataModel;
using DorreNix.Model.ViewModel;

namespace DorreNix.Model.Event
{
	/// <summary>
	/// Asks for the objects to be copied, cut or deleted; paste carries no objects.
	/// </summary>
	public class CopyVisualObjectsEvent : CompositePresentationEvent<IReadOnlyList<VisualObject>> { }

	public class CutVisualObjectsEvent : CompositePresentationEvent<IReadOnlyList<VisualObject>> { }

	public class DeleteVisualObjectsEvent : CompositePresentationEvent<IReadOnlyList<VisualObject>> { }

	public class PasteVisualObjectsEvent : CompositePresentationEvent<object> { }

	/// <summary>
	/// Images to become frames, one after another, of a sprite's image (a new sprite when
	/// ObjectSerialOn is null), from the current frame on.
	/// </summary>
	public class CreateSerialFrameEventArgs
	{
		public CreateSerialFrameEventArgs (AbstractNodeObject objectSerialOn, IEnumerable<ResourceItem> serialResources)
		{
			ObjectSerialOn = objectSerialOn;
			SerialResources = serialResources.ToList ();
			StartFrameIndex = TimelineActionManager.Instance.CurrentFrameIndex;
		}

		public AbstractNodeObject ObjectSerialOn { get; private set; }
		public IEnumerable<ResourceItem> SerialResources { get; private set; }
		public int StartFrameIndex { get; private set; }
	}

	public class CreateSerialFrameEvent : CompositePresentationEvent<CreateSerialFrameEventArgs> { }
}
