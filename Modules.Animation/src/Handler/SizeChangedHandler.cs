namespace Modules.Animation.Handler
{
    /// <summary>
    /// 大小发生变化通知处理委托.
    /// </summary>
    
    public delegate void SizeChangedHandler(int width, int height);
}
