/*
 * Lays out an initially hidden 120x120 container for one news item. vbox2 holds hbox1 at position
 * 1, leaving position 0 for the content that ActivitiesWidget adds later. Inside hbox1, two
 * expanding alignments surround a non-expanding alignment_button, so a button placed there is
 * centred horizontally.
 */
namespace Solnoria.Launcher
{
	public partial class ActivitiesWidget
	{
		private global::Gtk.VBox vbox2;
		private global::Gtk.HBox hbox1;
		private global::Gtk.Alignment alignment1;
		private global::Gtk.Alignment alignment_button;
		private global::Gtk.Alignment alignment2;

		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			global::Stetic.BinContainer.Attach (this);
			this.WidthRequest = 120;
			this.HeightRequest = 120;
			this.Name = "Solnoria.Launcher.ActivitiesWidget";
			this.vbox2 = new global::Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;
			this.hbox1 = new global::Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.alignment1 = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment1.Name = "alignment1";
			this.hbox1.Add (this.alignment1);
			global::Gtk.Box.BoxChild w1 = ((global::Gtk.Box.BoxChild)(this.hbox1 [this.alignment1]));
			w1.Position = 0;
			this.alignment_button = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_button.Name = "alignment_button";
			this.hbox1.Add (this.alignment_button);
			global::Gtk.Box.BoxChild w2 = ((global::Gtk.Box.BoxChild)(this.hbox1 [this.alignment_button]));
			w2.Position = 1;
			// With Expand and Fill off, the middle alignment keeps its requested width, and the
			// expanding alignments on either side split the rest equally.
			w2.Expand = false;
			w2.Fill = false;
			this.alignment2 = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment2.Name = "alignment2";
			this.hbox1.Add (this.alignment2);
			global::Gtk.Box.BoxChild w3 = ((global::Gtk.Box.BoxChild)(this.hbox1 [this.alignment2]));
			w3.Position = 2;
			this.vbox2.Add (this.hbox1);
			global::Gtk.Box.BoxChild w4 = ((global::Gtk.Box.BoxChild)(this.vbox2 [this.hbox1]));
			w4.Position = 1;
			w4.Expand = false;
			w4.Fill = false;
			this.Add (this.vbox2);
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// The widget starts hidden; the constructor's ShowAll makes it visible after the
			// content is built.
			this.Hide ();
		}
	}
}
