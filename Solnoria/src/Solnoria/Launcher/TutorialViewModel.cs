/*
 * Tutorial tab view model sharing the launcher's WebViewModel. Each read of Widget records a usage
 * event and builds a new widget: a web view on LauncherConsts.TutorialUrl when
 * MainWindow.IsNetwork is true, and a placeholder image otherwise. It tracks TutorialTime for the
 * red dot. Its focus and detach steps run only when the network is on, the case in which it built
 * a web view.
 */
using DorreNix.UserStatistics;
using Solnoria.Launcher.Model;
using LorreRix.Launcher.Model;
using Gtk;
using MonoMac.AppKit;
using MonoDevelop.Core;

namespace Solnoria.Launcher
{
    public class TutorialViewModel : BaseViewModel
    {
        string tutorialUrl;
        Gtk.Widget courseWidget;
        WebViewModel webViewModel;
        UpdateInfo updateInfo;
        TabTitleBox tabTitle;

        public TutorialViewModel(WebViewModel webViewModel)
        {
            this.webViewModel = webViewModel;
        }

        public override Gtk.Widget Widget
        {
            get
            {
                return GetTutorialWrapper();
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
            UpdateInfo = new UpdateInfo(updateManager.redDotLocalInfo.TutorialTime, updateManager.redDotHttpsInfo.TutorialTime, "TutorialTime");
        }

        public override void RemoveFromSuperview()
        {
            // Offline the tab shows an image rather than a web view, so nothing is detached.
            if (!MainWindow.IsNetwork)
                return;
            if (webViewModel != null && webViewModel.view != null)
            {
                NSView superView = webViewModel.view.Superview;
                superView.Window.MakeFirstResponder(superView);
                webViewModel.view.RemoveFromSuperview();
            }
        }

        public override void SetWebViewGrabFocus()
        {
            if (Platform.IsMac && MainWindow.IsNetwork == true)
            {
                // courseWidget is set by GetTutorialWrapper, so Widget must be read first, as
                // TabViewModel does on a tab switch.
                courseWidget.GrabFocus();
            }
        }

        Gtk.Widget GetTutorialWrapper()
        {
            EventCache.Instance.AddFunctionCall(new FeatureInfo("Launcher", "Tutorial", true));

            if (MainWindow.IsNetwork == false)
            {
                // tutorialUrl follows the current state: null offline and the tutorial URL online.
                tutorialUrl = null;
                Image imgTutorial = new Image();
                imgTutorial.Pixbuf = Gdk.Pixbuf.LoadFromResource(LauncherConsts.Tutorial404);
                courseWidget = imgTutorial;
            }
            else
            {
                tutorialUrl = LauncherConsts.TutorialUrl;
                courseWidget = webViewModel.CreateWebView(tutorialUrl);
            }
            return courseWidget;
        }
    }
}
