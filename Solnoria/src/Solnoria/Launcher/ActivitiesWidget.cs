/*
 * Builds one launcher news card from a News record, choosing the layout by NewsTopic. Topic "1" is
 * an activity: its image is downloaded, then shown as a clickable link, with an enroll button if
 * an EnrollUrl is present. Any other topic shows a title link and a wrapped detail link, both
 * pointing to DocumentUrl, plus a download button if a DownloadUrl is present. Every link and
 * button opens its URL through LauncherModel and records a "Launcher"/"News" usage event.
 */
using System;
using Gtk;
using LorreRix.Launcher.Model;
using System.IO;
using Gdk;
using DorreNix.UserStatistics;
using Solnoria.Launcher.Services;

namespace Solnoria.Launcher{
	[System.ComponentModel.ToolboxItem (true)]
	public partial class ActivitiesWidget :Gtk.Bin{
		/// <summary>
		/// Holds the URL for whichever single button this card creates: the download URL for
		/// version news or the enroll URL for activities.
		/// </summary>
		private string ButtonLinkUrl;
		private LauncherButton launcherButton;
		News newsInfo;

		public ActivitiesWidget (News newsInfo)
		{
			this.Build ();
			this.newsInfo = newsInfo;
			// This overrides the 120x120 request that Build sets.
			this.SetSizeRequest (200, 147);
			InitView ();
			ShowAll ();
		}

		private void InitView ()
		{
			if (newsInfo.NewsTopic == "1") {
				InitActivityNews ();
			} else {
				InitVersionNews ();
			}
		}

		void InitVersionNews ()
		{
			VBox vbox_linkButton = new VBox ();
			vbox_linkButton.Spacing = 7;
		
			LauncherLink title = new LauncherLink();
			title.SetLableText (newsInfo.Title);
			title.SetFontSize (14);
			title.SetLableTextWidth (156);
			title.SetLabelAlign (0.5f, 0.5f);
			title.SetTag (newsInfo.DocumentUrl);
			title.SetForeGroundColor (LauncherConsts.TabFontNormalColor);
			title.SetBackGroundColor (LauncherConsts.MainLeftColor);
			title.LinkClicked += new EventHandler<LinkClickedEventArgs> (linkButton_LinkClicked);
			vbox_linkButton.PackStart (title, false, false, 0);
			Gtk.Box.BoxChild titleChild = ((Gtk.Box.BoxChild)(vbox_linkButton [title]));
			titleChild.Position = 0;

			LauncherLink detail = new LauncherLink();
			detail.SetLableText (newsInfo.Information);
			detail.SetLabelAlign (0.5f, 0.5f);
			detail.SetLableTextWrap (true);
			detail.SetLableTextWidth (156);
			detail.SetLableTextHeight (70);
			detail.SetTag (newsInfo.DocumentUrl);
			detail.LinkClicked += new EventHandler<LinkClickedEventArgs> (linkButton_LinkClicked);
			detail.SetForeGroundColor (LauncherConsts.NewsInfoColor);
			detail.SetBackGroundColor (LauncherConsts.MainLeftColor);
			vbox_linkButton.PackStart (detail, false, false, 0);
			Gtk.Box.BoxChild detailChild = ((Gtk.Box.BoxChild)(vbox_linkButton [detail]));
			detailChild.Position = 1;
			vbox2.Add (vbox_linkButton);
			Gtk.Box.BoxChild linkBoxChild = ((Gtk.Box.BoxChild)(this.vbox2 [vbox_linkButton]));
			linkBoxChild.Position = 0;

			// The button is shown only when a download URL exists; ButtonLinkUrl is set right
			// after, before any click can happen.
			if (!string.IsNullOrEmpty (newsInfo.DownloadUrl)) {
				CreateButton (MainWindow.language.ClickDownload);
				ButtonLinkUrl = newsInfo.DownloadUrl;
			}
		}

