/*
 * An EventBox that wraps a label, an image, or an image beside a label, and turns a left-button
 * release into a LinkClicked event carrying the object stored with SetTag. Each constructor adds
 * its child before calling Init, which widens the event mask, swaps the pointer to a hand while it
 * is inside, and shows the child.
 */
using System;
using Gdk;
using Gtk;

namespace LorreRix.Launcher.Model
{
	/// <summary>
	/// A text or picture that acts as a link: a left click raises LinkClicked with its tag, and the
	/// pointer turns into a hand over it.
	/// </summary>
	public class LauncherLink : EventBox
	{
		readonly Label label;
		object tag;

		public event EventHandler<LinkClickedEventArgs> LinkClicked;

		public LauncherLink ()
		{
			label = new Label ();
			Add (label);
			Init ();
		}

		public LauncherLink (Xwt.Drawing.Image image)
		{
			var imageBin = new ImageBin ();
			imageBin.SetImageView (image);
			Add (imageBin);
			Init ();
		}

		/// <summary>
		/// Chains to the image constructor so Init runs once, then fixes the size.
		/// </summary>
		public LauncherLink (Xwt.Drawing.Image image, int width, int height) : this (image)
		{
			SetSizeRequest (width, height);
		}

		/// <summary>
		/// The picture with the link's text beside it.
		/// </summary>
		public LauncherLink (string resource)
		{
			label = new Label ();
			var box = new HBox (false, 4);
			box.PackStart (new Gtk.Image (new Pixbuf (typeof (LauncherLink).Assembly, resource)), false, false, 0);
			box.PackStart (label, false, false, 0);
			Add (box);
			Init ();
		}

		void Init ()
		{
			// Without these mask bits the box would not receive the release and crossing events
			// that the handlers below depend on.
			Events |= EventMask.ButtonReleaseMask | EventMask.EnterNotifyMask | EventMask.LeaveNotifyMask;
			EnterNotifyEvent += delegate { GdkWindow.Cursor = new Cursor (CursorType.Hand1); };
			// A null cursor makes the window use its parent's cursor again.
			LeaveNotifyEvent += delegate { GdkWindow.Cursor = null; };
			ButtonReleaseEvent += OnReleased;
			ShowAll ();
		}

		void OnReleased (object o, ButtonReleaseEventArgs args)
		{
			// The local copy keeps a handler removed between the check and the call from causing a
			// call through null.
			var clicked = LinkClicked;
			// Only button 1 (the left button) counts. The tag is passed as is, so it is null if
			// SetTag was never called.
			if (args.Event.Button == 1 && clicked != null)
				clicked (this, new LinkClickedEventArgs (tag));
		}

		public void SetTag (object value)
		{
			tag = value;
		}

		public object GetTag ()
		{
			return tag;
		}

		public void SetLableText (string text)
		{
			label.Text = text;
		}

		/// <summary>
		/// Shows the text underlined, as a link in running text.
		/// </summary>
		public void SetLinkText (string text)
		{
			// Escaping first keeps characters such as < or & from being read as markup. For
			// example, A&B becomes <u>A&amp;B</u>.
			label.Markup = "<u>" + GLib.Markup.EscapeText (text) + "</u>";
		}

		public string GetLableText ()
		{
			return label.Text;
		}

		public void SetFontSize (double size)
		{
			label.SetFontSize (size);
		}

		public void SetBackGroundColor (Color color)
		{
			ModifyBg (StateType.Normal, color);
		}

		public void SetForeGroundColor (Color color)
		{
			label.ModifyFg (StateType.Normal, color);
		}

		public void SetLabelAlign (float xalign, float yalign)
		{
			label.Xalign = xalign;
			label.Yalign = yalign;
		}

		public void SetLabelSize (int width, int height)
		{
			label.SetSizeRequest (width, height);
		}

		public void SetLableTextWidth (int width)
		{
			label.WidthRequest = width;
		}

		public void SetLableTextHeight (int height)
		{
			label.HeightRequest = height;
		}

		public void SetLableTextWrap (bool wrap)
		{
			label.Wrap = wrap;
		}
	}
}
