/*
 * Lets the user pick a save directory and the server-listed tools to download, then hands the
 * choice to its owner. The constructor builds the layout and sets labels and handlers. The owner
 * then calls InitView, which posts a request on a background task and arms a five-second
 * no-network timer. The reply is handled on the GTK main loop, where each deployer becomes an
 * InfoWidget in its frame. Toggles, path changes and browsing rerun RefreshDownloadBtn, which sets
 * the warning and enables the button. A download click stores the directory and raises
 * SetFinished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Solnoria.Launcher.Library;
using DorreNix.Basic;
using static DorreNix.Core.Services;
using Gtk;
using Modules.Communal.MultiLanguage;
using MonoDevelop.Components;
using MonoDevelop.Ide;
using Timeout = GLib.Timeout;
using TimeoutHandler = GLib.TimeoutHandler;

namespace Solnoria.Installer
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class DownloadSettingWidget : Bin
	{
		#region 字段
		string _WarningText;
        /// <summary>
        /// Set by the reply handler and read by the InitView timer; if it is still false after five
        /// seconds, the no-network warning appears.
        /// </summary>
        private bool hasNetworkResponsed;
		List<InfoWidget> downloadInfoList;
		StartArguments startArgs;
		/// <summary>
		/// Guards InitCheckbox so a second successful reply cannot add duplicate widgets.
		/// </summary>
		bool hasDownloadInfoInitailed;

        string WarningText
        {
            get
            {
                return _WarningText;
            }
            // Setting empty text detaches the warning row instead of showing a blank one; any
            // non-empty text reattaches hbox_warning.
            set
            {
                alignment_warning.RemoveChild();
                _WarningText = value;
                label_warning.Text = _WarningText;
                if (!string.IsNullOrEmpty(_WarningText))
                {
                    alignment_warning.Add(hbox_warning);
                    hbox_warning.ShowAll();
                }
            }
        }
		#endregion
		
		#region 属性
		public IReadOnlyList<BaseDeployer> DownloadTasks
		{
			// Builds a new list on each read from the checked InfoWidgets, in insertion order. It
			// is empty before server data arrives or when nothing is checked.
			get
			{
				List<BaseDeployer> list = new List<BaseDeployer>();
				foreach (var item in this.downloadInfoList)
				{
					if (item.IsChecked)
						list.Add(item.Deployer);
				}
				return list;
			}
		}
		
		public string SaveDirectory
		{
			get
			{
				return this.entry_saveDir.Text;
			}
		}		
		#endregion
		
        #region 事件
        public event EventHandler SetFinished;
        #endregion

		public DownloadSettingWidget()
		{
			this.Build();
			// InitWidgets runs before InitEvent, so setting the initial path does not fire
			// SaveDirEntryChangedHandler; the first validation comes from InitCheckbox.
			this.InitWidgets();
			this.InitEvent();
		}
		
		private void InitWidgets()
		{
			this.downloadInfoList = new List<InfoWidget>();
			this.entry_saveDir.Text = this.GetInitSaveDir();
			
			Xwt.Drawing.Image warningImage = ImageIcon.GetIcon("DorreNix.DefaultResource.Images.MessageBoxIcon.Warning.png");
			this.imagebin_warning.SetImageView(warningImage);
			
			this.button_download.Name = "MainButton";	// 根据名字应用自定义css

			// Clearing the warning detaches the warning row that Build attached.
			this.WarningText = string.Empty;
			this.GtkLabel_frame.Text = string.Format(" {0} ", LanguageInfo.Installer_Framework);
			this.GtkLabel_android.Text = string.Format(" {0} ", LanguageInfo.Installer_Android);
			this.GtkLabel_downloadSetting.Text = string.Format(" {0} ", LanguageInfo.Installer_DownloadSetting);
			this.label_saveDir.Text = LanguageInfo.Installer_SaveDir;
			this.button_browse.Label = LanguageInfo.Dialog_ButtonBrowse;
			this.button_download.Label = LanguageInfo.Installer_Downstall;
		}

		private void InitEvent()
		{
			this.button_download.Clicked += DownloadBtnClickedHandler;
			this.button_browse.Clicked += BrowseBtnClickedHandler;
			this.entry_saveDir.IsEditable = false;
			this.entry_saveDir.Changed += SaveDirEntryChangedHandler;
		}
		
		/// <summary>
		/// Falls back from the last install directory to the configured store path. On Windows, a
		/// store path of 50 or more characters is replaced by the Downloads folder under the user
		/// profile.
		/// </summary>
		private string GetInitSaveDir()
		{
			string path = RecentFileService.LastInstallDir;
			if (string.IsNullOrEmpty(path))
			{
				path = Option.UserConfig.SolnoriaStorePath;
				if (path.Length >= 50 && MonoDevelop.Core.Platform.IsWindows)	// windows平台下路径过长时，改用用户的下载目录作为默认下载路径
					path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads"); 
			}
				
			return path;
		}
		
		public void InitView(StartArguments args)
		{	
			this.startArgs = args;
			// Stays disabled until the reply builds the list and RefreshDownloadBtn enables it.
			this.button_download.Sensitive = false;
            HttpSync http = new HttpSync();
            http.OnResived += FeedbackInfoResived;
			var jsonStr = InstallerHelper.GetPostJson();
			// The request runs off the GUI thread with a 4000 ms limit, which ends before the 5000
			// ms timer checks for a reply.
			Task.Run(()=>{
                http.GetSyncResponseOfString(InstallerHelper.ToolsServerUrl, "post", jsonStr, 4000);
			});
			Timeout.Add(5000, () =>
			    {
			        if (!this.hasNetworkResponsed)
			        {
			            this.WarningText = LanguageInfo.Output_NoNetwork;
			            Gtk.ApplicationCurrent.MainWindow.Present();
			        }

			        return false;
			     });
		}

        /// <summary>
        /// 更新界面显示的下载列表
        /// </summary>
        void FeedbackInfoResived(object sender, HttpSync.HttpSyncArgs e)
		{
		    // Any reply counts here, even one that fails to parse, so the timer will not replace
		    // the server-failure warning with the no-network one.
		    this.hasNetworkResponsed = true;
            var client = sender as HttpSync;
			// Unsubscribing means each client delivers at most one reply to this widget.
			client.OnResived -= FeedbackInfoResived;
			// A 0 ms timeout runs the body once on the GTK main loop, where widgets may be
			// touched.
			Timeout.Add(0, ()=> {
				PostSystemData appData = null;
                try
				{
				    appData = JsonHelper.Parse<PostSystemData>(e.Message);
					// Only a Res of "1" counts as success; any other value logs the server's Info
					// and leaves appData null.
					if (appData.Res != "1")
					{
						WarningText = LanguageInfo.Output_GetServerInfoFail;
						LogConfig.Logger.Info(string.Format("Failed to get software infomation from the server.\r\n{0}", appData.Info), true);
						appData = null;
					}
				}
				catch (Exception ex)
				{
					// Logs the raw reply before the exception, so the unparsable text can be
					// inspected.
					LogConfig.Logger.Info(e.Message, true);
					appData = null;
					WarningText = LanguageInfo.Output_GetServerInfoFail;
					LogConfig.Logger.Error("[EXCEPTION] while getting info from the server: " + ex.Message, ex);
				}

                // A late successful reply, arriving after the timer showed no network, still
                // builds the list and clears that warning.
                if (appData != null && !this.hasDownloadInfoInitailed)
                {
                    var list = this.ParseBaseDeployer(appData);
                    this.WarningText = string.Empty;
                    this.InitCheckbox(list);
                    this.hasDownloadInfoInitailed = true;
                }

                Gtk.ApplicationCurrent.MainWindow.Present();
				return false;
			});
		}
		
		private List<BaseDeployer> ParseBaseDeployer(PostSystemData appData)
		{
			var list = new List<BaseDeployer>();
			// Skips tools for which DeployerManager returns no deployer; each deployer found is
			// initialized with its tool data.
			foreach (var item in appData.Tools)
			{
				var deployer = DeployerManager.Instance.GetDeployer(item);
				if (deployer != null)
				{
					deployer.Initialize(item);
					list.Add(deployer);
				}
			}
			return list;			
		}
		
		private void InitCheckbox(List<BaseDeployer> deployerList)
		{
			foreach (var item in deployerList)
			{
				var widget = new InfoWidget(item);
				this.downloadInfoList.Add(widget);
				widget.Toggled += CheckBtnToogledHandler;
				// The initial check state comes from the StartArguments given to InitView. Groups
				// other than framework and Android stay in downloadInfoList but go into no
				// container.
				if (item.Group == EnumSoftwareGroup.SolnoriaFramework)
				{
					GtkAlignment_frame.Add(widget);
					widget.IsChecked = startArgs.SelectFramework;
				}
				else if (item.Group == EnumSoftwareGroup.Android)
				{
					vbox_android.PackStart(widget);
					widget.IsChecked = startArgs.SelectAndroid;
				}
				widget.ShowAll();
			}
			
			this.RefreshDownloadBtn();
		}

		private void SaveDirEntryChangedHandler(object sender, EventArgs e)
		{
			this.RefreshDownloadBtn();
		}
		
		private void RefreshDownloadBtn()
		{
			// Computed first so the size line updates even when a path check fails; its warning is
			// used only after every path check passes.
			string warnning = this.RefreshFileSizeText();
			
			// The checks run in order and the first failure wins, each one disabling the button.
			if (string.IsNullOrWhiteSpace(this.entry_saveDir.Text))
			{
				this.WarningText = LanguageInfo.Installer_PlsSelectDir;
				this.button_download.Sensitive = false;
			}
			else if (!Option.CheckIsWritableDir(this.entry_saveDir.Text))
			{
				this.WarningText = LanguageInfo.Output_NoWriteAccess;
				this.button_download.Sensitive = false;
			}
			else if (this.entry_saveDir.Text.Length > 40)	// Android/sdk/temp/extensions/microsoft/vc/your_sdk_android_version/skdContent.zip
			{
				// Example: C:\Solnoria\Download has 20 characters and passes, while any path of 41
				// or more characters fails.
				this.WarningText = LanguageInfo.Output_DirTooLong;
				this.button_download.Sensitive = false;
			}
			else if (!Regex.IsMatch(this.entry_saveDir.Text, @"^[\\\*\\\\/:A-Za-z0-9,._-]+$"))
			{
				// Allows ASCII letters, digits, backslash, slash, colon, asterisk, comma, period,
				// underscore and hyphen. Example: D:\Tools passes, but D:\My Tools fails on the
				// space.
				this.WarningText = LanguageInfo.Output_DirInvalidChar;
				this.button_download.Sensitive = false;
			}
			else
			{
				// Creates a missing directory here; if creation throws, the method stops with the
				// button disabled.
				if (!Directory.Exists(this.entry_saveDir.Text))
				{
					try
					{
						Directory.CreateDirectory(this.entry_saveDir.Text);
					}
					catch(Exception ex)
					{
						this.WarningText = LanguageInfo.Output_DirNotExist;
						this.button_download.Sensitive = false;
						LogConfig.Logger.Error("Failed to create save directory.", ex);
						return;
					}
				}

				if (!string.IsNullOrEmpty(warnning))
				{
					this.WarningText = warnning;
					this.button_download.Sensitive = false;
				}
				else
				{
					bool canDownload = false;
					foreach (var item in downloadInfoList)
					{
						if (item.IsChecked)
						{
							canDownload = true;
							break;						
						}
					}
					
					// With nothing checked, the button is disabled but no warning is shown.
					if (!canDownload)
					{
						this.WarningText = string.Empty;
						this.button_download.Sensitive = false;
					}
					else
					{
						this.WarningText = string.Empty;
						this.button_download.Sensitive = true;
					}
				}
			}
		}
		
		private string RefreshFileSizeText()
		{
			// Sums the sizes of the checked deployers as a float and compares that sum directly
			// with GetDriveSpace's value.
			float totalSize = 0;
			foreach (var item in downloadInfoList)
			{
				if (item.IsChecked)
				{
					totalSize += item.Deployer.Size;
				}
			}
					
			string fileInfoStr = string.Empty;
			string sizeInfoStr = string.Empty;
			fileInfoStr = string.Format(LanguageInfo.Installer_FileSumSize, InstallerHelper.GetSizeText(totalSize));
			long diskSpace = InstallerHelper.GetDriveSpace(this.entry_saveDir.Text);
			// A negative free-space value marks an unusable path: only the total is shown, and the
			// invalid-directory warning is returned.
			if (diskSpace < 0)
			{
				this.label_fileInfo.Text = fileInfoStr;
				return LanguageInfo.Output_InvalidDir;
			}
			
			sizeInfoStr = string.Format(LanguageInfo.Installer_DiskSize, InstallerHelper.GetSizeText(diskSpace, false));
			this.label_fileInfo.Text = fileInfoStr + sizeInfoStr;
			
			// Equal space counts as too little: 1500 needed with 1500 free returns the not-enough
			// warning.
			if (diskSpace <= totalSize)
				return LanguageInfo.Output_SpaceNotEnough;
			else
				return string.Empty;
		}
		
		private void CheckBtnToogledHandler(object sender, EventArgs e)
		{
			this.RefreshDownloadBtn();
		}

		private void DownloadBtnClickedHandler(object sender, EventArgs e)
		{
			// GetInitSaveDir proposes this stored directory next time.
			RecentFileService.LastInstallDir = this.entry_saveDir.Text;
			RecentFileService.SaveRecord();
			if (SetFinished != null)
				SetFinished(this, new EventArgs());	// 通知外界设置好了
		}
		
		private void BrowseBtnClickedHandler(object sender, EventArgs e)
		{
			SelectFolderDialog folderDialog = new SelectFolderDialog();
			folderDialog.TransientFor = MessageService.GetDefaultModalParent();
			folderDialog.Title = LanguageInfo.Installer_SaveDir;
			folderDialog.Action = Gtk.FileChooserAction.SelectFolder;
			folderDialog.SelectMultiple = false;
			folderDialog.CurrentFolder = this.entry_saveDir.Text;
			if (folderDialog.Run())
			{
				// If the dialog returns false, nothing changes. An empty selection keeps the old
				// path but still revalidates it.
				if (!string.IsNullOrEmpty(folderDialog.SelectedFile))
				{
					this.entry_saveDir.Text = folderDialog.SelectedFile;
				}
				this.RefreshDownloadBtn();
			}
		}
	}
}
