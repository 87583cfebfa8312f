using System.ComponentModel;
using DorreNix.ToolKit;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// A billboard of a 3D scene (Type "Slice3D"): an image of SliceSize whose texture may scroll
	/// (AnimationSpeed, U and V) or play the frames of a grid (TextureAnimation, rows and columns)
	/// at framerate frames per second.
	/// </summary>
	public partial class Slice3DObject : Node3DObject
	{
		[DisplayName ("Display_Framerate")]
		[Editor (typeof (framerateEditor), typeof (ITypeEditor))]
		public float framerate {
			get { return GetFloat (nameof (framerate), 30); }
			set { SetAttribute (nameof (framerate), value); }
		}

		[DisplayName ("Display_ImageSize")]
		[Editor (typeof (SliceSizeEditor), typeof (ITypeEditor))]
		public PointF SliceSize {
			get { return GetPointF (nameof (SliceSize), 100, 100); }
			set { SetAttribute (nameof (SliceSize), value); }
		}

		[DisplayName ("Display_AnimationSpeed")]
		[Editor (typeof (AnimationSpeedEditor), typeof (ITypeEditor))]
		public PointF AnimationSpeed {
			get { return GetPointF (nameof (AnimationSpeed), 0, 0); }
			set { SetAttribute (nameof (AnimationSpeed), value); }
		}

		[DisplayName ("Display_TextureRowAndColumn")]
		[Editor (typeof (TextureAnimationEditor), typeof (ITypeEditor))]
		public PointF TextureAnimation {
			get { return GetPointF (nameof (TextureAnimation), 1, 1); }
			set { SetAttribute (nameof (TextureAnimation), value); }
		}
	}
}
