using System;
using System.Collections.Generic;
using System.Linq;

namespace DorreNix.UndoManager
{
	/// <summary>
	/// One change that can be taken back and made again.
	/// </summary>
	public interface ITask
	{
		void Undo ();
		void Redo ();
	}

	public interface ITaskService
	{
		bool Enable { get; set; }
		bool IsUndoing { get; }
		bool IsRunningCompositeTask { get; }
		void Add (ITask task);
		void BeginCompositeTask (string name, object context = null);
		void EndCompositeTask ();
		void Undo ();
		void Redo ();
		void Clear (object context);
	}

	/// <summary>
	/// The editor's undo history. Tasks added between BeginCompositeTask and EndCompositeTask are one
	/// step; while Enable is false or an undo/redo runs, added tasks are not recorded.
	/// </summary>
	public class TaskService : ITaskService
	{
		class Step : ITask
		{
			public string Name;
			public object Context;
			public readonly List<ITask> Tasks = new List<ITask> ();

			public void Undo ()
			{
				for (int i = Tasks.Count - 1; i >= 0; i--)
					Tasks [i].Undo ();
			}

			public void Redo ()
			{
				foreach (ITask task in Tasks)
					task.Redo ();
			}
		}

		readonly List<Step> undoStack = new List<Step> ();
		readonly List<Step> redoStack = new List<Step> ();
		Step composite;

		public TaskService ()
		{
			Enable = true;
		}

		public bool Enable { get; set; }
		public bool IsUndoing { get; private set; }

		public bool IsRunningCompositeTask {
			get { return composite != null; }
		}

		public bool CanUndo {
			get { return undoStack.Count > 0; }
		}

		public bool CanRedo {
			get { return redoStack.Count > 0; }
		}

		public void Add (ITask task)
		{
			if (!Enable || IsUndoing)
				return;
			redoStack.Clear ();
			if (composite != null) {
				composite.Tasks.Add (task);
				return;
			}
			var step = new Step ();
			step.Tasks.Add (task);
			undoStack.Add (step);
		}

		public void BeginCompositeTask (string name, object context = null)
		{
			composite = new Step { Name = name, Context = context };
		}

		/// <summary>
		/// Closes the composite task; one with no task leaves no step.
		/// </summary>
		public void EndCompositeTask ()
		{
			if (composite != null && composite.Tasks.Count > 0)
				undoStack.Add (composite);
			composite = null;
		}

		public void Undo ()
		{
			Move (undoStack, redoStack, s => s.Undo ());
		}

		public void Redo ()
		{
			Move (redoStack, undoStack, s => s.Redo ());
		}

		void Move (List<Step> from, List<Step> to, Action<Step> run)
		{
			if (from.Count == 0)
				return;
			Step step = from [from.Count - 1];
			from.RemoveAt (from.Count - 1);
			IsUndoing = true;
			try {
				run (step);
			} finally {
				IsUndoing = false;
			}
			to.Add (step);
		}

		/// <summary>
		/// Forgets the steps begun with this context; null forgets every step.
		/// </summary>
		public void Clear (object context)
		{
			undoStack.RemoveAll (s => context == null || s.Context == context);
			redoStack.RemoveAll (s => context == null || s.Context == context);
		}
	}

	/// <summary>
	/// A composite task of the editor's task service that ends when disposed:
	/// using (CompositeTask.Run ("name")) { ... }.
	/// </summary>
	public class CompositeTask : IDisposable
	{
		public static CompositeTask Run (string name, object context = null)
		{
			DorreNix.Core.Services.TaskService.BeginCompositeTask (name, context);
			return new CompositeTask ();
		}

		public void Dispose ()
		{
			DorreNix.Core.Services.TaskService.EndCompositeTask ();
		}
	}
}
