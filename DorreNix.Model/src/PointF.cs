using System.Linq;

namespace DorreNix.Model
{
	/// <summary>
	/// A 2D value of a node (position, scale, size...), edited in place by the property grid.
	/// </summary>
	public class PointF
	{
		public PointF (float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X { get; set; }
		public float Y { get; set; }

		public override string ToString ()
		{
			return X.ToString (System.Globalization.CultureInfo.InvariantCulture) + "," + Y.ToString (System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class Point3F
	{
		public Point3F (float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public float X { get; set; }
		public float Y { get; set; }
		public float Z { get; set; }

		public override string ToString ()
		{
			return string.Join (",", new[] { X, Y, Z }.Select (v => v.ToString (System.Globalization.CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>
	/// What a scene file holds; Project.ContentType names one of these.
	/// </summary>
	public enum NodeType
	{
		Scene,
		Layer,
		Entity,
		Timeline
	}
}
