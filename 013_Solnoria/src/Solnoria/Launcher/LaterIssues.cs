using System;
using Gtk;

// The smallest forms of classes that later issues write, so that the window and its six tabs
// build and show now. Each says which issue completes it.
namespace Solnoria.Launcher
{
	/// <summary>
	/// The web view stand-in of the Tutorials and Tools pages; issue "Launcher Samples, Tutorials,
	/// Tools and Downloads tabs" writes it. Until then the page stays empty.
	/// </summary>
	public class MacWebView
	{
		public event EventHandler<WebNavigatedEventArgs> WebNavigated;

		public MonoMac.WebKit.WebView CreateMacWebView (string url)
		{
			return new MonoMac.WebKit.WebView ();
		}
	}

	/// <summary>
	/// The picture that flies to the Downloads tab; issue "Launcher Samples, Tutorials, Tools and
	/// Downloads tabs" writes it.
	/// </summary>
	public class DownloadAnimationWindow : Gtk.Window
	{
		public DownloadAnimationWindow () : base (WindowType.Popup)
		{
			throw new NotImplementedException ("The download animation comes with issue \"Launcher Samples, Tutorials, Tools and Downloads tabs\".");
		}
	}

	public class EndAnimationClickEventArgs : EventArgs
	{
		public Gtk.Window Window { get; set; }
	}

	public class WidgetAnimationModel
	{
		public event EventHandler<EndAnimationClickEventArgs> EndAnimationClick;

		public void StartPositionAnimation (Gtk.Window window, int x, int y)
		{
			throw new NotImplementedException ("The download animation comes with issue \"Launcher Samples, Tutorials, Tools and Downloads tabs\".");
		}
	}
}
