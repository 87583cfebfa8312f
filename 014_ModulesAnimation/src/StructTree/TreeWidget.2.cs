using Gtk;
using DorreNix.Model;
using DorreNix.Core.Math;
using Modules.Communal.Utils;
using System.Xml;using DorreNix.Model.Basic;
using Gdk;
using Modules.Communal.Render;
using Modules.Communal.Utils.UndoRedo;
using DorreNix.Model.Event;using DorreNix.ToolKit;
using Modules.Communal.DragDropParam;
using Modules.Communal.Collection;

namespace Modules.Animation.StructTree
{
    /// <summary>
    /// Carries no arguments, so handlers read the active animation list state themselves after it
    /// changes.
    /// </summary>
    public delegate void AnimationListActivedChangedHandler();

    /// <summary>
    /// 状态按钮类型
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// Kinds of per-row state button in the tree: expand, visibility and lock toggles.
        /// </summary>
        Expanded,
        Visible,
        Locked
    }
}
