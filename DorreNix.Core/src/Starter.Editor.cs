using DorreNix.Core.Gui;

namespace DorreNix.Core
{
	public static partial class Starter
	{
		/// <summary>
		/// Builds the editor's main window, initialises the services (raising IntinalizeCompleted)
		/// and shows the window.
		/// </summary>
		public static void Run ()
		{
			Services.MainWindow = new MainWindow ();
			Services.Initialize ();
			Services.MainWindow.ShowAll ();
		}
	}
}
