/*
 * A Gtk widget with two pages: plugins still downloading (vbox1 inside GtkScrolledWindow1) and
 * plugins already downloaded (vbox2 inside GtkScrolledWindow2). Two link tabs switch the pages,
 * and a short coloured bar under the active tab moves between them. The constructor restores the
 * saved plugin list into two dictionaries keyed by PluginFullName. Item widgets then move entries
 * from the downloading side to the downloaded side through their DownloadOver and DeleteSelf
 * events, and each change writes the combined list back through PluginDownloadModel. A hint row
 * with a link to the plugin tab sits in vbox1 whenever nothing is downloading.
 */
using System;
using MonoDevelop.Core;
using DorreNix.Model.Event;
using Gtk;
using DorreNix.Core;
using LorreRix.Launcher.Model;
using Solnoria.Launcher.Model;
using DorreNix.Basic;
using DorreNix.Lib.Prism;
using System.IO;
using System.Collections.Generic;
using DorreNix.UserStatistics;

namespace Solnoria.Launcher
{
    [System.ComponentModel.ToolboxItem(true)]
    public class DownloadWidget : Gtk.Bin
    {
        private Gtk.VBox vbox1;
        private Gtk.VBox vbox2;
        private Gtk.HBox hbox_hint;
        private Gtk.ScrolledWindow GtkScrolledWindow1;
        private Gtk.ScrolledWindow GtkScrolledWindow2;

        /// <summary>
        /// Loads and saves the plugin list, pushes the downloading count to the tab title, resolves
        /// plugin info from a URL and plays the start animation.
        /// </summary>
        private PluginDownloadModel pluginDownloadModel;
        private List<Solnoria.Launcher.Model.Plugin> pluginList;

        private LauncherLink link1;
        private LauncherLink link2;
        private LauncherLink infoLink;

        private Gtk.EventBox eventbox1;
        private Gtk.VBox vbox_all;
        private Gtk.Alignment alignment_button;
        private Gtk.HBox hbox_button;
        private Gtk.Fixed fixed3;
        private Gtk.EventBox eventbox_underline;
        private Gtk.EventBox eventbox_line1;
        private Gtk.EventBox eventbox_line2;
        private Gtk.Alignment alignment_notebook;

        /// <summary>
        /// Every entry's widget is packed in vbox1, and the count appears in link1's text. A name
        /// that is already present is rejected, not replaced.
        /// </summary>
        private Dictionary<string, DownloadingItemWidget> DownloadingDic = new Dictionary<string, DownloadingItemWidget>();
        /// <summary>
        /// Every entry's widget is packed in vbox2. Within this class entries are only ever added,
        /// never removed.
        /// </summary>
        private Dictionary<string, DownloadedItemWidget> DownloadedDic = new Dictionary<string, DownloadedItemWidget>();

        public DownloadWidget(TabTitleBox tabTitleBox)
        {
            // The order matters. Build creates hbox_button, fixed3, eventbox_line1 and
            // alignment_notebook, which InitWidget uses. InitWidget creates vbox1, link1 and
            // hbox_hint, which InitValue fills. InitEvent can only subscribe once the links exist.
            this.Build();
            pluginDownloadModel = new PluginDownloadModel(tabTitleBox);
            InitWidget();
            InitValue();
            InitEvent();
            MoveLineToLoading(true);
            this.ShowAll();
        }

        /// <summary>
        /// Sorts the saved list. An entry with PluginFraction 100 becomes a downloaded item, and
        /// any other entry becomes a downloading item added with start false, so StartDownload is
        /// not called. In both cases the entry is kept only if a file exists at PluginPath;
        /// otherwise it is dropped without notice.
        /// </summary>
        private void InitValue()
        {
            pluginList = pluginDownloadModel.GetDownloadedList();
            // On a null or empty list only the hint is shown, and the tab count is left untouched.
            if (pluginList == null || pluginList.Count == 0)
            {
                updateHint();
                return;
            }

            foreach (var item in pluginList)
            {
                // This is an exact float comparison, so a fraction such as 99.99 still counts as
                // unfinished.
                if (item.PluginFraction == 100f)
                {
                    if (File.Exists(item.PluginPath))
                    {
                        AddDownloadedItem(item);
                    }
                    continue;
                }
                else
                {
                    if (File.Exists(item.PluginPath))
                    {
                        AddDownloadingItem(item,false);
                    }
                }
            }

            // The tab count is only pushed when at least one item is downloading; otherwise the
            // hint row is made sure to be present.
            if (DownloadingDic.Count > 0)
            {
                pluginDownloadModel.SetTabViewPluginNumber(DownloadingDic.Count);
            }
            else
            {
                updateHint();
            }
        }

