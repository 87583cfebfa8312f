// Stand-in for MonoMac.AppKit, MonoMac.Foundation and MonoMac.WebKit (macOS bindings): the members this program
// calls. Off a Mac there are no native windows or views, so these objects only keep the state they are given.
using System;
using System.Collections.Generic;
using System.Drawing;
using MonoMac.Foundation;

namespace MonoMac.Foundation
{
	public class NSObject
	{
		public NSObject ()
		{
		}

		public NSObject (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; private set; }
	}
}

namespace MonoMac.AppKit
{
	[Flags]
	public enum NSWindowStyle
	{
		Titled = 1,
		DocModal = 64
	}

	public enum NSEventType
	{
		KeyDown = 10
	}

	public class NSEvent : NSObject
	{
		public NSEventType Type { get; set; }
	}

	public class NSResponder : NSObject
	{
		public NSResponder ()
		{
		}

		public NSResponder (IntPtr handle) : base (handle)
		{
		}

		public virtual void KeyDown (NSEvent theEvent)
		{
		}

		public virtual void KeyUp (NSEvent theEvent)
		{
		}

		public virtual bool AcceptsFirstResponder ()
		{
			return true;
		}
	}

	public class NSApplication : NSResponder
	{
		public static readonly NSApplication SharedApplication = new NSApplication ();

		public NSEvent CurrentEvent {
			get { return new NSEvent (); }
		}
	}

	public class NSWindow : NSResponder
	{
		public NSWindow (IntPtr handle) : base (handle)
		{
		}

		public NSWindowStyle StyleMask { get; set; }

		public NSResponder FirstResponder { get; private set; }

		public NSEvent CurrentEvent {
			get { return NSApplication.SharedApplication.CurrentEvent; }
		}

		public bool MakeFirstResponder (NSResponder responder)
		{
			FirstResponder = responder;
			return true;
		}
	}

	public class NSView : NSResponder
	{
		readonly List<NSView> subviews = new List<NSView> ();
		NSWindow window;

		public NSView ()
		{
		}

		public NSView (IntPtr handle) : base (handle)
		{
		}

		public NSView Superview { get; private set; }

		SizeF frameSize;
		PointF frameOrigin;

		/// <summary>
		/// A view outside any window gets a window of its own, so callers always find one.
		/// </summary>
		public NSWindow Window {
			get {
				if (Superview != null)
					return Superview.Window;
				return window ?? (window = new NSWindow (Handle));
			}
		}

		public void AddSubview (NSView view)
		{
			view.RemoveFromSuperview ();
			subviews.Add (view);
			view.Superview = this;
		}

		public void RemoveFromSuperview ()
		{
			if (Superview == null)
				return;
			Superview.subviews.Remove (this);
			Superview = null;
		}

		public void SetFrameSize (SizeF size)
		{
			frameSize = size;
		}

		public void SetFrameOrigin (PointF origin)
		{
			frameOrigin = origin;
		}
	}
}

namespace MonoMac.WebKit
{
	public class WebView : MonoMac.AppKit.NSView
	{
	}
}
