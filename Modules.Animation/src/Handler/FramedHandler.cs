using DorreNix.Model.ViewModel;

namespace Modules.Animation.Handler
{
    // 播放Action中的一帧内容通知处理委托.
    
    public delegate void FramedHandler(Frame frame);
}