        private void InitEvent()
        {
            pluginDownloadModel.UpdateDownloadNumber += pluginDownloadModel_UpdateDownloadNumber;
            link1.LinkClicked += Link_LinkClicked;
            link2.LinkClicked += Link_LinkClicked;
            infoLink.LinkClicked += infoLink_LinkClicked;
            DorreNix.Core.Services.EventsService.GetEvent<TabViewJumpEvent>().Subscribe(tabviewJump);
        }

        /// <summary>
        /// Only jumps aimed at the Download tab are handled, and only child Two acts, by switching
        /// to the downloaded page. AddDownloadingItem(string, ...) publishes this jump when the
        /// plugin is already downloaded.
        /// </summary>
        void tabviewJump(TabViewJumpEventArgs args)
        {
            if (args.TabNumber != (int)DataType.Download)
            {
                return;
            }
            if (args.TabChildNumber == TabNumberType.Two)
            {
                setCurrentPage(false);
            }
        }

        /// <summary>
        /// The link in the hint row sends the user to child One of the Plugin tab by publishing a
        /// jump event.
        /// </summary>
        void infoLink_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            TabViewJumpEventArgs args = new TabViewJumpEventArgs((int)DataType.Plugin, TabNumberType.One);
            DorreNix.Core.Services.EventsService.GetEvent<TabViewJumpEvent>().Publish(args);
        }

        /// <summary>
        /// `have` means that no item is downloading. If hbox_hint is already in vbox1, it is
        /// removed when items exist and otherwise left alone. If it is absent and nothing is
        /// downloading, it is packed at the end and the page is refreshed. Example: with the hint
        /// showing, adding the first item makes Count 1, so have is false, the hint is found and
        /// removed.
        /// </summary>
        private void updateHint()
        {
            bool have = false;
            if (DownloadingDic.Count == 0)
            {
                have = true;
            }

            foreach (Widget widget in vbox1.Children)
            {
                if (widget == hbox_hint)
                {
                    if (!have)
                    {
                        vbox1.Remove(widget);
                    }
                    return;
                }
            }

            //if have no child 
            if (have)
            {
                vbox1.PackStart(hbox_hint, false, false, 0);
                Refresh();
                return;
            }
        }

        /// <summary>
        /// Raised by the model; re-sends the current downloading count to the tab title.
        /// </summary>
        private void pluginDownloadModel_UpdateDownloadNumber(object sender, EventArgs e)
        {
            if (DownloadingDic != null)
            {
                pluginDownloadModel.SetTabViewPluginNumber(DownloadingDic.Count);
            }
        }

