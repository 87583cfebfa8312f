// Stand-in for Xwt.Drawing.Image (Xwt toolkit): an image held as a Gdk.Pixbuf.
using System.IO;

namespace Xwt.Drawing
{
	public class Image
	{
		internal readonly Gdk.Pixbuf Pixbuf;

		public Image (Gdk.Pixbuf pixbuf)
		{
			Pixbuf = pixbuf;
		}

		public static Image FromStream (Stream stream)
		{
			return new Image (new Gdk.Pixbuf (stream));
		}

		public static Image FromFile (string file)
		{
			return new Image (new Gdk.Pixbuf (file));
		}
	}
}

namespace Xwt.Gtk
{
	public static class ImageExtensions
	{
		/// <summary>
		/// The pixbuf that Gtk# widgets draw; null for a null image.
		/// </summary>
		public static Gdk.Pixbuf ToPixbuf (this Xwt.Drawing.Image image)
		{
			return image == null ? null : image.Pixbuf;
		}
	}
}
