/*
 * Sample tab view model. It caches one SampleWidget, tracks SampleTime for the red dot, and
 * records a usage event through EventCache each time its widget is read.
 */
using Solnoria.Launcher.Model;
using LorreRix.Launcher;
using DorreNix.UserStatistics;

namespace Solnoria.Launcher
{
    public class SampleViewModel : BaseViewModel
    {
        Gtk.Widget widget;
        UpdateInfo updateInfo;
        TabTitleBox tabTitle;
        public SampleViewModel()
        {
        }
        public override Gtk.Widget Widget
        {
            get
            {
                if (widget == null)
                    widget = new SampleWidget();

                // This runs on every read, not only the first, so each switch to the Samples tab
                // records another call.
                EventCache.Instance.AddFunctionCall(new FeatureInfo("Launcher", "Samples", true));
                return widget;
            }
        }

        public override UpdateInfo UpdateInfo
        {
            get
            {
                return updateInfo;
            }
            set
            {
                this.updateInfo = value;
            }
        }
        public override TabTitleBox TabTitle
        {
            get
            {
                return tabTitle;
            }
            set
            {
                tabTitle = value;
            }
        }
        public override void InitUpdateInfo(UpdateManager updateManager)
        {
            // The local time comes from the saved file and the remote time from the server;
            // "SampleTime" is the element name that UpdateInfo.Save writes back.
            UpdateInfo = new UpdateInfo(updateManager.redDotLocalInfo.SampleTime, updateManager.redDotHttpsInfo.SampleTime, "SampleTime");
        }

    }
}
