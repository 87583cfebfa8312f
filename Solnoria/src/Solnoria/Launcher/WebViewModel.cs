using System;
using Gtk;
using LorreRix.Launcher;
using MonoMac.WebKit;
using MonoMac.AppKit;
using System.Drawing;
using MonoDevelop.Core;
using Xwt;
using Xwt.Backends;

namespace Solnoria.Launcher
{
	public class WebViewModel:IWebNavigated
	{
		public MonoMac.WebKit.WebView view;
		NSView nsMainView;
		WidgetWithNativeWindow nativeWindow;
		private MainWindow mainWindow;
		
		public WebViewModel (MainWindow mainWindow)
		{
			this.mainWindow = mainWindow;
		}
		public event EventHandler<WebNavigatedEventArgs> WebNavigated;
		
		/// <summary>
		/// On Windows the Xwt web view backend's native widget is returned; elsewhere a native
		/// WebKit view is added as a subview of the content area's NSView and a host widget holding
		/// the view's Gtk page stands in for it.
		/// </summary>
		public Gtk.Widget CreateWebView (string url)
		{
			Gtk.Widget widget;
			if (Platform.IsWindows) {
				Xwt.WebView webView = new Xwt.WebView (url);
				widget = Toolkit.CurrentEngine.GetNativeWidget (webView) as Gtk.Widget;
				IWebNavigated backend = Toolkit.GetBackend (webView)as IWebNavigated;
				backend.WebNavigated += web_WebNavigated;
			}
			else {
				nativeWindow = new WidgetWithNativeWindow ();
				MacWebView macWebView = new MacWebView ();
				macWebView.WebNavigated += web_WebNavigated;
				view = macWebView.CreateMacWebView (url);
				// Size and origin are fixed in the parent NSView's coordinates and must match the
				// 560x470 requested below and the place the layout leaves for it.
				view.SetFrameSize (new SizeF (560, 470)); 
				view.SetFrameOrigin (new PointF (190, 74)); 
				// The content event box's GdkWindow must already be realized here, or there is no
				// handle to take the NSView from.
				IntPtr ptr = NativeGdkMac.GetNSViewHandle (mainWindow.Eventbox_Content.GdkWindow.Handle);  
				
				nsMainView = new NSView (ptr);
				nsMainView.AddSubview (view);
				
				nativeWindow.EmbedParent = view;
				nativeWindow.Add (macWebView.Page);
				
				widget = nativeWindow;
			}

			
			widget.WidthRequest = 560;
			widget.HeightRequest = 470;
			
			return widget;
		}
		
		/// <summary>
		/// Re-raises backend navigation events with the original sender, so listeners see the same
		/// event on either platform.
		/// </summary>
		void web_WebNavigated (object sender, WebNavigatedEventArgs e)
		{
			if (WebNavigated != null) {
				WebNavigated (sender, e);
			}
		}
	}
}
