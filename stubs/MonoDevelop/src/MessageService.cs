// Stand-in for MonoDevelop.Ide.MessageService (MonoDevelop IDE platform): the parent window for modal dialogs.
using Gtk;

namespace MonoDevelop.Ide
{
	public static class MessageService
	{
		/// <summary>
		/// The focused visible toplevel window, else the first visible one, else null.
		/// </summary>
		public static Window GetDefaultModalParent ()
		{
			Window visible = null;
			foreach (Window window in Window.ListToplevels ()) {
				if (!window.Visible || window.Type != WindowType.Toplevel)
					continue;
				if (window.HasToplevelFocus)
					return window;
				if (visible == null)
					visible = window;
			}
			return visible;
		}
	}
}