        /// <summary>
        /// The indicator bar is widened to 120 to match the 120-pixel tab labels. The second bar is
        /// destroyed, so only eventbox_line1 moves. The "(0)" counts are rewritten whenever items
        /// are added or removed.
        /// </summary>
        private void InitWidget()
        {
            eventbox_underline.ModifyBg(StateType.Normal, LauncherConsts.MainLineColor);
            eventbox_line1.ModifyBg(StateType.Normal, LauncherConsts.TabFontPressColor);
            eventbox_line1.WidthRequest = 120;
            eventbox_line2.Destroy();

            link1 = new LauncherLink();
            link1.SetLableText(MainWindow.language.Downloading + "(0)");
            link1.SetLabelSize(120, 30);
            link1.SetLabelAlign(0.5f, 1f);
            link1.SetFontSize(14);
            this.hbox_button.PackStart(link1, false, false, 0);

            link2 = new LauncherLink();
            link2.SetLableText(MainWindow.language.Downloaded + "(0)");
            link2.SetLabelSize(120, 30);
            link2.SetLabelAlign(0.5f, 1f);
            link2.SetFontSize(14);
            this.hbox_button.PackStart(link2, false, false, 0);

            // Both pages are built the same way: a 500 by 350 scrolled window holding a viewport
            // holding a VBox with 30 pixels between items.
            this.GtkScrolledWindow1 = new Gtk.ScrolledWindow();
            this.GtkScrolledWindow1.Name = "GtkScrolledWindow";
            this.GtkScrolledWindow1.WidthRequest = 500;
            this.GtkScrolledWindow1.HeightRequest = 350;
            this.GtkScrolledWindow1.ShadowType = Gtk.ShadowType.None;
            Gtk.Viewport viewport1 = new Viewport();
            viewport1.ShadowType = Gtk.ShadowType.None;
            this.vbox1 = new Gtk.VBox();
            this.vbox1.Spacing = 30;
            viewport1.Add(this.vbox1);
            this.GtkScrolledWindow1.Add(viewport1);

            this.GtkScrolledWindow2 = new Gtk.ScrolledWindow();
            this.GtkScrolledWindow2.Name = "GtkScrolledWindow";
            this.GtkScrolledWindow2.WidthRequest = 500;
            this.GtkScrolledWindow2.HeightRequest = 350;
            this.GtkScrolledWindow2.ShadowType = Gtk.ShadowType.None;
            Gtk.Viewport viewport2 = new Viewport();
            viewport2.ShadowType = Gtk.ShadowType.None;
            this.vbox2 = new Gtk.VBox();
            this.vbox2.Spacing = 30;
            viewport2.Add(this.vbox2);
            this.GtkScrolledWindow2.Add(viewport2);

            this.hbox_hint = new Gtk.HBox();
            this.hbox_hint.Spacing = 0;
            Gtk.Label label1 = new Label();
            label1.Text = MainWindow.language.NoDownloadHint1;
            label1.HeightRequest = 30;
            label1.Xalign = 1f;
            label1.Yalign = 1f;
            SetWidgetProperty.SetFontSize(label1, 14);
            infoLink = new LauncherLink();
            infoLink.SetLinkText(MainWindow.language.NoDownloadHint2);
            infoLink.SetLableTextHeight(30);
            infoLink.SetLabelAlign(0, 1f);
            infoLink.SetFontSize(14);
            this.hbox_hint.PackStart(label1, false, false, 0);
            this.hbox_hint.PackStart(infoLink,false,false,0);

            // Only page one is attached at first. GtkScrolledWindow2 stays outside the widget tree
            // until setCurrentPage(false) swaps it in.
            this.alignment_notebook.Add(this.GtkScrolledWindow1);
            this.alignment_notebook.TopPadding = 30;

            this.vbox_all.Spacing = 0;
            isPageOne = true;
        }

        private bool isPageOne = true;

