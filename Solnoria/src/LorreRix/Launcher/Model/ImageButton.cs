using Gdk;
using Gtk;

namespace LorreRix.Launcher.Model
{
	/// <summary>
	/// A picture that acts as a button: it shows its "move" picture while the pointer is over it.
	/// </summary>
	public class ImageButton : EventBox
	{
		readonly Gtk.Image image = new Gtk.Image ();
		Pixbuf normalBack, moveBack;

		public ImageButton ()
		{
			VisibleWindow = false;
			Add (image);
			Events |= EventMask.ButtonReleaseMask | EventMask.EnterNotifyMask | EventMask.LeaveNotifyMask;
			EnterNotifyEvent += delegate { image.Pixbuf = moveBack ?? normalBack; };
			LeaveNotifyEvent += delegate { image.Pixbuf = normalBack; };
		}

		public void SetNormalBack (string resource)
		{
			normalBack = new Pixbuf (typeof (ImageButton).Assembly, resource);
			image.Pixbuf = normalBack;
		}

		public void SetMoveBack (string resource)
		{
			moveBack = new Pixbuf (typeof (ImageButton).Assembly, resource);
		}
	}
}
