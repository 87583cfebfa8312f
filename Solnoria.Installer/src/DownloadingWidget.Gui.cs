/*
 * Builds the widget tree of the download progress panel. An outer padded alignment holds a
 * vertical box whose rows are, in order: a title row with an info label and a count label; a
 * progress bar; a row of size, speed and remaining-time labels; a bottom row with an output check
 * button and a pause button; and an output area holding a read-only text view in a scrolled
 * window. The fields keep references to these widgets so DownloadingWidget.cs can change their
 * text, visibility and events. Build must run before any field is touched, because it is where
 * every field gets its widget.
 */
namespace Solnoria.Installer
{
	public partial class DownloadingWidget
	{
		private global::Gtk.Alignment alignment_main;
		private global::Gtk.VBox vbox_main;
		private global::Gtk.Alignment alignment_downloadTitle;
		private global::Gtk.HBox hbox_top;
		private global::Gtk.Label label_info;
		private global::Gtk.Label label_count;
		private global::Gtk.ProgressBar progressbar_main;
		private global::Gtk.HBox hbox_downloadInfo;
		private global::Gtk.Label label_fileSize;
		private global::Gtk.Label label_speed;
		private global::Gtk.Label label_timeRemain;
		private global::Gtk.Alignment alignment_bottom;
		private global::Gtk.HBox hbox_bottom;
		private global::Gtk.CheckButton checkbutton_showOutput;
		private global::Gtk.Button button_pause;
		private global::Gtk.VBox vbox_output;
		private global::Gtk.HSeparator hseparator1;
		private global::Gtk.EventBox eventbox_output;
		private global::Gtk.ScrolledWindow GtkScrolledWindow;
		private global::Gtk.TextView textview_output;

		/// <summary>
		/// Each container is created and filled before it is added to its parent. The Position set
		/// on each BoxChild gives the order inside its box. Expand and Fill set to false keep a row
		/// at its natural size. The output area keeps the Box defaults, so it is the only row of
		/// vbox_main that takes extra height.
		/// </summary>
		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			global::Stetic.BinContainer.Attach (this);
			// This only sets a minimum width; the height comes from the rows and grows when the
			// output area is shown.
			this.WidthRequest = 480;
			this.Name = "Solnoria.Installer.DownloadingWidget";

			// With scale 1 on both axes the child gets all the space, so this alignment only adds
			// margins. The left margin is 12 border plus 10 padding, 22 pixels in all; the top is
			// 12 + 15 = 27; the bottom is the 12 border alone.
			this.alignment_main = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_main.Name = "alignment_main";
			this.alignment_main.LeftPadding = 10;
			this.alignment_main.TopPadding = 15;
			this.alignment_main.RightPadding = 10;
			this.alignment_main.BorderWidth = 12;

			this.vbox_main = new global::Gtk.VBox ();
			this.vbox_main.Name = "vbox_main";
			this.vbox_main.Spacing = 12;

			this.alignment_downloadTitle = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_downloadTitle.Name = "alignment_downloadTitle";

			this.hbox_top = new global::Gtk.HBox ();
			this.hbox_top.Name = "hbox_top";
			this.hbox_top.Spacing = 6;
			this.hbox_top.BorderWidth = 2;

			this.label_info = new global::Gtk.Label ();
			this.label_info.Name = "label_info";
			this.label_info.Xalign = 0F;
			this.label_info.LabelProp = global::Mono.Unix.Catalog.GetString ("正在下载Cocos2d-x Framework");
			this.hbox_top.Add (this.label_info);
			// Indexing a box with one of its children returns that child's packing record, which
			// is cast to BoxChild so its position and expand flags can be set.
			global::Gtk.Box.BoxChild infoChild = ((global::Gtk.Box.BoxChild)(this.hbox_top [this.label_info]));
			infoChild.Position = 0;
			infoChild.Expand = false;
			infoChild.Fill = false;

