/*
 * Builds the download settings panel as a fixed GTK widget tree. An outer padded alignment holds a
 * vertical box with four rows, top to bottom: a framework frame, an Android frame, a download
 * settings frame with the save-directory row and size line, and a bottom bar with the warning row
 * and the download button. Build leaves both software frames empty; InitCheckbox fills them once
 * server data arrives. The label texts set here are placeholders that InitWidgets replaces with
 * LanguageInfo strings, so Build must run first.
 */
namespace Solnoria.Installer
{
	public partial class DownloadSettingWidget
	{
		private global::Gtk.Alignment alignment_main;
		private global::Gtk.VBox vbox_main;
		private global::Gtk.Frame frame_solnoriaFrame;
		/// <summary>
		/// Left empty by Build; InitCheckbox adds the framework InfoWidget straight into this
		/// alignment.
		/// </summary>
		private global::Gtk.Alignment GtkAlignment_frame;
		private global::Gtk.Label GtkLabel_frame;
		private global::Gtk.Frame frame_android;
		private global::Gtk.Alignment GtkAlignment_android;
		/// <summary>
		/// Empty after Build; InitCheckbox packs one InfoWidget per Android deployer into this box,
		/// so the frame grows with the server's tool list.
		/// </summary>
		private global::Gtk.VBox vbox_android;
		private global::Gtk.Label GtkLabel_android;
		private global::Gtk.Frame frame_downloadSetting;
		private global::Gtk.Alignment GtkAlignment_downloadSetting;
		private global::Gtk.VBox vbox_downloadSetting;
		private global::Gtk.HBox hbox_saveDir;
		private global::Gtk.Label label_saveDir;
		/// <summary>
		/// SaveDirectory reads this entry back, and RefreshDownloadBtn validates it on every
		/// change. InitEvent makes it read-only, so the browse dialog is the user's only way to
		/// change it.
		/// </summary>
		private global::Gtk.Entry entry_saveDir;
		private global::Gtk.Button button_browse;
		/// <summary>
		/// The text assigned in Build is a placeholder; RefreshFileSizeText rewrites it with the
		/// real total and free space.
		/// </summary>
		private global::Gtk.Label label_fileInfo;
		private global::Gtk.Label GtkLabel_downloadSetting;
		private global::Gtk.Alignment alignment_bottom;
		private global::Gtk.HBox hbox_bottom;
		private global::Gtk.VBox vbox_warning;
		/// <summary>
		/// WarningText detaches and reattaches hbox_warning inside this alignment, so the warning
		/// row exists only while a warning is set.
		/// </summary>
		private global::Gtk.Alignment alignment_warning;
		private global::Gtk.HBox hbox_warning;
		private global::Gtk.ImageBin imagebin_warning;
		private global::Gtk.Label label_warning;
		private global::Gtk.Button button_download;

