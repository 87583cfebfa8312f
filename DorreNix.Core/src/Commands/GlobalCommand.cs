using System;
using System.Collections.Generic;
using System.Linq;
using Modules.Communal.MultiLanguage;
using MonoDevelop.Components.Commands;

namespace DorreNix.Core.Commands
{
	/// <summary>
	/// The ids of the editor's commands, as [CommandHandler] attributes and menu items name them.
	/// </summary>
	public enum CmdEnum
	{
		DeleteFrame,
		DeleteObject,
		Delete,
		Copy,
		Cut,
		Paste,
		InternalRename,
		Play,
		TweenFrameCmd,
		CancelTweenCmd,
		AddFrameCmd,
		MoveToLeft,
		MoveToRight,
		MoveLeft,
		MoveRight,
		Save,
		Undo,
		Redo
	}

	/// <summary>
	/// The commands under the names the parts use: a menu item and a handler that use two names of
	/// one command (CopyCmd and Copy, MoveLeft and MoveLeftCmd) meet at the same id.
	/// </summary>
	public static partial class GlobalCommand
	{
		public const CmdEnum PlayCmd = CmdEnum.Play;
		public const CmdEnum TweenFrameCmd = CmdEnum.TweenFrameCmd;
		public const CmdEnum CancelTweenCmd = CmdEnum.CancelTweenCmd;
		public const CmdEnum AddFrameCmd = CmdEnum.AddFrameCmd;
		public const CmdEnum Delete = CmdEnum.Delete;
		public const CmdEnum DeleteCmd = Delete;
		public const CmdEnum Copy = CmdEnum.Copy;
		public const CmdEnum CopyCmd = Copy;
		public const CmdEnum Cut = CmdEnum.Cut;
		public const CmdEnum CutCmd = Cut;
		public const CmdEnum Paste = CmdEnum.Paste;
		public const CmdEnum PasteCmd = Paste;
		public const CmdEnum MoveToLeft = CmdEnum.MoveToLeft;
		public const CmdEnum MoveToLeftCmd = MoveToLeft;
		public const CmdEnum MoveToRight = CmdEnum.MoveToRight;
		public const CmdEnum MoveToRightCmd = MoveToRight;
		public const CmdEnum MoveLeft = CmdEnum.MoveLeft;
		public const CmdEnum MoveLeftCmd = MoveLeft;
		public const CmdEnum MoveRight = CmdEnum.MoveRight;
		public const CmdEnum MoveRightCmd = MoveRight;

		public static CommandManager GlobalCmdManager {
			get { return Services.CommandService; }
		}

		public static string GetTooltipText (this CmdEnum id, bool withKey)
		{
			CommandProxy command = CommandProxy.Get (id);
			return command == null ? id.ToString () : command.GetTooltipText (withKey);
		}
	}

	/// <summary>
	/// A command's caption and key, by its id.
	/// </summary>
	public class CommandProxy
	{
		static readonly Dictionary<object, CommandProxy> commands = new Dictionary<object, CommandProxy> ();

		static CommandProxy ()
		{
			CommandCreater.CreateCommand (CmdEnum.Play, LanguageInfo.Command_Play, "F5", "F5", true);
			CommandCreater.CreateCommand (CmdEnum.Copy, LanguageInfo.Command_Copy, "Control|C", "Meta|C", true);
			CommandCreater.CreateCommand (CmdEnum.Cut, LanguageInfo.Command_Cut, "Control|X", "Meta|X", true);
			CommandCreater.CreateCommand (CmdEnum.Paste, LanguageInfo.Command_Paste, "Control|V", "Meta|V", true);
			CommandCreater.CreateCommand (CmdEnum.Delete, LanguageInfo.Command_Delete, "Delete", "BackSpace", true);
			CommandCreater.CreateCommand (CmdEnum.DeleteObject, LanguageInfo.Command_Delete, "Delete", "BackSpace", true);
			CommandCreater.CreateCommand (CmdEnum.InternalRename, LanguageInfo.Command_Rename, "F2", "Return", true);
			CommandCreater.CreateCommand (CmdEnum.Undo, LanguageInfo.Menu_Edit_Undo, "Control|Z", "Meta|Z", true);
			CommandCreater.CreateCommand (CmdEnum.Redo, LanguageInfo.Menu_Edit_Redo, "Control|Y", "Meta|Shift|Z", true);
		}

		internal CommandProxy (object id, string label, string key)
		{
			Id = id;
			Label = label;
			Key = key;
			commands [id] = this;
		}

		public object Id { get; private set; }
		public string Label { get; private set; }

		/// <summary>
		/// Modifiers and key joined by '|', e.g. "Control|Left"; null for none.
		/// </summary>
		public string Key { get; private set; }

		public static CommandProxy Get (object id)
		{
			CommandProxy command;
			return commands.TryGetValue (id, out command) ? command : null;
		}

		/// <summary>
		/// The commands whose key the event is, in the order they were created.
		/// </summary>
		public static IEnumerable<CommandProxy> GetByKey (Gdk.EventKey evnt)
		{
			return commands.Values.Where (c => c.IsKey (evnt));
		}

		bool IsKey (Gdk.EventKey evnt)
		{
			if (string.IsNullOrEmpty (Key))
				return false;
			string[] parts = Key.Split ('|');
			var modifiers = parts.Take (parts.Length - 1).Aggregate ((Gdk.ModifierType)0,
				(mask, name) => mask | (Gdk.ModifierType)Enum.Parse (typeof (Gdk.ModifierType), name + "Mask"));
			var key = (Gdk.Key)Enum.Parse (typeof (Gdk.Key), parts [parts.Length - 1]);
			const Gdk.ModifierType used = Gdk.ModifierType.ControlMask | Gdk.ModifierType.ShiftMask | Gdk.ModifierType.MetaMask;
			return Gdk.Keyval.ToLower ((uint)evnt.Key) == Gdk.Keyval.ToLower ((uint)key) && (evnt.State & used) == modifiers;
		}

		/// <summary>
		/// The caption, and with withKey the key on a second line, e.g. "Copy\nCtrl+C".
		/// </summary>
		public string GetTooltipText (bool withKey)
		{
			if (!withKey || string.IsNullOrEmpty (Key))
				return Label;
			return Label + "\n" + Key.Replace ("Control", "Ctrl").Replace ('|', '+');
		}
	}

	public static class CommandCreater
	{
		/// <summary>
		/// Registers the command under its id: key is its key here, macKey on a Mac.
		/// </summary>
		public static CommandProxy CreateCommand (object id, string label, string key, string macKey, bool enabled)
		{
			return new CommandProxy (id, label, MonoDevelop.Core.Platform.IsMac ? macKey : key);
		}
	}

	/// <summary>
	/// Context menus whose items run commands through the editor's command service.
	/// </summary>
	public static class MenuCreator
	{
		public static Gtk.Menu CreatePopupMenu ()
		{
			return new Gtk.Menu ();
		}

		/// <summary>
		/// An item with the command's caption (or the label given); withKey adds the key to it.
		/// </summary>
		public static CommandMenuItem CreateMenuItem (object id, bool withKey, string label = null)
		{
			CommandProxy command = CommandProxy.Get (id);
			if (label == null)
				label = command == null ? id.ToString () : command.GetTooltipText (withKey).Replace ("\n", "  ");
			return new CommandMenuItem (id, label, Services.CommandService);
		}

		public static Gtk.SeparatorMenuItem CreateMenuSeperator ()
		{
			return new Gtk.SeparatorMenuItem ();
		}
	}
}
