/*
 * Shows one sample as a 152 by 186 tile: a preview image with a title and localized description
 * under it. Overlays for a new badge, a download button and a progress bar are added to and
 * removed from the image area as the state changes. The preview comes from a cached file or is
 * fetched by an HttpDownload. The project is downloaded to a temp zip, unpacked into the demo
 * folder and recorded in an info XML. Each stage reports through an end event whose handler
 * updates the Demo model and the overlays. Paths built from the sample name are checked with
 * IsInsideDir before a download or extraction uses them.
 */
using System;
using Solnoria;

namespace LorreRix.Launcher
{
	[global::System.ComponentModel.ToolboxItem(true)]
	public class SampleItemWidget : global::Gtk.Bin
	{
		private global::Gtk.EventBox evtbx_border;
		
		private global::Gtk.VBox vbox1;
		
		private global::Gtk.Fixed fixed_image;
		
		private global::Gtk.Image image_bg;
		
		private global::Gtk.Fixed fixed1;
		
		private global::Gtk.Image image_infoBack;
		
		private global::Gtk.VBox vbox3;
		
		private global::Gtk.Label label_title;
		
		private global::Gtk.Label label_info;

		/// <summary>
		/// The sample shown here. The handlers below update its flags and paths, and this same
		/// object is written to the info XML after extraction.
		/// </summary>
		private Solnoria.Launcher.Model.Demo DemoItem;

