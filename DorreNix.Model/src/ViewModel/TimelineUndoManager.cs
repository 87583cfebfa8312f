using System;
using System.Collections.Generic;
using DorreNix.UndoManager;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// Puts the changes of the animation pad into the editor's undo history: changes of the frames
	/// of registered nodes and of the ranges of the registered action manager are recorded;
	/// anything else (a scene no longer shown, copies in a dialog) is not.
	/// </summary>
	public class TimelineUndoManager
	{
		class ChangeTask : ITask
		{
			public Action UndoAction;
			public Action RedoAction;

			public void Undo ()
			{
				UndoAction ();
			}

			public void Redo ()
			{
				RedoAction ();
			}
		}

		readonly HashSet<object> registered = new HashSet<object> ();

		public static TimelineUndoManager Instance { get; } = new TimelineUndoManager ();

		public void RegisterUndoObject (object item)
		{
			registered.Add (item);
		}

		public void UnRegisterUndoObject (object item)
		{
			registered.Remove (item);
		}

		public void Clear ()
		{
			registered.Clear ();
		}

		public void BeginCompositeTask ()
		{
			DorreNix.Core.Services.TaskService.BeginCompositeTask ("Timeline", this);
		}

		public void EndCompositeTask ()
		{
			DorreNix.Core.Services.TaskService.EndCompositeTask ();
		}

		/// <summary>
		/// Records a change of an object registered here; after undoing or redoing it, the nodes take
		/// the values of the current frame and the timeline (if any) tells the views to redraw.
		/// </summary>
		public void Record (object owner, Action undo, Action redo, Timeline timeline = null, bool easing = false)
		{
			if (!registered.Contains (owner))
				return;
			DorreNix.Core.Services.TaskService.Add (new ChangeTask {
				UndoAction = () => { undo (); Changed (timeline, easing); },
				RedoAction = () => { redo (); Changed (timeline, easing); }
			});
		}

		static void Changed (Timeline timeline, bool easing)
		{
			TimelineActionManager.Instance.ReCalcDuration ();
			TimelineActionManager.Instance.RefreshCurrentFrame ();
			timeline?.RaiseRender (easing);
		}
	}
}