        /// <summary>
        /// Any sender other than link1, meaning link2, selects the downloaded page.
        /// </summary>
        private void Link_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            bool one = sender as LauncherLink == link1;
            setCurrentPage(one);
        }

        /// <summary>
        /// The early return keeps Remove from being called on a scrolled window that is not
        /// currently attached. After the swap the flag, the underline position and visibility of
        /// the newly attached page are all brought into line.
        /// </summary>
        private void setCurrentPage(bool pageOne)
        {
            if (isPageOne == pageOne)
            {
                return;
            }
            if (pageOne)
            {
                alignment_notebook.Remove(GtkScrolledWindow2);
                alignment_notebook.Add(GtkScrolledWindow1);
            }
            else
            {
                alignment_notebook.Remove(GtkScrolledWindow1);
                alignment_notebook.Add(GtkScrolledWindow2);
            }
            isPageOne = pageOne;
            MoveLineToLoading(pageOne);
            ShowAll();
        }

        /// <summary>
        /// X 30 matches the left padding of the tab row and the underline start. X 150 is 120
        /// further right, which is the requested width of link1's label and of the bar.
        /// </summary>
        private void MoveLineToLoading(bool first)
        {
            Gtk.Fixed.FixedChild lineChild = (Gtk.Fixed.FixedChild)this.fixed3[this.eventbox_line1];
            if (first)
            {
                lineChild.X = 30;
            }
            else
            {
                lineChild.X = 150;
            }
        }

        /// <summary>
        /// 添加下载项
        /// </summary>
        public bool AddDownloadingItem(Solnoria.Launcher.Model.Plugin model,bool start = true)
        {
            // A plugin already downloading is refused with false. Nothing is added to the UI or
            // the dictionary.
            if (DownloadingDic.ContainsKey(model.PluginFullName))
            {
                return false;
            }

            DownloadingItemWidget item = new DownloadingItemWidget(model);
            item.DownloadOver += DLitem_DownloadOver;
            item.DeleteSelf += DLitem_DeleteSelf;
            // If StartDownload throws, the new widget is destroyed and the error logged, and false
            // is returned before anything is packed or recorded. When start is false this block
            // cannot fail.
            try
            {
                if(start)
                {
                    item.StartDownload();
                }
            }
            catch(Exception e)
            {
                item.Destroy();
                LogConfig.Output.Error(e);
                return false;
            }
            // On success the item is packed, recorded and counted, and the hint is dropped. The
            // count is not pushed to the tab title here and nothing is saved; callers do that.
            vbox1.PackStart(item, false, false, 0);
            DownloadingDic.Add(model.PluginFullName, item);
            link1.SetLableText(MainWindow.language.Downloading + "(" + DownloadingDic.Count.ToString() + ")");
            item.ShowAll();

            updateHint();
            Refresh();
            return true;
        }


        /// <summary>
        /// Handles a request carrying a plugin description URL and the screen point where the
        /// animation starts. A missing model or an empty PluginUrl is ignored silently.
        /// </summary>
        public void AddDownloadingItem(string xmlUrl,int x,int y)
        {
            Solnoria.Launcher.Model.Plugin model = pluginDownloadModel.GetPluginInfoFromUrl(xmlUrl);
            if (model == null)
            {
                return;
            }
            if(string.IsNullOrEmpty(model.PluginUrl))
            {
                return;
            }
            if (DownloadingDic.ContainsKey(model.PluginFullName))//正在下载中
            {
                // The "already downloading" message is only shown on Windows; elsewhere the
                // duplicate request is just ignored.
                if(Platform.IsWindows)
                {
                    OutputServices.Info(MainWindow.language.IsDownloading);
                }

                return;
            }

            if (DownloadedDic.ContainsKey(model.PluginFullName))//已经下载
            {
                //转到已经下载页
                TabViewJumpEventArgs tabArg = new TabViewJumpEventArgs((int)DataType.Download, TabNumberType.Two);
                DorreNix.Core.Services.EventsService.GetEvent<TabViewJumpEvent>().Publish(tabArg);
                return;
            }

            // Only a successful add records the usage statistic, starts the animation from (x, y)
            // and persists the list.
            if (AddDownloadingItem(model))
            {
                //统计
                EventCache.Instance.AddFunctionCall(new FeatureInfo(ViewRegions.Launcher, "Launcher", "SolnoriaStore", model.PluginName, true));

                pluginDownloadModel.StratDownloadAnimation(x, y);
                SaveDownloadInfo();
            }
        }

        /// <summary>
        /// The item widget does not carry its key, so the dictionary is searched by value. The
        /// method returns straight after removing the match because RemoveDownloadingItem changes
        /// DownloadingDic, and continuing the foreach over a changed dictionary would throw.
        /// </summary>
        void DLitem_DeleteSelf(object sender, EventArgs e)
        {
            DownloadingItemWidget item = sender as DownloadingItemWidget;

            foreach (var keyValue in DownloadingDic)
            {
                if (keyValue.Value == item)
                {
                    RemoveDownloadingItem(keyValue.Key);
                    SaveDownloadInfo();
                    return;
                }
            }
        }

        void DLitem_DownloadOver(object sender, DownloadOverEventArgs e)
        {
            DownloadingItemWidget DL = sender as DownloadingItemWidget;
            // If the finished file is missing, the item stays on the downloading page.
            if (File.Exists(e.TargetPath))//下载完成且文件存在
            {
                AddDownloadedItem(DL.GetModel());
                // The removal uses e.FileName as the key. It only takes effect when that value
                // equals the PluginFullName the item was added under.
                RemoveDownloadingItem(e.FileName);
                SaveDownloadInfo();
            }
        }

        /// <summary>
        /// An unknown name changes nothing except that the hint is re-checked. A known item is
        /// detached from vbox1 before it is destroyed; then the label count and the tab count are
        /// updated.
        /// </summary>
        public void RemoveDownloadingItem(string name)
        {
            if (DownloadingDic.ContainsKey(name))
            {
                vbox1.Remove(DownloadingDic[name]);
                DownloadingDic[name].Destroy();
                DownloadingDic.Remove(name);
                link1.SetLableText(MainWindow.language.Downloading + "(" + DownloadingDic.Count.ToString() + ")");

                pluginDownloadModel.SetTabViewPluginNumber(DownloadingDic.Count);
            }

            updateHint();
        }

        public void AddDownloadedItem(Solnoria.Launcher.Model.Plugin model)
        {
            // Duplicates by full name are ignored. No file check is made here, so callers are
            // responsible for that. Nothing is saved by this method.
            if (DownloadedDic.ContainsKey(model.PluginFullName))
            {
                return;
            }
            DownloadedItemWidget DW = new DownloadedItemWidget(model);

            DownloadedDic.Add(model.PluginFullName, DW);
            this.vbox2.PackStart(DW, false, false, 0);
            link2.SetLableText(MainWindow.language.Downloaded + "(" + DownloadedDic.Count.ToString() + ")");

            this.ShowAll();
        }

        /// <summary>
        /// Writes one combined list, downloading models first and then downloaded ones, each taken
        /// from its widget. On reload InitValue re-sorts them by PluginFraction, not by which list
        /// they came from.
        /// </summary>
        public void SaveDownloadInfo()
        {
            List<Solnoria.Launcher.Model.Plugin> modelList = new List<Solnoria.Launcher.Model.Plugin>();
            foreach (var keyValue in DownloadingDic)
            {
                modelList.Add(keyValue.Value.GetModel());
            }
            foreach (var keyValue in DownloadedDic)
            {
                modelList.Add(keyValue.Value.GetModel());
            }
            pluginDownloadModel.SavePluginListInfo(modelList);
        }

        /// <summary>
        /// Only downloading items whose model reports IsLoading count. An item that is listed but
        /// not loading, such as one restored with start false unless its model says otherwise,
        /// gives false.
        /// </summary>
        public bool HaveDownloadItems()
        {
            foreach (var keyValue in DownloadingDic)
            {
                if (keyValue.Value.GetModel().IsLoading)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Detaching and re-attaching the visible page forces the alignment to lay it out again
        /// after its contents change. This relies on alignment_notebook always holding one page,
        /// which holds from InitWidget onward.
        /// </summary>
        public void Refresh()
        {
            Widget page = alignment_notebook.Child;
            alignment_notebook.Remove(page);
            alignment_notebook.Add(page);
            this.ShowAll();
        }

        /// <summary>
        /// Lays out the frame: eventbox1 holds vbox_all, whose three rows are the tab links, a
        /// 2-pixel strip for the underline and bars, and the page area with a 50-pixel bottom
        /// padding.
        /// </summary>
        protected virtual void Build()
        {
            Stetic.Gui.Initialize(this);
            Stetic.BinContainer.Attach(this);
            this.WidthRequest = 560;
            this.HeightRequest = 470;
            this.Name = "Solnoria.Launcher.DownloadWidget";

            this.eventbox1 = new Gtk.EventBox();
            this.eventbox1.Name = "eventbox1";

            this.vbox_all = new Gtk.VBox();
            this.vbox_all.Name = "vbox_all";
            this.vbox_all.Spacing = 6;

            this.alignment_button = new Gtk.Alignment(0.5f, 0.5f, 1f, 1f);
            this.alignment_button.Name = "alignment_button";
            this.alignment_button.LeftPadding = 30;
            this.alignment_button.TopPadding = 10;
            this.alignment_button.RightPadding = 30;
            this.alignment_button.BottomPadding = 10;

            this.hbox_button = new Gtk.HBox();
            this.hbox_button.Name = "hbox_button";
            this.hbox_button.Spacing = 6;
            this.alignment_button.Add(this.hbox_button);
            this.vbox_all.Add(this.alignment_button);
            Gtk.Box.BoxChild buttonChild = (Gtk.Box.BoxChild)this.vbox_all[this.alignment_button];
            buttonChild.Position = 0;
            buttonChild.Expand = false;
            buttonChild.Fill = false;

            this.fixed3 = new Gtk.Fixed();
            this.fixed3.HeightRequest = 2;
            this.fixed3.Name = "fixed3";
            // Without its own window the Fixed strip draws on its parent's window.
            this.fixed3.HasWindow = false;

            this.eventbox_underline = new Gtk.EventBox();
            this.eventbox_underline.WidthRequest = 500;
            this.eventbox_underline.HeightRequest = 1;
            this.eventbox_underline.Name = "eventbox_underline";
            this.fixed3.Add(this.eventbox_underline);
            Gtk.Fixed.FixedChild underlineChild = (Gtk.Fixed.FixedChild)this.fixed3[this.eventbox_underline];
            // The 1-pixel underline sits at Y 1 in the 2-pixel strip, starting at X 30 like the
            // tab row.
            underlineChild.X = 30;
            underlineChild.Y = 1;

            this.eventbox_line1 = new Gtk.EventBox();
            this.eventbox_line1.WidthRequest = 75;
            this.eventbox_line1.HeightRequest = 2;
            this.eventbox_line1.Name = "eventbox_line1";
            this.fixed3.Add(this.eventbox_line1);
            Gtk.Fixed.FixedChild line1Child = (Gtk.Fixed.FixedChild)this.fixed3[this.eventbox_line1];
            line1Child.X = 30;

            this.eventbox_line2 = new Gtk.EventBox();
            this.eventbox_line2.WidthRequest = 75;
            this.eventbox_line2.HeightRequest = 2;
            this.eventbox_line2.Name = "eventbox_line2";
            this.fixed3.Add(this.eventbox_line2);
            Gtk.Fixed.FixedChild line2Child = (Gtk.Fixed.FixedChild)this.fixed3[this.eventbox_line2];
            // This second bar is destroyed by InitWidget, so its position has no effect on the
            // finished widget.
            line2Child.X = 90;

            this.vbox_all.Add(this.fixed3);
            Gtk.Box.BoxChild fixedChild = (Gtk.Box.BoxChild)this.vbox_all[this.fixed3];
            fixedChild.Position = 1;
            fixedChild.Expand = false;
            fixedChild.Fill = false;

            this.alignment_notebook = new Gtk.Alignment(0.5f, 0.5f, 1f, 1f);
            this.alignment_notebook.Name = "alignment_notebook";
            this.alignment_notebook.LeftPadding = 30;
            this.alignment_notebook.TopPadding = 10;
            this.alignment_notebook.RightPadding = 30;
            this.alignment_notebook.BottomPadding = 50;
            this.vbox_all.Add(this.alignment_notebook);
            Gtk.Box.BoxChild notebookChild = (Gtk.Box.BoxChild)this.vbox_all[this.alignment_notebook];
            notebookChild.Position = 2;
            notebookChild.Expand = false;
            notebookChild.Fill = false;

            this.eventbox1.Add(this.vbox_all);
            this.Add(this.eventbox1);
            if (this.Child != null)
            {
                this.Child.ShowAll();
            }
            // The widget starts hidden; the constructor's ShowAll, run after everything is built,
            // makes it visible.
            this.Hide();
        }
    }
}
