/*
 * Result codes for an open-file dialog: OK is 1, Cancel is 0.
 */
namespace Gtk
{
	public enum NSOpenFileButtonCode
	{
		Button_OK = 1,
		Button_Cancel = 0,
	}
}
