namespace Gtk
{
	public static class SetWidgetProperty
	{
		/// <summary>
		/// Keeps the widget's font family and style, with the size in points.
		/// </summary>
		public static void SetFontSize (this Widget widget, double size)
		{
			Pango.FontDescription font = widget.Style.FontDescription.Copy ();
			font.Size = (int)(size * Pango.Scale.PangoScale);
			widget.ModifyFont (font);
		}
	}

	public static class BinExtend
	{
		/// <summary>
		/// Empties the bin; the child stays usable and can be added again.
		/// </summary>
		public static void RemoveChild (this Bin bin)
		{
			if (bin.Child != null) {
				bin.Remove (bin.Child);
			}
		}
	}
}
