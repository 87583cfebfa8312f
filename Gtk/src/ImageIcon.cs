using System;
using System.IO;
using System.Reflection;
using MonoDevelop.Components;

namespace Gtk
{
	public static class ImageIcon
	{
		/// <summary>
		/// The shared images (DorreNix.DefaultResource) are loaded even before anything else uses
		/// them.
		/// </summary>
		static readonly Assembly defaultResources = typeof (DorreNix.DefaultResource.Resources).Assembly;

		/// <summary>
		/// The image embedded under this name in any loaded assembly.
		/// </summary>
		public static Xwt.Drawing.Image GetIcon (string resName)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				if (assembly.IsDynamic) {
					continue;
				}
				using (Stream stream = assembly.GetManifestResourceStream (resName)) {
					if (stream != null) {
						return Xwt.Drawing.Image.FromStream (stream);
					}
				}
			}
			throw new ArgumentException ("No loaded assembly embeds the image " + resName, "resName");
		}

		public static Xwt.Drawing.Image GetIconFromFile (string path)
		{
			return Xwt.Drawing.Image.FromFile (path);
		}
	}

	/// <summary>
	/// Bin showing one Xwt image.
	/// </summary>
	public class ImageBin : Bin
	{
		readonly ImageView imageView = new ImageView ();

		public ImageBin ()
		{
			Stetic.BinContainer.Attach (this);
			this.Add (this.imageView);
			this.imageView.Show ();
		}

		public void SetImageView (Xwt.Drawing.Image image)
		{
			this.imageView.Image = image;
		}
	}
}
