// Stand-in for Xwt.GtkBackend.GtkWorkarounds (Xwt toolkit, Gtk backend): context menus and desktop focus.
namespace Xwt.GtkBackend
{
	public static class GtkWorkarounds
	{
		/// <summary>
		/// Taking focus from other programs needs a Mac call; X11 window managers focus a new
		/// window themselves, so nothing is done here.
		/// </summary>
		public static void GrabDesktopFocus ()
		{
		}

		/// <summary>
		/// A single press of the right button.
		/// </summary>
		public static bool TriggersContextMenu (Gdk.EventButton evt)
		{
			return evt != null && evt.Type == Gdk.EventType.ButtonPress && evt.Button == 3;
		}

		public static void ShowContextMenu (global::Gtk.Menu menu, global::Gtk.Widget parent, Gdk.EventButton evt)
		{
			if (menu.AttachWidget == null && parent != null)
				menu.AttachToWidget (parent, null);
			menu.ShowAll ();
			menu.Popup (null, null, null, evt == null ? 0 : evt.Button, evt == null ? global::Gtk.Global.CurrentEventTime : evt.Time);
		}
	}
}
