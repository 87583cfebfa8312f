/*
 * Shows one plugin that is being downloaded, with its icon, name, a progress bar, a size-and-speed
 * label, a start/pause checkbox and a delete link. The constructor calls Build and stores the
 * Plugin. InitModel then derives missing local paths from the URLs, InitValue creates the
 * HttpDownload, and InitWidget creates the checkbox and link, so the checkbox exists only after
 * InitWidget. The checkbox state drives the transfer and the model's IsLoading flag. Progress
 * events go through updateProgress, which keeps the model's fraction and size current. A
 * successful finish raises DownloadOver, and a confirmed delete raises DeleteSelf for the owner to
 * handle.
 */
using System;

using Gdk;
using Gtk;
using System.IO;
using Solnoria.Launcher.Model;
using LorreRix.Launcher.Model;
using DorreNix.Basic;
using Solnoria.Launcher.Services;
using Modules.Communal.MultiLanguage;

namespace Solnoria.Launcher
{
	[System.ComponentModel.ToolboxItem(true)]
	public class DownloadingItemWidget : Gtk.Bin
	{
		/// <summary>
		/// Stays null when the model has no URL or target path. startCheckbox_Clicked and
		/// StartDownload both return early in that case.
		/// </summary>
		public HttpDownload download;
		LorreRix.Launcher.Model.LauncherCheckbox startCheckbox;
		LorreRix.Launcher.Model.LauncherLink deleteButton;
		
		Plugin m_Model;

		private global::Gtk.EventBox eventbox_bg;
		private global::Gtk.HBox hbox;
		private global::Gtk.Alignment alignment_image;
		private global::Gtk.Image image;
		private global::Gtk.Alignment alignment_loading;
		private global::Gtk.VBox vbox1;
		private global::Gtk.Label label_title;
		private global::Gtk.Alignment alignment6;
		private global::Gtk.ProgressBar progressbar3;
		private global::Gtk.Label label_size;
		private global::Gtk.Alignment alignment_button;
		private global::Gtk.HBox hbox1;
		
		public DownloadingItemWidget(Plugin model) {
			this.Build ();
			
			m_Model = model;
			InitModel ();
			InitValue (m_Model.PluginUrl, m_Model.PluginPath);		
			InitWidget ();
			// This must come after InitWidget, because the checkbox is created there. The row
			// starts inactive.
			startCheckbox.Active = false;
			this.ShowAll ();
		}

		/// <summary>
		/// A null model is replaced by an empty Plugin. This runs before the constructor reads
		/// PluginUrl and PluginPath for InitValue.
		/// </summary>
		void InitModel() {
			if (m_Model == null) {
				m_Model = new Plugin();
			}
			// Local paths are derived only when empty, so paths already stored on the model take
			// precedence.
			if (string.IsNullOrEmpty(m_Model.PluginPath)) {
				m_Model.PluginPath = getPathByName(m_Model.PluginUrl);
			}
			if (string.IsNullOrEmpty(m_Model.ImagePath)) {
				m_Model.ImagePath = getImagePath(m_Model.ImageUrl);
			}
		}
		
		/// <summary>
		/// Keeps the text after the last '/', e.g. a URL ending in "/img/icon.png" gives "icon.png"
		/// under AssetStoreImagePath. An empty or null URL gives an empty path.
		/// </summary>
		string getImagePath(string imageUrl)
		{
			if (string.IsNullOrEmpty(imageUrl)) {
				return string.Empty;
			}
			string[] nameArr = imageUrl.Split('/');
			return System.IO.Path.Combine (LauncherConsts.AssetStoreImagePath, nameArr[nameArr.Length-1]);
		}
		
		/// <summary>
		/// Same last-segment rule as getImagePath, rooted at SolnoriaStorePath.
		/// </summary>
		string getPathByName(string downloadUrl){
			if (string.IsNullOrEmpty(downloadUrl)) {
				return string.Empty;
			}
			string[] nameArr = downloadUrl.Split('/');
			return System.IO.Path.Combine (LauncherConsts.SolnoriaStorePath, nameArr[nameArr.Length-1]);
		}
		
