/*
 * Interface for a drag source: whether it can be dragged, and detaching it.
 */
namespace Gtk
{
	public interface IDragSource
	{
		bool IsDraggable { get; }
		void Detach ();
	}
}
