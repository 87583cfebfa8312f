/*
 * Declares the drop positions and the drop-target interface that checks and performs drops.
 */
using System.Collections.Generic;

namespace Gtk
{
	public enum DropPosition
	{
		Add,
		InsertBefore,
		InsertAfter

	}

	public interface IDropTarget
	{
		bool CanDrop (object node, DropPosition mode, bool copy);
		void Drop (List<object> node, DropPosition mode, bool copy);
	}
}
