using Gtk;

namespace Solnoria.Launcher.Control
{
	/// <summary>
	/// The launcher's icon in the system tray; activating it shows the main window, which
	/// -AutoStart leaves hidden.
	/// </summary>
	public class SystemTrayService
	{
		public static readonly SystemTrayService Instace = new SystemTrayService ();

		StatusIcon trayIcon;

		public void Start ()
		{
			if (trayIcon != null)
				return;
			trayIcon = new StatusIcon (Gdk.Pixbuf.LoadFromResource ("Solnoria.Launcher.Image.logo.png"));
			trayIcon.Tooltip = "Solnoria";
			trayIcon.Activate += delegate {
				MainWindow.LauncherMainWindow.Show ();
				MainWindow.LauncherMainWindow.Present ();
			};
		}
	}
}