		/// <summary>
		/// Returns empty for null or empty input, the text itself up to DefaultMaxLength, and
		/// otherwise the first DefaultMaxLength characters plus "...". With a limit of 10, a
		/// 12-character string becomes 10 characters and "...".
		/// </summary>
		string getShowString(string oldstr){
			if (string.IsNullOrEmpty (oldstr)) {
				return string.Empty;
			}

			if(oldstr.Length<=LauncherConsts.DefaultMaxLength){
				return oldstr; 
			}
			return oldstr.Substring (0,LauncherConsts.DefaultMaxLength) + "...";

		}

		void InitActivityNews ()
		{
			string imageName = System.IO.Path.Combine (LauncherConsts.DownloadDemoPath, "New.png");
			// Activity content is built only when the download finishes, in
			// picdown_HttpDownLoadEndInfoEvent.
			DownLoadImage (newsInfo.ImageUrl,imageName);
		}

		void CreateButton (string buttonText)
		{
			launcherButton = new LauncherButton ();
			launcherButton.SetNormalBack ("Solnoria.Launcher.Image.newsNormal.png");
			launcherButton.SetMoveBack ("Solnoria.Launcher.Image.newsPress.png");
			launcherButton.SetPressBack ("Solnoria.Launcher.Image.newsPress.png");
			launcherButton.SetLableNormalColor (LauncherConsts.MainLeftColor);
			launcherButton.SetSize(64,22);
			launcherButton.ButtonReleaseEvent += new ButtonReleaseEventHandler (launcherButton_ButtonReleaseEvent);
			launcherButton.SetLabelText (buttonText);
			launcherButton.SetLabelAlign (0.5f, 0.5f);
			// alignment_button holds a single child; each layout path calls this at most once per
			// card.
			alignment_button.Add (launcherButton);
		}

		void CreateImageLink (string imagePath)
		{
			Xwt.Drawing.Image image = ImageIcon.GetIconFromFile (imagePath);
			LauncherLink imageLink = new LauncherLink (image,154,84);
			imageLink.SetTag (newsInfo.PropagandaUrl);
            imageLink.SetBackGroundColor (LauncherConsts.MainLeftColor);
			imageLink.LinkClicked += new EventHandler<LinkClickedEventArgs> (linkButton_LinkClicked);
			this.vbox2.Add (imageLink);
			Gtk.Box.BoxChild imageLinkChild = ((Gtk.Box.BoxChild)(this.vbox2 [imageLink]));
			// Position 0 places the image above hbox1, which holds the button row.
			imageLinkChild.Position = 0;

		}


		private void launcherButton_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			LauncherModel.OpenWeb (ButtonLinkUrl);
			EventCache.Instance.AddFunctionCall (new FeatureInfo ("Launcher", "News"));
		}

		private void linkButton_LinkClicked (object sender, LinkClickedEventArgs e)
		{
			LauncherModel.OnOpenWeb (sender, e);
			EventCache.Instance.AddFunctionCall (new FeatureInfo ("Launcher", "News"));
		}

		void DownLoadImage (string imageUrl, string targetPath)
		{
			// Deleting the old file first means that a failed download leaves no earlier image at
			// the target path.
			if (File.Exists (targetPath)) {
				File.Delete (targetPath);
			}

			HttpDownload picdown = new HttpDownload (imageUrl,targetPath);
			picdown.HttpDownLoadEndInfoEvent += new EventHandler<HttpDownLoadEndInfoEventArgs>(picdown_HttpDownLoadEndInfoEvent);
			picdown.StartDownload ();

		}

		private void picdown_HttpDownLoadEndInfoEvent (object sender, HttpDownLoadEndInfoEventArgs e)
		{
			string downloadPath = e.DownloadPath;
			// On failure, any partial file is removed and no image link is added, but the enroll
			// button below is still created when an EnrollUrl exists.
			if (!e.IsSucceed) {
				if (File.Exists (downloadPath)) {
					File.Delete (downloadPath);
				}
			}else{
				CreateImageLink (downloadPath);
			}

			if (!string.IsNullOrEmpty (newsInfo.EnrollUrl)) {
				CreateButton (MainWindow.language.ClickEnroll);
				ButtonLinkUrl = newsInfo.EnrollUrl;
			}
			// The new widgets are added after the constructor's ShowAll has run, so they must be
			// shown again here.
			ShowAll ();
		}
	}
}