			this.label_count = new global::Gtk.Label ();
			this.label_count.Name = "label_count";
			this.label_count.LabelProp = global::Mono.Unix.Catalog.GetString ("1 / 4");
			this.hbox_top.Add (this.label_count);
			global::Gtk.Box.BoxChild countChild = ((global::Gtk.Box.BoxChild)(this.hbox_top [this.label_count]));
			// PackType.End puts the count label against the far edge, while the info label starts
			// from the near edge; neither expands, so the free space sits between them.
			countChild.PackType = global::Gtk.PackType.End;
			countChild.Position = 1;
			countChild.Expand = false;
			countChild.Fill = false;
			this.alignment_downloadTitle.Add (this.hbox_top);
			this.vbox_main.Add (this.alignment_downloadTitle);
			global::Gtk.Box.BoxChild titleChild = ((global::Gtk.Box.BoxChild)(this.vbox_main [this.alignment_downloadTitle]));
			titleChild.Position = 0;
			titleChild.Expand = false;
			titleChild.Fill = false;

			// No fraction is set here; DownloadingWidget.cs drives it through Fraction or Pulse.
			this.progressbar_main = new global::Gtk.ProgressBar ();
			this.progressbar_main.Name = "progressbar_main";
			this.vbox_main.Add (this.progressbar_main);
			global::Gtk.Box.BoxChild progressChild = ((global::Gtk.Box.BoxChild)(this.vbox_main [this.progressbar_main]));
			progressChild.Position = 1;
			progressChild.Expand = false;
			progressChild.Fill = false;

			this.hbox_downloadInfo = new global::Gtk.HBox ();
			this.hbox_downloadInfo.Name = "hbox_downloadInfo";
			this.hbox_downloadInfo.Spacing = 15;
			this.hbox_downloadInfo.BorderWidth = 2;

			this.label_fileSize = new global::Gtk.Label ();
			this.label_fileSize.Name = "label_fileSize";
			this.label_fileSize.Xalign = 0F;
			this.label_fileSize.LabelProp = global::Mono.Unix.Catalog.GetString ("18.2 M / 154 M");
			this.hbox_downloadInfo.Add (this.label_fileSize);
			global::Gtk.Box.BoxChild fileSizeChild = ((global::Gtk.Box.BoxChild)(this.hbox_downloadInfo [this.label_fileSize]));
			fileSizeChild.Position = 0;
			fileSizeChild.Expand = false;
			fileSizeChild.Fill = false;

			this.label_speed = new global::Gtk.Label ();
			this.label_speed.Name = "label_speed";
			this.label_speed.LabelProp = global::Mono.Unix.Catalog.GetString ("220.03 KB/s");
			this.hbox_downloadInfo.Add (this.label_speed);
			global::Gtk.Box.BoxChild speedChild = ((global::Gtk.Box.BoxChild)(this.hbox_downloadInfo [this.label_speed]));
			speedChild.Position = 1;
			speedChild.Expand = false;
			speedChild.Fill = false;

			this.label_timeRemain = new global::Gtk.Label ();
			this.label_timeRemain.Name = "label_timeRemain";
			this.label_timeRemain.LabelProp = global::Mono.Unix.Catalog.GetString ("00:10:32");
			this.hbox_downloadInfo.Add (this.label_timeRemain);
			global::Gtk.Box.BoxChild timeRemainChild = ((global::Gtk.Box.BoxChild)(this.hbox_downloadInfo [this.label_timeRemain]));
			// Only the remaining-time label is packed at the end, so size and speed sit together
			// on the left and the time sits alone on the right.
			timeRemainChild.PackType = global::Gtk.PackType.End;
			timeRemainChild.Position = 2;
			timeRemainChild.Expand = false;
			timeRemainChild.Fill = false;
			this.vbox_main.Add (this.hbox_downloadInfo);
			global::Gtk.Box.BoxChild downloadInfoChild = ((global::Gtk.Box.BoxChild)(this.vbox_main [this.hbox_downloadInfo]));
			downloadInfoChild.Position = 2;
			downloadInfoChild.Expand = false;
			downloadInfoChild.Fill = false;

			// The 10-pixel top padding adds to the 12-pixel spacing of vbox_main, giving the
			// button row more distance from the info row than the other rows have.
			this.alignment_bottom = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_bottom.Name = "alignment_bottom";
			this.alignment_bottom.TopPadding = 10;
			this.alignment_bottom.RightPadding = 4;

			this.hbox_bottom = new global::Gtk.HBox ();
			this.hbox_bottom.Name = "hbox_bottom";
			this.hbox_bottom.Spacing = 6;

