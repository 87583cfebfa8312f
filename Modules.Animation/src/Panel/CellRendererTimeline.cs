using DorreNix.Model.Interface;
using Gtk;
using Modules.Animation.StructTree;
using Modules.Animation.Model;

namespace Modules.Animation.Panel
{
	/// <summary>
	/// The cell of a row of the timeline panel: it paints the row's background and leaves the row
	/// and its area in the panel's RenderInfoList, from which the panel draws the frames on top.
	/// </summary>
	public class CellRendererTimeline : CellRenderer, IDataClear
	{
		readonly TimelinePanel panel;
		ITimeline item;

		public CellRendererTimeline (TimelinePanel panel)
		{
			this.panel = panel;
		}

		/// <summary>
		/// The width the cell asks for: as far as the timeline may scroll.
		/// </summary>
		public int Width { get; set; }

		public static void RendererTimeline (TreeViewColumn column, CellRenderer cell, TreeModel model, TreeIter iter)
		{
			((CellRendererTimeline)cell).item = model.GetValue (iter, (int)StructColNumber.Instance) as ITimeline;
		}

		public override void GetSize (Widget widget, ref Gdk.Rectangle cell_area, out int x_offset, out int y_offset, out int width, out int height)
		{
			x_offset = y_offset = 0;
			width = Width;
			height = Consts.TREE_ROW_HEIGHT;
		}

		protected override void Render (Gdk.Drawable window, Widget widget, Gdk.Rectangle background_area, Gdk.Rectangle cell_area, Gdk.Rectangle expose_area, CellRendererState flags)
		{
			CellRenderHelper.Render (item, window, widget, background_area, cell_area, expose_area, flags);
			panel.RenderInfoList.Add (System.Tuple.Create (item, background_area));
		}

		public void Clear ()
		{
			item = null;
		}
	}
}
