// Stand-in for MonoDevelop.Components.ImageView and CellRendererImage (MonoDevelop IDE platform): show an Xwt image.
using Xwt.Gtk;

namespace MonoDevelop.Components
{
	public class ImageView : Gtk.Image
	{
		Xwt.Drawing.Image image;

		public Xwt.Drawing.Image Image {
			get { return image; }
			set {
				image = value;
				Pixbuf = value.ToPixbuf ();
			}
		}
	}

	/// <summary>
	/// Tree cell showing the Xwt image of its "image" attribute.
	/// </summary>
	public class CellRendererImage : Gtk.CellRendererPixbuf
	{
		Xwt.Drawing.Image image;

		[GLib.Property ("image")]
		public Xwt.Drawing.Image Image {
			get { return image; }
			set {
				image = value;
				Pixbuf = value.ToPixbuf ();
			}
		}
	}
}
