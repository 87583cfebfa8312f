using System.Collections.Generic;
using System.Linq;
using DorreNix.Lib.Prism;
using DorreNix.Model.ViewModel;

namespace DorreNix.Model.Event
{
	/// <summary>
	/// The selected nodes. The animation pad reads them as VisualObjects; ToList gives them as the
	/// objects the property grid edits.
	/// </summary>
	public class VisualObjectList : List<VisualObject>
	{
		public VisualObjectList (IEnumerable<VisualObject> items) : base (items ?? Enumerable.Empty<VisualObject> ())
		{
		}

		public new List<object> ToList ()
		{
			return this.Cast<object> ().ToList ();
		}
	}

	public class SelectedVisualObjectsChangeEventArgs
	{
		public SelectedVisualObjectsChangeEventArgs (IEnumerable<VisualObject> selectedObject, IEnumerable<VisualObject> parentObjects, bool handled = false)
		{
			SelectedObject = new VisualObjectList (selectedObject);
			ParentObjects = new VisualObjectList (parentObjects);
			Handled = handled;
		}

		public VisualObjectList SelectedObject { get; private set; }
		public VisualObjectList ParentObjects { get; private set; }

		/// <summary>
		/// True when a subscriber has already dealt with the selection.
		/// </summary>
		public bool Handled { get; set; }
	}

	public class SelectedVisualObjectsChangeEvent : CompositePresentationEvent<SelectedVisualObjectsChangeEventArgs> { }

	public class SelectedObjectsChangeEventArgs
	{
		public SelectedObjectsChangeEventArgs (IList<object> selectedObject)
		{
			SelectedObject = selectedObject;
		}

		public IList<object> SelectedObject { get; private set; }
	}

	public class SelectedObjectsChangeEvent : CompositePresentationEvent<SelectedObjectsChangeEventArgs> { }

	public class PropertyViewRefreshArgs
	{
	}

	public class PropertyViewRefreshEvent : CompositePresentationEvent<PropertyViewRefreshArgs> { }
}
