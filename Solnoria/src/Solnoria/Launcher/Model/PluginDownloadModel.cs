/*
 * Stores the list of downloaded plugins as XML in a fixed file, fetches a plugin description over
 * HTTP, and plays a small window animation for each download. GetDownloadedList and
 * SavePluginListInfo read and write the same file. StratDownloadAnimation subscribes
 * model_EndAnimationClick, which destroys the animation window and then raises
 * UpdateDownloadNumber. Listeners to that event can refresh the count after the animation ends,
 * for example through SetTabViewPluginNumber, which forwards the count to the shared tab title
 * box.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Gtk;
using MonoDevelop.Core;
using DorreNix.Basic;
using LorreRix.Launcher.Model;
using LorreRix.Launcher;
namespace Solnoria.Launcher.Model
{
    /// <summary>
    /// Keeps the downloaded-plugin list file, resolves plugin info from a URL and plays the
    /// download animation.
    /// </summary>
    public class PluginDownloadModel
    {
        private TabTitleBox tabTitleBox;

        public PluginDownloadModel(TabTitleBox tabTitleBox)
        {
            this.tabTitleBox = tabTitleBox;
        }

        public event EventHandler<EventArgs> UpdateDownloadNumber;

        /// <summary>
        /// 获取已下载列表
        /// </summary>
        /// <returns>The downloaded list.</returns>
        public List<Plugin> GetDownloadedList()
        {
            List<Plugin> downLoadedList = new List<Plugin>();
            // A missing file gives an empty list rather than null, so callers can iterate the
            // result without a null check.
            if (File.Exists(LauncherConsts.PluginListInfoFile))
            {
                downLoadedList = XmlHelper.XMLAction<List<Plugin>>.ReadData(LauncherConsts.PluginListInfoFile);
            }
            return downLoadedList;
        }
        /// <summary>
        /// 从url获取plugin对象
        /// </summary>
        /// <returns>The plugin info from URL.</returns>
        /// <param name="url">URL.</param>
        public Plugin GetPluginInfoFromUrl(string url)
        {
            try
            {

                Plugin info;
                // The stream is disposed right after parsing. Any failure in the request or the
                // XML read falls into the catch and returns null.
                using (Stream stream = LauncherHttp.GetResponseOfStream(url, "get", string.Empty))
                {
                    info = XmlHelper.XMLAction<Plugin>.ReadData(stream);
                }
                // For these three prefixes nothing is downloaded here: the page opens in the
                // browser and null is returned. Callers get the same null as on a failure and
                // cannot tell the two apart.
                if (info.PluginUrl.StartsWith("https://www.codeandweb.com/texturepacker/download") ||
                    info.PluginUrl.StartsWith("http://zwopple.com/zwoptex/") ||
                    info.PluginUrl.StartsWith("http://sites.fastspring.com/71squared/product/all"))
                {
                    LauncherModel.OpenWeb(info.PluginUrl);
                    return null;
                }
                return info;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// 保存下载插件的列表
        /// </summary>
        public void SavePluginListInfo(List<Plugin> list)
        {
            try
            {
                if (File.Exists(LauncherConsts.PluginListInfoFile))
                {
                    // The old file is deleted before the new one is written. If the save then
                    // throws, the error is only logged and no list file is left, so the next
                    // GetDownloadedList returns an empty list.
                    File.Delete(LauncherConsts.PluginListInfoFile);
                }
                XmlHelper.SaveXml(LauncherConsts.PluginListInfoFile, list);
            }
            catch (Exception e)
            {
                LogConfig.Output.Error("保存下载插件列表失败:" + e);
            }
        }

        /// <summary>
        /// 开始一个下载动画
        /// </summary>
        public void StratDownloadAnimation(int point_x, int point_y)
        {
            int top, left;
            MainWindow.LauncherMainWindow.GetPosition(out left, out top);
            DownloadAnimationWindow window = new DownloadAnimationWindow();
            window.Show();
            int x, y, size_x, size_y;
            window.GetSize(out size_x, out size_y);

            if (MonoDevelop.Core.Platform.IsWindows)
            {
                x = left + 190 + point_x - size_x/2;
                y = top + 73 + point_y - size_y/2;
            }
            else
            {
                x = left + point_x - size_x / 2;
                y = top + 542 - point_y - size_y / 2;
            }

            window.Move(x, y);
            WidgetAnimationModel model = new WidgetAnimationModel();
            model.EndAnimationClick += new EventHandler<EndAnimationClickEventArgs>(model_EndAnimationClick);
            // The animation always ends at the same offset (65, 265) from the main window's
            // origin. When it finishes, model_EndAnimationClick runs.
            model.StartPositionAnimation(window, left + 65, top + 265);
        }

        /// <summary>
        /// Unsubscribes so the model holds no reference to this object, destroys the window, and
        /// then raises UpdateDownloadNumber with null args.
        /// </summary>
        void model_EndAnimationClick(object sender, EndAnimationClickEventArgs e)
        {
            WidgetAnimationModel model = sender as WidgetAnimationModel;
            model.EndAnimationClick -= model_EndAnimationClick;
            e.Window.Destroy();
            e.Window.Dispose();
            if (UpdateDownloadNumber != null)
            {
                // The event args passed are null, so handlers must not read them.
                UpdateDownloadNumber(this, null);
            }
        }
        /// <summary>
        /// 设置插件TabView的上角显示的数量.
        /// </summary>
        /// <param name="count">Number.</param>
        public void SetTabViewPluginNumber(int count)
        {
            tabTitleBox.SetPluginNumber(count);
        }




    }
}
