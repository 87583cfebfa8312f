using DorreNix.Core.Commands;
using Modules.Communal.MultiLanguage;

namespace Modules.Communal.Render.Model
{
	public class ContextMenuShowingArgs
	{
	}

	/// <summary>
	/// The context menu of the selected objects.
	/// </summary>
	public interface IObjectContextMenu
	{
		/// <summary>
		/// Called before the menu shows; false when it has nothing to offer.
		/// </summary>
		bool CanShow (ContextMenuShowingArgs args);
	}

	/// <summary>
	/// The commands on selected objects: rename, copy, cut, paste, delete. Each item runs its
	/// command on the widget that has the focus and is shown disabled where no one handles it.
	/// </summary>
	public class ObjectContextMenu : Gtk.Menu, IObjectContextMenu
	{
		public ObjectContextMenu ()
		{
			Append (MenuCreator.CreateMenuItem (CmdEnum.InternalRename, false, LanguageInfo.Command_Rename));
			Append (MenuCreator.CreateMenuSeperator ());
			Append (MenuCreator.CreateMenuItem (CmdEnum.Copy, false, LanguageInfo.Command_Copy));
			Append (MenuCreator.CreateMenuItem (CmdEnum.Cut, false, LanguageInfo.Command_Cut));
			Append (MenuCreator.CreateMenuItem (CmdEnum.Paste, false, LanguageInfo.Command_Paste));
			Append (MenuCreator.CreateMenuItem (CmdEnum.DeleteObject, false, LanguageInfo.Command_Delete));
		}

		public bool CanShow (ContextMenuShowingArgs args)
		{
			return true;
		}
	}

	/// <summary>
	/// The way the scene is being edited; it decides which context menu the objects get.
	/// </summary>
	public class ViewMode
	{
		readonly ObjectContextMenu contextMenu = new ObjectContextMenu ();

		public IObjectContextMenu GetContextMenu ()
		{
			return contextMenu;
		}
	}

	public class ViewModeManager
	{
		public static ViewModeManager Instance { get; } = new ViewModeManager ();

		public ViewMode Current { get; } = new ViewMode ();
	}
}
