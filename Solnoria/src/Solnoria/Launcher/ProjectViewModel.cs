/*
 * Project tab view model: it builds one ProjectWidget on the first read of Widget and reuses it,
 * inheriting everything else from BaseViewModel.
 */
using LorreRix.Launcher;

namespace Solnoria.Launcher
{
    public class ProjectViewModel : BaseViewModel
    {
        Gtk.Widget widget;
        public ProjectViewModel()
        {
        }
        public override Gtk.Widget Widget
        {
            get
            {
                if (widget == null)
                    widget = new ProjectWidget();
                return widget;
            }
        }

    }
}
