using System.IO;

namespace Gdk
{
	public static class PixbufHelper
	{
		/// <summary>
		/// Reads the whole file first, so the file is not held open and can be replaced or deleted
		/// while the pixbuf is shown.
		/// </summary>
		public static Pixbuf Load (string path)
		{
			return new Pixbuf (File.ReadAllBytes (path));
		}
	}
}
