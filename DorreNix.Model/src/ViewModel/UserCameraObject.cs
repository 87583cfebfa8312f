using System.ComponentModel;
using DorreNix.ToolKit;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// A camera of a 3D scene (Type "Camera"): field of view in degrees, near and far clip planes
	/// (X, Y) and the view's width and height.
	/// </summary>
	public partial class UserCameraObject : Node3DObject
	{
		[DisplayName ("Display_Fov")]
		[Editor (typeof (FovEditor), typeof (ITypeEditor))]
		public float Fov {
			get { return GetFloat (nameof (Fov), 60); }
			set { SetAttribute (nameof (Fov), value); }
		}

		[DisplayName ("Display_ClipPlane")]
		[Editor (typeof (ClipPlaneEditor), typeof (ITypeEditor))]
		public PointF ClipPlane {
			get { return GetPointF (nameof (ClipPlane), 1, 1000); }
			set { SetAttribute (nameof (ClipPlane), value); }
		}

		[DisplayName ("Display_ViewSize")]
		[Editor (typeof (ViewSizeEditor), typeof (ITypeEditor))]
		public PointF ViewSize {
			get { return GetPointF (nameof (ViewSize), 960, 640); }
			set { SetAttribute (nameof (ViewSize), value); }
		}
	}
}
