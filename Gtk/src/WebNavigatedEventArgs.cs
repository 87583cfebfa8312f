using System;

namespace Gtk
{
	/// <summary>
	/// A link clicked in an embedded web page, with the click's position in the page.
	/// </summary>
	public class WebNavigatedEventArgs : EventArgs
	{
		public WebNavigatedEventArgs (string url, int x, int y)
		{
			Url = url;
			X = x;
			Y = y;
		}

		public string Url { get; private set; }

		public int X { get; private set; }

		public int Y { get; private set; }
	}
}