		void InitWidget()
		{
			// Any exception from loading or scaling has the same effect as a missing file: the
			// embedded default image is shown and the icon download starts.
			try {
				if (System.IO.File.Exists(m_Model.ImagePath)) {
					Gdk.Pixbuf pixbuf=PixbufHelper.Load(m_Model.ImagePath);
					this.image.Pixbuf=pixbuf.ScaleSimple(64,64,Gdk.InterpType.Bilinear);
				}
				else
				{
					this.image.Pixbuf =Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.plugindefault.png");
					downloadPic();
				}
			}
			catch (System.Exception ex) {
				this.image.Pixbuf =Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.plugindefault.png");
				downloadPic();
			}
			
			//插件名字
			this.label_title.ModifyFg(StateType.Normal, LauncherConsts.ContentLabelColor1);
			Gtk.SetWidgetProperty.SetFontSize(this.label_title, 14);
			this.label_title.LabelProp = m_Model.PluginName;
			this.label_title.WidthRequest = 300;
			this.label_title.Ellipsize = Pango.EllipsizeMode.End;
			this.label_size.ModifyFg(StateType.Normal, LauncherConsts.NewsInfoColor);
			Gtk.SetWidgetProperty.SetFontSize(this.label_size, 12);
			// Both zeros print as "0", so the label reads "0MB/0MB" until progress arrives or
			// stored progress is applied below.
			this.label_size.Text = Math.Round(0d, 2).ToString() + "MB" + "/" + Math.Round(0d, 2).ToString() + "MB" ;
			
			alignment_button.TopPadding = 22;
			alignment_button.BottomPadding = 22;
			Xwt.Drawing.Image deleteIcon = Gtk.ImageIcon.GetIcon ("Solnoria.Launcher.Image.delete.png");
			startCheckbox = new LauncherCheckbox("Solnoria.Launcher.Image.pause.png", "Solnoria.Launcher.Image.start.png");
			deleteButton = new LauncherLink(deleteIcon);
			
			this.hbox1.PackStart(startCheckbox, false, false, 0);
			this.hbox1.PackStart(deleteButton, false, false, 0);
			
			deleteButton.LinkClicked += this.deleteButton_LinkClicked;
			startCheckbox.Clicked += this.startCheckbox_Clicked;
			
			//插件大小
			if (m_Model != null && m_Model.PluginSize > 0) {
				updateProgress(m_Model.PluginFraction, m_Model.PluginSize);
			}
			
			progressbar3.Name = "ProgressbarBg_Plugin";
		}

		/// <summary>
		/// Does nothing without an ImageUrl. Otherwise it deletes any existing file at ImagePath
		/// and gives up if that fails, then fetches the icon with its own HttpDownload, whose end
		/// event swaps the picture in.
		/// </summary>
		void downloadPic() {
			if (!string.IsNullOrEmpty(m_Model.ImageUrl)) {
				if (!deleteFile(m_Model.ImagePath)) {
					return;
				}
				HttpDownload downloadpic = new HttpDownload(m_Model.ImageUrl, m_Model.ImagePath);
				downloadpic.HttpDownLoadEndInfoEvent += this.downloadpic_HttpDownLoadEndInfoEvent;
				downloadpic.StartDownload();
			}
		}

		void downloadpic_HttpDownLoadEndInfoEvent(object sender, HttpDownLoadEndInfoEventArgs e)
		{
			// The image is reloaded only when the download reports success and the file exists. A
			// decode failure is logged and the default image stays.
			if (e.IsSucceed && System.IO.File.Exists(m_Model.ImagePath)) {
				try {
					Gdk.Pixbuf pixbuf=PixbufHelper.Load(m_Model.ImagePath);
					this.image.Pixbuf=pixbuf.ScaleSimple(64,64,Gdk.InterpType.Bilinear);
				} catch (Exception ex) {
					LogConfig.Output.Error("图片加载失败" + ex);
				}
				this.ShowAll ();
			}
		}

		/// <summary>
		/// An active checkbox starts the transfer and an inactive one stops it, and IsLoading
		/// follows the checkbox. With no download, nothing changes, not even IsLoading.
		/// </summary>
		void startCheckbox_Clicked(object sender, EventArgs e)
		{
			if (download == null) {
				return;
			}
			if (startCheckbox.Active) {
				download.StartDownload();
			}
			else {
				download.StopDownload();
			}
			m_Model.IsLoading = startCheckbox.Active;
		}
		
		void deleteButton_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			// The current state is saved and the checkbox is cleared while the confirmation box is
			// open, so Cancel can restore exactly what was there.
			var active = startCheckbox.Active;
			startCheckbox.Active = false;
			//是否删除插件
			var okbutton = Modules.Communal.MultiLanguage.LanguageInfo.Dialog_ButtonOK;
			var cancelbutton = Modules.Communal.MultiLanguage.LanguageInfo.Dialog_ButtonCancel;
			var choices = new ButtonText (okbutton, cancelbutton);
			MessageBoxResult result = MessageBox.Show (MainWindow.language.Delete, choices, MessageBoxImage.Question, null, EnumMainButton.Yes, null);
			// Only Yes deletes. The plugin file is removed and DeleteSelf is raised with this
			// widget as sender and null args; removing the row is left to the subscriber. The
			// result of deleteFile is not checked here.
			if (result == MessageBoxResult.Yes) {
				deleteFile(m_Model.PluginPath);
				DeleteSelf (this, null);
			} else {
				startCheckbox.Active = active;
			}
		}
		/// <summary>
		/// Returns true when the file is gone afterwards, including when it never existed. Returns
		/// false only when Delete throws, after logging the error.
		/// </summary>
		bool deleteFile(string path) {
			try {
				if (System.IO.File.Exists(path)) {
					System.IO.File.Delete(path);
				}
			} catch (System.Exception e) {
				LogConfig.Output.Error("文件删除失败" + e);
				return false;
			}
			return true;
		}
		
