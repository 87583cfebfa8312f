using System.Collections.Generic;
using System.Linq;
using DorreNix.Core.Gui;
using DorreNix.Core.View;
using MonoDevelop.Components.Commands;

namespace DorreNix.Core
{
	/// <summary>
	/// The editor's services: its main window, undo history, open documents, commands, and the
	/// services that a part provides to the others by type (the scene canvas).
	/// </summary>
	public static partial class Services
	{
		static readonly List<object> services = new List<object> ();

		/// <summary>
		/// Set by Starter.Run.
		/// </summary>
		public static MainWindow MainWindow { get; internal set; }

		public static readonly DorreNix.UndoManager.TaskService TaskService = new DorreNix.UndoManager.TaskService ();

		public static readonly Workbench Workbench = new Workbench ();

		public static readonly CommandManager CommandService = new CommandManager ();

		public static void AddService (object service)
		{
			services.Add (service);
		}

		/// <summary>
		/// The first service added that is a T, or null.
		/// </summary>
		public static T GetService<T> () where T : class
		{
			return services.OfType<T> ().FirstOrDefault ();
		}
	}
}
