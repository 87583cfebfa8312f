// Stand-in for MonoDevelop.Components.Commands (MonoDevelop IDE platform): the main command manager and the menu entries the launcher calls.

namespace MonoDevelop.Components.Commands
{
	public partial class CommandManager
	{
		public static readonly CommandManager Main = new CommandManager ();

		/// <summary>
		/// Adds a window whose key presses the commands serve; only the Mac's global menu calls it,
		/// so nothing is kept here.
		/// </summary>
		public void SetMultiRootWindow (Gtk.Window window)
		{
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
	/// A menu of command entries and sub-menus, built only for the Mac's global menu, so its entries
	/// are not kept here.
	/// </summary>
	public class CommandEntrySet : CommandEntry
	{
		public CommandEntrySet () : base (null)
		{
		}

		public void Add (CommandEntry entry)
		{
		}
	}
}
