/*
 * Interface exposing an event raised with WebNavigatedEventArgs after a web navigation.
 */
using System;

namespace Gtk
{
	/// <summary>
	/// <see cref="http://stackoverflow.com/questions/7171777/missing-load-event-in-webkit-gtk-sharp-webview"/>
	/// </summary>
	public interface IWebNavigated
	{
		event EventHandler<WebNavigatedEventArgs> WebNavigated;
	}
}
