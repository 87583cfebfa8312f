namespace DorreNix.Core
{
	/// <summary>
	/// A pad of the editor's main window: a panel that shows one widget.
	/// </summary>
	public class DefaultPadContent
	{
		public DefaultPadContent (Gtk.Widget control)
		{
			Control = control;
		}

		public Gtk.Widget Control { get; private set; }
	}
}
