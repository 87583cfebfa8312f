using System.IO;

namespace DorreNix.Model.DataModel
{
	/// <summary>
	/// A file of the solution's resource folder, named by its path relative to that folder.
	/// </summary>
	public class ResourceItem
	{
		public ResourceItem (string path)
		{
			Path = path;
		}

		public string Path { get; private set; }

		public override bool Equals (object obj)
		{
			var other = obj as ResourceItem;
			return other != null && other.GetType () == GetType () && other.Path == Path;
		}

		public override int GetHashCode ()
		{
			return (Path ?? "").GetHashCode ();
		}

		public override string ToString ()
		{
			return Path;
		}
	}

	public class ResourceFile : ResourceItem
	{
		public ResourceFile (string path) : base (path)
		{
		}

		/// <summary>
		/// The image kind of a path: a .plist is a packed image list, anything else an image file.
		/// </summary>
		public static ResourceFile FromPath (string path)
		{
			if (string.IsNullOrEmpty (path))
				return null;
			if (System.IO.Path.GetExtension (path).ToLowerInvariant () == ".plist")
				return new PlistImageFile (path);
			return new ImageFile (path);
		}
	}

	public class ImageFile : ResourceFile
	{
		public ImageFile (string path) : base (path)
		{
		}
	}

	public class PlistImageFile : ResourceFile
	{
		public PlistImageFile (string path) : base (path)
		{
		}
	}
}
