/*
 * Text renderer for the structure tree's name column. Node rows show the node's Name left-aligned.
 * Timeline rows are right-aligned and show the bound property's name, or its DisplayName
 * translated through LanguageOption when one is declared. Render paints the shared background
 * before the text, and Clear drops the stored item.
 */
using Gtk;
using DorreNix.Model.ViewModel;
using Modules.Animation.Model;
using DorreNix.Model.Interface;
using Modules.Communal.MultiLanguage;
using System.ComponentModel;

namespace Modules.Animation.StructTree
{
    public class CellRendererName : Gtk.CellRendererText, IDataClear
    {
        private DorreNix.Model.Interface.ITimeline _item;

        private DorreNix.Model.Interface.ITimeline item
        {
            get { return _item; }
            set { _item = value; }
        }

        public static void RendererName(TreeViewColumn column, CellRenderer cell, TreeModel model, TreeIter iter)
        {
            // The cell is assumed to be a CellRendererName. The stored item is read again in
            // Render for the background colour.
            var r = cell as CellRendererName;
            r.item = model.GetValue(iter, (int)StructColNumber.Instance) as DorreNix.Model.Interface.ITimeline;

            if (r.item as AbstractNodeObject != null)
            {
                var node = r.item as AbstractNodeObject;
                r.Text = node.Name;
                r.Xalign = 0f;
            }
            else
            {
                // Any item that is not an AbstractNodeObject is treated as a Timeline with a
                // PropertyInfo.
                var timeline = r.item as DorreNix.Model.ViewModel.Timeline;
                object[] atts = timeline.PropertyInfo.GetCustomAttributes(typeof(DisplayNameAttribute), false);

                // When the property has no DisplayName its own name is shown.
                r.Text = timeline.PropertyInfo.Name;
                r.Xalign = 1f;
                if (atts.Length > 0)
                {
                    // Only the first DisplayName attribute is used, and its text serves as the
                    // language lookup key rather than as display text.
                    string key = (atts[0] as DisplayNameAttribute).DisplayName;
                    r.Text = LanguageOption.GetValueBykey(key);
                }
            }
        }

        public override void GetSize(Widget widget, ref Gdk.Rectangle cell_area, out int x_offset, out int y_offset, out int width, out int height)
        {
            base.GetSize(widget, ref cell_area, out x_offset, out y_offset, out width, out height);
            height = Consts.TREE_ROW_HEIGHT;
            // Reporting zero width keeps the text length from driving this renderer's requested
            // size.
            width = 0;
        }

        protected override void Render(Gdk.Drawable window, Widget widget, Gdk.Rectangle background_area, Gdk.Rectangle cell_area, Gdk.Rectangle expose_area, CellRendererState flags)
        {
            // Background is drawn before the base text so the text stays visible on top.
            CellRenderHelper.Render(this.item, window, widget, background_area, cell_area, expose_area, flags);
            base.Render(window, widget, background_area, cell_area, expose_area, flags);
        }

        public void Clear()
        {
            this.item = null;
        }
    }
}
