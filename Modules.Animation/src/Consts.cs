/*
 * Holds shared drawing colors and pixel sizes for the animation module as static fields and
 * constants. The colors use Color.FromArgb with alpha first, so most of them are fully opaque.
 */
using System.Drawing;

namespace Modules.Animation
{
	public class Consts
	{
		public static readonly Color COLOR_FRAME_SELECTED = Color.FromArgb(255, 0, 0, 255);
		public static readonly Color COLOR_FRAME_NORMAL = Color.FromArgb(255, 0, 0, 0);
		public static readonly Color COLOR_FRAME_HOVER = Color.FromArgb(255, 255, 255, 255);
		public static readonly Color COLOR_ONION_KEYFRAME_INDEX = Color.FromArgb(255, 0, 255, 0);
		public static readonly Color COLOR_ANIMATION_SIGNAL = Color.FromArgb(255, 255, 50, 50);
		public static readonly Color COLOR_TWEEN_LINE = Color.FromArgb(255, 194, 194, 194);

		public static readonly Color COLOR_TIMELINE_BACKGROUND = Color.FromArgb(255, 50, 50, 54);
		public static readonly Color COLOR_NODE_BACKGROUND = Color.FromArgb(255, 65, 65, 70);
		public static readonly Color COLOR_TREE_NODE_SELECTED_BACKGROUND = Color.FromArgb(255, 8, 114, 245);
		/// <summary>
		/// Same RGB as the selected-row color but with alpha 100 of 255, so a hovered row shows a
		/// lighter, see-through version of the selection blue.
		/// </summary>
		public static readonly Color COLOR_TREE_NODE_HOVERD_BACKGROUND = Color.FromArgb(100, 8, 114, 245);

		/// <summary>
		/// Alpha 200 makes both frame-index colors slightly translucent over whatever is drawn
		/// beneath them.
		/// </summary>
		public static readonly Color COLOR_FRAME_INDEX = Color.FromArgb(200, 145, 147, 148);
		public static readonly Color COLOR_CURRENT_FRAME_INDEX = Color.FromArgb(200, 107, 170, 255);
		public static readonly Color COLOR_BACKBROUND = Color.FromArgb(255, 59, 59, 63);

		/// <summary>
		/// Sizes are in pixels.
		/// </summary>
		public const int TREE_ROW_HEIGHT = 20;
		public const int PANEL_OFFSET = 16;
		public const int FRAME_SPACE = 16;
		public const int FRAME_WIDTH = 4;
		public const int FRAME_HEIGHT = 16;
		public const int TIMELINE_SPACE = 2;
		/// <summary>
		/// The ruler and the timeline rows: frame 0 at x = 16, one frame every 16 pixels.
		/// </summary>
		public const int LINE_START_X = PANEL_OFFSET;
		/// <summary>
		/// Tied to FRAME_SPACE, so changing one changes the other.
		/// </summary>
		public const int LINE_SPACING = FRAME_SPACE;

		/// <summary>
		/// Double rather than int, unlike the pixel sizes above.
		/// </summary>
		public const double EASING_ARROW_W = 4d;
		public const double EASING_ARROW_H = 4d;
	}
}
