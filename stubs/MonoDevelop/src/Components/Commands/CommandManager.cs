// Stand-in for MonoDevelop.Components.Commands.CommandManager (MonoDevelop IDE platform): routes a command
// from a target along ICommandRouter.GetNextCommandTarget or the widget's parents, then to the global
// handlers, to the first [CommandHandler] method for it; and shows context menus of CommandMenuItems.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MonoDevelop.Components.Commands
{
	public partial class CommandManager
	{
		readonly List<object> globalHandlers = new List<object> ();

		/// <summary>
		/// The handler gets every command that no target on the route handles.
		/// </summary>
		public void RegisterGlobalHandler (object handler)
		{
			globalHandlers.Add (handler);
		}

		/// <summary>
		/// Runs the command on the first target that handles it and has it enabled; false when none did.
		/// </summary>
		public bool DispatchCommand (object commandId, object initialTarget)
		{
			object target = FindTarget (commandId, initialTarget, out CommandInfo info);
			if (target == null || !info.Enabled)
				return false;
			Find<CommandHandlerAttribute> (target, commandId, a => a.CommandId).Invoke (target, null);
			return true;
		}

		/// <summary>
		/// The command's state on the first target that handles it; disabled when no target does.
		/// </summary>
		public CommandInfo GetCommandInfo (object commandId, object initialTarget)
		{
			FindTarget (commandId, initialTarget, out CommandInfo info);
			return info;
		}

		/// <summary>
		/// Pops up the menu under the pointer; its CommandMenuItems route to initialTarget, or to parent
		/// when it is null.
		/// </summary>
		public void ShowContextMenu (Gtk.Widget parent, Gdk.EventButton evt, Gtk.Menu menu, object initialTarget)
		{
			foreach (CommandMenuItem item in menu.Children.OfType<CommandMenuItem> ())
				item.InitialTarget = initialTarget ?? parent;
			menu.ShowAll ();
			menu.Popup (null, null, null, evt == null ? 0 : evt.Button, evt == null ? Gtk.Global.CurrentEventTime : evt.Time);
		}

		/// <summary>
		/// The focused widget of the window that has the focus, where a menu command starts; a popup
		/// (a menu's own window) is no focus target.
		/// </summary>
		internal static object GetFocusTarget ()
		{
			Gtk.Window window = Gtk.Window.ListToplevels ().FirstOrDefault (w => w.HasToplevelFocus && w.Type != Gtk.WindowType.Popup);
			return window == null ? null : (object)window.Focus ?? window;
		}

		object FindTarget (object commandId, object initialTarget, out CommandInfo info)
		{
			foreach (object target in Route (initialTarget)) {
				info = new CommandInfo { Enabled = true };
				MethodInfo update = Find<CommandUpdateHandlerAttribute> (target, commandId, a => a.CommandId);
				if (update != null)
					update.Invoke (target, new object[] { info });
				if (info.Bypass)
					continue;
				if (Find<CommandHandlerAttribute> (target, commandId, a => a.CommandId) != null)
					return target;
			}
			info = new CommandInfo ();
			return null;
		}

		IEnumerable<object> Route (object target)
		{
			while (target != null) {
				yield return target;
				var router = target as ICommandRouter;
				target = router != null ? router.GetNextCommandTarget () : (target as Gtk.Widget)?.Parent;
			}
			foreach (object handler in globalHandlers)
				yield return handler;
		}

		static MethodInfo Find<T> (object target, object commandId, Func<T, object> id) where T : Attribute
		{
			for (Type type = target.GetType (); type != null; type = type.BaseType) {
				foreach (MethodInfo method in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.GetCustomAttributes<T> ().Any (a => Equals (id (a), commandId)))
						return method;
			}
			return null;
		}
	}

	/// <summary>
	/// A menu item that runs its command through the command manager, and is sensitive only while some
	/// target on its route has the command enabled (checked each time its menu is shown). Without an
	/// initial target the command starts at the focused widget of the window that had the focus when
	/// the menu was shown.
	/// </summary>
	public class CommandMenuItem : Gtk.MenuItem
	{
		readonly CommandManager manager;
		object focusTarget;

		public CommandMenuItem (object commandId, string label, CommandManager manager) : base (label)
		{
			CommandId = commandId;
			this.manager = manager;
		}

		public object CommandId { get; private set; }

		/// <summary>
		/// Where the command starts; null means the focused widget.
		/// </summary>
		public object InitialTarget { get; set; }

		protected override void OnParentSet (Gtk.Widget previous)
		{
			base.OnParentSet (previous);
			var menu = Parent as Gtk.Menu;
			if (menu != null)
				menu.Shown += (s, e) => {
					focusTarget = CommandManager.GetFocusTarget ();
					Sensitive = manager.GetCommandInfo (CommandId, InitialTarget ?? focusTarget).Enabled;
				};
		}

		protected override void OnActivated ()
		{
			base.OnActivated ();
			manager.DispatchCommand (CommandId, InitialTarget ?? focusTarget);
		}
	}
}
