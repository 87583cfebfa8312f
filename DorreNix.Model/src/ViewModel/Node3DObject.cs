using System.ComponentModel;
using DorreNix.ToolKit;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// A node of a 3D scene (Type "Node3D"), placed by its position, rotation (degrees per axis)
	/// and scale.
	/// </summary>
	public partial class Node3DObject : NodeObject
	{
		[DisplayName ("Display_Position3D")]
		[Editor (typeof (Position3DEditor), typeof (ITypeEditor))]
		public Point3F Position3D {
			get { return GetPoint3F (nameof (Position3D), 0, 0, 0); }
			set { SetAttribute (nameof (Position3D), value); }
		}

		[DisplayName ("Display_Rotation")]
		[Editor (typeof (Rotation3DEditor), typeof (ITypeEditor))]
		public Point3F Rotation3D {
			get { return GetPoint3F (nameof (Rotation3D), 0, 0, 0); }
			set { SetAttribute (nameof (Rotation3D), value); }
		}

		[DisplayName ("Display_Scale")]
		[Editor (typeof (Scale3DEditor), typeof (ITypeEditor))]
		public Point3F Scale3D {
			get { return GetPoint3F (nameof (Scale3D), 1, 1, 1); }
			set { SetAttribute (nameof (Scale3D), value); }
		}
	}
}
