/*
 * Draws a small colour swatch for animation rows in a text cell. When the GLib "user-cell-data"
 * property holds an AnimationInfo, Render fills a square in that info's RenderColor before drawing
 * the normal text. Clear drops the attached data.
 */
using DorreNix.Model.ViewModel;
using Gtk;
using Gdk;
using Cairo;
using Modules.Animation.Extend;

namespace Modules.Animation.StructTree
{
    public class CellAnimationInfoColor : Gtk.CellRendererText, IDataClear
    {
        object _userCellData;

        [GLib.Property("user-cell-data")]
        public object UserCellData
        {
            get { return _userCellData; }
            set { _userCellData = value; }
        }

        public CellAnimationInfoColor()
        {

        }

        protected override void Render(Gdk.Drawable window, Gtk.Widget widget, Gdk.Rectangle background_area, Gdk.Rectangle cell_area, Gdk.Rectangle expose_area, Gtk.CellRendererState flags)
        {
            // Any other object, or null, skips the swatch, but the text below still renders.
            var animationInfo = UserCellData as DorreNix.Model.ViewModel.AnimationInfo;

            if (animationInfo != null)
            {
                using (Cairo.Context g = Gdk.CairoHelper.Create(window))
                {
                    g.SetColor(animationInfo.RenderColor);
                    // The 15x15 square sits 2 pixels right and 3 down from the row background's
                    // top-left corner.
                    g.Rectangle(background_area.X + 2, background_area.Y + 3, 15, 15);
                    g.Fill();
                }
            }

            base.Render(window, widget, background_area, cell_area, expose_area, flags);
        }

        public void Clear()
        {
            this.UserCellData = null;
        }
    }
}
