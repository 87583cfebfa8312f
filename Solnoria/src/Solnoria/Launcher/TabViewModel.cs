/*
 * Connects the launcher's left tab strip to the content area. It creates the TabGroup from six
 * localized titles, one view model per tab in the same order, and a shared WebViewModel whose
 * navigations go to the current tab's view model. On each selection change it removes the previous
 * widget and lets the old view model detach any native view. It then clears and saves the new
 * tab's red dot and shows that tab's widget. InitUpdateManager must run before SetRedDot, which
 * reads updateManager.
 */
using System.Collections.Generic;
using System.Drawing;
using Gtk;
using DorreNix.Basic;
using LorreRix.Launcher.Model;
using Gdk;
using Color = Gdk.Color;
using MonoDevelop.Core;
using MonoMac.Foundation;
using MonoMac.AppKit;
using DorreNix.Model.Event;
using static DorreNix.Core.Services;
using LorreRix.Launcher;

namespace Solnoria.Launcher
{
    public class TabViewModel
    {
        List<string> tabTitleList;
        public List<BaseViewModel> tabViewModelList { get; private set; }
        Widget selectedTabWidget;
        WebViewModel webViewModel;
        DataType tabViewType;
        public TabGroup tabGroup { get; private set; }
        UpdateManager updateManager;
        MainWindow mainWindow;

        public TabViewModel(MainWindow mainWindow)
        {
            // List order sets each tab's index; InitTabViewModel picks title boxes by casting
            // DataType values, so those values must follow this order.
            tabTitleList = new List<string>{
                MainWindow.language.GameProject,
                MainWindow.language.Sample,
                MainWindow.language.Tutorial,
                MainWindow.language.Tools,
                MainWindow.language.Download,
                MainWindow.language.Feedback
            };
            this.mainWindow = mainWindow;
            InitTabs();
            // Created after InitTabs and before InitTabViewModel, because TutorialViewModel and
            // PluginViewModel take it in their constructors.
            webViewModel = new WebViewModel(mainWindow);
            InitTabViewModel();
            this.InitValue();
        }

        void InitTabs()
        {
            tabGroup = new TabGroup(tabTitleList);
            tabGroup.SelectedChangeEvent += tabsView_TabChangeEvent;
            tabGroup.WidthRequest = 190;

            this.mainWindow.Vbox_tab.Add(tabGroup);
            Box.BoxChild tabGroupChild = ((Box.BoxChild)(this.mainWindow.Vbox_tab[this.tabGroup]));
            tabGroupChild.Position = 1;
            tabGroupChild.Expand = false;
            tabGroupChild.Fill = false;
        }

        void InitTabViewModel()
        {
            tabViewModelList = new List<BaseViewModel>();
            var projectViewModel = new ProjectViewModel { TabTitle = tabGroup.tabTitleBoxList[(int)DataType.GameProject] };
            var sampleViewModel = new SampleViewModel { TabTitle = tabGroup.tabTitleBoxList[(int)DataType.Sample] };
            var tutorialViewModel = new TutorialViewModel(webViewModel) { TabTitle = tabGroup.tabTitleBoxList[(int)DataType.Tutorial] };
            var pluginViewModel = new PluginViewModel(webViewModel) { TabTitle = tabGroup.tabTitleBoxList[(int)DataType.Plugin] };
            var downloadViewModel = new DownloadViewModel { TabTitle = tabGroup.tabTitleBoxList[(int)DataType.Download] };
            // Init builds the download widget now, after TabTitle is set, so it exists before any
            // navigation is published.
            downloadViewModel.Init();
            var feedbackViewModel = new FeedbackViewModel() { TabTitle = tabGroup.tabTitleBoxList[(int)DataType.Feedback] };

            // Adding in this order makes each list index equal its tab index, which
            // SetRemoveRedDot, WebViewModel_WebNavigated and tabsView_TabChangeEvent depend on.
            tabViewModelList.Add(projectViewModel);
            tabViewModelList.Add(sampleViewModel);
            tabViewModelList.Add(tutorialViewModel);
            tabViewModelList.Add(pluginViewModel);
            tabViewModelList.Add(downloadViewModel);
            tabViewModelList.Add(feedbackViewModel);
        }

        internal void InitUpdateManager()
        {
            updateManager = new UpdateManager();
            // Returning here leaves every UpdateInfo null. SetRedDot returns on the same check, so
            // no dot is ever set and SetRemoveRedDot never reads them.
            if (updateManager.redDotHttpsInfo == null || updateManager.redDotLocalInfo == null)
                return;
            foreach (var baseViewModel in tabViewModelList)
            {
                baseViewModel.InitUpdateInfo(updateManager);
            }
        }

        void InitValue()
        {
            webViewModel.WebNavigated += WebViewModel_WebNavigated;

        }

        internal void SetRedDot()
        {
            // updateManager is null until InitUpdateManager runs, so that call must come first.
            if (updateManager.redDotHttpsInfo == null || updateManager.redDotLocalInfo == null)
                return;

            foreach (var tabViewModel in tabViewModelList)
            {
                // A tab gets a dot when its local and remote times differ. Tabs using the base
                // default of empty strings compare equal and never get one.
                if (tabViewModel.UpdateInfo.IsUpdate())
                {
                    tabViewModel.TabTitle.IsHaveRedDot = true;
                }
            }
            tabGroup.ShowAll();
        }
        void SetRemoveRedDot(SelectedChangeEventArgs e)
        {
            if (e.IsHaveRedDot)
            {
                // Update copies the remote time into the local one before Save writes it, so the
                // tab counts as seen until the server time changes again.
                tabViewModelList[e.SelectedIndex].UpdateInfo.Update();
                tabViewModelList[e.SelectedIndex].TabTitle.IsHaveRedDot = false;
                tabViewModelList[e.SelectedIndex].UpdateInfo.Save();
            }
        }

        void WebViewModel_WebNavigated(object sender, WebNavigatedEventArgs e)
        {
            // tabViewType holds DataType's zero value until the first selection, and each
            // navigation goes to the view model at that index.
            tabViewModelList[(int)tabViewType].SetWebViewUrl(e);
        }

        void tabsView_TabChangeEvent(object sender, SelectedChangeEventArgs e)
        {
            if (selectedTabWidget != null)
            {
                mainWindow.Eventbox_Content.Remove(selectedTabWidget);
            }

            // This runs on the outgoing tab before tabViewType changes, so Plugin and Tutorial can
            // detach their native web view.
            tabViewModelList[(int)tabViewType].RemoveFromSuperview();
            mainWindow.Eventbox_Content.Show();
            tabViewType = (DataType)(e.SelectedIndex);
            SetRemoveRedDot(e);

            // Reading Widget here builds a new widget for Feedback, Plugin and Tutorial and
            // returns the cached one for the other tabs.
            selectedTabWidget = tabViewModelList[e.SelectedIndex].Widget;
            mainWindow.Eventbox_Content.Add(selectedTabWidget);

            // Focus is requested after the Widget read above, which sets the field that Plugin and
            // Tutorial focus.
            tabViewModelList[(int)tabViewType].SetWebViewGrabFocus();
            selectedTabWidget.Show();
            mainWindow.Eventbox_Content.ShowAll();

        }
    }
}
