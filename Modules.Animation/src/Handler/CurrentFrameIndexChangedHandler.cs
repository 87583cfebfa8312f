namespace Modules.Animation.Handler
{
    /// <summary>
    /// 当前帧索引变化通知处理委托.
    /// </summary>
    public delegate void CurrentFrameIndexChangedHandler();
}
