using DorreNix.Model.ViewModel;


namespace Modules.Animation.Handler
{
    /// <summary>
    /// 复制结点通知处理委托.
    /// </summary>
    public delegate void CopyNodeHandler();
}
