using System;
using System.Runtime.InteropServices;
using MonoDevelop.Core;

namespace Gtk
{
	/// <summary>
	/// The Cocoa objects behind a Gdk window. Only Gtk on a Mac has them; elsewhere the handles are
	/// IntPtr.Zero.
	/// </summary>
	public static class NativeGdkMac
	{
		const string GdkQuartz = "libgdk-quartz-2.0.0.dylib";

		[DllImport (GdkQuartz)]
		static extern IntPtr gdk_quartz_window_get_nswindow (IntPtr window);

		[DllImport (GdkQuartz)]
		static extern IntPtr gdk_quartz_window_get_nsview (IntPtr window);

		public static IntPtr GetWindowHandle (IntPtr gdkWindow)
		{
			return Platform.IsMac ? gdk_quartz_window_get_nswindow (gdkWindow) : IntPtr.Zero;
		}

		public static IntPtr GetNSViewHandle (IntPtr gdkWindow)
		{
			return Platform.IsMac ? gdk_quartz_window_get_nsview (gdkWindow) : IntPtr.Zero;
		}
	}
}
