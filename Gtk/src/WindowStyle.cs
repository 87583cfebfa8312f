namespace Gtk
{
	/// <summary>
	/// The window registered as the program's main window; dialogs without a parent sit above it.
	/// </summary>
	public static class ApplicationCurrent
	{
		public static Window MainWindow { get; set; }
	}

	/// <summary>
	/// Colours of the dark window theme.
	/// </summary>
	public static class WindowStyle
	{
		public static readonly Gdk.Color WindowColor3B = new Gdk.Color (0x3B, 0x3B, 0x3B);
		public static readonly Gdk.Color WindowLineColor = new Gdk.Color (0x52, 0x52, 0x52);
	}

	public static class WindowStyleExtend
	{
		/// <summary>
		/// Makes the window a dialog centred over its parent (the main window when none is given),
		/// with or without a close button, modal or not, and with or without a taskbar entry.
		/// </summary>
		public static void SetToDialogStyle (this Window window, Window parent = null, bool closable = true, bool modal = true, bool skipTaskbar = true)
		{
			parent = parent ?? ApplicationCurrent.MainWindow;
			if (parent != window) {
				window.TransientFor = parent;
			}
			window.TypeHint = Gdk.WindowTypeHint.Dialog;
			window.WindowPosition = WindowPosition.CenterOnParent;
			window.Deletable = closable;
			window.Modal = modal;
			window.SkipTaskbarHint = skipTaskbar;
		}
	}

	/// <summary>
	/// Named for the Mac window styles; on Gtk the same settings are made through Window.
	/// </summary>
	public static class SetNSWindowStyle
	{
		public static void SetToDialogStyle (Window window, Window parent = null, bool closable = true, bool modal = true, bool skipTaskbar = true)
		{
			window.SetToDialogStyle (parent, closable, modal, skipTaskbar);
		}

		public static void CenterToParentWindow (Window window, Window parent)
		{
			if (parent == null) {
				window.WindowPosition = WindowPosition.Center;
				return;
			}
			window.TransientFor = parent;
			window.WindowPosition = WindowPosition.CenterOnParent;
			// A window already shown is not placed by WindowPosition any more: move it now.
			if (window.Visible && parent.Visible) {
				int x, y, width, height, w, h;
				parent.GetPosition (out x, out y);
				parent.GetSize (out width, out height);
				window.GetSize (out w, out h);
				window.Move (x + (width - w) / 2, y + (height - h) / 2);
			}
		}
	}

	public static class GtkWindowHelper
	{
		/// <summary>
		/// The window is raised and given the focus each time it is shown.
		/// </summary>
		public static void CanActivationTop (Window window)
		{
			window.Shown += (sender, e) => window.Present ();
		}
	}
}