		/// <summary>
		/// Called first by the constructor, which creates and nests every field above; InitWidgets
		/// and InitEvent rely on it having run. The children are shown, but the widget itself ends
		/// hidden.
		/// </summary>
		protected virtual void Build()
		{
			global::Stetic.Gui.Initialize(this);
			global::Stetic.BinContainer.Attach(this);
			// Fixes the panel width at 640 pixels, and the save-path entry expands to fill the
			// room left in its row.
			this.WidthRequest = 640;
			this.Name = "Solnoria.Installer.DownloadSettingWidget";

			// Scale values of 1 let vbox_main fill all the space. The 16-pixel border plus
			// 10-pixel side padding give 26 pixels of margin left and right and 16 pixels top and
			// bottom.
			this.alignment_main = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_main.Name = "alignment_main";
			this.alignment_main.LeftPadding = 10;
			this.alignment_main.RightPadding = 10;
			this.alignment_main.BorderWidth = 16;

			this.vbox_main = new global::Gtk.VBox();
			this.vbox_main.Name = "vbox_main";
			this.vbox_main.Spacing = 6;

			// 框架
			this.frame_solnoriaFrame = new global::Gtk.Frame();
			this.frame_solnoriaFrame.Name = "frame_solnoriaFrame";
			// 12 pixels of left padding and 5 of right indent the frame content; all three frames
			// use these values, so their contents line up.
			this.GtkAlignment_frame = new global::Gtk.Alignment(0F, 0F, 1F, 1F);
			this.GtkAlignment_frame.Name = "GtkAlignment_frame";
			this.GtkAlignment_frame.LeftPadding = 12;
			this.GtkAlignment_frame.RightPadding = 5;
			this.GtkAlignment_frame.BorderWidth = 8;
			this.frame_solnoriaFrame.Add(this.GtkAlignment_frame);
			this.GtkLabel_frame = new global::Gtk.Label();
			this.GtkLabel_frame.Name = "GtkLabel_frame";
			// UseMarkup is enabled, but InitWidgets later assigns Text with the localized name,
			// which replaces this placeholder.
			this.GtkLabel_frame.LabelProp = global::Mono.Unix.Catalog.GetString(" 框架");
			this.GtkLabel_frame.UseMarkup = true;
			this.frame_solnoriaFrame.LabelWidget = this.GtkLabel_frame;
			this.vbox_main.Add(this.frame_solnoriaFrame);
			// BoxChild exposes the packing properties of a child already added. Expand false keeps
			// the frame at its natural height instead of taking extra vertical space.
			global::Gtk.Box.BoxChild frameChild = (global::Gtk.Box.BoxChild)this.vbox_main[this.frame_solnoriaFrame];
			frameChild.Position = 0;
			frameChild.Expand = false;

			// Android
			this.frame_android = new global::Gtk.Frame();
			this.frame_android.Name = "frame_android";
			this.GtkAlignment_android = new global::Gtk.Alignment(0F, 0F, 1F, 1F);
			this.GtkAlignment_android.Name = "GtkAlignment_android";
			this.GtkAlignment_android.LeftPadding = 12;
			this.GtkAlignment_android.RightPadding = 5;
			this.GtkAlignment_android.BorderWidth = 8;
			this.vbox_android = new global::Gtk.VBox();
			this.vbox_android.Name = "vbox_android";
			this.vbox_android.Spacing = 6;
			// Unlike the framework alignment, which holds a single child, this inner VBox can hold
			// several InfoWidgets.
			this.GtkAlignment_android.Add(this.vbox_android);
			this.frame_android.Add(this.GtkAlignment_android);
			this.GtkLabel_android = new global::Gtk.Label();
			this.GtkLabel_android.Name = "GtkLabel_android";
			this.GtkLabel_android.LabelProp = global::Mono.Unix.Catalog.GetString(" Android相关");
			this.GtkLabel_android.UseMarkup = true;
			this.frame_android.LabelWidget = this.GtkLabel_android;
			this.vbox_main.Add(this.frame_android);
			global::Gtk.Box.BoxChild androidChild = (global::Gtk.Box.BoxChild)this.vbox_main[this.frame_android];
			androidChild.Position = 1;
			androidChild.Expand = false;

			// 下载设置
			this.frame_downloadSetting = new global::Gtk.Frame();
			this.frame_downloadSetting.Name = "frame_downloadSetting";
			this.GtkAlignment_downloadSetting = new global::Gtk.Alignment(0F, 0F, 1F, 1F);
			this.GtkAlignment_downloadSetting.Name = "GtkAlignment_downloadSetting";
			this.GtkAlignment_downloadSetting.LeftPadding = 12;
			this.GtkAlignment_downloadSetting.RightPadding = 5;
			this.GtkAlignment_downloadSetting.BorderWidth = 8;
			this.vbox_downloadSetting = new global::Gtk.VBox();
			this.vbox_downloadSetting.Name = "vbox_downloadSetting";
			// A spacing of 8 separates the path row from the size line below it.
			this.vbox_downloadSetting.Spacing = 8;

			this.hbox_saveDir = new global::Gtk.HBox();
			this.hbox_saveDir.Name = "hbox_saveDir";
			this.hbox_saveDir.Spacing = 6;

			this.label_saveDir = new global::Gtk.Label();
			this.label_saveDir.Name = "label_saveDir";
			this.label_saveDir.LabelProp = global::Mono.Unix.Catalog.GetString("保存目录");
			this.hbox_saveDir.Add(this.label_saveDir);
			global::Gtk.Box.BoxChild saveDirLabelChild = (global::Gtk.Box.BoxChild)this.hbox_saveDir[this.label_saveDir];
			// The label keeps its natural width, leaving the remaining row space to the entry.
			saveDirLabelChild.Position = 0;
			saveDirLabelChild.Expand = false;
			saveDirLabelChild.Fill = false;

			this.entry_saveDir = new global::Gtk.Entry();
			this.entry_saveDir.CanFocus = true;
			this.entry_saveDir.Name = "entry_saveDir";
			this.entry_saveDir.IsEditable = true;
			this.entry_saveDir.InvisibleChar = '●';
			this.hbox_saveDir.Add(this.entry_saveDir);
			// Only Position is set, so the entry keeps the default Expand and Fill and stretches
			// between the label and the button.
			global::Gtk.Box.BoxChild saveDirEntryChild = (global::Gtk.Box.BoxChild)this.hbox_saveDir[this.entry_saveDir];
			saveDirEntryChild.Position = 1;

			this.button_browse = new global::Gtk.Button();
			this.button_browse.WidthRequest = 65;
			this.button_browse.CanFocus = true;
			this.button_browse.Name = "button_browse";
			this.button_browse.UseUnderline = true;
			this.button_browse.Label = global::Mono.Unix.Catalog.GetString("浏览");
			this.hbox_saveDir.Add(this.button_browse);
			global::Gtk.Box.BoxChild browseChild = (global::Gtk.Box.BoxChild)this.hbox_saveDir[this.button_browse];
			// Packing at End anchors the 65-pixel browse button to the right edge, whatever the
			// entry's width.
			browseChild.PackType = global::Gtk.PackType.End;
			browseChild.Position = 2;
			browseChild.Expand = false;
			browseChild.Fill = false;

			this.vbox_downloadSetting.Add(this.hbox_saveDir);
			global::Gtk.Box.BoxChild saveDirChild = (global::Gtk.Box.BoxChild)this.vbox_downloadSetting[this.hbox_saveDir];
			saveDirChild.Position = 0;
			saveDirChild.Expand = false;
			saveDirChild.Fill = false;

			this.label_fileInfo = new global::Gtk.Label();
			this.label_fileInfo.Name = "label_fileInfo";
			// Xalign 0 left-aligns the size summary under the path row.
			this.label_fileInfo.Xalign = 0F;
			this.label_fileInfo.LabelProp = global::Mono.Unix.Catalog.GetString("文件总大小: 1.5 G,   磁盘剩余空间: 1 G");
			this.vbox_downloadSetting.Add(this.label_fileInfo);
			global::Gtk.Box.BoxChild fileInfoChild = (global::Gtk.Box.BoxChild)this.vbox_downloadSetting[this.label_fileInfo];
			fileInfoChild.Position = 1;
			fileInfoChild.Expand = false;
			fileInfoChild.Fill = false;

			this.GtkAlignment_downloadSetting.Add(this.vbox_downloadSetting);
			this.frame_downloadSetting.Add(this.GtkAlignment_downloadSetting);
			this.GtkLabel_downloadSetting = new global::Gtk.Label();
			this.GtkLabel_downloadSetting.Name = "GtkLabel_downloadSetting";
			this.GtkLabel_downloadSetting.LabelProp = global::Mono.Unix.Catalog.GetString(" 下载设置 ");
			this.GtkLabel_downloadSetting.UseMarkup = true;
			this.frame_downloadSetting.LabelWidget = this.GtkLabel_downloadSetting;
			this.vbox_main.Add(this.frame_downloadSetting);
			global::Gtk.Box.BoxChild downloadSettingChild = (global::Gtk.Box.BoxChild)this.vbox_main[this.frame_downloadSetting];
			downloadSettingChild.Position = 2;
			downloadSettingChild.Expand = false;
			downloadSettingChild.Fill = false;

			// 底部
			this.alignment_bottom = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			// vbox_main packs the bottom bar at End, so it sits at the bottom when the panel is
			// taller than its frames.
			this.alignment_bottom.Name = "alignment_bottom";
			this.alignment_bottom.RightPadding = 1;
			this.hbox_bottom = new global::Gtk.HBox();
			this.hbox_bottom.Name = "hbox_bottom";
			this.hbox_bottom.Spacing = 4;

			// Holds the warning alignment; WarningText attaches and detaches the row inside rather
			// than hiding it.
			this.vbox_warning = new global::Gtk.VBox();
			this.vbox_warning.Name = "vbox_warning";
			this.alignment_warning = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_warning.Name = "alignment_warning";
			this.alignment_warning.LeftPadding = 10;
			this.hbox_warning = new global::Gtk.HBox();
			this.hbox_warning.Name = "hbox_warning";
			this.hbox_warning.Spacing = 6;

			this.imagebin_warning = new global::Gtk.ImageBin();
			this.imagebin_warning.Events = global::Gdk.EventMask.ButtonPressMask;
			this.imagebin_warning.Name = "imagebin_warning";
			this.hbox_warning.Add(this.imagebin_warning);
			global::Gtk.Box.BoxChild warningImageChild = (global::Gtk.Box.BoxChild)this.hbox_warning[this.imagebin_warning];
			warningImageChild.Position = 0;
			warningImageChild.Expand = false;
			warningImageChild.Fill = false;

			this.label_warning = new global::Gtk.Label();
			this.label_warning.Name = "label_warning";
			this.label_warning.LabelProp = global::Mono.Unix.Catalog.GetString("磁盘剩余空间不足");
			this.hbox_warning.Add(this.label_warning);
			global::Gtk.Box.BoxChild warningLabelChild = (global::Gtk.Box.BoxChild)this.hbox_warning[this.label_warning];
			warningLabelChild.Position = 1;
			warningLabelChild.Expand = false;
			warningLabelChild.Fill = false;

			this.alignment_warning.Add(this.hbox_warning);
			this.vbox_warning.Add(this.alignment_warning);
			global::Gtk.Box.BoxChild warningAlignmentChild = (global::Gtk.Box.BoxChild)this.vbox_warning[this.alignment_warning];
			warningAlignmentChild.Position = 1;
			warningAlignmentChild.Expand = false;
			warningAlignmentChild.Fill = false;

			this.hbox_bottom.Add(this.vbox_warning);
			global::Gtk.Box.BoxChild warningBoxChild = (global::Gtk.Box.BoxChild)this.hbox_bottom[this.vbox_warning];
			warningBoxChild.Position = 0;
			// Expand is false, so the warning column keeps its natural width on the left while the
			// End-packed button stays on the right.
			warningBoxChild.Expand = false;

			this.button_download = new global::Gtk.Button();
			// Fixed at 100 by 30 pixels. InitWidgets renames the button MainButton for custom CSS,
			// and InitView disables it until RefreshDownloadBtn accepts the settings.
			this.button_download.WidthRequest = 100;
			this.button_download.HeightRequest = 30;
			this.button_download.CanFocus = true;
			this.button_download.Name = "button_download";
			this.button_download.UseUnderline = true;
			this.button_download.Label = global::Mono.Unix.Catalog.GetString("下载安装");
			this.hbox_bottom.Add(this.button_download);
			global::Gtk.Box.BoxChild downloadChild = (global::Gtk.Box.BoxChild)this.hbox_bottom[this.button_download];
			downloadChild.PackType = global::Gtk.PackType.End;
			downloadChild.Position = 1;
			downloadChild.Expand = false;
			downloadChild.Fill = false;

			this.alignment_bottom.Add(this.hbox_bottom);
			this.vbox_main.Add(this.alignment_bottom);
			global::Gtk.Box.BoxChild bottomChild = (global::Gtk.Box.BoxChild)this.vbox_main[this.alignment_bottom];
			bottomChild.PackType = global::Gtk.PackType.End;
			bottomChild.Position = 3;
			bottomChild.Expand = false;
			bottomChild.Fill = false;

			this.alignment_main.Add(this.vbox_main);
			this.Add(this.alignment_main);
			// ShowAll on the child and then Hide on the panel leave every inner widget visible, so
			// one Show by the owner reveals the whole tree.
			if (this.Child != null)
			{
				this.Child.ShowAll();
			}
			this.Hide();
		}
	}
}
