using System.Collections.Generic;
using System.Linq;
using DorreNix.Model.Interface;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// What may be done to an object in the editor; the scene's root allows nothing.
	/// </summary>
	public enum OperationMask
	{
		None,
		All
	}

	public partial class VisualObject : ITimeline
	{
		bool canEdit = true;
		bool isSelected;

		/// <summary>
		/// False while the object is locked: it cannot be selected or edited.
		/// </summary>
		public bool CanEdit {
			get { return canEdit; }
			set {
				if (canEdit == value)
					return;
				canEdit = value;
				RaisePropertyChanged ("CanEdit");
			}
		}

		public bool IsSelected {
			get { return isSelected; }
			set {
				if (isSelected == value)
					return;
				isSelected = value;
				RaisePropertyChanged ("IsSelected");
			}
		}

		public virtual OperationMask OperationFlag {
			get { return OperationMask.All; }
		}

		/// <summary>
		/// While false, changes raise no PropertyChanged.
		/// </summary>
		public bool IsRaisePropertyChanged { get; set; } = true;

		public virtual IEnumerable<VisualObject> GetVisualChildren ()
		{
			return Enumerable.Empty<VisualObject> ();
		}

		/// <summary>
		/// An object without timelines has no frames.
		/// </summary>
		public virtual FrameCollection Frames {
			get { return new FrameCollection (null); }
		}
	}
}
