/*
 * Download tab view model. It builds one DownloadWidget lazily and subscribes to WebNavigatedEvent
 * in its constructor, so each published navigation adds a download row with the event's URL and X,
 * Y values.
 */
using System;
using Gtk;
using Solnoria.Launcher.Model;
using MonoMac.Foundation;
using MonoMac.AppKit;
using DorreNix.Basic;
using static DorreNix.Core.Services;
using DorreNix.Model.Event;
namespace Solnoria.Launcher
{
    public class DownloadViewModel : BaseViewModel
    {
        private Widget widget;
        TabTitleBox tabTitle;
        public DownloadViewModel()
        {
            EventsService.GetEvent<WebNavigatedEvent>().Subscribe(WebNavigatedClick);
        }
        public override Widget Widget
        {
            get
            {
                // The widget is built only on first access and receives the TabTitle set at that
                // moment, so TabTitle must be assigned before the first read.
                if (widget == null)
                    widget = new DownloadWidget(TabTitle);
                return widget;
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

        public void Init()
        {
            // Reading Widget forces the DownloadWidget to be built here, using the TabTitle
            // already set by the object initializer.
            Widget downloadWidget = this.Widget;
        }

        void WebNavigatedClick(WebNavigatedEventArgs args)
        {
            (this.Widget as DownloadWidget).AddDownloadingItem(args.Url, args.X, args.Y);
        }
    }
}
