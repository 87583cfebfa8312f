/*
 * Lets a Cairo context take its source color from a System.Drawing or Gdk color, scaling each
 * channel into Cairo's 0 to 1 range.
 */
namespace Modules.Animation.Extend
{
	public static class CairoContextExtend
	{
		public static void SetColor(this Cairo.Context cr, System.Drawing.Color color)
		{
			cr.SetSourceRGBA(color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0);
		}

		public static void SetColor(this Cairo.Context cr, Gdk.Color color)
		{
			cr.SetSourceRGB(color.Red / 65535.0, color.Green / 65535.0, color.Blue / 65535.0);
		}
	}
}
