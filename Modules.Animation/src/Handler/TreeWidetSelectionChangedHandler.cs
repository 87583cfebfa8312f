using System.Collections.Generic;
using DorreNix.Model.Interface;

namespace Modules.Animation.Handler
{
    /// <summary>
    /// 树控件中物体被选中(包括动画帧定位到物体)
    /// </summary>
    /// <param name="selectedItems">选中的物体树集合</param>
    public delegate void TreeWidetSelectionChangedHandler(List<ITimeline> selectedItems);
}
