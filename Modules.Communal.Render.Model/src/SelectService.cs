using System.Collections.Generic;
using DorreNix.Core;
using DorreNix.Model.Event;
using DorreNix.Model.ViewModel;

namespace Modules.Communal.Render.Model
{
	/// <summary>
	/// The objects selected in the scene, as the last SelectedVisualObjectsChangeEvent gave them.
	/// </summary>
	public class SelectService
	{
		public static SelectService Instance { get; } = new SelectService ();

		SelectService ()
		{
			Services.EventsService.GetEvent<SelectedVisualObjectsChangeEvent> ().Subscribe (e => SelectedObjectList = e.SelectedObject.AsReadOnly ());
		}

		public IReadOnlyList<VisualObject> SelectedObjectList { get; private set; } = new List<VisualObject> ();
	}
}
