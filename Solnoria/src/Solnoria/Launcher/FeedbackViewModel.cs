/*
 * Feedback tab view model. Each read of Widget builds a new widget rather than caching one: a
 * FeedbackWidget when MainWindow.IsNetwork is true, otherwise an image loaded from the
 * LauncherConsts.Feedback404 resource. UpdateInfo and TabTitle are stored in this class's own
 * fields.
 */
using System;
using MonoMac.AppKit;
using LorreRix.Launcher.Model;
using Gtk;
using static DorreNix.Core.Services;
using DorreNix.Basic;

namespace Solnoria.Launcher
{
    public class FeedbackViewModel : BaseViewModel
    {
        Widget feedbackWidget;
        UpdateInfo updateInfo;
        TabTitleBox tabTitle;

        public FeedbackViewModel()
        {
        }

        public override Gtk.Widget Widget
        {
            get
            {
                return GetFeedbackWidget();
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

        public void RefreshWdiget()
        {
            // The Widget getter builds a fresh widget, so ShowAll acts on a widget chosen by the
            // current network state.
            this.Widget.ShowAll();
        }

        /// <summary>
        /// The widget is picked from MainWindow.IsNetwork at the moment of the call, so going
        /// online or offline changes the result on the next read.
        /// </summary>
        Widget GetFeedbackWidget()
        {
            if (MainWindow.IsNetwork == false)
            {
                Image imgFeedback = new Image();
                imgFeedback.Pixbuf = Gdk.Pixbuf.LoadFromResource(LauncherConsts.Feedback404);
                feedbackWidget = imgFeedback;
            }
            else
            {
                feedbackWidget = new FeedbackWidget();
            }
            return feedbackWidget;
        }

        void LauncherMainWindow_LoginSucceedClicked(object sender, EventArgs e)
        {
            RefreshWdiget();
        }
    }
}