			this.checkbutton_showOutput = new global::Gtk.CheckButton ();
			this.checkbutton_showOutput.CanFocus = true;
			this.checkbutton_showOutput.Name = "checkbutton_showOutput";
			this.checkbutton_showOutput.Label = global::Mono.Unix.Catalog.GetString ("显示输出信息");
			this.checkbutton_showOutput.DrawIndicator = true;
			this.checkbutton_showOutput.UseUnderline = true;
			this.hbox_bottom.Add (this.checkbutton_showOutput);
			global::Gtk.Box.BoxChild showOutputChild = ((global::Gtk.Box.BoxChild)(this.hbox_bottom [this.checkbutton_showOutput]));
			showOutputChild.Position = 0;
			// Only Expand is turned off here; Fill keeps its default.
			showOutputChild.Expand = false;

			this.button_pause = new global::Gtk.Button ();
			// The 100 by 30 request is a minimum size for the button, whatever its label text.
			this.button_pause.WidthRequest = 100;
			this.button_pause.HeightRequest = 30;
			this.button_pause.CanFocus = true;
			this.button_pause.Name = "button_pause";
			this.button_pause.UseUnderline = true;
			this.button_pause.Label = global::Mono.Unix.Catalog.GetString ("暂停");
			this.hbox_bottom.Add (this.button_pause);
			global::Gtk.Box.BoxChild pauseChild = ((global::Gtk.Box.BoxChild)(this.hbox_bottom [this.button_pause]));
			pauseChild.PackType = global::Gtk.PackType.End;
			pauseChild.Position = 1;
			pauseChild.Expand = false;
			pauseChild.Fill = false;
			this.alignment_bottom.Add (this.hbox_bottom);
			this.vbox_main.Add (this.alignment_bottom);
			global::Gtk.Box.BoxChild bottomChild = ((global::Gtk.Box.BoxChild)(this.vbox_main [this.alignment_bottom]));
			bottomChild.Position = 3;
			bottomChild.Expand = false;
			bottomChild.Fill = false;

			// This area is added last, at position 4, and keeps the default expand and fill. When
			// it is shown it takes all extra height below the buttons.
			this.vbox_output = new global::Gtk.VBox ();
			this.vbox_output.Name = "vbox_output";
			this.vbox_output.Spacing = 6;

			this.hseparator1 = new global::Gtk.HSeparator ();
			this.hseparator1.Name = "hseparator1";
			this.vbox_output.Add (this.hseparator1);
			global::Gtk.Box.BoxChild separatorChild = ((global::Gtk.Box.BoxChild)(this.vbox_output [this.hseparator1]));
			separatorChild.Position = 0;
			separatorChild.Expand = false;
			separatorChild.Fill = false;

			// An event box has its own window, so a background colour can be given to it; the
			// constructor in DownloadingWidget.cs sets that colour.
			this.eventbox_output = new global::Gtk.EventBox ();
			this.eventbox_output.Name = "eventbox_output";

			this.GtkScrolledWindow = new global::Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = global::Gtk.ShadowType.In;
			this.GtkScrolledWindow.BorderWidth = 1;

			this.textview_output = new global::Gtk.TextView ();
			// The 200-pixel height request is the minimum height of the log view. Editable is
			// false, so text only enters through code that appends to the buffer.
			this.textview_output.HeightRequest = 200;
			this.textview_output.CanFocus = true;
			this.textview_output.Name = "textview_output";
			this.textview_output.Editable = false;
			this.GtkScrolledWindow.Add (this.textview_output);
			this.eventbox_output.Add (this.GtkScrolledWindow);
			this.vbox_output.Add (this.eventbox_output);
			global::Gtk.Box.BoxChild outputChild = ((global::Gtk.Box.BoxChild)(this.vbox_output [this.eventbox_output]));
			outputChild.Position = 1;
			this.vbox_main.Add (this.vbox_output);
			global::Gtk.Box.BoxChild outputBoxChild = ((global::Gtk.Box.BoxChild)(this.vbox_main [this.vbox_output]));
			outputBoxChild.Position = 4;
			this.alignment_main.Add (this.vbox_main);
			this.Add (this.alignment_main);
			// ShowAll makes every descendant visible, including the output area and the check
			// button, which the constructor hides again afterwards. The widget itself is then
			// hidden, so its owner decides when it appears.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.Hide ();
		}
	}
}