		/// <summary>
		/// Builds a Fixed image area 152 by 115 above a Fixed info area 71 high, so that overlays
		/// and the text box can later be placed by coordinates; the placeholder title is replaced
		/// in InitWidget.
		/// </summary>
		protected virtual void Build()
		{
			Stetic.Gui.Initialize(this);
			// Widget LorreRix.Launcher.SampleItemWidget
			Stetic.BinContainer.Attach (this);
			this.WidthRequest = 152;
			this.HeightRequest = 186;
			this.Name = "LorreRix.Launcher.SampleItemWidget";
			// Container child LorreRix.Launcher.SampleItemWidget.Gtk.Container+ContainerChild
			this.evtbx_border = new global::Gtk.EventBox ();
			this.evtbx_border.WidthRequest = 152;
			this.evtbx_border.HeightRequest = 186;
			this.evtbx_border.Name = "evtbx_border";
			// Container child evtbx_border.Gtk.Container+ContainerChild
			this.vbox1 = new global::Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			// Container child vbox1.Gtk.Box+BoxChild
			this.fixed_image = new global::Gtk.Fixed ();
			this.fixed_image.WidthRequest = 152;
			this.fixed_image.HeightRequest = 115;
			this.fixed_image.Name = "fixed_image";
			this.fixed_image.HasWindow = false;
			// Container child fixed_image.Gtk.Fixed+FixedChild
			this.image_bg = new global::Gtk.Image ();
			this.image_bg.Name = "image_bg";
			this.fixed_image.Add (this.image_bg);
			this.vbox1.Add (this.fixed_image);
			// With expand and fill off, the image area keeps its requested height at the top
			// instead of stretching.
			global::Gtk.Box.BoxChild w3 = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.fixed_image]));
			w3.Position = 0;
			w3.Expand = false;
			w3.Fill = false;
			// Container child vbox1.Gtk.Box+BoxChild
			this.fixed1 = new global::Gtk.Fixed ();
			this.fixed1.HeightRequest = 71;
			this.fixed1.Name = "fixed1";
			this.fixed1.HasWindow = false;
			// Container child fixed1.Gtk.Fixed+FixedChild
			this.image_infoBack = new global::Gtk.Image ();
			this.image_infoBack.WidthRequest = 152;
			this.image_infoBack.HeightRequest = 71;
			this.image_infoBack.Name = "image_infoBack";
			this.fixed1.Add (this.image_infoBack);
			// Container child fixed1.Gtk.Fixed+FixedChild
			this.vbox3 = new global::Gtk.VBox ();
			this.vbox3.WidthRequest = 122;
			this.vbox3.HeightRequest = 51;
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 6;
			// Container child vbox3.Gtk.Box+BoxChild
			this.label_title = new global::Gtk.Label ();
			this.label_title.Name = "label_title";
			this.label_title.Xalign = 0F;
			this.label_title.LabelProp = global::Mono.Unix.Catalog.GetString ("label3");
			this.vbox3.Add (this.label_title);
			global::Gtk.Box.BoxChild w5 = ((global::Gtk.Box.BoxChild)(this.vbox3 [this.label_title]));
			w5.Position = 0;
			w5.Expand = false;
			w5.Fill = false;
			// Container child vbox3.Gtk.Box+BoxChild
			this.label_info = new global::Gtk.Label ();
			this.label_info.Name = "label_info";
			this.label_info.Xalign = 0F;
			this.label_info.Yalign = 0F;
			this.label_info.Wrap = true;
			this.vbox3.Add (this.label_info);
			global::Gtk.Box.BoxChild w6 = ((global::Gtk.Box.BoxChild)(this.vbox3 [this.label_info]));
			w6.Position = 1;
			w6.Expand = false;
			w6.Fill = false;
			this.fixed1.Add (this.vbox3);
			global::Gtk.Fixed.FixedChild w7 = ((global::Gtk.Fixed.FixedChild)(this.fixed1 [this.vbox3]));
			// Placed 15 from the left and 6 from the top, so the 122-wide text box leaves 15 on
			// each side of the 152-wide background.
			w7.X = 15;
			w7.Y = 6;
			this.vbox1.Add (this.fixed1);
			global::Gtk.Box.BoxChild w8 = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.fixed1]));
			w8.Position = 1;
			w8.Expand = false;
			w8.Fill = false;
			this.evtbx_border.Add (this.vbox1);
			this.Add (this.evtbx_border);
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// The tile is left hidden here; the constructor calls ShowAll once data and events are
			// wired.
			this.Hide ();
		}

		/// <summary>
		/// Raised only when the left button is released on a tile whose sample is local; the args
		/// carry the Demo.
		/// </summary>
		public event System.EventHandler<SampleClickedEventArgs> LeftClicked;

		/// <summary>
		/// Created in InitWidget, not Build, so InitEvent must run after InitWidget or subscribing
		/// to it would hit null.
		/// </summary>
		private LorreRix.Launcher.Model.ImageButton button_Download;

		private void InitEvent()
		{
			evtbx_border.ButtonReleaseEvent += new Gtk.ButtonReleaseEventHandler(OnMouseReleased);
			evtbx_border.EnterNotifyEvent += new Gtk.EnterNotifyEventHandler(OnMouseEnter);
			evtbx_border.LeaveNotifyEvent += new Gtk.LeaveNotifyEventHandler(OnMouseLeave);
			button_Download.ButtonReleaseEvent += new Gtk.ButtonReleaseEventHandler (button_Download_ButtonReleaseEvent);
		}

		private void button_Download_ButtonReleaseEvent (object o, Gtk.ButtonReleaseEventArgs args)
		{
			// The guards run in order. A missing demo or URL does nothing, and the usage call is
			// recorded before the login check can stop the download. A name that is empty, or that
			// would resolve outside the temp or demo folders, is logged and refused.
			if (DemoItem == null || string.IsNullOrEmpty(DemoItem.DownloadUrl)) {
				return;
			}
			AddFunctionCall ();
			if (!MainWindow.IsLogin) {
				Solnoria.Launcher.OutputServices.Info(MainWindow.language.NoLoginIn);
				return;
			}
			if (string.IsNullOrEmpty (DemoItem.Name)
			    || !IsInsideDir (LorreRix.Launcher.Model.LauncherConsts.TempDirPath, System.IO.Path.Combine (LorreRix.Launcher.Model.LauncherConsts.TempDirPath, DemoItem.Name + LorreRix.Launcher.Model.LauncherConsts.ZipSuffix))
			    || !IsInsideDir (LorreRix.Launcher.Model.LauncherConsts.DownloadDemoPath, System.IO.Path.Combine (LorreRix.Launcher.Model.LauncherConsts.DownloadDemoPath, DemoItem.Name))) {
				DorreNix.Basic.LogConfig.Output.Error ("Invalid sample name: " + DemoItem.Name);
				return;
			}
			// The zip goes to TempDirPath/<name><ZipSuffix>; the download button is swapped for
			// the progress bar at once, and the outcome arrives in
			// projectDown_HttpDownLoadEndInfoEvent.
			string projectTempDir = System.IO.Path.Combine(LorreRix.Launcher.Model.LauncherConsts.TempDirPath, DemoItem.Name + LorreRix.Launcher.Model.LauncherConsts.ZipSuffix);
			//下载并解压
			DownLoadProject (DemoItem.DownloadUrl,projectTempDir);
			IsShowDownloadButton (false);
			IsShowProgress (true);
		}

		public SampleItemWidget (Solnoria.Launcher.Model.Demo demo)
		{
			// DemoItem must be set before InitWidget, which reads it, and InitEvent must come
			// after InitWidget, which creates button_Download.
			Build();
			DemoItem = demo;
			InitWidget ();
			InitEvent ();
			this.ShowAll ();
		}

		private void InitWidget()
		{
			//初始化示例按钮
			evtbx_border.ModifyBg (Gtk.StateType.Normal, LorreRix.Launcher.Model.LauncherConsts.MainContentColor);
			Gtk.SetWidgetProperty.SetFontSize (label_title, 12);
			label_title.Text = DemoItem.Name;
			label_title.ModifyFg (Gtk.StateType.Normal, LorreRix.Launcher.Model.LauncherConsts.TabFontNormalColor);
			Gtk.SetWidgetProperty.SetFontSize (label_info, 12);
			// The description uses the current language's text only when it is non-empty;
			// otherwise label_info stays blank, with no fallback to the other language.
			if (MainWindow.languageType == LorreRix.Launcher.Model.LanguageType.Chinese && !string.IsNullOrEmpty (DemoItem.Info.Chinese)) {
				label_info.Text = DemoItem.Info.Chinese;
			} else if (MainWindow.languageType == LorreRix.Launcher.Model.LanguageType.English && !string.IsNullOrEmpty (DemoItem.Info.English)) {
				label_info.Text = DemoItem.Info.English;
			}
			label_info.ModifyFg (Gtk.StateType.Normal, LorreRix.Launcher.Model.LauncherConsts.ContentLabelColor2);
			label_info.SetSizeRequest (122, 35);
			// GetImagePath returns null when nothing usable is on disk yet, and the default
			// picture is shown until a download replaces it.
			string imagePath = GetImagePath (DemoItem);
			if (!string.IsNullOrEmpty (imagePath)) {
				try {
					image_bg.Pixbuf = Gdk.PixbufHelper.Load (imagePath);
				} catch (Exception ex) {
					// A cached file that fails to load falls back to the default picture, and
					// ImageLocal is cleared so unZip_UnZipEndInfoEvent will not copy it beside the
					// project.
					DorreNix.Basic.LogConfig.Output.Error ("图片加载失败" + ex);
					image_bg.Pixbuf = Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.demoDefault.png");
					DemoItem.ImageLocal = null;
				}
			} else {
				image_bg.Pixbuf = Gdk.Pixbuf.LoadFromResource ("Solnoria.Launcher.Image.demoDefault.png");
			}
			image_infoBack.Pixbuf = Gdk.Pixbuf.LoadFromResource ("Solnoria.Launcher.Image.exampleBackground.png");
			//是否是一个新工程
			//显示下载按钮
			button_Download = new LorreRix.Launcher.Model.ImageButton();
			button_Download.SetSizeRequest(29, 21);
			button_Download.SetNormalBack("Solnoria.Launcher.Image.download_Normal.png");
			button_Download.SetMoveBack("Solnoria.Launcher.Image.download_Move.png");
			image_IsNew = new Gtk.ImageBin ();
			image_IsNew.SetImageView (Gtk.ImageIcon.GetIcon ("Solnoria.Launcher.Image.isNew.png"));
			//进度条
			progressBar = new Gtk.ProgressBar ();
			progressBar.Name = "ProgressbarBg_Black";
			progressBar.SetSizeRequest (152, 4);
			IsShowNewImage (DemoItem.IsNew);
			// The download button shows for a sample not yet on disk, or for a local one flagged
			// CanUpdateDemo.
			IsShowDownloadButton (!DemoItem.IsLocal | DemoItem.CanUpdateDemo);
		}

		public string GetImagePath(Solnoria.Launcher.Model.Demo demoitem)
		{
			// Returns a usable cached image path, or null after starting a download (or on a bad
			// name or folder), so callers must handle null.
			if (string.IsNullOrEmpty (demoitem.Name)) {
				return null;
			}
			string path = string.Empty;
			if (demoitem.IsLocal)//本地的
			{ 
				// A local image sits in the parent of ProjectDir, e.g. DownloadDemoPath/Foo for
				// ProjectDir DownloadDemoPath/Foo/Foo, which is where unZip_UnZipEndInfoEvent
				// copies it. A null, invalid or root ProjectDir throws here and yields null.
				try {
					System.IO.DirectoryInfo info = new System.IO.DirectoryInfo (demoitem.ProjectDir);
					path = info.Parent.FullName;
				} catch (Exception ex) {
					DorreNix.Basic.LogConfig.Output.Error(ex);
					return null;
				}
			} else {
				path = LorreRix.Launcher.Model.LauncherConsts.TempDirPath;
			}

			// Created so that the image download has a folder to write into.
			if (!System.IO.Directory.Exists (path)) {
				System.IO.Directory.CreateDirectory (path);
			}
			//如果本地有，时间戳大于demo的时间戳，用本地的数据
			//不然下载
			string imageName = System.IO.Path.Combine (path, demoitem.Name + demoitem.imageFileSuffix);
			if (!IsInsideDir (path, imageName)) {
				DorreNix.Basic.LogConfig.Output.Error ("Invalid sample name: " + demoitem.Name);
				return null;
			}
			if (System.IO.File.Exists (imageName)) {
				// A local sample with no pending info update always uses its file. Otherwise the
				// file is reused only if it was written after the parsed UpdateTime, and an
				// UpdateTime that fails to parse forces a fresh download.
				if (demoitem.IsLocal  && !demoitem.CanUpdateInfo) {
					return imageName;
				} else {
					System.IO.FileInfo fileinfo = new System.IO.FileInfo (imageName);
					try {
						DateTime updateDemoTime;
						if (DateTime.TryParse (demoitem.UpdateTime, out updateDemoTime) && fileinfo.LastWriteTime > updateDemoTime) {
							return imageName;
						}
					} catch (Exception ex) {
						DorreNix.Basic.LogConfig.Output.Error (ex);
					}
				}
			}
			// Returns null while the download runs. The downloaded image is put on the tile later
			// by imageDownload_HttpDownLoadEndInfoEvent.
			DownLoadImage (demoitem.ImageUrl, imageName);
			return null;
		}

		private void DownLoadImage(string imageUrl,string targetPath)
		{
			// The old target file is deleted before the download starts. Unlike the project
			// download, no timeout or retry count is set here.
			deleteFile (targetPath);
			Solnoria.Launcher.Services.HttpDownload imageDownload = new Solnoria.Launcher.Services.HttpDownload (imageUrl, targetPath
				);
			imageDownload.HttpDownLoadEndInfoEvent += new EventHandler<Solnoria.Launcher.Services.HttpDownLoadEndInfoEventArgs> (imageDownload_HttpDownLoadEndInfoEvent);
			imageDownload.StartDownload ();
		}

		void imageDownload_HttpDownLoadEndInfoEvent (object sender, Solnoria.Launcher.Services.HttpDownLoadEndInfoEventArgs e)
		{
			string path = e.DownloadPath;
			// On failure the file at the download path is removed and the default picture stays.
			// On success the image is shown and ImageLocal records it so it can be copied next to
			// an unpacked project.
			if (!e.IsSucceed) {
				deleteFile (path);
				DorreNix.Basic.LogConfig.Output.Error ("示例图片下载失败" + e.Error);
			} else {
				if (System.IO.File.Exists (path)) {
					image_bg.Pixbuf = Gdk.PixbufHelper.Load (path);
					DemoItem.ImageLocal = path;
				}
			}
		}

		private void DownLoadProject(string downloadUrl,string targetPath)
		{
			// Both handlers are attached before StartDownload; the progress event drives the bar
			// and the end event continues to extraction.
			Solnoria.Launcher.Services.HttpDownload projectDownload = new Solnoria.Launcher.Services.HttpDownload (downloadUrl, targetPath);
			projectDownload.TimeOut = 4000;
			projectDownload.TryAgainNumber = 2;
			projectDownload.HttpDownLoadProgressChanged += new EventHandler<Solnoria.Launcher.Services.HttpDownLoadProgressChangeEventArgs> (projectDown_HttpDownLoadProgressChanged);
			projectDownload.HttpDownLoadEndInfoEvent += new EventHandler<Solnoria.Launcher.Services.HttpDownLoadEndInfoEventArgs> (projectDown_HttpDownLoadEndInfoEvent);
			projectDownload.StartDownload ();
		}

		private void projectDown_HttpDownLoadEndInfoEvent (object sender, Solnoria.Launcher.Services.HttpDownLoadEndInfoEventArgs e)
		{
			// Every failure exit in this handler restores the same state so the user can retry:
			// CanUpdateDemo is set, the download button returns and the bar is removed.
			if (!e.IsSucceed) {
				DorreNix.Basic.LogConfig.Output.Error ("示例工程下载失败" + e.Error);
				DemoItem.CanUpdateDemo = true;
				IsShowDownloadButton (true);
				IsShowProgress (false);
				Solnoria.Launcher.OutputServices.Info(MainWindow.language.DownloadFailed);
			} else {
				//至于本地工程的解压
				string localDir = System.IO.Path.Combine (LorreRix.Launcher.Model.LauncherConsts.DownloadDemoPath, DemoItem.Name);
				if (!IsInsideDir (LorreRix.Launcher.Model.LauncherConsts.DownloadDemoPath, localDir)) {
					DorreNix.Basic.LogConfig.Output.Error ("Invalid sample name: " + DemoItem.Name);
					deleteFile (e.DownloadPath);
					DemoItem.CanUpdateDemo = true;
					IsShowDownloadButton (true);
					IsShowProgress (false);
					return;
				}
				DemoItem.ProjectDir = System.IO.Path.Combine (localDir, DemoItem.Name);
				//文件夹的新建与删除
				try {
					// Any earlier copy is removed recursively so extraction starts from an empty
					// folder; a failure here cancels and deletes the zip.
					if (System.IO.Directory.Exists (localDir)) {
						System.IO.Directory.Delete (localDir, true);
					}
					System.IO.Directory.CreateDirectory (localDir);
				} catch (Exception ex) {
					DorreNix.Basic.LogConfig.Output.Error ("文件夹" + localDir + ex);
					deleteFile (e.DownloadPath);
					DemoItem.CanUpdateDemo = true;
					IsShowDownloadButton (true);
					IsShowProgress (false);
					return;
				}
				Solnoria.Launcher.Services.ZipModel zip = new Solnoria.Launcher.Services.ZipModel ();
				// The end event is subscribed before UnZip starts so its result is not missed.
				zip.UnZipEndInfoEvent += new EventHandler<Solnoria.Launcher.Services.UnZipEndInfoEventArgs> (unZip_UnZipEndInfoEvent);
				zip.UnZip (e.DownloadPath, localDir);
			}
		}

		private void unZip_UnZipEndInfoEvent (object sender, Solnoria.Launcher.Services.UnZipEndInfoEventArgs e)
		{
			// On success the zip is removed and a downloaded preview is copied next to the project
			// as <name><imageFileSuffix>, with ImageLocal repointed to it. The download button is
			// reshown only on failure.
			if (e.IsSucceed) {
				//成功，删掉临时下载目录下的压缩包
				deleteFile (e.ZipFilePath);
				string localDir = System.IO.Path.Combine (LorreRix.Launcher.Model.LauncherConsts.DownloadDemoPath, DemoItem.Name);
				string infoPath = System.IO.Path.Combine (localDir, LorreRix.Launcher.Model.LauncherConsts.DefaultDemoInfoFileName);
				string imagePath = System.IO.Path.Combine (localDir, DemoItem.Name + DemoItem.imageFileSuffix);
				if (!string.IsNullOrEmpty (DemoItem.ImageLocal) && System.IO.File.Exists(DemoItem.ImageLocal)) {
					try {
						System.IO.File.Copy (DemoItem.ImageLocal,imagePath,true);
					} catch (Exception ex) {
						DorreNix.Basic.LogConfig.Output.Error ("文件拷贝失败" + ex);
					}
					DemoItem.ImageLocal = imagePath;
				}
				DemoItem.IsLocal = true;
				DemoItem.CanUpdateInfo = false;
				//从服务器下载下来了 肯定是老的
				DemoItem.IsNew = false;
				// Saved after the flags change, so the XML records IsLocal as true and IsNew and
				// CanUpdateInfo as false.
				LorreRix.Launcher.Model.XmlHelper.SaveXml (infoPath, DemoItem);
				IsShowProgress (false);
			} else {
				DorreNix.Basic.LogConfig.Output.Error ("示例" + e.ZipFilePath + e.Error);
				deleteFile (e.ZipFilePath);
				IsShowProgress (false);
				IsShowDownloadButton (true);
			}
		}

		private static bool IsInsideDir(string baseDir, string path)
		{
			try {
				// Both paths are resolved and compared by ordinal prefix after one trailing
				// separator is forced onto the base, so a sibling folder demos2 does not pass for
				// demos. A name such as ../x climbs out of the base and fails. An empty base means
				// the current directory, and any path exception returns false.
				string fullBase = System.IO.Path.GetFullPath (string.IsNullOrEmpty (baseDir) ? "." : baseDir)
					.TrimEnd (System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
				string fullPath = System.IO.Path.GetFullPath (path);
				return fullPath.StartsWith (fullBase, StringComparison.Ordinal);
			} catch (Exception) {
				return false;
			}
		}

		private bool deleteFile(string path)
		{
			try {
				// A missing file counts as success; only an exception is logged and returns false,
				// and no caller here reads the result.
				if (System.IO.File.Exists (path)) {
					System.IO.File.Delete (path);
				}
			} catch (Exception ex) {
				DorreNix.Basic.LogConfig.Output.Error ("文件删除失败" + ex);
				return false;
			}
			return true;
		}

		private void projectDown_HttpDownLoadProgressChanged (object sender, Solnoria.Launcher.Services.HttpDownLoadProgressChangeEventArgs e)
		{
			// Fraction is read as a percentage: 45 becomes 0.45 in the bar's 0 to 1 range.
			progressBar.Fraction = (double)e.Fraction / 100;
		}

		//显示下载按钮
		private void IsShowDownloadButton(bool isShow)
		{
			// The button sits at 114,85 in the 152 by 115 image area, near the bottom-right
			// corner.
			if (isShow) {
				fixed_image.Add (button_Download);
				((Gtk.Fixed.FixedChild)fixed_image [button_Download]).X = 114;
				((Gtk.Fixed.FixedChild)fixed_image [button_Download]).Y = 85;
				button_Download.ShowAll ();
			} else {
				fixed_image.Remove (button_Download);
			}
		}

		private Gtk.ImageBin image_IsNew;

		//有没有新图标
		private void IsShowNewImage(bool isShow)
		{
			if (isShow) {
				// The badge goes at x 6 and the default y 0, in the top-left corner of the image.
				this.fixed_image.Add (image_IsNew);
				((Gtk.Fixed.FixedChild)fixed_image [image_IsNew]).X = 6;
			} else {
				fixed_image.Remove (image_IsNew);
			}
		}

		private Gtk.ProgressBar progressBar;

		private void IsShowProgress(bool isShow)
		{
			if (isShow) {
				// The 4-pixel bar at y 111 runs along the bottom edge of the 115-high image area.
				fixed_image.Add (progressBar);
				((Gtk.Fixed.FixedChild)fixed_image [progressBar]).Y = 111;
				progressBar.ShowAll ();
			} else {
				fixed_image.Remove (progressBar);
			}
		}

		protected void OnMouseEnter (object o, Gtk.EnterNotifyEventArgs args)
		{
			// The hand cursor is shown only for local samples, the only ones a click can open.
			if (DemoItem.IsLocal) {
				this.GdkWindow.Cursor = new Gdk.Cursor (Gdk.CursorType.Hand1);
			}
		}

		protected void OnMouseLeave (object o, Gtk.LeaveNotifyEventArgs args)
		{
			if (DemoItem.IsLocal)
				this.GdkWindow.Cursor = null;
		}

		/// <summary>
		/// 点击示例，工程打开
		/// </summary>
		protected void OnMouseReleased (object o, Gtk.ButtonReleaseEventArgs args)
		{
			// Left button only. Remote samples are ignored, and the usage call is recorded before
			// LeftClicked fires.
			if (args.Event.Button == 1) {
				if (!DemoItem.IsLocal) {
					return;
				}
				AddFunctionCall ();
				if (LeftClicked != null) {
					SampleClickedEventArgs eArgs = new SampleClickedEventArgs (DemoItem);
					LeftClicked (this, eArgs);
				}
			}
		}

		private void AddFunctionCall()
		{
			// Records a NewSample call only for samples flagged new, and a Sample call with the
			// name every time; both the click path and the download path call this.
			if (DemoItem.IsNew) {
				DorreNix.UserStatistics.EventCache.Instance.AddFunctionCall (new DorreNix.UserStatistics.FeatureInfo ("Launcher", "NewSample", true));
			}
			DorreNix.UserStatistics.EventCache.Instance.AddFunctionCall (new DorreNix.UserStatistics.FeatureInfo (DorreNix.UserStatistics.ViewRegions.splashWindow, "Launcher", "Sample", DemoItem.Name, true));
		}
	}
}
