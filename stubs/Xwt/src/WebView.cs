// Stand-in for Xwt.WebView, Xwt.Toolkit and Xwt.Backends (Xwt toolkit): a widget and its native Gtk# widget.
namespace Xwt
{
	public class Widget
	{
		internal global::Gtk.Widget NativeWidget;
	}

	/// <summary>
	/// No web engine is bound here: the native widget shows the address.
	/// </summary>
	public class WebView : Widget
	{
		public WebView (string url)
		{
			Url = url;
			NativeWidget = new global::Gtk.Label (url);
		}

		public string Url { get; private set; }
	}

	public static class Toolkit
	{
		public static readonly Backends.ToolkitEngineBackend CurrentEngine = new Backends.ToolkitEngineBackend ();

		public static object GetBackend (object component)
		{
			var widget = component as Widget;
			return widget == null ? null : widget.NativeWidget;
		}
	}
}

namespace Xwt.Backends
{
	public class ToolkitEngineBackend
	{
		public object GetNativeWidget (Widget widget)
		{
			return widget.NativeWidget;
		}
	}
}
