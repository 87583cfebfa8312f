/*
 * Tools tab view model backed by the shared WebViewModel. Each read of Widget creates a web view:
 * it loads the local toolkit page when that file exists and the network is off, and
 * LauncherConsts.PluginUrl otherwise. Its UpdateInfo tracks ToolsTime. Navigations are republished
 * as WebNavigatedEvent, and leaving the tab detaches the native NSView.
 */
using LorreRix.Launcher.Model;
using Solnoria.Launcher.Model;
using System.IO;
using Gtk;
using MonoDevelop.Core;
using MonoMac.AppKit;
using static DorreNix.Core.Services;
using DorreNix.Model.Event;

namespace Solnoria.Launcher
{
    public class PluginViewModel : BaseViewModel
    {
        string pluginWrapperUrl;
        Gtk.Widget pluginWidget;
        WebViewModel webViewModel;
        UpdateInfo updateInfo;
        TabTitleBox tabTitle;

        public PluginViewModel(WebViewModel webViewModel)
        {
            this.webViewModel = webViewModel;
        }

        public override Gtk.Widget Widget
        {
            get
            {
                return GetPluginWrapper();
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
            UpdateInfo = new UpdateInfo(updateManager.redDotLocalInfo.ToolsTime, updateManager.redDotHttpsInfo.ToolsTime, "ToolsTime");
        }

        public override void SetWebViewUrl(WebNavigatedEventArgs e)
        {
            // Publishing the event, instead of opening a browser, hands the URL to
            // DownloadViewModel, which subscribes to it and adds a download row.
            EventsService.GetEvent<WebNavigatedEvent>().Publish(e);
        }
        public override void RemoveFromSuperview()
        {
            if (webViewModel != null && webViewModel.view != null)
            {
                // Focus moves to the superview first, so the web view is no longer first responder
                // when it is detached.
                NSView superView = webViewModel.view.Superview;
                superView.Window.MakeFirstResponder(superView);
                webViewModel.view.RemoveFromSuperview();
            }
        }

        public override void SetWebViewGrabFocus()
        {
            if (Platform.IsMac)
            {
                // pluginWidget is set only by GetPluginWrapper, so Widget must be read before this
                // runs; TabViewModel reads it just before calling here on a tab switch.
                pluginWidget.GrabFocus();
            }
        }
        Gtk.Widget GetPluginWrapper()
        {
            if (File.Exists(LauncherConsts.LocalToolkitUrl) && MainWindow.IsNetwork == false)
            {
                pluginWrapperUrl = LauncherConsts.LocalToolkitUrl;
            }
            else
            {
                pluginWrapperUrl = LauncherConsts.PluginUrl;
            }
            // Each call creates a new web view through the shared WebViewModel and replaces
            // pluginWidget with it.
            pluginWidget = webViewModel.CreateWebView(pluginWrapperUrl);

            return pluginWidget;
        }

    }
}