		void InitValue(string downloadUrl, string targetPath)
		{
			if (string.IsNullOrEmpty(downloadUrl) || string.IsNullOrEmpty(targetPath)) {
				return;
			}
			
			download = new HttpDownload(downloadUrl, targetPath);
			// These values are handed to HttpDownload as they are; their units and effect are
			// defined by that class.
			download.TimeOut = 4000;
			download.TryAgainNumber = 3;
			download.HttpDownLoadEndInfoEvent += this.download_HttpDownLoadEndInfoEvent;
			download.HttpDownLoadProgressChanged += this.download_HttpDownLoadProgressChanged;
			
			// Written back so the model holds the same URL and path the download was created with.
			m_Model.PluginUrl = downloadUrl;
			m_Model.PluginPath = targetPath;
		}
		
		/// <summary>
		/// Returns without effect when no download exists. Otherwise it only sets the checkbox
		/// active and does not call download.StartDownload itself.
		/// </summary>
		public void StartDownload()
		{
			if (download == null) {
				return;
			}
			
			startCheckbox.Active = true;
		}
		/// <summary>
		/// Raised from download_HttpDownLoadEndInfoEvent on success, carrying the download path and
		/// PluginFullName.
		/// </summary>
		public event EventHandler<DownloadOverEventArgs> DownloadOver;
		
		/// <summary>
		/// Raised once the user confirms deletion and deleteFile has run for the plugin path.
		/// </summary>
		public event EventHandler<EventArgs> DeleteSelf;

		void download_HttpDownLoadProgressChanged (object sender, HttpDownLoadProgressChangeEventArgs e)
		{
			updateProgress(e.Fraction, e.FileSize, e.DownloadSpeed);
			this.ShowAll ();
		}
		/// <summary>
		/// fraction is a percentage from 0 to 100 while the bar expects 0 to 1, hence the division.
		/// Both values are also stored on the model, so a widget built later from it can restore
		/// this progress.
		/// </summary>
		void updateProgress(float fraction, float totalSize, string speed="0KB/s") {
			this.progressbar3.Fraction = fraction / 100f;
			label_size.Text = getSizeStr(fraction, totalSize, speed);
			m_Model.PluginFraction = fraction;
			m_Model.PluginSize = totalSize;
		}
		/// <summary>
		/// Downloaded megabytes are percent times total, e.g. fraction 25 with size 8 gives 2, so
		/// the text reads "2.00 MB/8MB   0KB/s" with the default speed.
		/// </summary>
		string getSizeStr(float fraction, float size, string speed) {
			float downloadSize = fraction * size / 100f;
			return String.Format("{0:0.00} MB/", downloadSize) + Math.Round(size, 2).ToString()+"MB"+ "   " + speed;
		}

		void download_HttpDownLoadEndInfoEvent (object sender, HttpDownLoadEndInfoEventArgs e)
		{
			// There are three outcomes. Success raises DownloadOver. A failure with an error
			// message logs it, tells the user using a shortened name, and clears the checkbox. A
			// failure without a message only redraws the stored progress.
			if (e.IsSucceed) {
				DownloadOver(this, new DownloadOverEventArgs(e.DownloadPath, m_Model.PluginFullName));
			}
			
			else if(!e.IsSucceed && !string.IsNullOrEmpty(e.Error))
			{
				LogConfig.Output.Error("插件下载失败：" + e.Error);
				OutputServices.Info(getShowString(m_Model.PluginName) + MainWindow.language.DownloadFailed);
				startCheckbox.Active = false;
				updateProgress(m_Model.PluginFraction, m_Model.PluginSize);
			}
			else {
				updateProgress(m_Model.PluginFraction, m_Model.PluginSize);
			}
			
		}

		/// <summary>
		/// Shortens names for the failure message: names of up to 10 characters are kept whole, and
		/// longer ones become their first 10 characters plus "...".
		/// </summary>
		string getShowString(string oldstr) {
			if (string.IsNullOrEmpty(oldstr)) {
				return string.Empty;
			}

			if (oldstr.Length <= 10) {
				return oldstr;
			}
			return oldstr.Substring(0, 10) + "...";
		}

