using System;
using MonoDevelop.Components.Commands;

namespace DorreNix.Core.Commands
{
	public class CommandRunArgs : EventArgs
	{
	}

	/// <summary>
	/// A menu command: Run raises Execute for its handlers.
	/// </summary>
	public class Command
	{
		public Command (string id)
		{
			Id = id;
		}

		public string Id { get; private set; }

		public event EventHandler<CommandRunArgs> Execute;

		public void Run ()
		{
			var execute = Execute;
			if (execute != null)
				execute (this, new CommandRunArgs ());
		}
	}

	/// <summary>
	/// The program-wide commands of the window menu.
	/// </summary>
	public static class Commands
	{
		public static readonly Command QuitCmd = new Command ("Quit");
		public static readonly Command MinimizeCmd = new Command ("Minimize");
	}
}

namespace DorreNix.Core.PlatformAdapter
{
	/// <summary>
	/// The Mac's global menu bar. Other systems have none: there the menu stays with its window.
	/// </summary>
	public static class PlatformService
	{
		public static CommandEntrySet GlobalMenu { get; private set; }

		public static void SetGlobalMenu (CommandManager manager, CommandEntrySet entries)
		{
			GlobalMenu = entries;
		}
	}
}
