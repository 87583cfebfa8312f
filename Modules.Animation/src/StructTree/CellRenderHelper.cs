/*
 * Paints the shared row background for structure-tree cells. The colour is chosen by priority:
 * selected, then the hovered item, then non-timeline nodes, then timelines. HoverdItem is static,
 * so one hovered item applies to every renderer that calls Render.
 */
using Gdk;
using Gtk;
using DorreNix.Model.Interface;
using DorreNix.Model.ViewModel;
using Modules.Animation.Extend;

namespace Modules.Animation.StructTree
{
    public class CellRenderHelper
    {
        static ITimeline _hoverdItem;

        public static ITimeline HoverdItem
        {
            get { return _hoverdItem; }
            set { _hoverdItem = value; }
        }

        public static void Render(ITimeline item, Drawable window, Widget widget, Rectangle background_area, Rectangle cell_area, Rectangle expose_area, CellRendererState flags)
        {
            using (Cairo.Context g = Gdk.CairoHelper.Create(window))
            {
                if ((flags & CellRendererState.Selected) != 0)
                    g.SetColor(Consts.COLOR_TREE_NODE_SELECTED_BACKGROUND);
                else if (HoverdItem == item)
                    g.SetColor(Consts.COLOR_TREE_NODE_HOVERD_BACKGROUND);
                else if (item as DorreNix.Model.ViewModel.Timeline == null)
                    g.SetColor(Consts.COLOR_NODE_BACKGROUND);
                else
                    g.SetColor(Consts.COLOR_TIMELINE_BACKGROUND);

                // The fill is inset one pixel at top and bottom. A 24-pixel row is filled from Y+1
                // to Y+23, leaving a thin gap between rows.
                g.Rectangle(background_area.X, background_area.Y + 1, background_area.Width, background_area.Height - 2);
                g.Fill();
            }
        }
    }
}
