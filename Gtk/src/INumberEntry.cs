/*
 * Interface for a number entry that reports whether its menu is visible.
 */
namespace Gtk
{
	public interface INumberEntry
	{
		bool GetMenuVisble();
	}
}
