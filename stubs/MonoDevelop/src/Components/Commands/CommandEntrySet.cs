// Stand-in for MonoDevelop.Components.Commands (MonoDevelop IDE platform): the main command manager and the menu entries the launcher calls.
using System.Collections.Generic;

namespace MonoDevelop.Components.Commands
{
	public partial class CommandManager
	{
		public static readonly CommandManager Main = new CommandManager ();

		readonly List<Gtk.Window> rootWindows = new List<Gtk.Window> ();

		/// <summary>
		/// The real manager serves the window's key presses; this stand-in does not.
		/// </summary>
		public void SetMultiRootWindow (Gtk.Window window)
		{
			rootWindows.Add (window);
		}
	}

	public class CommandEntry
	{
		public CommandEntry (object commandId)
		{
			CommandId = commandId;
		}

		public object CommandId { get; private set; }
	}

	/// <summary>
	/// A menu: command entries and sub-menus in order.
	/// </summary>
	public class CommandEntrySet : CommandEntry
	{
		readonly List<CommandEntry> entries = new List<CommandEntry> ();

		public CommandEntrySet () : base (null)
		{
		}

		public IList<CommandEntry> Entries {
			get { return entries; }
		}

		public void Add (CommandEntry entry)
		{
			entries.Add (entry);
		}
	}
}
