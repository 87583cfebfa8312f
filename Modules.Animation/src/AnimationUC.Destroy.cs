using DorreNix.Core;
using DorreNix.Model.Event;
using DorreNix.Model.ViewModel;

namespace Modules.Animation
{
    public partial class AnimationUC
    {
        /// <summary>
        /// A pad whose window is gone stops following the editor: another main window's pad (or a
        /// new one) gets the selection, playback and documents alone.
        /// </summary>
        protected override void OnDestroyed()
        {
            TimelineActionManager.Instance.AnimationPlayEvent -= OnAnimationPlayEvent;
            TimelineActionManager.Instance.CurrentFrameIndexChangedEvent -= OnFrameIndexChanged;
            eventAggregator.GetEvent<SelectedVisualObjectsChangeEvent>().Unsubscribe(OnSelectedVisualObjectChange);
            Services.Workbench.ActiveDocumentChanged -= DocumentChanged;
            Services.Workbench.DocumentOpened -= DocumentOpened;
            Services.Workbench.DocumentClosed -= DocumentClosed;
            base.OnDestroyed();
        }
    }
}