		/// <summary>
		/// Returns the live model, whose paths, fraction, size and IsLoading this widget keeps
		/// updating.
		/// </summary>
		public Solnoria.Launcher.Model.Plugin GetModel()
		{
			return m_Model;
		}

		/// <summary>
		/// Builds an event box holding a horizontal box with three cells: the 64x64 icon, a column
		/// with the title, a 300-pixel progress bar and the size label, and a 60-pixel button box
		/// that InitWidget fills with the checkbox and link.
		/// </summary>
		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			global::Stetic.BinContainer.Attach (this);
			this.WidthRequest = 440;
			this.HeightRequest = 64;
			this.Name = "Solnoria.Launcher.DownloadingItemWidget";
			this.eventbox_bg = new global::Gtk.EventBox ();
			this.eventbox_bg.Name = "eventbox_bg";
			this.hbox = new global::Gtk.HBox ();
			this.hbox.Name = "hbox";
			this.hbox.Spacing = 10;
			this.alignment_image = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_image.Name = "alignment_image";
			this.image = new global::Gtk.Image ();
			this.image.WidthRequest = 64;
			this.image.HeightRequest = 64;
			this.image.Name = "image";
			this.alignment_image.Add (this.image);
			this.hbox.Add (this.alignment_image);
			global::Gtk.Box.BoxChild imageChild = ((global::Gtk.Box.BoxChild)(this.hbox [this.alignment_image]));
			imageChild.Position = 0;
			imageChild.Expand = false;
			imageChild.Fill = false;
			this.alignment_loading = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_loading.Name = "alignment_loading";
			this.vbox1 = new global::Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			this.label_title = new global::Gtk.Label ();
			this.label_title.Name = "label_title";
			this.label_title.Xalign = 0F;
			this.label_title.Yalign = 0F;
			this.vbox1.Add (this.label_title);
			global::Gtk.Box.BoxChild titleChild = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.label_title]));
			titleChild.Position = 0;
			this.alignment6 = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment6.Name = "alignment6";
			this.alignment6.TopPadding = ((uint)(5));
			this.alignment6.BottomPadding = ((uint)(5));
			this.progressbar3 = new global::Gtk.ProgressBar ();
			this.progressbar3.WidthRequest = 300;
			this.progressbar3.HeightRequest = 8;
			this.progressbar3.Name = "progressbar3";
			this.alignment6.Add (this.progressbar3);
			this.vbox1.Add (this.alignment6);
			global::Gtk.Box.BoxChild progressChild = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.alignment6]));
			progressChild.Position = 1;
			progressChild.Expand = false;
			progressChild.Fill = false;
			this.label_size = new global::Gtk.Label ();
			this.label_size.Name = "label_size";
			this.label_size.Xalign = 0F;
			this.label_size.Yalign = 1F;
			this.vbox1.Add (this.label_size);
			global::Gtk.Box.BoxChild sizeChild = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.label_size]));
			sizeChild.Position = 2;
			this.alignment_loading.Add (this.vbox1);
			this.hbox.Add (this.alignment_loading);
			global::Gtk.Box.BoxChild loadingChild = ((global::Gtk.Box.BoxChild)(this.hbox [this.alignment_loading]));
			loadingChild.Position = 1;
			loadingChild.Expand = false;
			loadingChild.Fill = false;
			this.alignment_button = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_button.Name = "alignment_button";
			this.alignment_button.LeftPadding = ((uint)(5));
			this.hbox1 = new global::Gtk.HBox ();
			this.hbox1.WidthRequest = 60;
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 10;
			this.alignment_button.Add (this.hbox1);
			this.hbox.Add (this.alignment_button);
			global::Gtk.Box.BoxChild buttonChild = ((global::Gtk.Box.BoxChild)(this.hbox [this.alignment_button]));
			buttonChild.Position = 2;
			this.eventbox_bg.Add (this.hbox);
			this.Add (this.eventbox_bg);
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// The widget is left hidden; the constructor shows everything once InitWidget has
			// added its controls.
			this.Hide ();
		}
		
		
	}
	
	/// <summary>
	/// Carries the finished file's path and the plugin's full name to DownloadOver subscribers.
	/// Both values are set once in the constructor.
	/// </summary>
	public class DownloadOverEventArgs : EventArgs
	{
		public DownloadOverEventArgs(string downloadPath, string filename) {
			TargetPath = downloadPath;
			FileName = filename;
		}
		public string TargetPath { get; private set;}
		
		public string FileName{ get; private set;}
		
	}
}
