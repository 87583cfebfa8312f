using System;
using Gtk;
using LorreRix.Launcher.Model;

namespace Solnoria.Launcher
{
	/// <summary>
	/// The small picture that flies from a clicked tool link to the Downloads tab.
	/// </summary>
	public class DownloadAnimationWindow : Gtk.Window
	{
		public DownloadAnimationWindow () : base (WindowType.Popup)
		{
			SetSizeRequest (40, 40);
			ModifyBg (StateType.Normal, LauncherConsts.TabFontPressColor);
			var image = new Gtk.Image (Gdk.Pixbuf.LoadFromResource ("Solnoria.Launcher.Image.plugindefault.png"));
			Add (image);
			image.Show ();
		}
	}

	public class EndAnimationClickEventArgs : EventArgs
	{
		public Gtk.Window Window { get; set; }
	}

	public class WidgetAnimationModel
	{
		const int Steps = 25;
		const uint StepMilliseconds = 20;

		/// <summary>
		/// Raised on the Gtk thread when the window has arrived.
		/// </summary>
		public event EventHandler<EndAnimationClickEventArgs> EndAnimationClick;

		/// <summary>
		/// Moves the window in a straight line from where it is to (x, y), in half a second.
		/// </summary>
		public void StartPositionAnimation (Gtk.Window window, int x, int y)
		{
			int startX, startY, step = 0;
			window.GetPosition (out startX, out startY);
			GLib.Timeout.Add (StepMilliseconds, () => {
				step++;
				window.Move (startX + (x - startX) * step / Steps, startY + (y - startY) * step / Steps);
				if (step < Steps)
					return true;
				var end = EndAnimationClick;
				if (end != null)
					end (this, new EndAnimationClickEventArgs { Window = window });
				return false;
			});
		}
	}
}
