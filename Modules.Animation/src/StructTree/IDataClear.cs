using Gtk;
using Gdk;
using Modules.Animation.StructTree;
using DorreNix.Model;



namespace Modules.Animation.StructTree
{
    /// <summary>
    /// Animation物体树数据清除接口.Animation物体树中涉及到控件销毁时实现该接口的操作.
    /// </summary>
    interface IDataClear
    {
        /// <summary>
        /// 数据清除.
        /// </summary>
        void Clear();
    }
}
