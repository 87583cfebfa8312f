using Gtk;
using DorreNix.Model;
using System.Xml;
using Gdk;
using Modules.Communal.Render;
using DorreNix.Model.Event;

namespace Modules.Animation.StructTree
{
    /// <summary>
    /// 状态按钮类型
    /// Kinds of per-row state button in the tree: expand, visibility and lock toggles.
    /// </summary>
    public enum ButtonType
    {
        Expanded,
        Visible,
        Locked
    }
}
