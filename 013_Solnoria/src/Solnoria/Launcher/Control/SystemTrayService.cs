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

		public StatusIcon TrayIcon { get; private set; }

		public void Start ()
		{
			if (TrayIcon != null)
				return;
			TrayIcon = new StatusIcon (Gdk.Pixbuf.LoadFromResource ("Solnoria.Launcher.Image.logo.png"));
			TrayIcon.Tooltip = "Solnoria";
			TrayIcon.Activate += delegate {
				MainWindow.LauncherMainWindow.Show ();
				MainWindow.LauncherMainWindow.Present ();
			};
		}
	}
}
