/*
 * Base for the launcher's per-tab view models: each tab supplies a Gtk widget, an UpdateInfo that
 * drives its red dot, and its TabTitleBox, and subclasses override any of these virtual members.
 * By default, navigated URLs open through LauncherModel.OpenWeb, and the focus and view-removal
 * steps do nothing.
 */
using System;
using LorreRix.Launcher.Model;
using Gtk;
using MonoMac.AppKit;
using MonoDevelop.Core;
using DorreNix.Basic;
using static DorreNix.Core.Services;
using DorreNix.Model.Event;

namespace Solnoria.Launcher
{
    public class BaseViewModel
    {
        UpdateInfo updateInfo;
        TabTitleBox tabTitle;

        public BaseViewModel()
        {

        }

        public virtual Gtk.Widget Widget { get; private set; }

        public virtual UpdateInfo UpdateInfo
        {
            get { return updateInfo; }
            set { updateInfo = value; }
        }

        public virtual TabTitleBox TabTitle
        {
            get { return tabTitle; }
            set { tabTitle = value; }
        }

        public virtual void InitUpdateInfo(UpdateManager updateManager)
        {
            // UpdateInfo.IsUpdate treats three empty strings as equal, so a tab that keeps this
            // default never gets a red dot.
            UpdateInfo = new UpdateInfo(String.Empty, string.Empty, string.Empty);
        }

        public virtual void SetWebViewUrl(WebNavigatedEventArgs e)
        {
            LauncherModel.OpenWeb(e.Url);
        }

        public virtual void SetWebViewGrabFocus()
        {
        }

        public virtual void RemoveFromSuperview()
        {

        }
  
    }
}
