/*
 * Builds the widget tree for the project-creation progress dialog and stores each widget in a
 * field that the other half of this partial class styles and drives. The nesting runs from the
 * window through eventbox_rect, alignment_bg and eventbox1 into vbox2. vbox2 holds a 22-pixel
 * header, where a title label is drawn over an image, and vbox_main. vbox_main holds the info
 * label, a row with the progress bar and the cancel button, and a scrolled read-only log view. The
 * constructor calls Build first, so every field is set before any other setup code touches it.
 */
namespace LorreRix.Launcher
{
	public partial class CodeIDEOutPutWindow
	{
		private global::Gtk.EventBox eventbox_rect;
		private global::Gtk.Alignment alignment_bg;
		private global::Gtk.EventBox eventbox1;
		private global::Gtk.VBox vbox2;
		private global::Gtk.EventBox eventbox_top;
		private global::Gtk.Fixed fixed2;
		private global::Gtk.Image image_top;
		private global::Gtk.Label label_title;
		private global::Gtk.VBox vbox_main;
		private global::Gtk.VBox vbox1;
		private global::Gtk.Label label_info;
		private global::Gtk.HBox hbox_top;
		private global::Gtk.ProgressBar progressbar_main;
		private global::LorreRix.Launcher.Model.LauncherButton launcherbutton_Cancel;
		private global::Gtk.VBox vbox_textView;
		private global::Gtk.EventBox eventbox_textViewLine;
		private global::Gtk.Alignment alignment1;
		private global::Gtk.ScrolledWindow GtkScrolledWindow;
		private global::Gtk.TextView textview_output;

		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			this.Name = "LorreRix.Launcher.CodeIDEOutPutWindow";
			this.Title = global::Mono.Unix.Catalog.GetString ("CodeIDEOutPutWindow");
			this.WindowPosition = global::Gtk.WindowPosition.CenterOnParent;
			this.DefaultWidth = 510;
			// Init later resizes the window to 510x160 and Checkbox_expander_Clicked switches
			// between 160 and 312, so 130 is only the size Build starts with.
			this.DefaultHeight = 130;
			this.eventbox_rect = new global::Gtk.EventBox ();
			this.eventbox_rect.Name = "eventbox_rect";
			this.alignment_bg = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_bg.Name = "alignment_bg";
			this.eventbox1 = new global::Gtk.EventBox ();
			this.eventbox1.Name = "eventbox1";
			this.vbox2 = new global::Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			this.eventbox_top = new global::Gtk.EventBox ();
			this.eventbox_top.Name = "eventbox_top";
			this.fixed2 = new global::Gtk.Fixed ();
			this.fixed2.HeightRequest = 22;
			this.fixed2.Name = "fixed2";
			// Without its own GDK window the Fixed draws on its parent, so eventbox_top still
			// receives the presses used for dragging.
			this.fixed2.HasWindow = false;
			this.image_top = new global::Gtk.Image ();
			this.image_top.WidthRequest = 510;
			this.image_top.HeightRequest = 22;
			this.image_top.Name = "image_top";
			// Both the image and the title are added to the Fixed without coordinates, so each
			// sits at its origin at 510x22 and the label is drawn on top of the image.
			this.fixed2.Add (this.image_top);
			this.label_title = new global::Gtk.Label ();
			this.label_title.WidthRequest = 510;
			this.label_title.HeightRequest = 22;
			this.label_title.Name = "label_title";
			this.label_title.LabelProp = global::Mono.Unix.Catalog.GetString ("label1");
			this.fixed2.Add (this.label_title);
			this.eventbox_top.Add (this.fixed2);
			this.vbox2.Add (this.eventbox_top);
			// Expand and Fill off keep the header at its requested 22 pixels however tall the
			// window becomes.
			global::Gtk.Box.BoxChild w3 = ((global::Gtk.Box.BoxChild)(this.vbox2 [this.eventbox_top]));
			w3.Position = 0;
			w3.Expand = false;
			w3.Fill = false;
			this.vbox_main = new global::Gtk.VBox ();
			this.vbox_main.Name = "vbox_main";
			this.vbox_main.Spacing = 18;
			// With the 20-pixel border and 18-pixel spacing, the info block sits 20 pixels in from
			// each edge and 18 pixels above the log area.
			this.vbox_main.BorderWidth = 20;
			this.vbox1 = new global::Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			this.vbox1.Spacing = 12;
			this.label_info = new global::Gtk.Label ();
			this.label_info.Name = "label_info";
			this.label_info.Xalign = 0F;
			this.label_info.LabelProp = global::Mono.Unix.Catalog.GetString ("发布项目XXX");
			this.vbox1.Add (this.label_info);
			global::Gtk.Box.BoxChild w4 = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.label_info]));
			w4.Position = 0;
			w4.Expand = false;
			w4.Fill = false;
			this.hbox_top = new global::Gtk.HBox ();
			this.hbox_top.HeightRequest = 26;
			this.hbox_top.Name = "hbox_top";
			this.hbox_top.Spacing = 10;
			this.progressbar_main = new global::Gtk.ProgressBar ();
			this.progressbar_main.Name = "progressbar_main";
			this.progressbar_main.Text = string.Empty;
			// Each Pulse call moves the bouncing block by 1% of the bar; RefreshControls pulses it
			// about every 10 ms while creation runs.
			this.progressbar_main.PulseStep = 0.01;
			this.hbox_top.Add (this.progressbar_main);
			// The progress bar keeps the default Expand and Fill, so it takes whatever width the
			// fixed-size cancel button leaves.
			global::Gtk.Box.BoxChild w5 = ((global::Gtk.Box.BoxChild)(this.hbox_top [this.progressbar_main]));
			w5.Position = 0;
			this.launcherbutton_Cancel = new global::LorreRix.Launcher.Model.LauncherButton ();
			this.launcherbutton_Cancel.Name = "launcherbutton_Cancel";
			// The button starts disabled; RefreshControls enables it and relabels it Close once
			// the creation result is known.
			this.launcherbutton_Cancel.IsSensitive = false;
			this.launcherbutton_Cancel.IsSelected = false;
			this.launcherbutton_Cancel.SelectedIndex = 0;
			this.hbox_top.Add (this.launcherbutton_Cancel);
			global::Gtk.Box.BoxChild w6 = ((global::Gtk.Box.BoxChild)(this.hbox_top [this.launcherbutton_Cancel]));
			w6.Position = 1;
			w6.Expand = false;
			w6.Fill = false;
			this.vbox1.Add (this.hbox_top);
			global::Gtk.Box.BoxChild w7 = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.hbox_top]));
			w7.Position = 1;
			w7.Expand = false;
			w7.Fill = false;
			this.vbox_main.Add (this.vbox1);
			global::Gtk.Box.BoxChild w8 = ((global::Gtk.Box.BoxChild)(this.vbox_main [this.vbox1]));
			w8.Position = 0;
			w8.Expand = false;
			w8.Fill = false;
			this.vbox_textView = new global::Gtk.VBox ();
			this.vbox_textView.Name = "vbox_textView";
			this.vbox_textView.Spacing = 6;
			this.eventbox_textViewLine = new global::Gtk.EventBox ();
			this.eventbox_textViewLine.Name = "eventbox_textViewLine";
			this.alignment1 = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment1.Name = "alignment1";
			this.alignment1.BorderWidth = 1;
			this.GtkScrolledWindow = new global::Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = global::Gtk.ShadowType.In;
			this.textview_output = new global::Gtk.TextView ();
			this.textview_output.CanFocus = true;
			this.textview_output.Name = "textview_output";
			// The view is read-only but can still take focus, so output text can be selected
			// without being edited.
			this.textview_output.Editable = false;
			// Character wrapping breaks long unbroken output such as file paths at any character
			// rather than at spaces.
			this.textview_output.WrapMode = global::Gtk.WrapMode.Char;
			this.textview_output.PixelsAboveLines = 5;
			this.textview_output.LeftMargin = 10;
			this.textview_output.RightMargin = 10;
			this.GtkScrolledWindow.Add (this.textview_output);
			this.alignment1.Add (this.GtkScrolledWindow);
			this.eventbox_textViewLine.Add (this.alignment1);
			this.vbox_textView.Add (this.eventbox_textViewLine);
			global::Gtk.Box.BoxChild w12 = ((global::Gtk.Box.BoxChild)(this.vbox_textView [this.eventbox_textViewLine]));
			// Position 1 leaves slot 0 free for the expander checkbox that InitView packs above
			// the log.
			w12.Position = 1;
			this.vbox_main.Add (this.vbox_textView);
			global::Gtk.Box.BoxChild w13 = ((global::Gtk.Box.BoxChild)(this.vbox_main [this.vbox_textView]));
			w13.Position = 1;
			this.vbox2.Add (this.vbox_main);
			global::Gtk.Box.BoxChild w14 = ((global::Gtk.Box.BoxChild)(this.vbox2 [this.vbox_main]));
			w14.Position = 1;
			this.eventbox1.Add (this.vbox2);
			this.alignment_bg.Add (this.eventbox1);
			this.eventbox_rect.Add (this.alignment_bg);
			this.Add (this.eventbox_rect);
			// ShowAll on the child makes every nested widget visible; InitView then removes the
			// log line container again until the expander is opened.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.Show ();
		}
	}
}
